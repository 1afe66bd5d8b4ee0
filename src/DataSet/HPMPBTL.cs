using System;
using System.Runtime.Serialization;

/// <summary>
/// HPMPクラスを継承したHPMPBTL（MAX and NOW BATTLE）クラス　主にHP、MPなどの値と最大値と戦闘時最大値を持つために使用する
/// </summary>
namespace DataSet
{
	[DataContract]
	public class HPMPBTL : HPMP
	{
		[DataMember]
		protected int _battleMax;

		/// <summary>
		/// アクセッサ
		/// </summary>
		[IgnoreDataMember]
		public virtual int battleMax
		{
			get
			{ return _battleMax; }
		}

		/// <summary>
		/// アクセッサ　現在値　0〜[戦闘時最大値は最大値ても良いモードを含む
		/// </summary>
		[IgnoreDataMember]
		public override int now
		{
			get
			{
				// A battleMax of 0 means no battle cap, and now is clamped to max. Otherwise now
				// is clamped to battleMax, even when battleMax differs from max.
				if (battleMax != 0)
				{
					return _now = Math.Min(battleMax, Math.Max(DataSetDef.MIN_HP, _now));
				}
				else
				{ return _now = Math.Min(max, Math.Max(DataSetDef.MIN_HP, _now)); }
			}

			set
			{ _now = value; }
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public HPMPBTL() : base(DataSetDef.MIN_HP, DataSetDef.MIN_HP) { }

		/// <summary>
		/// コンストラクタ 静的構造体除去用
		/// </summary>
		public HPMPBTL(HPMPBTL dat) : base(dat.max, dat.now)
		{
			// dat.max and dat.now go through the getters, so the new object starts with clamped
			// values.
			_battleMax = dat.battleMax;
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public HPMPBTL(int mx, int nw, int btlmax) : base(mx, nw)
		{
			_battleMax = btlmax;
		}

		/// <summary>
		/// アクセッサ
		///　戦闘時最大値を100%とした場合の現在値（float）
		/// </summary>
		[IgnoreDataMember]
		public override float Per
		{
			get
			{
				if (battleMax == 0)
				{ return base.Per; }
				// The ratio is taken against the battle cap. For example now 30 and battleMax 120
				// → 0.25.
				return (float)((FLOAT)(float)now / (FLOAT)(float)battleMax);
			}
		}

		/// <summary>
		/// アクセッサ
		///　戦闘時最大値を100%とした場合の現在値（IFix）
		/// </summary>
		[IgnoreDataMember]
		public override FLOAT PER
		{
			get
			{
				// The result is a percentage, so 0.25 becomes 25.
				return (FLOAT)((float)Per * 100);
			}
		}

		/// <summary>
		/// 現在値を戦闘時最大値に設定
		/// </summary>
		/// <returns></returns>
		public int SetBattleMax()
		{
			// The current clamped now becomes the cap. If now is 0, the cap becomes 0, which means
			// "no battle cap".
			return _battleMax = now;
		}

		/// <summary>
		/// 戦闘時最大値をクリアする
		/// </summary>
		/// <returns></returns>
		public int ClearBattleMax()
		{
			return _battleMax = 0;
		}

	}
}
