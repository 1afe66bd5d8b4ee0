using System;
using System.Runtime.Serialization;

/// <summary>
/// MaxNowを継承したHPMP（MAX and NOW）クラス　主にHP、MPなどの値と最大値を持つために使用する
/// </summary>
namespace DataSet
{
	[DataContract]
	public class HPMP : MaxNow
	{
		[DataMember]
		protected int _nowBack;

		/// <summary>
		/// アクセッサ　最大値
		/// </summary>
		[IgnoreDataMember]
		public override int max
		{
			get
			{ return _max; }

			set
			{ _max = value; }
		}

		/// <summary>
		/// アクセッサ　現在値　0〜最大値に限定する
		/// </summary>
		[IgnoreDataMember]
		public override int now
		{
			// Reading clamps _now into MIN_HP..max and stores it back, so the setter and SetMax
			// can leave an out-of-range value until the next read. If max is below MIN_HP, max
			// wins.
			get
			{ return _now = Math.Min(max, Math.Max(DataSetDef.MIN_HP, _now)); }

			set
			{ _now = value; }
		}

		/// <summary>
		/// アクセッサ　メンバー制限で利用する現在値のバックアップ値
		/// </summary>
		[IgnoreDataMember]
		public virtual int nowBack
		{
			get
			{ return _nowBack; }

			set
			{ _nowBack = value; }
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public HPMP() : base(DataSetDef.MIN_HP, DataSetDef.MIN_HP)
		{
			ClearBack();
		}

		/// <summary>
		/// コンストラクタ 静的構造体除去用
		/// </summary>
		public HPMP(HPMP dat) : base(dat)
		{
			_nowBack = dat.nowBack;
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public HPMP(int max, int now) : base(max, now)
		{
			ClearBack();
		}

		/// <summary>
		/// 最大値を壊す場合に利用する
		/// </summary>
		/// <param name="max"></param>
		public void SetMax(int max)
		{
			_max = max;
		}

		/// <summary>
		/// アクセッサ
		/// </summary>
		[IgnoreDataMember]
		public bool Death
		{
			get
			{
				if (now > DataSetDef.MIN_HP)
					return false;
				else
					return true;
			}
		}

		/// <summary>
		/// アクセッサ 
		///　最大値と現在値の差
		/// </summary>
		[IgnoreDataMember]
		public int DiffMaxNow
		{
			get
			{
				return (max - now);
			}
		}

		/// <summary>
		/// 回復 最大値からの割合
		/// </summary>
		/// <param name="per"></param>
		/// <returns></returns>
		public int Heal(DOUBLE per)
		{
			// Heals a share of the missing amount, not of max, truncated to int. For example, max
			// 100, now 40 and per 0.5 gives 40 + 30 = 70.
			return now = now + (int)(double)((DOUBLE)(float)DiffMaxNow * per);
		}

		/// <summary>
		/// 回復 加算値による増減
		/// </summary>
		/// <param name="add"></param>
		/// <returns></returns>
		public int Heal(int add)
		{
			return now = now + add;
		}

		/// <summary>
		/// 現在値のバックアップを更新する
		/// </summary>
		public void CompBack()
		{
			// Zero means no backup, so the highest value seen is kept.
			if (nowBack == 0 || now > nowBack)
			{
				SetBack();
			}
		}

		/// <summary>
		/// 現在値のバックアップを現在値から更新する
		/// </summary>
		public void SetBack()
		{
			nowBack = now;
		}

		/// <summary>
		/// 現在値のバックアップを用いての現在値増減
		/// </summary>
		public void RestoreBack()
		{
			// A backup above max only raises now to max and is kept for later. Otherwise the
			// backup is used once and cleared. For example, max 80, now 30, backup 100 gives now
			// 80 with the backup left at 100.
			if (max > now && now < nowBack)
			{
				if (max < nowBack)
				{
					now = max;
				}
				else
				{
					now = nowBack;
					ClearBack();
				}
			}
		}

		/// <summary>
		/// 現在値のバックアップを初期化する。
		/// </summary>
		public void ClearBack()
		{
			nowBack = 0;
		}
	}
}
