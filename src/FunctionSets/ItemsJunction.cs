/*
 * ItemsData holds one item's display, stock, equipment, status, skill and material fields, and
 * ItemsJunction is a base whose virtual lookups hand out ItemsData built by GetData from its index
 * plus random values. GetItemDataList and GetItemDataChar fill an ItemsList by calling GetData for
 * indices counting up from 0. GetItemDataFind returns a single generated item. Subclasses can
 * override the virtual lookups. The ItemsData copy constructor gives the copy its own arrays and
 * lists, but the socketz items and addcostz are the same objects as the source's.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;



namespace FunctionSets {
//--------------------------------------
public class ItemsData
{
	/// <summary>
	/// GetData sets this to the index it was called with.
	/// </summary>
	public int		listidx = 0;// 一覧リストの中身基本番号
	/// <summary>
	/// Starts at -1 in both the field initializer and the default constructor; the copy constructor
	/// carries the source value over.
	/// </summary>
	public int		index = -1;	// ユニックインデックス番号
	public string	id = "";	// ユニックID
	/// <summary>
	/// Has no initializer and no constructor assigns it, so it stays null unless set elsewhere.
	/// </summary>
	public string	uid;	// ユニックID
	public string	mid = "";	// ユニックID
	public string	name = "";	// 表示する名前
	public string	image = "";	// 表示するイメージ
	public int		flags = 0;	//
	public int		category = 0;		// カテゴリー(既存プロジェクト)
	public int		subcategory = 0;	// サブカテゴリー(既存プロジェクト)
	public string	equipTypeName = "";	// 装備のタイプ名(既存プロジェクト)
	public int		count = 0;	// 現在の所持数
	public int		equips = 0;	// 装備中かどうか
	public int		number = 0;	// 合成素材などに
	public int		numbercost = 0;	// 合成費用
	public int		rank = 0;	// ランク
	public int		streng = 0;	// 強化
	public int		growth = 0;	// 強化ポイント
	public int		add = 0;	// 追加能力
	public string	permission = "";	// 装備可能なクラス
	public int		price = 0;	// 売値
	public int		saleprice = 0;	// 売値
	public bool		sale = false;	// 売値
	public int		limit = 0;	// 限界数
	/// <summary>
	/// The copy constructor reads indices 0 to 3, so this array must keep at least four entries.
	/// </summary>
	public int[]	cost = new int[4];	// 費用、レアリティ別で使用
	public string	comment = "";	// 説明コメント
	public int		prefix = 0;		// 装飾装備タイプ値
	public int		enchant = 0;	// 付与スキル
	//
	public int		sockets = 0;			// ソケット(既存プロジェクト)
	public List<string>		socket = new List<string>();	// ソケット(既存プロジェクト)
	/// <summary>
	/// The copy constructor builds a new list but adds the same ItemsData objects, so changes to a
	/// socketed item show through both the copy and the source.
	/// </summary>
	public List<ItemsData>	socketz = new List<ItemsData>();	// ソケット設定アイテム(既存プロジェクト)
	//
	public ItemsData	addcostz = null;		// コンバートで装飾から変更されたものへの対応
	//
	public bool		bookmark = true;	// マークの
	public string	tag = "";	// タグ
	public StatusValueData	hp	= new StatusValueData();	// ステータス
	public StatusValueData	mp	= new StatusValueData();	// ステータス
	public StatusValueData	pow	= new StatusValueData();	// ステータス
	public StatusValueData	def	= new StatusValueData();	// ステータス
	public StatusValueData	spd	= new StatusValueData();	// ステータス
	public StatusValueData	tec	= new StatusValueData();	// ステータス
	public StatusValueData	mnd	= new StatusValueData();	// ステータス
	public StatusValueData	she	= new StatusValueData();	// ステータス
	public List<StatusSkillData>	passives = new List<StatusSkillData>();	// ステータス
	public List<StatusSkillData>	passiveSkills = new List<StatusSkillData>();	// パッシブスキル	
	public List<StatusSkillData>	activeSkills = new List<StatusSkillData>();	// アクティブスキル
	public List<MaterialDatas>		materials = new List<MaterialDatas>();	// アイテムの生成等に必要な素材
	/// <summary>
	/// Has no initializer and neither constructor assigns it, so it is null until set elsewhere.
	/// </summary>
	public List<MaterialDatas>		disassembly;	// アイテム分解に必要な素材
	public int		useing = 0;	// 装備中かどうか
	public bool		open = true;	// 冒険者郡で
	public Sprite	sprite = null;	// スプライト
	public int		inbox = 0;	// 箱の番号
	public int		parent = -1;	// 親
	/// <summary>
	/// Three slots; the copy constructor reads indices 0 to 2, so the array must keep at least
	/// three entries.
	/// </summary>
	public string[]	dpassive = new string[3];	// 付与パッシブスキル
	public string	stoneType = "";		// エンチャント石の種類
	//
	public class ItemsDataMaterialData	// 素材
	{
		public int		listidx = 0;// 一覧リストの中身基本番号
		public string	name = "";	// 表示する名前
		public int		rank = 0;	// ランク
		public string	image = "";	// 表示するイメージ
		public string	material = "";	// 素材として指定する
		public int		cost = 0;	// 要求数
		public int		now = 0;	// 所持数
		//コンストラクタ
		public ItemsDataMaterialData()
		{
			listidx = 0;// 一覧リストの中身基本番号
			name = "";	// 表示する名前
			image = "";	// 表示するイメージ
			material = "";	// 素材として指定する
			cost = 0;	// 要求数
			now = 0;	// 所持数
			rank = 0;	// ランク
		}
	}	
	//
	public class MaterialDatas		// 素材
	{
		/// <summary>
		/// A material is named either by this ID string or by materialz, depending on which
		/// constructor built it.
		/// </summary>
		public string	material;	// 素材として指定するID
		public ItemsData	materialz = null;	// 素材として指定するItemsData
		public int		cost = 0;	// 要求数
		public int		resource = 0;	// 獲得数
		//コンストラクタ
		public MaterialDatas()
		{
			material = "";	// 素材として指定するID
			materialz = null;	// 素材として指定するItemsData
			resource = 0;	// 獲得数
			cost = 0;	// 要求数 => cost
		}
		//文字列
		public MaterialDatas(string i, int r, int c = -1)
		{
			material = i;	// 素材として指定するID
			resource = r;	// 獲得数
			cost = c;	// 要求数 => cost
		}
		//item
		public MaterialDatas(ItemsData i, int r, int c = -1)
		{
			materialz = i;	// 素材として指定するItemsData
			resource = r;	// 獲得数
			cost = c;	// 要求数 => cost
		}
	}
	
	//--------------------------------------
	//コンストラクタ
	public ItemsData()
	{
		listidx = 0;// 一覧リストの中身基本番号
		index = -1;// ユニックインデックス番号
		id = "";// ユニックID
		mid = "";// ユニックID
		name = "";	// 表示する名前
		image = "";	// 表示するイメージ
		flags = 0;
		count = 0;	// 現在の所持数
		number = 0;	// 合成素材などに
		numbercost = 0;	// 合成費用
		equips = 0;	// 装備中かどうか
		rank = 0;	// ランク
		add = 0;	// 追加能力
		price = 0;	// 売値
		saleprice = 0;	// 売値
		sale = false;	// 売却可能
		limit = 0;	// 限界数
		cost = new int[4];	// 費用、レアリティ別で使用
		comment = "";	// 説明コメント
		
		category = 0;		// カテゴリー
		subcategory = 0;	// カテゴリー
		equipTypeName = "";	// 装備のタイプ名
		permission = "";	// 装備可能なクラス
		//
		sockets = 0;			// ソケット(既存プロジェクト)
		socket = new List<string>();	// ソケット(既存プロジェクト)
		socketz = new List<ItemsData>();	// ソケット設定アイテム(既存プロジェクト)
		//
		addcostz = null;	// コンバートで装飾から変更されたものへの対応
		//
		bookmark = true;	// マーク
		tag = "";	// タグ
		hp	= new StatusValueData();	// ステータス
		mp	= new StatusValueData();	// ステータス
		pow	= new StatusValueData();	// ステータス
		def	= new StatusValueData();	// ステータス
		spd	= new StatusValueData();	// ステータス
		tec	= new StatusValueData();	// ステータス
		mnd	= new StatusValueData();	// ステータス
		she	= new StatusValueData();	// ステータス
		passives	= new List<StatusSkillData>();	// ステータス
		passiveSkills = new List<StatusSkillData>();	// パッシブスキル	
		activeSkills = new List<StatusSkillData>();	// アクティブスキル
		materials = new List<MaterialDatas>();	// アイテムの生成等に必要な素材
		useing = 0;	// 装備中かどうか
		open = true;	// 冒険者郡で
		sprite = null;	// スプライト
		inbox = 0;	// 箱の番号
		parent = -1;	// 親
		//
		enchant = 0;	// 付与スキル
		prefix = 0;		// 装飾装備タイプ値
		dpassive = new string[3];	// 付与パッシブスキル
		stoneType = "";		// エンチャント石の種類
	}

	// コンストラクタ
	public ItemsData( ItemsData d )
	{
		// The copy takes value fields directly, builds fresh cost, socket and dpassive containers,
		// and copies each status through its StatusValueData copy constructor.
		listidx = d.listidx;// 一覧リストの中身基本番号
		index = d.index;// ユニックインデックス番号
		id = d.id;// ユニックID
		mid = d.mid;// ユニックID
		name = d.name;	// 表示する名前
		image = d.image;	// 表示するイメージ
		flags = d.flags;
		count = d.count;	// 現在の所持数
		number = d.number;	// 合成素材などに
		numbercost = d.numbercost;	// 合成費用
		equips = d.equips;	// 装備中かどうか
		rank = d.rank;	// ランク
		add = d.add;	// 追加能力
		price = d.price;	// 売値
		saleprice = d.saleprice;	// 売値
		sale = d.sale;	// 売却可能
		limit = d.limit;	// 限界数
		cost = new int[4];	// 費用、レアリティ別で使用
		for( int i=0; i<4; i++ ) { cost[i] = d.cost[i]; }
		comment = d.comment;	// 説明コメント
		//
		category = d.category;		// カテゴリー
		subcategory = d.subcategory;	// カテゴリー
		equipTypeName = d.equipTypeName;	// 装備のタイプ名
		permission = d.permission;	// 装備可能なクラス
		//
		sockets = 0;			// ソケット(既存プロジェクト)
		socket = new List<string>();	// ソケット(既存プロジェクト)
		for( int i=0; i<d.socket.Count; i++ ) { socket.Add( d.socket[i] ); }
		socketz = new List<ItemsData>();	// ソケット設定アイテム(既存プロジェクト)
		for( int i=0; i<d.socketz.Count; i++ ) { socketz.Add( d.socketz[i] ); }
		//
		addcostz = d.addcostz;	// コンバートで装飾から変更されたものへの対応
		//
		bookmark = d.bookmark;	// マーク
		tag = d.tag;	// タグ
		hp = new StatusValueData( d.hp );	// ステータス
		mp = new StatusValueData( d.mp );	// ステータス
		pow = new StatusValueData( d.pow );	// ステータス
		def = new StatusValueData( d.def );	// ステータス
		spd = new StatusValueData( d.spd );	// ステータス
		tec = new StatusValueData( d.tec );	// ステータス
		mnd = new StatusValueData( d.mnd );	// ステータス
		she = new StatusValueData( d.she );	// ステータス
		//
		passives = d.passives.Copy();	// ステータス
		passiveSkills = d.passiveSkills.Copy();	// パッシブスキル	
		activeSkills = d.activeSkills.Copy();	// アクティブスキル
		materials = d.materials.Copy();	// アイテムの生成等に必要な素材
		useing = d.useing;	// 装備中かどうか
		open = d.open;	// 冒険者郡で
		// The copy never carries the source's sprite; it starts null.
		sprite = null;	// スプライト
		inbox = d.inbox;	// 箱の番号
		parent = d.parent;	// 親
		//
		enchant = d.enchant;	// 付与スキル
		prefix = d.prefix;		// 装飾装備タイプ値
		// A new array, so writing to the copy's slots leaves the source's untouched.
		dpassive = new []{d.dpassive[0],d.dpassive[1],d.dpassive[2]};	// 付与パッシブスキル
		stoneType = d.stoneType;		// エンチャント石の種類
	}
}
//--------------------------------------
public class ItemsJunction : FunctionDataSets.FunctionDataSetBase
{
	//----------------------------------
	public enum FindType
	{
		/// <summary>
		/// The values count up from 0, so crest is 4 and used is 5.
		/// </summary>
		equip = 0,
		use,
		special,
		material,
		crest,
		used,
	};

	//----------------------------------
	public class ItemsList : List<ItemsData>
	{
		//コンストラクタ
		public ItemsList() : base() { }
	
		//コンストラクタ
		public ItemsList( List<ItemsData> b ) : base() { AddRange(b); }
	
	}
	//--------------------------------------
	// テスト用データ
	public ItemsData GetData( int ix )
	{
	
		// Builds a fresh item each call, so two calls with the same index give the same id and
		// image but different random values.
		ItemsData d = new ItemsData();

		// Indices are grouped in thirties: ix 45 gives a = 2 and b = 16, so the id is "E02-16" and
		// the image "itemresource@E02:E02-16"; ix 0 gives "E01-01".
		int a = (ix / 30) + 1;
		int b = (ix % 30) + 1;
		
		d.listidx = ix;
		d.id = $"E{a:00}-{b:00}";
		d.image = $"itemresource@E{a:00}:E{a:00}-{b:00}";
		d.name = "Name" + ix;
		// Unity's integer Random.Range excludes the upper bound, so rank is 0 to 9 and count is 0
		// to 998.
		d.rank = UnityEngine.Random.Range( 0, 10 );
		d.count = UnityEngine.Random.Range( 0, 999 );
		d.limit = 999;
		d.comment = "テストテストテスト " + d.id;
		d.hp.now = UnityEngine.Random.Range( 0, 999 );
		// The add part can be negative, from -999 up to 998.
		d.hp.add = UnityEngine.Random.Range( -999, 999 );
		d.mp.now = UnityEngine.Random.Range( 0, 999 );
		d.mp.add = UnityEngine.Random.Range( -999, 999 );
		d.pow.now = UnityEngine.Random.Range( 0, 999 );
		d.pow.add = UnityEngine.Random.Range( -999, 999 );
		d.def.now = UnityEngine.Random.Range( 0, 999 );
		d.def.add = UnityEngine.Random.Range( -999, 999 );
		d.spd.now = UnityEngine.Random.Range( 0, 999 );
		d.spd.add = UnityEngine.Random.Range( -999, 999 );
		d.tec.now = UnityEngine.Random.Range( 0, 999 );
		d.tec.add = UnityEngine.Random.Range( -999, 999 );
		d.mnd.now = UnityEngine.Random.Range( 0, 999 );
		d.mnd.add = UnityEngine.Random.Range( -999, 999 );
		d.she.now = UnityEngine.Random.Range( 0, 999 );
		d.she.add = UnityEngine.Random.Range( -999, 999 );
		// Between zero and two passive skills are added.
		int c = UnityEngine.Random.Range( 0, 3 );
		for( int i=0; i<c; i++ )
		{
			var s = new StatusSkillData();
			s.name = "passiveSkills" + i;
			s.image = "SA001";
			s.value[0] = UnityEngine.Random.Range( 0, 999 );
			s.comment = "passiveSkills" + i;
			d.passiveSkills.Add( s );
		}
		// The same variable is reused for the active skill count, between zero and five.
		c = UnityEngine.Random.Range( 0, 6 );
		for( int i=0; i<c; i++ )
		{
			var s = new StatusSkillData();
			s.name = "activeSkills" + i;
			s.image = "SA001";
			s.value[0] = UnityEngine.Random.Range( 0, 999 );
			s.iconType = UnityEngine.Random.Range( 0, 5 );
			s.comment = "activeSkills" + i;
			d.activeSkills.Add( s );
		}
		// Only the first two cost slots are filled; slots 2 and 3 keep the 0 they were created
		// with.
		d.cost[0] = UnityEngine.Random.Range( 0, 9999 );
		d.cost[1] = UnityEngine.Random.Range( 0, 9999 );
		return d;
	}
	//--------------------------------------
	//リストの取得
	public virtual ItemsList GetItemDataList( FindType fd )
	{
		ItemsList kl = new ItemsList();
		// equip yields 80 items, use 20, material 40 and special 10. crest and used match no case
		// and give an empty list. Each list restarts at index 0, so the first 20 equip items and
		// the 20 use items share ids, though their random values differ.
		switch( fd )
		{
		case FindType.equip:
			for( int i=0; i<80; i++ )
			{
				kl.Add( GetData(i) );
			}
			break;
		case FindType.use:
			for( int i=0; i<20; i++ )
			{
				kl.Add( GetData(i) );
			}
			break;
		case FindType.material:
			for( int i=0; i<40; i++ )
			{
				kl.Add( GetData(i) );
			}
			break;
		case FindType.special:
			for( int i=0; i<10; i++ )
			{
				kl.Add( GetData(i) );
			}
			break;
		}
		return kl;
	}

	//--------------------------------------
	//リストの取得
	public virtual ItemsData GetItemDataFind( string id )
	{
		// The id is not used; a newly generated item 0 with id "E01-01" is returned each time.
		return GetData(0);
	}
	//リストの取得
	public virtual ItemsData GetItemDataFind( int index )
	{
		// The index is not used; the result matches the string overload.
		return GetData(0);
	}

	//--------------------------------------
	//リストの取得
	public virtual ItemsList GetItemDataChar( string id )
	{
		// The id is not used; the result is 80 freshly generated items, the same range as the
		// equip list.
		ItemsList kl = new ItemsList();
		for( int i=0; i<80; i++ )
		{
			kl.Add( GetData(i) );
		}
		return kl;
	}

}
//--------------------------------------
}
