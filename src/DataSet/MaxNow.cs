using System;
using System.Runtime.Serialization;

/// <summary>
/// 値の最大値、現在値を持つクラス
/// </summary>
namespace DataSet
{
	[DataContract]
	public abstract class MaxNow : DataSetBase
	{
		[DataMember]
		protected int _max;
		[DataMember]
		protected int _now;

		/// <summary>
		/// アクセッサ
		/// </summary>
		[IgnoreDataMember]
		public virtual int max
		{
			get
			{ return _max; }

			set
			{ _max = value; }
		}

		/// <summary>
		/// アクセッサ
		/// </summary>
		[IgnoreDataMember]
		public virtual int now
		{
			get
			{ return _now; }

			set
			{ _now = value; }
		}

		/// <summary>
		/// アクセッサ
		///　最大値を100%とした場合の現在値（float）
		/// </summary>
		[IgnoreDataMember]
		public virtual float Per
		{
			get
			{
				return (float)((FLOAT)(float)now / (FLOAT)(float)max);
			}
		}

		/// <summary>
		/// アクセッサ
		///　最大値を100%とした場合の現在値（IFix）
		/// </summary>
		[IgnoreDataMember]
		public virtual FLOAT PER
		{
			get
			{
				return (FLOAT)((float)Per * 100);
			}
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public MaxNow()
		{
			Init();
		}

		/// <summary>
		/// コンストラクタ 静的構造体除去用
		/// </summary>
		public MaxNow(MaxNow dat)
		{
			// Reads through the virtual properties, so an HPMP source is clamped, and its stored
			// value rewritten, before copying.
			Set(dat.max, dat.now);
		}
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public MaxNow(int mx, int nw)
		{
			Set(mx, nw);
		}

		/// <summary>
		/// コンストラクタ HPMPクラス用
		/// </summary>
		public MaxNow(HPMP dat)
		{
			Set(dat.max, dat.now);
		}

		/// <summary>
		/// コンストラクタ アビリティ用
		/// </summary>
		public MaxNow(AbilityBase dat)
		{
			// Starts full, because both max and now come from hp.
			Set(dat.hp, dat.hp);
		}

		/// <summary>
		/// データ初期化
		/// </summary>
		public void Init()
		{
			_max = DataSetDef.MIN_HP;
			_now = DataSetDef.MIN_HP;
		}

		/// <summary>
		/// 値設定
		/// </summary>
		public void Set(int argmax, int argnow)
		{
			// Stores both values as given, without clamping.
			_max = argmax;
			_now = argnow;
		}

		/// <summary>
		/// 最大値で現在値を補正する
		/// </summary>
		/// <returns></returns>
		public int Full()
		{
			max = max;
			now = max;
			return now;
		}

		/// <summary>
		/// 現在値で最大値を補正する
		/// </summary>
		/// <returns></returns>
		public int SetMaxNow()
		{
			return max = now;
		}

		/// <summary>
		/// 現在値に1をセットする
		/// </summary>
		/// <returns></returns>
		public int SetNow1()
		{
			return now = 1;
		}

		/// <summary>
		/// 最大値からの比率で現在値を補正する
		/// </summary>
		/// <returns></returns>
		public int SetMaxPer(FLOAT per)
		{
			// per is in per-mille of max, so 500 sets now to half of max.
			return now = (int)(double)GetPerMax(per);
		}

		/// <summary>
		/// 現在値を0にする
		/// </summary>
		/// <returns></returns>
		public int SetNow0()
		{
			return now = 0;
		}

		/// <summary>
		/// 最大値からの比率で現在値を補正する
		/// </summary>
		/// <returns></returns>
		public int AddPer(FLOAT per)
		{
			// Capped at max only; no lower bound is applied here.
			return now = Math.Min(max, now + (int)(double)GetPerMax(per));
		}

		/// <summary>
		/// 最大値からの比率で現在値を補正する
		/// </summary>
		/// <returns></returns>
		public int AddPer(double per)
		{
			return now = Math.Min(max, now + (int)GetPerMax(per));
		}

		/// <summary>
		/// 最小1で減算する
		/// </summary>
		/// <param name="val"></param>
		/// <returns></returns>
		public int Sub1(int val)
		{
			// Floors at 1 but never raises now. Now 10 with val 15 gives 1, now 0 stays 0, and a
			// negative val changes nothing.
			now = Math.Min(now, Math.Max(1, now - val));
			return now;
		}

		/// <summary>
		/// 最大値からの比率で減算する 最小値は1
		/// </summary>
		/// <param name="per"></param>
		/// <returns></returns>
		public int Sub1Per(FLOAT per)
		{
			return Sub1((int)(double)GetPerMax(per));
		}

		public int Sub1Per(double per)
		{
			return Sub1((int)GetPerMax(per));
		}

		/// <summary>
		/// 現在値からの比率で減算する 最小値は1
		/// </summary>
		/// <param name="per"></param>
		/// <returns></returns>
		public int Sub1PerNow(FLOAT per)
		{
			// The per-mille is taken of the current value, not of max.
			return Sub1((int)(double)GetPerNow(per));
		}

		/// <summary>
		/// 現在値が指定値より多いかどうか
		/// </summary>
		/// <param name="val"></param>
		/// <returns></returns>
		public bool Check(int val)
		{
			// Inclusive, so a value equal to val passes.
			if (now < val)
				return false;
			else
				return true;
		}

		/// <summary>
		/// 現在値が指定値より多いかどうか（指定値は割合）float
		/// </summary>
		/// <param name="val"></param>
		/// <returns></returns>
		public bool CheckPer(float per)
		{
			// per is a fraction of max, from 0 to 1.
			if (Per >= per)
				return true;
			else
				return false;
		}

		/// <summary>
		/// 現在値が指定値より多いかどうか（指定値は割合）IFix
		/// </summary>
		/// <param name="val"></param>
		/// <returns></returns>
		public bool CheckPer(FLOAT per)
		{
			if ((FLOAT)Per >= per)
				return true;
			else
				return false;
		}

		/// <summary>
		/// 現在値が指定値より多いかどうか（指定値は割合）
		/// </summary>
		public bool CheckPer(int per)
		{
			// Compares in per-mille. For example, now 45 of max 60 is PER 75, which scales to 750
			// and is truncated before the comparison.
			if ((int)(float)(PER * 10f) < per)
				return false;
			else
				return true;
		}

		/// <summary>
		/// 最大値の割合から、対象値を求める
		/// </summary>
		/// <param name="per"></param>
		/// <returns></returns>
		public DOUBLE GetPerMax(FLOAT per)
		{
			// This FLOAT overload takes per in per-mille, so max 200 with per 250 gives 50. The
			// double overloads below take a plain fraction instead, so the same result needs 0.25.
			return (DOUBLE)(max * ((float)per / 1000.0));
		}

		/// <summary>
		/// 現在値の割合から、対象値を求める
		/// </summary>
		/// <param name="per"></param>
		/// <returns></returns>
		public DOUBLE GetPerNow(FLOAT per)
		{
			return (DOUBLE)((double)now * (float)per / 1000.0);
		}

		/// <summary>
		/// 最大値の割合から、対象値を求める
		/// </summary>
		/// <param name="per"></param>
		/// <returns></returns>
		public double GetPerMax(double per)
		{
			return (double)(max * per);
		}

		/// <summary>
		/// 現在値の割合から、対象値を求める
		/// </summary>
		/// <param name="per"></param>
		/// <returns></returns>
		public double GetPerNow(double per)
		{
			return (double)(now * per);
		}
	}
}
