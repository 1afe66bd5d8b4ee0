/*
 * Holds everything a status screen shows for one character or unit, as public fields with
 * ready-made defaults, so a freshly built object can be displayed without null checks on most
 * members. Numeric stats are StatusValueData objects, fixed-size arrays hold attribute, resist and
 * attack or defence sub-values, and lists collect skills, equipment, enchantments and nested
 * StatusData units. The nested VoicesData keeps an array of line slots per situation. Each
 * accessor hands one array to GetVoice, which draws one filled line at random.
 */
using System.Collections.Generic;
using UnityEngine;

namespace FunctionSets
{
	//--------------------------------------
	// キャラクターのステータス表示データ
	public class StatusData
	{
		//--------------------------------------
		// キャラクターのセリフ
		public class VoicesData
		{
			/// <summary>
			/// Kept separately from StatusData.proficiency; nothing here links the two values.
			/// </summary>
			public int		proficiency = 0;				// 習熟度
			/// <summary>
			/// Six slots; empty or null slots are allowed and are skipped when a line is drawn.
			/// </summary>
			public string[]	inDungeon = new string[6];		// 迷宮で
			public string[]	events = new string[2];			// 特定のイベント
			public string[]	treasure = new string[2];		// 宝箱発見
			public string[]	camp = new string[2];			// 野営
			public string[]	goal = new string[2];			// ゴール時
			/// <summary>
			/// Three slots, unlike the two-slot arrays around it; the array size sets how many
			/// lines can be registered.
			/// </summary>
			public string[]	hit = new string[3];			// 被ダメージ時
			/// <summary>
			/// A single line with no random accessor; callers read the field directly.
			/// </summary>
			public string	leader = "";					// リーダー交代時

			// 迷宮で
			public string InDungeon()
			{
				return GetVoice( inDungeon );
			}

			// 特定のイベント
			public string Events
			{
				// Each read draws again, so two reads in a row may return different lines.
				get
				{
					return GetVoice( events );
				}
			}

			// 宝箱発見
			public string Treasure()
			{
				return GetVoice( treasure );
			}

			// 野営
			public string Camp()
			{
				return GetVoice( camp );
			}

			// ゴール時
			public string Goal()
			{
				return GetVoice( goal );
			}

			// 被ダメージ時
			public string Hit()
			{
				return GetVoice( hit );
			}

			// 登録されているセリフから一つ選ぶ
			private string GetVoice( string[] v )
			{
				// A new list is built on every call, so edits to the arrays show up on the next
				// draw.
				List<string> l = new List<string>();
				// The array must not be null, because its Length is read before anything else.
				for( int i=0; i<v.Length; i++ )
				{
					if ( !string.IsNullOrEmpty( v[i] ) )
					{
						l.Add( v[i] );
					}
				}
				// Returns an empty string rather than throwing when every slot is empty, so
				// callers can test for "" to skip showing a line.
				if ( l.Count == 0 )
				{
					return "";
				}
				// UnityEngine.Random.Range with ints excludes the upper bound. For example, if
				// only slots 0 and 3 are filled, l holds two lines and Range(0, 2) yields index 0
				// or 1, each equally likely.
				return l[ UnityEngine.Random.Range( 0, l.Count ) ];
			}
		}

