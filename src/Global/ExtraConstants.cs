/*
 * Gathers game-balance numbers that DataSetDef does not hold: level curves, difficulty scaling,
 * clamp bounds, skill cap tables, item and magic-stone tables. It also holds a few helpers that
 * turn values into ranks or points. Coefficients are per-mille unless noted, so 1000 means 100%.
 * Several bounds are static readonly copies of DataSetDef fields and take their values when the
 * type initialises. GetSurvivalPoint reads the saved gameData, counts how many cumulative survival
 * thresholds guildExp has reached using NextSurvivalPoints, and subtracts the points already
 * spent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataSet;

/// <summary>
/// ゲームバランス定数。
/// 上限・下限・係数・スキル上限テーブル・魔石テーブルなど DataSetDef に入っていない調整値をまとめる。
/// 係数は特記なき限り 1000 = 100% の千分率。
/// </summary>
public static class ExtraConstants
{
	/////////////////////////////////////////////////////////////////////////////////////////////
	// レベル・経験値

	/// <summary>レベルアップ係数 必要経験値 = (Lv-1)^2 * 係数</summary>
	public	const	int		LEVELUP_COEFFICIENT		= 100;
	/// <summary>キャラクターの最大レベル</summary>
	public	const	int		MAX_CHARALEVEL			= 99;
	/// <summary>難易度２（バーサク０～６）による敵レベル加算</summary>
	public	static	readonly	int[]	ADDLEVEL	= new int[] { 0, 5, 10, 15, 20, 25, 30 };

	/////////////////////////////////////////////////////////////////////////////////////////////
	// 難易度による敵の強化

	/// <summary>この難易度以上で BASE_DIFFICULTY1_ENEMY[1] を使う</summary>
	public	const	int		BASE_DIFFICULTY1_CHECK	= 1;
	/// <summary>難易度１段階あたりの強化段数 [0]:CHECK未満 [1]:CHECK以上</summary>
	public	static	readonly	int[]	BASE_DIFFICULTY1_ENEMY	= new int[] { 1, 2 };
	/// <summary>強化１段あたりの HP/MP 倍率</summary>
	public	const	double	RATE_DIFFICULTY1_ENEMY_HPMP	= 0.1;
	/// <summary>強化１段あたりの攻防倍率</summary>
	public	const	double	RATE_DIFFICULTY1_ENEMY_POW	= 0.05;

	/// <summary>
	/// Ability scaling by difficulty and balance. The balance add and multiply terms are 0 here, so
	/// only the difficulty terms are non-zero.
	/// </summary>
	public	const	int		VAL_ABILITY_DIFFICULTY_ADD		= 10;
	public	const	int		VAL_ABILITY_BALANCE_ADD			= 0;
	public	const	int		VAL_ABILITY_DIFFICULTY_MULT		= 50;
	public	const	int		VAL_ABILITY_BALANCE_MULT		= 0;
	/// <summary>
	/// The ability balance coefficient is bounded between 0 and 1000, that is 0% to 100%.
	/// </summary>
	public	const	int		MIN_ABILITY_BALANCE_COEFF		= 0;
	public	const	int		MAX_ABILITY_BALANCE_COEFF		= 1000;

	/// <summary>
	/// Resist scaling uses the same pattern and numbers as the ability set above, but separate
	/// names let the two be tuned apart.
	/// </summary>
	public	const	int		VAL_RESIST_DIFFICULTY_ADD		= 10;
	public	const	int		VAL_RESIST_BALANCE_ADD			= 0;
	public	const	int		VAL_RESIST_DIFFICULTY_MULT		= 50;
	public	const	int		VAL_RESIST_BALANCE_MULT			= 0;
	public	const	int		MIN_RESIST_ADD_COEFF			= 0;
	public	const	int		MAX_RESIST_ADD_COEFF			= 1000;

	/// <summary>
	/// Attribute scaling follows the same pattern. Its bounds come from DataSetDef instead of
	/// literals.
	/// </summary>
	public	const	int		VAL_ATTRIBUTE_DIFFICULTY_ADD	= 10;
	public	const	int		VAL_ATTRIBUTE_BALANCE_ADD		= 0;
	public	const	int		VAL_ATTRIBUTE_DIFFICULTY_MULT	= 50;
	public	const	int		VAL_ATTRIBUTE_BALANCE_MULT		= 0;
	/// <summary>
	/// These share their DataSetDef sources with MIN_ATTRIBUTE_TOTAL and MAX_ATTRIBUTE_TOTAL, so
	/// changing DataSetDef moves both pairs together.
	/// </summary>
	public	static	readonly	int		MIN_ATTRIBUTE_ADD_COEFF	= DataSetDef.MIN_DIVISIONDATA_ATTRIBUTE;
	public	static	readonly	int		MAX_ATTRIBUTE_ADD_COEFF	= DataSetDef.MAX_DIVISIONDATA_ATTRIBUTE;

	/////////////////////////////////////////////////////////////////////////////////////////////
	// ステータス上限下限

	public	static	readonly	int		MIN_ABILITY		= DataSetDef.MIN_BATTLE_ABILITY;
	public	static	readonly	int		MAX_ABILITY		= DataSetDef.MAX_BATTLE_ABILITY;
	/// <summary>
	/// Ability rate range is 0 to 10000.
	/// </summary>
	public	const	int		MIN_ABILITY_RATE				= 0;
	public	const	int		MAX_ABILITY_RATE				= 10000;
	/// <summary>戦闘倍率（1000 を含む）</summary>
	public	const	int		MIN_ABILITY_COEFF				= 100;
	/// <summary>
	/// With 1000 as 100%, these bounds run from 10% to 300%.
	/// </summary>
	public	const	int		MAX_ABILITY_COEFF				= 3000;
	public	const	int		MIN_ABILITY_BUFF_COEFF			= 0;
	public	const	int		MAX_ABILITY_BUFF_COEFF			= 1000;
	public	const	int		MIN_ABILITY_DEBUFF_COEFF		= 0;
	public	const	int		MAX_ABILITY_DEBUFF_COEFF		= 1000;
	/// <summary>
	/// The party coefficient may be negative: -1000 to 1000 means -100% to +100%.
	/// </summary>
	public	const	int		MIN_ABILITY_PARTY_COEFF			= -1000;
	public	const	int		MAX_ABILITY_PARTY_COEFF			= 1000;
	/// <summary>
	/// Status coefficient bounds are taken from DataSetDef's battle skill work limits.
	/// </summary>
	public	static	readonly	int		MIN_ABILITY_STATUS_COEFF	= DataSetDef.MIN_BATTLESKILLWORK_STATUSCOEFF;
	public	static	readonly	int		MAX_ABILITY_STATUS_COEFF	= DataSetDef.MAX_BATTLESKILLWORK_STATUSCOEFF;

	/// <summary>耐性に加算する熟練度の除数</summary>
	public	const	int		RATE_RESIST_PROFICIENCY			= 10;
	/// <summary>
	/// The same DataSetDef fields as MIN_ATTRIBUTE_ADD_COEFF and MAX_ATTRIBUTE_ADD_COEFF.
	/// </summary>
	public	static	readonly	int		MIN_ATTRIBUTE_TOTAL	= DataSetDef.MIN_DIVISIONDATA_ATTRIBUTE;
	public	static	readonly	int		MAX_ATTRIBUTE_TOTAL	= DataSetDef.MAX_DIVISIONDATA_ATTRIBUTE;

	/////////////////////////////////////////////////////////////////////////////////////////////
	// 戦闘計算

	public	const	int		MIN_DAMAGE						= 0;
	/// <summary>
	/// Damage is bounded between 0 and 99999 and recovery between 0 and 9999, so the two caps
	/// differ by a factor of about ten.
	/// </summary>
	public	const	int		MAX_DAMAGE						= 99999;
	public	const	int		MIN_RECOVERY_TOTAL				= 0;
	public	const	int		MAX_RECOVERY_TOTAL				= 9999;

	/// <summary>クリティカル時の基本ダメージ増加率</summary>
	public	const	int		VAL_DAMAGE_CRITICAL_RATE_BASE	= 500;
	/// <summary>
	/// The critical rate range is 0 to 1000. VAL_DAMAGE_CRITICAL_RATE_BASE is 500, which is 50% on
	/// the per-mille scale.
	/// </summary>
	public	const	int		MIN_DAMAGE_CRITICAL_RATE		= 0;
	public	const	int		MAX_DAMAGE_CRITICAL_RATE		= 1000;
	/// <summary>
	/// Deadly bounds come straight from DataSetDef's battle deadly limits.
	/// </summary>
	public	static	readonly	int		MIN_CRITICAL_DEADLY	= DataSetDef.MIN_BATTLE_DEADLY;
	public	static	readonly	int		MAX_CRITICAL_DEADLY	= DataSetDef.MAX_BATTLE_DEADLY;
	/// <summary>ブロック時のダメージ減少率</summary>
	public	const	double	DOUBLE_DAMAGE_BLOCK				= 0.5;
	/// <summary>レジスト時のダメージ減少率</summary>
	public	const	double	DOUBLE_DAMAGE_RESIST			= 0.5;

	/// <summary>
	/// Attribute reduction range is 0 to 1000, that is up to 100%.
	/// </summary>
	public	const	int		MIN_ATTRIBUTE_REDUCTION			= 0;
	public	const	int		MAX_ATTRIBUTE_REDUCTION			= 1000;

	// 補正値上下限（アビリティ,バフ,デバフ,パーティ,条件判定）
	public	const	int		MIN_CORRECTION_ABILITY_TOTAL	= -1000;
	/// <summary>
	/// Every correction total is symmetric at plus or minus 1000, that is plus or minus 100%.
	/// </summary>
	public	const	int		MAX_CORRECTION_ABILITY_TOTAL	= 1000;
	public	const	int		MIN_CORRECTION_BUFF_TOTAL		= -1000;
	public	const	int		MAX_CORRECTION_BUFF_TOTAL		= 1000;
	public	const	int		MIN_CORRECTION_DEBUFF_TOTAL		= -1000;
	public	const	int		MAX_CORRECTION_DEBUFF_TOTAL		= 1000;
	public	const	int		MIN_CORRECTION_PARTY_TOTAL		= -1000;
	public	const	int		MAX_CORRECTION_PARTY_TOTAL		= 1000;
	public	const	int		MIN_CORRECTION_CONDITION		= -1000;
	public	const	int		MAX_CORRECTION_CONDITION		= 1000;
	// 補正値上下限（先制値）
	public	const	int		MIN_CORRECTION_ABILITY_TOTAL_INITIATIVE	= -1000;
	/// <summary>
	/// The initiative bounds repeat the same numbers as separate constants, so initiative can be
	/// tuned independently of the general corrections.
	/// </summary>
	public	const	int		MAX_CORRECTION_ABILITY_TOTAL_INITIATIVE	= 1000;
	public	const	int		MIN_CORRECTION_BUFF_TOTAL_INITIATIVE	= -1000;
	public	const	int		MAX_CORRECTION_BUFF_TOTAL_INITIATIVE	= 1000;
	public	const	int		MIN_CORRECTION_DEBUFF_TOTAL_INITIATIVE	= -1000;
	public	const	int		MAX_CORRECTION_DEBUFF_TOTAL_INITIATIVE	= 1000;
	public	const	int		MIN_CORRECTION_PARTY_TOTAL_INITIATIVE	= -1000;
	public	const	int		MAX_CORRECTION_PARTY_TOTAL_INITIATIVE	= 1000;

	// 命中
	public	const	int		VAL_HIT_RATE_COEFF_ATK			= 0;
	/// <summary>
	/// All three hit coefficients are 0. The hit value range is 0 to 1000.
	/// </summary>
	public	const	int		VAL_HIT_RATE_COEFF_DEF			= 0;
	public	const	int		VAL_HIT_RATE_COEFF_SPECIAL		= 0;
	public	const	int		MIN_HIT_VALUE					= 0;
	public	const	int		MAX_HIT_VALUE					= 1000;

	// 耐性
	public	const	int		VAL_RESIST_RATE_COEFF_ATK			= 0;
	/// <summary>
	/// All resist rate coefficients are 0. The base is 100 and the difference range is 0 to 1000.
	/// </summary>
	public	const	int		VAL_RESIST_RATE_COEFF_DEF			= 0;
	public	const	int		VAL_RESIST_RATE_COEFF_SPECIAL		= 0;
	public	const	int		VAL_RESIST_RATE_COEFF_SPECIAL_PARTY	= 0;
	public	const	int		MIN_RESIST_TOTAL				= 0;
	public	const	int		MAX_RESIST_TOTAL				= 1000;
	public	const	int		VAL_RESIST_BASE					= 100;
	public	const	int		MIN_RESIST_DIFF					= 0;
	public	const	int		MAX_RESIST_DIFF					= 1000;

	/// <summary>アサルトチェイン参加者１人あたりの加算値</summary>
	public	const	int		RATE_ASSAULTCHAIN_ADD			= 100;

	/// <summary>戦闘終了時の回復 1:ゆるいのみ全快 2:常に全快 3:ゆるいは全快それ以外は通常 4:常に通常</summary>
	public	const	int		SWITCH_BATTLE_END				= 3;

	/// <summary>敵の攻撃目標の選択率（部隊位置順） 近距離</summary>
	public	static	readonly	List<int>	TARGET_NEAR		= new List<int> { 30, 25, 20, 15, 10 };
	/// <summary>敵の攻撃目標の選択率（部隊位置順） 遠距離</summary>
	public	static	readonly	List<int>	TARGET_FAR		= new List<int> { 20, 20, 20, 20, 20 };

	// 追撃・迎撃・自爆・反撃に使うアクティブスキル
	public	const	string	SKILL_PRE_DAMAGE				= "E0001";
	/// <summary>
	/// All four roles currently share one skill ID. Editing one constant changes only that role.
	/// </summary>
	public	const	string	SKILL_POST_DAMAGE				= "E0001";
	public	const	string	SKILL_SUICIDE_DAMAGE			= "E0001";
	public	const	string	SKILL_COUNTER_DAMAGE			= "E0001";

	// 解除しないスキル
	public	static	readonly	string[]	UNDEL_SKILL_D0301	= new string[] { };
	/// <summary>
	/// Empty arrays rather than null, so lookups and loops over them find nothing without needing
	/// null checks.
	/// </summary>
	public	static	readonly	string[]	UNDEL_SKILL_D0302	= new string[] { };
	public	static	readonly	string[]	UNDEL_SKILL_SE		= new string[] { };

	/// <summary>
	/// Both caps are 0.
	/// </summary>
	public	const	int		MAX_BATTLESKILLWORK_J018		= 0;
	public	const	int		MAX_BATTLESKILLWORK_J034		= 0;

	/// <summary>スキルアイコン → 演出の色番号 [0-7]（0:無属性 1～7:DataSetDef.STR_ATTRIBUTE の番号+1）</summary>
	public	static	readonly	Dictionary<string, int>	ATTRIBUTE_NUMBER	= new Dictionary<string, int> {
		{ "icon_E0001", 1 }, { "icon_I0000", 0 }, { "icon_I0001", 0 }, { "icon_I0002", 0 },
		{ "icon_I0003", 0 }, { "icon_I0004", 0 }, { "icon_I0005", 0 }, { "icon_I0006", 0 },
		{ "icon_I0007", 0 }, { "icon_I0008", 0 }, { "icon_I0009", 0 }, { "icon_I0010", 0 },
		{ "icon_I0011", 0 }, { "icon_I0012", 0 }, { "icon_I0017", 0 }, { "icon_I0020", 0 },
		{ "icon_I0043", 0 }, { "icon_I0044", 0 }, { "icon_I0045", 0 }, { "icon_T0101", 1 },
		{ "icon_T0102", 0 }, { "icon_T0103", 1 }, { "icon_T0115", 1 }, { "icon_T0124", 1 },
		{ "icon_T0201", 1 }, { "icon_T0202", 0 }, { "icon_T0203", 4 }, { "icon_T0212", 1 },
		{ "icon_T0218", 1 }, { "icon_T0301", 1 }, { "icon_T0302", 0 }, { "icon_T0303", 0 },
		{ "icon_T0311", 1 }, { "icon_T0312", 1 }, { "icon_T0401", 1 }, { "icon_T0402", 0 },
		{ "icon_T0403", 1 }, { "icon_T0406", 1 }, { "icon_T0442", 1 }, { "icon_T0501", 1 },
		{ "icon_T0502", 0 }, { "icon_T0503", 1 }, { "icon_T0521", 1 }, { "icon_T0525", 1 },
		{ "icon_T0601", 1 }, { "icon_T0602", 0 }, { "icon_T0603", 1 }, { "icon_T0613", 1 },
		{ "icon_T0625", 1 }, { "icon_T0701", 1 }, { "icon_T0702", 0 }, { "icon_T0703", 1 },
		{ "icon_T0711", 1 }, { "icon_T0717", 1 }, { "icon_T0801", 1 }, { "icon_T0802", 0 },
		{ "icon_T0803", 1 }, { "icon_T0807", 1 }, { "icon_T0822", 1 }, { "icon_T0901", 1 },
		{ "icon_T0902", 0 }, { "icon_T0903", 1 }, { "icon_T0910", 1 }, { "icon_T0916", 1 },
		{ "icon_T1001", 1 }, { "icon_T1002", 0 }, { "icon_T1003", 1 }, { "icon_T1006", 1 },
		{ "icon_T1019", 1 }, { "icon_T1101", 1 }, { "icon_T1102", 0 }, { "icon_T1103", 1 },
		{ "icon_T1104", 1 }, { "icon_T1105", 1 }, { "icon_T1146", 1 }, { "icon_T1201", 1 },
		{ "icon_T1202", 0 }, { "icon_T1203", 1 }, { "icon_T1205", 1 }, { "icon_T1209", 1 },
		{ "icon_T1210", 1 }, { "icon_T1246", 1 }, { "icon_T1301", 1 }, { "icon_T1302", 0 },
		{ "icon_T1303", 1 }, { "icon_T1304", 1 }, { "icon_T1305", 1 }, { "icon_T1306", 1 },
		{ "icon_T1307", 1 }, { "icon_T1308", 1 }, { "icon_T1309", 1 }, { "icon_T1310", 1 },
		{ "icon_T1346", 1 }, { "icon_T1401", 1 }, { "icon_T1402", 0 }, { "icon_T1403", 1 },
		{ "icon_T1412", 1 }, { "icon_T1501", 1 }, { "icon_T1502", 0 }, { "icon_T1503", 1 },
		{ "icon_T1504", 1 }, { "icon_T1505", 1 }, { "icon_T1546", 1 },
	};

	/////////////////////////////////////////////////////////////////////////////////////////////
	// スキル上限テーブル　SKILL_Fxxx[ Fxxyy の yy ]（SkillDef.NUMBER_F の値）

	public	static	readonly	List<int>	SKILL_F010	= ListExtensions.New(10, 1000);	// F0101～F0109
	/// <summary>
	/// Each table's first argument is one more than the highest yy in its trailing comment, so
	/// index yy is always in range: F0101 to F0109 gets 10, and F0201 gets 2.
	/// </summary>
	public	static	readonly	List<int>	SKILL_F020	= ListExtensions.New(2, 1000);	// F0201
	public	static	readonly	List<int>	SKILL_F030	= ListExtensions.New(2, 1000);	// F0301
	public	static	readonly	List<int>	SKILL_F060	= ListExtensions.New(3, 1000);	// F0601～F0602
	public	static	readonly	List<int>	SKILL_F070	= ListExtensions.New(6, 1000);	// F0701～F0705
	public	static	readonly	List<int>	SKILL_F080	= ListExtensions.New(3, 1000);	// F0801～F0802
	public	static	readonly	List<int>	SKILL_F090	= ListExtensions.New(6, 1000);	// F0901～F0905
	public	static	readonly	List<int>	SKILL_F100	= ListExtensions.New(6, 1000);	// F1001～F1005
	public	static	readonly	List<int>	SKILL_F110	= ListExtensions.New(3, 1000);	// F1101～F1102
	public	static	readonly	List<int>	SKILL_F120	= ListExtensions.New(4, 1000);	// F1201～F1203
	public	static	readonly	List<int>	SKILL_F140	= ListExtensions.New(6, 1000);	// F1401～F1405
	public	static	readonly	List<int>	SKILL_F150	= ListExtensions.New(3, 1000);	// F1501～F1502
	/// <summary>
	/// Sized 14, beyond F1612's yy of 12, to leave room for the size-specific entries noted in the
	/// comment.
	/// </summary>
	public	static	readonly	List<int>	SKILL_F160	= ListExtensions.New(14, 1000);	// F1601～F1612 と大きさ特攻の番号(UNITDATASET_SIZE_STARTCOUNT+5 まで)
	public	static	readonly	List<int>	SKILL_F170	= ListExtensions.New(8, 1000);	// F1701～F1707
	public	static	readonly	List<int>	SKILL_F180	= ListExtensions.New(8, 1000);	// F1801～F1807
	public	static	readonly	List<int>	SKILL_F190	= ListExtensions.New(3, 1000);	// F1901～F1902
	/// <summary>
	/// 14 covers F2001 to F2013, whose highest yy is 13.
	/// </summary>
	public	static	readonly	List<int>	SKILL_F200	= ListExtensions.New(14, 1000);	// F2001～F2013
	public	static	readonly	List<int>	SKILL_F210	= ListExtensions.New(8, 1000);	// F2101～F2107

	/// <summary>F070 の発動確率上限（千分率）</summary>
	public	static	readonly	List<int>	VAL_F070	= ListExtensions.New(6, 1000);
	/// <summary>F080 のスキルが無い時の値</summary>
	public	static	readonly	List<int>	MIN_F080	= ListExtensions.New(3, 0);

	/////////////////////////////////////////////////////////////////////////////////////////////
	// アイテム

	public	static	readonly	int		MAX_EQUIP_COUNT_BAG		= DataSetDef.MAX_ITEMS_BAG;
	/// <summary>
	/// Bag and storage limits follow DataSetDef, while the used-item limit is a fixed 999.
	/// </summary>
	public	static	readonly	int		MAX_EQUIP_COUNT_STORAGE	= DataSetDef.MAX_ITEMS_STORAGE;
	public	const	int		MAX_EQUIP_COUNT_USED			= 999;
	/// <summary>
	/// Item count limit is taken from DataSetDef's item data set maximum.
	/// </summary>
	public	static	readonly	int		MAX_ITEM_COUNT			= DataSetDef.MAX_ITEMDATASET_MAX;

	/// <summary>ＨＰを回復するアイテムスキル</summary>
	public	static	readonly	List<string>	ITEM_USESKILL_HP	= new List<string> { "D0101" };
	/// <summary>ＭＰを回復するアイテムスキル</summary>
	public	static	readonly	List<string>	ITEM_USESKILL_MP	= new List<string> { "D0102" };
	/// <summary>生存している対象にだけ使えるアイテムスキル</summary>
	public	static	readonly	List<string>	ITEM_USESKILL		= new List<string> { "D0101", "D0102", "D0301" };
	/// <summary>戦闘不能の対象にも使えるアイテムスキル</summary>
	public	static	readonly	List<string>	ITEM_CHECKSKILL		= new List<string> { "D0201", "D0202" };

	/// <summary>所持で耐性を上げるアイテム STR_RESIST 毎に { アイテムID, 上昇値, ... }</summary>
	public	static	readonly	string[][]	ADDVALUEITEM_RESIST		= DataSetDef.SetInitializeArray(DataSetDef.STR_RESIST.Count, new string[0]);
	/// <summary>所持で属性を上げるアイテム STR_ATTRIBUTE 毎に { アイテムID, 上昇値, ... }</summary>
	public	static	readonly	string[][]	ADDVALUEITEM_ATTRIBUTE	= DataSetDef.SetInitializeArray(DataSetDef.STR_ATTRIBUTE.Count, new string[0]);
	/// <summary>所持でゲージを上げるアイテム { アイテムID, 上昇値, ... }</summary>
	public	static	readonly	string[]	ADDVALUEITEM_GAUGE		= new string[0];

	/////////////////////////////////////////////////////////////////////////////////////////////
	// 魔石

	/// <summary>抽選される魔石の名前（socketInfo に入る値。MSTONE_RANGE, MSTONE_PRICERATE と同じ並び）</summary>
	public	static	readonly	string[]	STR_MSTONE_RANGE	= new string[] { "炎", "雷", "氷" };
	/// <summary>魔石の名前 → 魔石(アイテム)ID</summary>
	public	static	readonly	Dictionary<string, string>	STR_MSTONE_RANGE_ID	= new Dictionary<string, string> {
		{ "炎", "ms0000" },
		{ "雷", "ms0001" },
		{ "氷", "ms0002" },
	};
	/// <summary>魔石の抽選範囲 { 下限, 上限 }（抽選値は 0～limitIndex）</summary>
	public	static	readonly	int[][]		MSTONE_RANGE		= new int[][] {
		new int[] {  0,  42 },
		new int[] { 43,  85 },
		new int[] { 86, 129 },
	};
	/// <summary>魔石１つあたりの価格倍率加算</summary>
	public	static	readonly	int[]		MSTONE_PRICERATE	= new int[] { 10, 10, 10 };
	/// <summary>ダンジョン入手装備の魔石抽選上限</summary>
	public	const	int		MAX_MSTONE_RANGE_DUNGEON		= 129;
	/// <summary>魔石効果を重ねがけする特殊スキル</summary>
	public	const	string	STR_MSTONE_SPECIALSKILL			= "F0001";

	/////////////////////////////////////////////////////////////////////////////////////////////
	// 変換

	/// <summary>
	/// 属性値をランクに変換 0:E 1:D 2:C 3:B 4:A 5:A+ 6:S 7:S+
	/// </summary>
	public static int ExchengeAttributeRank(int val)
	{
		// The checks run in ascending order and each true one overwrites the result, so the
		// highest threshold passed wins. For example, 400 passes -500, -150, 100 and 300 but not
		// 500, giving 4. The tests are strict, so 100 gives 2 and 1000 gives 7. Any value of -500
		// or less stays 0.
		int result = 0;
		if (val > -500) result = 1;
		if (val > -150) result = 2;
		if (val > 100) result = 3;
		if (val > 300) result = 4;
		if (val > 500) result = 5;
		if (val > 700) result = 6;
		if (val > 999) result = 7;
		return result;
	}

	/// <summary>
	/// 耐性値をランクに変換 0:E 1:D 2:C 3:B 4:A 5:A+ 6:S 7:S+
	/// </summary>
	public static int ExchengeResistRank(int val)
	{
		// Unlike the attribute version, these tests use >=. For example, 650 reaches 600 but not
		// 800, giving 4. 100 gives 1, and anything below 100, negatives included, gives 0.
		int result = 0;
		if (val >= 100) result = 1;
		if (val >= 200) result = 2;
		if (val >= 400) result = 3;
		if (val >= 600) result = 4;
		if (val >= 800) result = 5;
		if (val >= 900) result = 6;
		if (val >= 1000) result = 7;
		return result;
	}

	/// <summary>
	/// アクティブスキルの説明文を加工 {n:P} {n:A} などを威力・精度に置き換える
	/// </summary>
	public static string ConvertSkillInformation(ActiveSkillData data)
	{
		// Only forwards to StatusJunctionFunction, so any change in placeholder handling belongs
		// there.
		return FunctionSets.StatusJunctionFunction.ConvertSkillInformation(data);
	}

	/////////////////////////////////////////////////////////////////////////////////////////////
	// サバイバル（ギルド）

	/// <summary>
	/// サバイバル経験値からポイントを求める
	/// [0]:割り振れるポイント（ランク合計 - 割り振り済み） [1]:サバイバルランク合計
	/// </summary>
	public static List<int> GetSurvivalPoint()
	{
		// Reads the saved game data directly, so the result reflects the current save.
		GameData g = UserDataSet.Save.gameData;
		// Caps the rank so the loop stops even when guildExp is very large.
		int max = DataSetDef.MAX_GUILD * DataSetDef.GAMEDATA_GUILD;
		int rank = 0;
		// rank < max is tested first, so NextSurvivalPoints is not called once the cap is reached.
		// For example, with guildExp 500 the thresholds 100 and 400 pass and 900 fails, so rank is
		// 2.
		while (rank < max && g.guildExp >= NextSurvivalPoints(rank))
		{
			rank++;
		}
		// Points already assigned, summed over g.guild with LINQ.
		int used = g.guild.Sum();
		CDebug.Logx(CDEnum.DATA, "GetSurvivalPoint  guildExp = {0}  rank = {1}  used = {2}", g.guildExp, rank, used);
		// Clamped at 0 so spending more than the rank never yields negative free points. The list
		// order is fixed: [0] is free points and [1] is total rank.
		return new List<int> { Math.Max(0, rank - used), rank };
	}

	/// <summary>
	/// 次のサバイバルランクに必要な経験値（累計）
	/// </summary>
	public static int NextSurvivalPoints(int rank)
	{
		// A cumulative threshold using the same coefficient as levels: rank 0 needs 100, rank 1
		// needs 400, rank 2 needs 900. This is int arithmetic, so once rank reaches 4634 the
		// result exceeds int.MaxValue.
		return (rank + 1) * (rank + 1) * LEVELUP_COEFFICIENT;
	}
}
