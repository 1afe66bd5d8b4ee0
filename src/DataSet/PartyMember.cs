/*
 * Holds one party member's id, name, level, subRatio, ai value, mark flag and boss flag for
 * data-contract serialization. The default constructor sets both strings to the NULL constant, the
 * numbers to 0 and mark to true. The copy constructor takes each value from another member through
 * its properties.
 */
namespace DataSet
{
	using System.Runtime.Serialization;

	[DataContract]
	public class PartyMember : DataSetBase
	{
		//--------------------------------
		// メンバ変数
		//--------------------------------

		/// <summary>ユニーク名称・署名。unitdidをセットする</summary>
		[DataMember]
		protected string _id;

		/// <summary>ユニーク名称を直接入れる</summary>
		[DataMember]
		protected string _name;

		/// <summary>レベル。プレイヤーの場合はプレイヤーのレベル（unit固有の値を捨てる）を入力後演算、敵の場合は敵テキストから直接入れる</summary>
		[DataMember]
		protected int _level;

		/// <summary>プレイヤーの場合の副将決定演算値。（敵の場合は未使用？）（stg_ddNo_0_rsvで使われてる）</summary>
		[DataMember]
		protected int _subRatio;

		/// <summary>どっかで使うかも知れないから残しとく</summary>
		[DataMember]
		protected int _ai;

		/// <summary>実行可能かのマーク（プレイヤーの場合だと味方が瀕死の時にfalseになる）</summary>
		[DataMember]
		protected bool _mark;

		/// <summary>BOSSフラグ。ここが立っていると出現時にフェードが入ったりします</summary>
		[DataMember]
		protected int _boss;


		//--------------------------------
		// プロパティ
		//--------------------------------

		/// <summary>ユニーク名称</summary>
		[IgnoreDataMember]
		public string id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>ユニークな名称（固有名称）算出するかハードコードで直接入力するか</summary>
		[IgnoreDataMember]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		/// <summary>レベル。プレイヤーの場合はプレイヤーのレベル（unit固有の値を捨てる）を入力後演算、敵の場合は敵テキストから直接入れる</summary>
		[IgnoreDataMember]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		/// <summary>プレイヤーの場合の副将決定演算値。（敵の場合は未使用？）（stg_ddNo_0_rsvで使われてる）</summary>
		[IgnoreDataMember]
		public int subRatio
		{
			get { return _subRatio; }
			set { _subRatio = value; }
		}
		/// <summary>どっかで使うかも知れないから残しとく</summary>
		[IgnoreDataMember]
		public int ai
		{
			get { return _ai; }
			set { _ai = value; }
		}
		/// <summary>実行可能かのマーク（プレイヤーの場合だと味方が瀕死の時にfalseになる）</summary>
		[IgnoreDataMember]
		public bool mark
		{
			get { return _mark; }
			set { _mark = value; }
		}
		/// <summary>BOSSフラグ。ここが立っていると出現時にフェードが入ったりします</summary>
		[IgnoreDataMember]
		public int boss
		{
			get { return _boss; }
			set { _boss = value; }
		}

		//--------------------------------
		// コンストラクタ
		//--------------------------------
		public PartyMember()
		{
			_id = NULL;
			_name = NULL;
			_level = 0;
			_subRatio = 0;
			_ai = 0;
			// Because mark starts true, a new member counts as able to act until something clears
			// it.
			_mark = true;
			_boss = 0;
		}


		/// <summary>
		/// Copies field by field. All values are strings or value types, so the copy shares nothing
		/// mutable with the source.
		/// </summary>
		public PartyMember(PartyMember dat)
		{
			_id = dat.id;
			_name = dat.name;
			_level = dat.level;
			_subRatio = dat.subRatio;
			_ai = dat.ai;
			_mark = dat.mark;
			_boss = dat.boss;
		}

	}
}
