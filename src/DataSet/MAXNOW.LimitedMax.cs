using System;
using System.Runtime.Serialization;

/// <summary>
/// HPMPクラスを継承したMAXNOWクラス　指定した最大値を超えられず、
/// </summary>
namespace DataSet
{
	[DataContract]
	public class MAXNOW : HPMP
	{
		[DataMember]
		protected int _limitedMax;

		/// <summary>
		/// アクセッサ
		/// </summary>
		[IgnoreDataMember]
		public virtual int limitedMax
		{
			get
			{ return _limitedMax; }
		}

		/// <summary>
		/// アクセッサ　現在値　0〜指定値以内
		/// </summary>
		[IgnoreDataMember]
		public override int now
		{
			get
			{
				// A limitedMax of 0 means no separate limit, so max is used. Either way, reading
				// now clamps from MIN_HP and writes the value back.
				if (limitedMax != 0)
				{
					return _now = Math.Min(limitedMax, Math.Max(DataSetDef.MIN_HP, _now));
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
		public MAXNOW() : base(DataSetDef.MIN_HP, DataSetDef.MIN_HP) { }

		/// <summary>
		/// コンストラクタ 静的構造体除去用
		/// </summary>
		public MAXNOW(MAXNOW dat) : base(dat.max, dat.now)
		{
			_limitedMax = dat.limitedMax;
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public MAXNOW(int mx, int nw, int overmax) : base(mx, nw)
		{
			_limitedMax = overmax;
		}

		/// <summary>
		/// アクセッサ
		///　制限最大値を100%とした場合の現在値（float）
		/// </summary>
		[IgnoreDataMember]
		public override float Per
		{
			get
			{
				// Divides by the same cap that now is clamped to, so Per tracks the clamp.
				return (float)((FLOAT)(float)now / (FLOAT)(float)(limitedMax != 0 ? limitedMax : max));
			}
		}

		/// <summary>
		/// アクセッサ
		///　制限最大値を100%とした場合の現在値（IFix）
		/// </summary>
		[IgnoreDataMember]
		public override FLOAT PER
		{
			get
			{
				// Percent form: now 30 against a limitedMax of 60 gives 50.
				return (FLOAT)((float)Per * 100);
			}
		}
	}
}