		public int		listidx = 0;	// 一覧リストの中身基本番号
		/// <summary>
		/// Starts at -1, while listidx starts at 0.
		/// </summary>
		public int		index = -1;		// ユニックインデックス番号
		public string	id = "";		// ユニックID
		public string	name = "";		// 表示する名前
		public string	image = "";		// 表示するイメージ
		public string	imagest = "";	// 立ち絵
		public string	subimage = "";	// サブイメージ
		public string	comment = "";	// 説明コメント
		public Sprite	sprite = null;	// スプライト
		public int		job = 0;		// 職業
		public string	jobs = "";		// 装備可能判定用の職業
		public int		rank = 0;		// ランク
		public int		proficiency = 0;	// 習熟度
		public int		skillpoint = 0;		// スキルポイント
		public bool		leader = false;		// リーダー
		public bool		bookmark = false;	// お気に入り
		public string	tag = "";			// タグ
		/// <summary>
		/// Each StatusValueData field gets its own instance, so changing one stat never changes
		/// another.
		/// </summary>
		public StatusValueData	level = new StatusValueData();	// レベル
		public StatusValueData	exp = new StatusValueData();	// 経験値
		public StatusValueData	hp = new StatusValueData();		// ステータス
		public StatusValueData	mp = new StatusValueData();		// ステータス
		public StatusValueData	pow = new StatusValueData();	// ステータス
		public StatusValueData	def = new StatusValueData();	// ステータス
		public StatusValueData	spd = new StatusValueData();	// ステータス
		public StatusValueData	tec = new StatusValueData();	// ステータス
		public StatusValueData	mnd = new StatusValueData();	// ステータス
		public StatusValueData	she = new StatusValueData();	// ステータス
		public StatusValueData	crest = new StatusValueData();	// 紋章
		public StatusValueData	critical = new StatusValueData();		// クリティカル率
		public StatusValueData	actionSpeed = new StatusValueData();	// 行動速度
		/// <summary>
		/// Index 0 is attack power and index 1 is hit rate, in the order given by the trailing
		/// comment; the array length fixes how many sub-values exist.
		/// </summary>
		public StatusValueData[]	physicalAtk = new StatusValueData[] { new StatusValueData(), new StatusValueData() };	// 物理攻撃力・命中率
		public StatusValueData[]	magicalAtk = new StatusValueData[] { new StatusValueData(), new StatusValueData(), new StatusValueData() };	// 魔法攻撃力・魔法命中・状態異常
		public StatusValueData[]	physicalDef = new StatusValueData[] { new StatusValueData(), new StatusValueData() };	// 物理防御力・回避
		/// <summary>
		/// Four entries: defence, evasion, status-ailment evasion and recovery, in that order.
		/// </summary>
		public StatusValueData[]	magicalDef = new StatusValueData[] { new StatusValueData(), new StatusValueData(), new StatusValueData(), new StatusValueData() };	// 魔法防御力・魔法回避・状態異常回避・回復力
		/// <summary>
		/// Fixed lengths of 7 and 12, with every element starting at 0.
		/// </summary>
		public int[]	attribute = new int[7];		// 属性
		public int[]	resist = new int[12];		// 耐性
		public List<int>	divine = new List<int>();	// 神格
		public VoicesData	voices = new VoicesData();	// セリフ
		public List<StatusSkillData>	skilllist = new List<StatusSkillData>();		// スキル一覧
		public List<StatusSkillData>	activeskilllist = new List<StatusSkillData>();	// アクティブスキル
		public List<StatusSkillData>	skillunitlist = new List<StatusSkillData>();	// スキルツリー
		public List<StatusSkillData>	usedskilllist = new List<StatusSkillData>();	// 発動スキル
		/// <summary>
		/// The array holds three slots, but each slot is null until a list is assigned, unlike the
		/// other lists here, which start empty.
		/// </summary>
		public List<StatusSkillData>[]	skillpaletlist = new List<StatusSkillData>[3];	// スキルパレット
		/// <summary>
		/// Entries are StatusData themselves, so units can nest.
		/// </summary>
		public List<StatusData>	unitlist = new List<StatusData>();	// 呼崇石
		/// <summary>
		/// Null by default, unlike the list fields.
		/// </summary>
		public ItemsData	equip = null;	// 装備
		public List<ItemsData>	equipunit = new List<ItemsData>();	// 身についている装備
		public List<StatusEnchantData>	enchantlist = new List<StatusEnchantData>();	// 魔石付与
		public List<string>	setcharas = new List<string>();	// セット装備しているキャラの顔アイコン
	}
}
