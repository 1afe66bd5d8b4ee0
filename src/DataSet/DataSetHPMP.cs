/*
 * Tracks hit points plus a barrier that takes damage before HP, and a LifePoint counter whose
 * range is enforced when read. HPMPBAR.Damage drains the barrier first, passes any excess to HP
 * and reports the outcome. CheckDamageHP1 only predicts whether a hit would exhaust HP plus
 * barrier. Both types build on HPMP's max and now, and their mutators write the raw backing
 * fields, so the range limits apply only at the next getter call.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace DataSet
{
	[DataContract]
	public class HPMPBAR : HPMP
	{
		[DataMember]
		protected int _barrier;
		[IgnoreDataMember]
		public virtual int barrier
		{
			// Reading clamps the stored barrier into MIN_BAR..MAX_BAR and writes it back, so
			// out-of-range values left by the mutators are corrected here.
			get
			{
				_barrier = System.Math.Min(DataSetDef.MAX_BAR, System.Math.Max(DataSetDef.MIN_BAR, _barrier));
				return _barrier;
			}
			set { _barrier = value; }
		}

		[IgnoreDataMember]
		public bool death
		{
			get { return Death; }
		}

		public HPMPBAR()
		: base(DataSetDef.MIN_HP, DataSetDef.MIN_HP)
		{
			InitBarrier();
		}

		public HPMPBAR(HPMPBAR dat)
		: base(dat.max, dat.now)
		{
			_barrier = dat.barrier;
		}

		public HPMPBAR(int mx, int nw, int bar, int nb)
		: base(mx, nw)
		{
			_barrier = bar;
		}

		public void InitBarrier()
		{
			_barrier = DataSetDef.MIN_BAR;
		}

		public int SetBarrier(int val)
		{
			_barrier = val;
			return _barrier;
		}

		public int AddBarrier(int val)
		{
			_barrier += val;
			return _barrier;
		}

		public int SubBarrier(int val)
		{
			_barrier -= val;
			return _barrier;
		}


		public List<int> Damage(int dam, bool flgHP1 = false)
		{
			// Overflow past the barrier. For example, with barrier 30 and dam 50 this is 20, so
			// the barrier empties and HP loses 20. With dam 10 it is -10, and only the barrier
			// drops, to 20.
			int _nd = dam - barrier;
			int _bd = 0;
			if (_nd >= 0)
			{
				_bd = barrier;
				InitBarrier();
				now = now - _nd;
				// With flgHP1, a hit that reaches MIN_HP leaves 1 HP instead.
				if (now <= DataSetDef.MIN_HP)
					now = flgHP1 ? 1 : DataSetDef.MIN_HP;
			}
			else
			{
				SubBarrier(dam);
				_bd = dam;
			}

			// Result order is current HP, remaining barrier, amount the barrier absorbed.
			List<int> _li = new List<int>();
			_li.Add(now);
			_li.Add(barrier);
			_li.Add(_bd);
			return _li;
		}

		public bool CheckDamageHP1(int dam, out int retdam)
		{
			bool _b = false;
			retdam = dam;
			CDebug.Logx(CDEnum.DATASET, "CheckDamageDeath()    dam = " + dam.ToString() + "    HPnow = " + now.ToString() + "    barrier = " + barrier.ToString() + "    now + barrier = " + (now + barrier).ToString());
			// Changes no state. For example, now 40, barrier 10 and dam 60 reach 50, so retdam
			// becomes 49 and true is returned.
			int hpval = now + barrier;
			if (dam >= hpval)
			{
				retdam = hpval - 1;
				_b = true;
				CDebug.Logx(CDEnum.DATASET, "オーバーダメージ　　HP1で耐える");
			}
			return _b;
		}
	}

	[DataContract]
	public class LifePoint : HPMP
	{
		[IgnoreDataMember]
		public override int max
		{
			get
			{
				_max = System.Math.Min(DataSetDef.MAX_DIVISIONDATA_LIFEPOINT, System.Math.Max(DataSetDef.MIN_DIVISIONDATA_LIFEPOINT, _max));
				return _max;
			}
			set { _max = value; }
		}
		
		[IgnoreDataMember]
		public override int now
		{
			get
			{
				// The upper bound is the clamped max, so current life never reads above the
				// maximum.
				_now = System.Math.Min(max, System.Math.Max(DataSetDef.MIN_DIVISIONDATA_LIFEPOINT, _now));
				return _now;
			}
			set { _now = value; }
		}


		public LifePoint()
		: base(DataSetDef.MIN_DIVISIONDATA_LIFEPOINT, DataSetDef.MIN_DIVISIONDATA_LIFEPOINT)
		{
		}

		public LifePoint(LifePoint dat)
		: base(dat.max, dat.now)
		{
		}

		public LifePoint(int mx, int nw)
		: base(mx, nw)
		{}

		/// <summary>
		/// Add1, Add, AddMax and SubMax change the raw fields and return them unclamped; the clamp
		/// applies at the next read of now or max.
		/// </summary>
		public int Add1()
		{
			return ++_now;
		}
		public int Add(int val)
		{
			_now += val;
			return _now;
		}
		public int AddMax(int val)
		{
			_max += val;
			return _max;
		}
		public int SubMax(int val)
		{
			_max -= val;
			return _max;
		}


	}
}
