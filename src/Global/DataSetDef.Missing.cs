/////////////////////////////////////////////////////////////////////////////////////////////////
// DataSetDef：他の部分にない定義
public partial class DataSetDef
{
	/////////////////////////////////////////////////////////////////////////////////////////////
	// 部隊操作

	/// <summary>操作軍 自軍（DivisionDataControl.divsSet の勢力番号）</summary>
	public static readonly int ENUM_DIVISIONDATACONTROL_SIDE_PLAYER = (int)ENUM_DIVISIONDATACONTROL_SIDE.自軍;
	/// <summary>操作軍 敵軍</summary>
	public static readonly int ENUM_DIVISIONDATACONTROL_SIDE_ENEMY = (int)ENUM_DIVISIONDATACONTROL_SIDE.敵軍;
	/// <summary>操作軍の数</summary>
	public static readonly int DIVISIONDATACONTROL_DOMINION = 2;
	/// <summary>編成ページ 現在編成</summary>
	public static readonly int ENUM_DIVISIONDATACONTROL_PAGE_NOW = 0;
	/// <summary>編成ページ バック編成</summary>
	public static readonly int ENUM_DIVISIONDATACONTROL_PAGE_BACK = 1;
	/// <summary>編成内でユニット（本拠）が入る位置。他は装備・支援</summary>
	public static readonly int DIVISIONDATACONTROL_UNIT = 0;

	// 編成内の位置
	public enum ENUM_DIVISIONS
	{
		/// <summary>
		/// Position 0 in a division, the same value as DIVISIONDATACONTROL_UNIT.
		/// </summary>
		本拠 = 0,
	}

	// 勢力
	public enum DOMINION
	{
		味方 = 0,
	}

	// 戦闘の陣営（battleParty の番号）
	public enum GroupSide
	{
		/// <summary>
		/// party is 0 and enemy is 1, the indices used into battleParty.
		/// </summary>
		party = 0,
		enemy,
	}

	// 属性（スキル情報の属性攻撃力・防御力の振り分け）
	public enum ATTRI
	{
		/// <summary>
		/// Six members numbered 0 to 5 in this order. Inserting a member shifts every later value.
		/// </summary>
		火 = 0,
		氷,
		地,
		雷,
		風,
		光,
	}

	// 魔石の効果番号（MStoneDataSet.effect、STR_UNITDATASET_STONETYPE と同じ並び）
	public enum ENUM_STONE
	{
		/// <summary>
		/// Must keep the same order as STR_UNITDATASET_STONETYPE, because the value is used as a
		/// shared index.
		/// </summary>
		MS = 0,	// 攻撃
		DS,		// 防御
		RS,		// 支援
		RM,		// 全種
	}

	// パーティスキルの格納順序
	public enum ENUM_PARTY
	{
		/// <summary>
		/// Storage order: the second member takes value 1.
		/// </summary>
		尻尾エンジョイ1 = 0,
		尻尾エンジョイ2,
	}

	// 時期（CalcB1205Befor の番号）
	public enum ENUM_SETINTIME
	{
		覚醒 = 0,
	}

	// スキル計算値（CalcXxxx の番号）
	public enum ENUM_CALC
	{
		数値 = 0,
	}

	/////////////////////////////////////////////////////////////////////////////////////////////
	// SAスキル計算値　SetList2Val( CalcSAxxx, 効果の値の数, 精度(書き込み開始位置), ... )
	// CalcSAxxx は { 威力, 値 } の２つを持つ

	public enum ENUM_CALCSA009 { 精度 = 0, HP回復 = 2, }
	/// <summary>
	/// Each member is a slot index. 精度 is at 0 and the named effect value is at 2.
	/// </summary>
	public enum ENUM_CALCSA010 { 精度 = 0, MP回復 = 2, }
	public enum ENUM_CALCSA011 { 精度 = 0, MPDMG = 2, }
	public enum ENUM_CALCSA012 { 精度 = 0, MPDMG = 2, }
	public enum ENUM_CALCSA014 { 精度 = 0, 種族ダメージ補正値 = 2, }
	public enum ENUM_CALCSA015 { 精度 = 0, 種族ダメージ補正値 = 2, }
	public enum ENUM_CALCSA016 { 精度 = 0, 種族ダメージ補正値 = 2, }
	public enum ENUM_CALCSA017 { 精度 = 0, 種族ダメージ補正値 = 2, }
	public enum ENUM_CALCSA018 { 精度 = 0, 種族ダメージ補正値 = 2, }
	public enum ENUM_CALCSA019 { 精度 = 0, 種族ダメージ補正値 = 2, }
	public enum ENUM_CALCSA102 { 精度 = 0, 攻撃命中補正値 = 2, }
	public enum ENUM_CALCSA105 { 精度 = 0, クリティカルダメージ補正値 = 2, }
	public enum ENUM_CALCSA106 { 精度 = 0, 集約ダメージ補正値 = 2, }
	public enum ENUM_CALCSA107 { 精度 = 0, イニシアティブ値に性能値分補正が加算 = 2, }
	public enum ENUM_CALCSA108 { 精度 = 0, イニシアティブ値から性能値分補正が減算 = 2, }
	public enum ENUM_CALCSA109 { 精度 = 0, ダメージカット率減算値 = 2, }
	public enum ENUM_CALCSA112 { 精度 = 0, ブロック率減算値 = 2, }
	public enum ENUM_CALCSA117 { 精度 = 0, リミットゲージ増加補正値 = 2, }
	public enum ENUM_CALCSA118 { 精度 = 0, 奥義ゲージ上昇値 = 2, }
	public enum ENUM_CALCSA119 { 精度 = 0, 特攻倍率 = 2, }
	/// <summary>
	/// Has only the 精度 slot and no effect-value slot.
	/// </summary>
	public enum ENUM_CALCSA120 { 精度 = 0, }

	/////////////////////////////////////////////////////////////////////////////////////////////
	// int の値と直接比べる定数

	/// <summary>攻撃の種類（BTLCommand.attackType）</summary>
	public static class BattleAttackType
	{
		/// <summary>
		/// Constant ints, so they can be used as switch case labels against the attackType int.
		/// NORMAL is taken from the enum, while the other two are literals.
		/// </summary>
		public const int NORMAL		= (int)ENUM_ATTACKTYPE.通常攻撃;
		public const int APEX		= 3;	// 奥義
		public const int SUBLINMATE	= 4;	// 昇華
	}

	/// <summary>敵ＡＩ（UnitDataSet.ai） LIST_UNITDATASET_AI_RANDOM に入るものがランダム型</summary>
	public static class ENUM_UNITDATASET_AI
	{
		/// <summary>
		/// The values 0, 2, 4 and 5 are not contiguous, so code must not treat this set as a dense
		/// range.
		/// </summary>
		public const int 開幕_ギフト			= 0;
		public const int 開幕_ギフト_ブレイク	= 2;
		public const int 奥義_ギフト			= 4;	// 奥義＋行動変化ランダム型
		public const int 奥義_ギフト_ブレイク	= 5;	// 奥義＋行動解放ランダム型
	}

	/// <summary>アクティブスキルの分類（ActiveSkillDataSet.classification）</summary>
	public static class ENUM_ACTIVESKILLDATA_CLASSIFICATION
	{
		/// <summary>
		/// Equals the 奥義スキル value of the classification enum, which allows a plain int comparison.
		/// </summary>
		public const int ギフト = (int)ENUM_ACTIVESKILLDATASET_CLASSIFICATION.奥義スキル;
	}
}
