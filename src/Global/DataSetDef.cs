/*
 * Holds the game's fixed tables as static members of one partial class: display label lists,
 * numeric tables that line up by index with those labels, and the MIN, MAX, INIT and NON bounds
 * and slot counts for unit, division, item, mission, force and battle-skill data. Nothing here
 * runs logic; every value is set once when the type initializes, with static initializers running
 * top to bottom in this file. Many bounds read a label list's Count, so each list must be declared
 * above any field that reads it. Fields marked const are fixed at compile time, so they can be
 * referenced even above their declaration.
 */
using System.Collections.Generic;

public partial class DataSetDef
{
		/// <summary>
		/// NONINDEX and ENDLESS share the value -1, and MININDEX to MAXINDEX allows 0 through
		/// 99999. RATE100 and RATE1000 are the two scale bases; several tables below are written on
		/// the 1000 scale, where 1000 stands for one whole.
		/// </summary>
		public static readonly int Trial = 0;
		public static readonly int RATE100 = 100;
		public static readonly int RATE1000 = 1000;
		public static readonly int NONINDEX = -1;
		public static readonly int MININDEX = 0;
		public static readonly int MAXINDEX = 99999;
		public static readonly int ENDLESS = -1;
		public static readonly string NULL = "";
		/// <summary>
		/// Six labels at indices 0 to 5. MAX_WEEK below reads this list's Count during type
		/// initialization, so the list must stay declared above it. The labels match the first six
		/// entries of STR_DIVINE and STR_EFFECT_ATTRIBUTE in the same order, so index n names the
		/// same element in all three lists. The field is not readonly, so any code can reassign or
		/// mutate it after the derived bounds have been computed.
		/// </summary>
		public static List<string> STR_WEEK = new List<string> (){
("火"),
("水"),
("風"),
("土"),
("光"),
("闇"),
		};
		/// <summary>
		/// Two labels, so MAX_TIME below comes out as 2 - 1 = 1.
		/// </summary>
		public static List<string> STR_TIME = new List<string> (){
("昼"),
("夜"),
		};
		public static readonly int MIN_WEEK = 0;
		/// <summary>
		/// Computed once from the list literal: 6 - 1 = 5. The value is captured at type
		/// initialization, so an Add or Remove on STR_WEEK at run time does not move this bound;
		/// only editing the list literal does. MAX_TIME follows the same pattern.
		/// </summary>
		public static readonly int MAX_WEEK = DataSetDef.STR_WEEK.Count - 1;
		public static readonly int MIN_TIME = 0;
		public static readonly int MAX_TIME = DataSetDef.STR_TIME.Count - 1;
		/// <summary>
		/// ENH_WEEK and DEG_WEEK are equal in size and opposite in sign, +25 and -25.
		/// </summary>
		public static readonly int ENH_WEEK = 25;
		public static readonly int DEG_WEEK = -25;
		public static List<string> STR_UNITDATASET_TYPE = new List<string> (){
("キャラクター"),("モンスター"),("装備"),
		};
		/// <summary>
		/// Seven labels, identical in content and order to STR_TRIBE further down, so index n names
		/// the same group in both lists; editing one list without the other breaks that match.
		/// </summary>
		public static List<string> STR_UNITDATASET_CATEGORY = new List<string> (){ 
		("自然"),
		("水棲"),
		("不死"),
		("変異"),
		("器物"),
		("竜族"),
		("無機"),

		};
		/// <summary>
		/// Index 0 holds an entry with no text, so every slot label here sits one place higher than
		/// in STR_UNITDATASET_CATEGORY_EQUIP_PROCESSCHECK below. For example "武器" is index 1 in
		/// this list and index 0 in that one, and "装飾" is index 6 here and 5 there.
		/// </summary>
		public static List<string> STR_UNITDATASET_CATEGORY_EQUIP = new List<string> (){
(""),
		("武器"),
		("頭部"),
		("胴部"),
		("腕部"),
		("脚部"),
		("装飾"),

		};

		/// <summary>
		/// The same six slot labels as the list above, without the leading blank entry, so indices
		/// start at 0 with "武器".
		/// </summary>
		public static List<string> STR_UNITDATASET_CATEGORY_EQUIP_PROCESSCHECK = new List<string> (){ 
		("武器"),
		("頭部"),
		("胴部"),
		("腕部"),
		("脚部"),
		("装飾"),
		};

		/// <summary>
		/// Four labels: three specific types followed by "全種", a catch-all entry at index 3.
		/// </summary>
		public static List<string> STR_UNITDATASET_STONETYPE = new List<string> (){ 
		("攻撃"),
		("防御"),
		("支援"),
		("全種"),
		};

		/// <summary>
		/// Ten grade labels from "E" to "S++". LIST_UNITDATASET_RANK below holds ten numbers that
		/// line up with them by index: index 5 "B" pairs with 9 and index 9 "S++" with 17. The two
		/// lists must keep the same length and order.
		/// </summary>
		public static List<string> STR_UNITDATASET_RANK = new List<string> (){ 
		("E"),
		("E+"),
		("E++"),
		("D"),
		("C"),
		("B"),
		("A"),
		("S"),
		("S+"),
		("S++"),
		
		};
		/// <summary>
		/// Values rise by 1 from "E" to "D" (0, 1, 2, 3), by 3 from "D" to "S" (3, 6, 9, 12, 15),
		/// then by 1 again (16, 17). Here readonly pins only the reference: the list contents can
		/// still be changed through Add or an index assignment, and any such change is seen by
		/// every reader.
		/// </summary>
		public static readonly List<int> LIST_UNITDATASET_RANK = new List<int> () {  
				0, 1, 2, 3, 6, 9, 12, 15, 16, 17, 
		};
		/// <summary>
		/// The same ten labels as STR_UNITDATASET_RANK, but held in a separate list object, so
		/// changing one list does not change the other.
		/// </summary>
		public static List<string> STR_UNITDATASET_GROWTHLEVEL = new List<string> (){ 
		("E"),
		("E+"),
		("E++"),
		("D"),
		("C"),
		("B"),
		("A"),
		("S"),
		("S+"),
		("S++"),
		
		};		
		/// <summary>
		/// Five job labels; MAX_JOB and MAX_UNITDATA_JOB both read this Count and come out as 5 - 1
		/// = 4.
		/// </summary>
		public static List<string> STR_UNITDATASET_JOBNAME = new List<string> (){ 
		("ストライカー"),
		("シューター"),
		("キャスター"),
		("ガーダー"),
		("サモナー"),
		};
		/// <summary>
		/// Four labels. MAX_PAY below is derived as 4 - 1 = 3, while MIN_PAY is -1, one step below
		/// the first index.
		/// </summary>
		public static List<string> STR_PAY = new List<string> (){
		("食料"),
		("魔力"),
		(" 資源"),
		("資金"),
		};
		/// <summary>
		/// Seven labels: the six from STR_WEEK in the same order plus "無" at index 6. NON_DIVINE
		/// and MIN_DIVINE are both -1, so the allowed range -1 to 6 includes one value that indexes
		/// no label.
		/// </summary>
		public static List<string> STR_DIVINE = new List<string> (){ 
		("火"),
		("水"),
		("風"),
		("土"),
		("光"),
		("闇"),
		("無"),
		};
		/// <summary>
		/// Twelve labels; UNITDATASET_RESIST and UNITDATASET_RESIST_USE both take this Count, 12,
		/// as a size rather than a last index.
		/// </summary>
		public static List<string> STR_RESIST = new List<string> (){ 
		("幻視"),
		("毒気"),
		("裂傷"),
		("燃焼"),
		("麻痺"),
		("凍結"),
		("沈黙"),
		("混乱"),
		("停止"),
		("即死"),
		("呪縛"),
		("弱体"),
		};
		/// <summary>
		/// Seven labels; UNITDATASET_ATTRIBUTE takes the Count itself, 7, not Count - 1 as the MAX_
		/// fields do.
		/// </summary>
		public static List<string> STR_ATTRIBUTE = new List<string> (){
("斬突"),("衝打"),("竜撃"),("火熱"),("雷光"),("水冷"),("超常"),
		};
		/// <summary>
		/// UNITDATASET_SIZE_STARTCOUNT reads this list's Count and adds one, giving 7 + 1 = 8, so
		/// the list must stay above that field.
		/// </summary>
		public static List<string> STR_TRIBE = new List<string> (){ 
		("自然"),
		("水棲"),
		("不死"),
		("変異"),
		("器物"),
		("竜族"),
		("無機"),
		};
		/// <summary>
		/// A single entry whose string holds twenty one-character marks back to back. They are the
		/// same characters, in the same order, as the first twenty entries of STR_SPECIAL and all
		/// twenty of STR_GEOGRAPHDATASET_EFFECT, so character position n here matches index n
		/// there.
		/// </summary>
		public static List<string> STR_TRIBE_ALL = new List<string> (){
("男女人魔神獣樹海器竜死蟲炎雷氷毒飛騎夜超"),
		};
		/// <summary>
		/// Twenty-one entries: the twenty characters of STR_TRIBE_ALL one per entry, then "全" at
		/// index 20, which has no counterpart in STR_TRIBE_ALL or STR_GEOGRAPHDATASET_EFFECT.
		/// </summary>
		public static List<string> STR_SPECIAL = new List<string> (){
("男"),("女"),("人"),("魔"),("神"),("獣"),("樹"),("海"),("器"),("竜"),("死"),("蟲"),("炎"),("雷"),("氷"),("毒"),("飛"),("騎"),("夜"),("超"),("全"),
		};
		/// <summary>
		/// Four labels. MAX_UNITDATASET_POLICY and MAX_UNITDATASET_ALIGNMENT both read this Count,
		/// 4 - 1 = 3, and LIST_UNITDATASET_POLICY_BONUS holds four values that line up with these
		/// labels by position.
		/// </summary>
		public static List<string> STR_UNITDATASET_POLICY = new List<string> (){ 
		("進撃"),
		("防備"),
		("計略"),
		("乱戦"),
		};


		/// <summary>
		/// Sixteen values on the RATE1000 scale: 1000 is the baseline, 1125 is 12.5 percent above
		/// it and 1250 is 25 percent above. The length equals four policy labels times four
		/// alignment labels. Entries 0, 5 and 10 hold 1250 and the last four, 12 to 15, hold 1125.
		/// </summary>
		public static readonly List<int> LIST_UNITDATASET_POLICY_ATTACK = new List<int> () {
				1250, 1000, 1000, 1000, 1000, 1250, 1000, 1000, 1000, 1000, 1250, 1000, 1125, 1125, 1125, 1125, 
		};

		/// <summary>
		/// Sixteen values on the same 1000 scale; only entries 2, 4 and 9 are raised to 1250, and
		/// none uses 1125.
		/// </summary>
		public static readonly List<int> LIST_UNITDATASET_POLICY_DEFENCE = new List<int> () { 
				1000, 1000, 1250, 1000, 1250, 1000, 1000, 1000, 1000, 1250, 1000, 1000, 1000, 1000, 1000, 1000,
		};

		/// <summary>
		/// Four alignment labels. Their bound MAX_UNITDATASET_ALIGNMENT is derived from
		/// STR_UNITDATASET_POLICY's Count, which is also four, so it comes to 3.
		/// </summary>
		public static List<string> STR_UNITDATASET_ALIGNMENT = new List<string> (){ 
		("秩序"),
		("混沌"),
		("破滅"),
		("自由"),
		};

		/// <summary>
		/// Sixteen values on the 1000 scale with 1250 at entries 1, 4, 11 and 14 and 1000
		/// everywhere else.
		/// </summary>
		public static readonly List<int> LIST_UNITDATASET_ALIGNMENT_DEFENCE = new List<int> () { 
				1000, 1250, 1000, 1000, 1250, 1000, 1000, 1000, 1000, 1000, 1000, 1250, 1000, 1000, 1250, 1000,
				};

		/// <summary>
		/// One value per policy label by index: 3, 5, 4 and 1, all inside
		/// MIN_UNITDATASET_POLICYBONUS to MAX_UNITDATASET_POLICYBONUS, 1 to 255.
		/// </summary>
		public static readonly List<int> LIST_UNITDATASET_POLICY_BONUS = new List<int> () {
				3,5,4,1
		};

		/// <summary>
		/// Four ascending values, 0, 2, 4 and 5; the largest equals MAX_DIVISIONDATASET_AI.
		/// </summary>
		public static readonly List<int> LIST_UNITDATASET_AI_RANDOM = new List<int>(){
			0,2,4,5
		};

		/// <summary>
		/// Five size labels. MAX_UNITDATASET_SIZE is the literal 4 rather than a value derived from
		/// this Count, so adding a label here also needs that bound raised by hand.
		/// </summary>
		public static List<string> STR_UNITDATASET_SIZE = new List<string> (){ 
		("小"),
		("中"),
		("大"),
		("巨"),
		("超"),
		};

/// <summary>
/// 7 + 1 = 8 from STR_TRIBE, which is declared above, so the real Count is read. The field is
/// neither readonly nor const, so any code may reassign it.
/// </summary>
public static int UNITDATASET_SIZE_STARTCOUNT = DataSetDef.STR_TRIBE.Count + 1;

		/// <summary>
		/// Ten rarity labels from "D" to "S+"; MIN_UNITDATASET_RARITY and MAX_UNITDATASET_RARITY
		/// below are the literals 0 and 9, matching these indices.
		/// </summary>
		public static List<string> STR_UNITDATASET_RARITY = new List<string> (){ 
		("D"),
		("D+"),
		("C"),
		("C+"),
		("B"),
		("B+"),
		("A"),
		("A+"),
		("S"),
		("S+"),
		};
		/// <summary>
		/// From here to UNITDATASET_OFFSET the values describe unit data sets: MIN and MAX pairs
		/// bound a field, INIT gives its starting value, and the names without a prefix are counts.
		/// Most are literals; MAX_JOB, MAX_PAY, MAX_DIVINE, the policy and alignment bounds,
		/// UNITDATASET_ATTRIBUTE and the two resist counts are derived from label lists declared
		/// above.
		/// </summary>
		public static readonly int MIN_UNITDATASET_MOTHER = -1;
		public static readonly int MAX_UNITDATASET_MOTHER = 99;
		public static readonly int MIN_UNITDATASET_RANK = 0;
		public static readonly int MAX_UNITDATASET_RANK = 999;
		public static readonly int MIN_UNITDATASET_RARITY = 0;
		public static readonly int MAX_UNITDATASET_RARITY = 9;
		public static readonly int MIN_UNITDATASET_LIMIT = 1;
		public static readonly int MAX_UNITDATASET_LIMIT = 999;
		public static readonly int MIN_UNITDATASET_COEFFICIENT = 1;
		public static readonly int INIT_UNITDATASET_COEFFICIENT = 100;
		public static readonly int MAX_UNITDATASET_COEFFICIENT = 999;
		public static readonly int MIN_UNITDATASET_COST = 0;
		public static readonly int MAX_UNITDATASET_COST = 999;
		public static readonly int MIN_JOB = 0;
		public static readonly int MAX_JOB = STR_UNITDATASET_JOBNAME.Count - 1;
		public static readonly int MIN_UNITDATASET_HATE = 0;
		public static readonly int MIN_UNITDATASET_FREQUENCY = 1;
		public static readonly int MIN_UNITDATASET_TRAPDECREASE = 0;
		public static readonly int MAX_UNITDATASET_TRAPDECREASE = 90;
		public static readonly int MIN_UNITDATASET_SOUL = 0;
		public static readonly int INIT_UNITDATASET_SOUL = 1;
		public static readonly int MAX_UNITDATASET_SOUL = 9;
		/// <summary>
		/// MIN_PAY, MIN_DIVINE, MIN_UNITDATASET_POLICY and MIN_UNITDATASET_ALIGNMENT all start at
		/// -1, one below the first label index, while their MAX values are the last index of the
		/// matching list.
		/// </summary>
		public static readonly int MIN_PAY = -1;
		public static readonly int MAX_PAY = STR_PAY.Count - 1;
		public static readonly int NON_DIVINE = -1;
		public static readonly int MIN_DIVINE = -1;
		public static readonly int MAX_DIVINE = STR_DIVINE.Count - 1;
		public static readonly int MIN_UNITDATASET_EQUIPSLOT = 0;
		public static readonly int MAX_UNITDATASET_EQUIPSLOT = 2;
		public static readonly int MIN_UNITDATASET_EQUIPID = 0;
		public static readonly int MAX_UNITDATASET_EQUIPID = 13;
		public static readonly int MIN_UNITDATASET_POLICY = -1;
		public static readonly int MAX_UNITDATASET_POLICY = STR_UNITDATASET_POLICY.Count - 1;
		public static readonly int MIN_UNITDATASET_ALIGNMENT = -1;
		/// <summary>
		/// Reads STR_UNITDATASET_POLICY rather than STR_UNITDATASET_ALIGNMENT; both hold four
		/// labels, so the value is 3 either way.
		/// </summary>
		public static readonly int MAX_UNITDATASET_ALIGNMENT = STR_UNITDATASET_POLICY.Count - 1;
		public static readonly int MIN_UNITDATASET_EFFECTTYPE = 0;
		public static readonly int MAX_UNITDATASET_EFFECTTYPE = 2;
		public static readonly int MIN_UNITDATASET_SIZE = 0;
		public static readonly int MAX_UNITDATASET_SIZE = 4;
		public static readonly int MIN_UNITDATASET_POLICYBONUS = 1;
		public static readonly int MAX_UNITDATASET_POLICYBONUS = 255;
		public static readonly int RATE_UNITDATASET_ALIGNMENTBONUS = 10;
		public static readonly int MIN_UNITDATASET_TACTICS_LEVEL = 0;
		public static readonly int MAX_UNITDATASET_TACTICS_LEVEL = 1000;
		public static readonly int INIT_UNITDATASET_AI = 0;
		public static readonly int POS_UNITDATASET_ACTIVE_EX = 8;
		public static readonly int VAL_UNITDATASET_MOTHER_KEY01 = 1;
		/// <summary>
		/// From here to UNITDATASET_OFFSET each value is a count of entries, not an index bound, so
		/// the last valid index is the value minus one: UNITDATASET_ACTIVE 10 allows indices 0 to
		/// 9.
		/// </summary>
		public static readonly int UNITDATASET_DIVINE = 2;
		public static readonly int UNITDATASET_ATTRIBUTE = STR_ATTRIBUTE.Count;
		public static readonly int UNITDATASET_WEAKNESS = 3;
		public static readonly int UNITDATASET_SKILLBASE = 8;
		public static readonly int UNITDATASET_LEADER = 2;
		public static readonly int UNITDATASET_ADMINISTRATION = 1;
		public static readonly int UNITDATASET_MOVEMENT = 1;
		public static readonly int UNITDATASET_ASSIST = 1;
		public static readonly int UNITDATASET_TACTICS = 5;
		public static readonly int UNITDATASET_PASSIVE = 8;
		public static readonly int UNITDATASET_ACTIVE = 10;
		public static readonly int UNITDATASET_RESIST = STR_RESIST.Count;
		public static readonly int UNITDATASET_RESIST_USE = STR_RESIST.Count;
		public static readonly int UNITDATASET_EQUIPID = 2;
		public static readonly int UNITDATASET_ATTACK = 3;
		public static readonly int UNITDATASET_SCRIPT = 5;
		public static readonly int UNITDATASET_WINCOMM = 3;
		public static readonly int UNITDATASET_EFFECTS = 2;
		public static readonly int UNITDATASET_IMAGE1 = 8;
		public static readonly int UNITDATASET_SD = 4;
		public static readonly int UNITDATASET_OFFSET = 2;

		public static readonly int RECIPEDATASET_RESOURCE = 4;
		public static readonly int RECIPEDATASET_MATERIAL = 4;

		/// <summary>
		/// The six ability stats share one range, -9999 to 9999, each starting at 0.
		/// </summary>
		public static readonly int INIT_ABILITYDATA_POW = 0;
		public static readonly int MIN_ABILITYDATA_POW = -9999;
		public static readonly int MAX_ABILITYDATA_POW = 9999;
		public static readonly int INIT_ABILITYDATA_DEF = 0;
		public static readonly int MIN_ABILITYDATA_DEF = -9999;
		public static readonly int MAX_ABILITYDATA_DEF = 9999;
		public static readonly int INIT_ABILITYDATA_SPD = 0;
		public static readonly int MIN_ABILITYDATA_SPD = -9999;
		public static readonly int MAX_ABILITYDATA_SPD = 9999;
		public static readonly int INIT_ABILITYDATA_TEC = 0;
		public static readonly int MIN_ABILITYDATA_TEC = -9999;
		public static readonly int MAX_ABILITYDATA_TEC = 9999;
		public static readonly int INIT_ABILITYDATA_MND = 0;
		public static readonly int MIN_ABILITYDATA_MND = -9999;
		public static readonly int MAX_ABILITYDATA_MND = 9999;
		public static readonly int INIT_ABILITYDATA_SHE = 0;
		public static readonly int MIN_ABILITYDATA_SHE = -9999;
		public static readonly int MAX_ABILITYDATA_SHE = 9999;

		/// <summary>
		/// Base HP allows -99999999 to 99999999, which fits an int with room to spare since
		/// int.MaxValue is 2147483647; base MP uses the narrower -99999 to 99999.
		/// </summary>
		public static readonly int INIT_ABILITYBASE_HP = 0;
		public static readonly int MIN_ABILITYBASE_HP = -99999999;
		public static readonly int MAX_ABILITYBASE_HP = 99999999;
		public static readonly int INIT_ABILITYBASE_MP = 0;
		public static readonly int MIN_ABILITYBASE_MP = -99999;
		public static readonly int MAX_ABILITYBASE_MP = 99999;
		/// <summary>
		/// MIN_DIVISIONDATA_LIFEPOINT is a static readonly declared much further down, so these two
		/// initializers run first and read it while it still holds its default 0; they agree with
		/// it only while it stays 0. MAX_ABILITYBASELP_LIFEPOINT reads a const and therefore gets 9
		/// regardless of order.
		/// </summary>
		public static readonly int INIT_ABILITYBASELP_LIFEPOINT = DataSetDef.MIN_DIVISIONDATA_LIFEPOINT;
		public static readonly int MIN_ABILITYBASELP_LIFEPOINT = DataSetDef.MIN_DIVISIONDATA_LIFEPOINT;
		public static readonly int MAX_ABILITYBASELP_LIFEPOINT = DataSetDef.MAX_DIVISIONDATA_LIFEPOINT;

		/// <summary>
		/// Precision and battle ability share 10 to 9999, with 10 as the floor rather than 0. The
		/// deadly value is bounded 0 to 100, while the attribute value runs from -100 to 100, so it
		/// can go negative.
		/// </summary>
		public static readonly int MIN_RATE_PRECISION = 10;
		public static readonly int MAX_RATE_PRECISION = 9999;
		public static readonly int MIN_BATTLE_ABILITY = 10;
		public static readonly int MAX_BATTLE_ABILITY = 9999;
		public static readonly int MIN_BATTLE_DEADLY = 0;
		public static readonly int MAX_BATTLE_DEADLY = 100;
		public static readonly int MIN_BATTLE_ATTRIBUTE = -100;
		public static readonly int MAX_BATTLE_ATTRIBUTE = 100;


		/// <summary>
		/// Skill power and skill value share the asymmetric range -999 to 1000, each starting at 0;
		/// SKILLDATA_GROWTH is a count of 2.
		/// </summary>
		public static readonly int INIT_SKILLDATA_POWER = 0;
		public static readonly int MIN_SKILLDATA_POWER = -999;
		public static readonly int MAX_SKILLDATA_POWER = 1000;
		public static readonly int INIT_SKILLDATA_ACCURACY = 0;
		public static readonly int INIT_SKILLDATA_GROWTH = 0;
		public static readonly int INIT_SKILLDATA_VALUE = 0;
		public static readonly int MIN_SKILLDATA_VALUE = -999;
		public static readonly int MAX_SKILLDATA_VALUE = 1000;
		public static readonly int SKILLDATA_GROWTH = 2;

		public static readonly int MAX_UNITDATA_PARENT = 999;
		public static readonly int NON_UNITDATA_DIVISION = -1;
		public static readonly int MIN_UNITDATA_DIVISION = 0;
		/// <summary>
		/// Division and legion indices use -1 as the NON value for "none", with valid indices
		/// starting at 0.
		/// </summary>
		public static readonly int MAX_UNITDATA_DIVISION = 4;
		public static readonly int NON_UNITDATA_LEGION = -1;
		public static readonly int MIN_UNITDATA_LEGION = 0;
		public static readonly int MAX_UNITDATA_LEGION = 19;	// 3 * 6 + 1
		public static readonly int MIN_UNITDATA_CATEGORY = 0;
		public static readonly int MAX_UNITDATA_CATEGORY = 2;	// キャラ,使徒,ラグナ
		public static readonly int MIN_UNITDATA_COST = 1;
		public static readonly int MAX_UNITDATA_COST = 99;
		public static readonly int MIN_UNITDATA_JOB = 0;
		public static readonly int MAX_UNITDATA_JOB = STR_UNITDATASET_JOBNAME.Count - 1;
		public static readonly int MIN_UNITDATA_LOYALTY = 0;
		/// <summary>
		/// Loyalty and valor both start at 25 inside 0 to 100.
		/// </summary>
		public static readonly int INIT_UNITDATA_LOYALTY = 25;
		public static readonly int MAX_UNITDATA_LOYALTY = 100;
		public static readonly int MIN_UNITDATA_VALOR = 0;
		public static readonly int INIT_UNITDATA_VALOR = 25;
		public static readonly int MAX_UNITDATA_VALOR = 100;
		public static readonly int MIN_UNITDATA_SOCKET = 0;
		public static readonly int MAX_UNITDATA_SOCKET = 9;
		public static readonly int MIN_UNITDATA_ENCHANT = 0;
		public static readonly int MAX_UNITDATA_ENCHANT = 9;
		public static readonly int MIN_UNITDATA_PROFICIENCY = 0;
		public static readonly int MAX_UNITDATA_PROFICIENCY = 2000;
		public static readonly int MIN_UNITDATA_ASSESS = 0;
		public static readonly int MAX_UNITDATA_ASSESS = 4;
		public static readonly int INIT_UNITDATA_MAGNITUDE = 100;
		public static readonly int MIN_UNITDATA_MAGNITUDE = 0;
		public static readonly int MAX_UNITDATA_MAGNITUDE = 1000;
		/// <summary>
		/// The equip number runs from -1 to 1, three values in all.
		/// </summary>
		public static readonly int MIN_UNITDATA_EQUIPNUM = -1;
		public static readonly int MAX_UNITDATA_EQUIPNUM = 1;
		public static readonly int MIN_UNITDATA_TRANSFORMTYPE = 0;
		public static readonly int MAX_UNITDATA_TRANSFORMTYPE = 3;
		public static readonly int MIN_STANDBY = -1;
		public static readonly int MAX_STANDBY = 3;
		public static readonly int MIN_RELEASE = -1;
		public static readonly int MAX_RELEASE = 2;
		public static readonly int INIT_EMPLOY = 0;
		/// <summary>
		/// Both aliases read fields declared above, so they get the real values, 2 and 5.
		/// </summary>
		public static readonly int UNITDATA_DIVINE = UNITDATASET_DIVINE;
		public static readonly int UNITDATA_SCRIPT = UNITDATASET_SCRIPT;
		public static readonly int UNITDATA_ATTACK = 3;
		public static readonly int UNITDATA_WINCOMM = 3; // 0:勝ち台詞 1:負け台詞 2:始動台詞
		public static readonly int UNITDATA_SKILLITEM = 4; // スキルユニットの数
		public static readonly int UNITDATA_EQUIPS = 2;
		public static readonly int UNITDATA_SKILLTITLE = 2; // 0:種族 1:属性
		public static readonly int UNITDATA_TITLES = 2; // 0:階級 1:位階
		public static readonly int UNITDATA_ASSIST = 1; // 0:支援
		public static readonly int UNITDATA_TACTICS = 5;
		public static readonly int UNITDATA_ADDPASSIVE = 9;
		public static readonly int UNITDATA_SOCKETPASSIVE = 9;
		/// <summary>
		/// Equal to UNITDATA_SOCKETPASSIVE, 9, so the socket-info and socket-passive counts always
		/// match.
		/// </summary>
		public static readonly int UNITDATA_SOCKETINFO = UNITDATA_SOCKETPASSIVE;
		public static readonly int UNITDATA_STANDBY = 10;
		public static readonly int UNITDATA_STATUSLIST = 2;	// リスト=0・配列サイズ=1
		public static readonly int UNITDATA_PASSIVETOGGLE = 10;
		/// <summary>
		/// Current HP, SP, MP and bar values are capped at 0 to 9999, a much smaller range than
		/// MIN_ABILITYBASE_HP to MAX_ABILITYBASE_HP.
		/// </summary>
		public static readonly int MIN_HP = 0;
		public static readonly int MAX_HP = 9999;
		public static readonly int MIN_SP = 0;
		public static readonly int MAX_SP = 9999;
		public static readonly int MIN_MP = 0;
		public static readonly int MAX_MP = 9999;
		public static readonly int MIN_BAR = 0;
		public static readonly int MAX_BAR = 9999;
		/// <summary>
		/// Most ranking maxima are 999999999. Two of them added come to 1999999998, still under
		/// int.MaxValue 2147483647, but three added overflow an int.
		/// </summary>
		public static readonly int MIN_RANKINGDATA_ATTACK = 0;
		public static readonly int MAX_RANKINGDATA_ATTACK = 999999999;
		public static readonly int MIN_RANKINGDATA_REPAIR = 0;
		public static readonly int MAX_RANKINGDATA_REPAIR = 999999999;
		public static readonly int MIN_RANKINGDATA_KILL = 0;
		public static readonly int MAX_RANKINGDATA_KILL = 999999999;
		public static readonly int MIN_RANKINGDATA_DEAD = 0;
		public static readonly int MAX_RANKINGDATA_DEAD = 999999999;
		public static readonly int MIN_RANKINGDATA_RESUSCITATION = 0;
		public static readonly int MAX_RANKINGDATA_RESUSCITATION = 999999999;
		public static readonly int MIN_RANKINGDATA_KILLCOUNT = 0;
		public static readonly int MAX_RANKINGDATA_KILLCOUNT = 999999999;
		/// <summary>
		/// A count of 7, unlike the MIN and MAX kill-count pair beside it.
		/// </summary>
		public static readonly int RANKINGDATA_KILLCOUNT = 7;
		public static readonly int MIN_RANKINGDATA_STRIKE = 0;
		public static readonly int MAX_RANKINGDATA_STRIKE = 99999999;
		public static readonly int MIN_RANKINGDATA_DEATH = 0;
		public static readonly int MAX_RANKINGDATA_DEATH = 999999;
		public static readonly int MIN_RANKINGDATA_BATTLES = 0;
		public static readonly int MAX_RANKINGDATA_BATTLES = 999999;
		public static readonly int MIN_RANKINGDATA_WINNER = 0;
		public static readonly int MAX_RANKINGDATA_WINNER = 999999;

		/// <summary>
		/// Three timing labels; MAX_TACTICSDATASET_TIMING below is the literal 2, matching the last
		/// index, not a value derived from this Count.
		/// </summary>
		public static List<string> STR_TACTICSDATASET_TIMING = new List<string>(){
				("チャージ後"),
				("開幕"),
				("ターンエンド"),

				};
		/// <summary>
		/// Two labels, matching MAX_TACTICSDATASET_DISPLAYSOUND 1 and the count
		/// TACTICSDATASET_DISPLAYSOUND 2.
		/// </summary>
		public static List<string> STR_TACTICSDATASET_DISPLAY = new List<string>(){
				("防御対象"),
				("攻撃対象"),

				};
		/// <summary>
		/// MIN_LEVELDATA_LEVEL is a static readonly declared further down, so this initializer
		/// reads its default 0 and agrees only while that value stays 0. MAX_LEVELDATA_LEVEL is
		/// const, so the next line gets 999 whatever the order.
		/// </summary>
		public static readonly int MIN_TACTICSDATASET_LEVEL = DataSetDef.MIN_LEVELDATA_LEVEL;
		public static readonly int MAX_TACTICSDATASET_LEVEL = DataSetDef.MAX_LEVELDATA_LEVEL;
		public static readonly int MIN_TACTICSDATASET_COST = 0;
		public static readonly int MAX_TACTICSDATASET_COST = 500;
		public static readonly int MIN_TACTICSDATASET_POWER = 0;
		public static readonly int MAX_TACTICSDATASET_POWER = 500;
		public static readonly int MIN_TACTICSDATASET_TIMING = 0;
		public static readonly int MAX_TACTICSDATASET_TIMING = 2;
		public static readonly int MIN_TACTICSDATASET_DISPLAYSOUND = 0;
		public static readonly int MAX_TACTICSDATASET_DISPLAYSOUND = 1;
		public static readonly int TACTICSDATASET_EFFECT = 4;
		public static readonly int TACTICSDATASET_DISPLAYSOUND = 2;
		/// <summary>
		/// Three labels that line up by index with STR_TACTICSDATASET_TIMING above, written in
		/// longer wording; MAX_TACTICALDATA_TIMING is the literal 2.
		/// </summary>
		public static List<string> STR_TACTICALDATA_TIMING = new List<string>(){
				("チャージ後即発動"),
				("ラウンド開始時のみ"),
				("ラウンド終了時のみ"),
				};

/// <summary>
/// NON and MAX read const fields and get -1 and 6. MIN reads the static readonly
/// MIN_DIVISIONDATASET_POSITION, declared further down, and so reads its default 0, which is also
/// its assigned value.
/// </summary>
public static readonly int NON_TACTICALDATA_USER = DataSetDef.NON_DIVISIONDATASET_POSITION;

public static readonly int MIN_TACTICALDATA_USER = DataSetDef.MIN_DIVISIONDATASET_POSITION;

public static readonly int MAX_TACTICALDATA_USER = DataSetDef.MAX_DIVISIONDATASET_POSITION;


		public static readonly int MIN_TACTICALDATA_TIMING = 0;
		public static readonly int MAX_TACTICALDATA_TIMING = 2;
		public static readonly int NON_EQUIPDATA_EQUIPID = -1;
		public static readonly int MIN_EQUIPDATA_EQUIPID = 0;
		public static readonly int MAX_EQUIPDATA_EQUIPID = 13;
		public static readonly int MIN_LEVELDATA_LEVEL = 0;
		/// <summary>
		/// Declared const, so its value 999 is fixed at compile time and copied into every use.
		/// That is why MAX_TACTICSDATASET_LEVEL above can read it before this line.
		/// </summary>
		public const int MAX_LEVELDATA_LEVEL = 999;
		public static readonly int MIN_LEVELDATA_RANK = 0;
		public static readonly int MAX_LEVELDATA_RANK = 999;
		/// <summary>
		/// A literal cap of 20, separate from MAX_LEVELDATA_LEVEL.
		/// </summary>
		public static readonly int TRIAL_MAX_LEVELDATA_GROWTH_LEVEL = 20;
		/// <summary>
		/// Counts of unit script entries per situation, each used as a size rather than an index
		/// bound.
		/// </summary>
		public static readonly int UNITSCRIPTDATASET_ATTACK = 3;
		public static readonly int UNITSCRIPTDATASET_SPECIALITY = 2;
		public static readonly int UNITSCRIPTDATASET_HIT = 3;
		public static readonly int UNITSCRIPTDATASET_CURE = 2;
		public static readonly int UNITSCRIPTDATASET_HALFLINE = 2;
		public static readonly int UNITSCRIPTDATASET_DEAD = 2;
		public static readonly int UNITSCRIPTDATASET_INBATTLE = 6;
		public static readonly int UNITSCRIPTDATASET_WINNER = 4;
		public static readonly int UNITSCRIPTDATASET_SUMMON = 3;
		public static readonly int UNITSCRIPTDATASET_INDUNGEON = 6;
		public static readonly int UNITSCRIPTDATASET_EVENTS = 2;
		public static readonly int UNITSCRIPTDATASET_TREASURE = 2;
		public static readonly int UNITSCRIPTDATASET_CAMP = 2;
		public static readonly int UNITSCRIPTDATASET_GOAL = 2;

		public static readonly int PLYER_DOMINION = 0;

		/// <summary>
		/// Three role labels; MIN_DIVISIONDATASET_ROLE and MAX_DIVISIONDATASET_ROLE are the
		/// literals 0 and 2.
		/// </summary>
		public static List<string> STR_DIVISIONDATASET_ROLE = new List<string>(){
				("攻撃"),
				("防衛"),
				("支援"),
				};
		/// <summary>
		/// NON and MAX positions are const, so the alias fields above and below can read them from
		/// anywhere. Positions run from 0 to 6, which is seven slots, and -1 marks no position.
		/// </summary>
		public const int NON_DIVISIONDATASET_POSITION = -1;
		public static readonly int MIN_DIVISIONDATASET_POSITION = 0;
		public const int MAX_DIVISIONDATASET_POSITION = 6;
		public static readonly int MIN_DOMINION = -1;
		public static readonly int MAX_DOMINION = 1;

/// <summary>
/// These aliases come after MIN_DIVISIONDATASET_POSITION, so all three read real values: -1, 0 and
/// 6.
/// </summary>
public static readonly int NON_DIVISIONDATASET_LEADER = DataSetDef.NON_DIVISIONDATASET_POSITION;

public static readonly int MIN_DIVISIONDATASET_LEADER = DataSetDef.MIN_DIVISIONDATASET_POSITION;

public static readonly int MAX_DIVISIONDATASET_LEADER = DataSetDef.MAX_DIVISIONDATASET_POSITION;


		public static readonly int MIN_DIVISIONDATASET_ROLE = 0;
		public static readonly int MAX_DIVISIONDATASET_ROLE = 2;
		public static readonly int INIT_DIVISIONDATASET_USESKILL = 0;
		public static readonly int MIN_DIVISIONDATASET_USESKILL = -100;
		public static readonly int MAX_DIVISIONDATASET_USESKILL = 100;
		public static readonly int INIT_DIVISIONDATASET_AI = 0;
		/// <summary>
		/// The AI value allows -6 to 5 and starts at 0, so the range is one step longer on the
		/// negative side.
		/// </summary>
		public static readonly int MIN_DIVISIONDATASET_AI = -6;
		public static readonly int MAX_DIVISIONDATASET_AI = 5;
		public static readonly int MIN_DIVISIONDATASET_REINFORCEMENTS = -1;
		public static readonly int MAX_DIVISIONDATASET_REINFORCEMENTS = 99;
		public static readonly int MIN_DIVISIONDATASET_PROGRESS = 0;
		public static readonly int MAX_DIVISIONDATASET_PROGRESS = 100;
		public static readonly int MIN_DIVISIONDATASET_SCRIPT = -1;
		public static readonly int MAX_DIVISIONDATASET_SCRIPT = 999999;
		public static readonly int MIN_DIVISIONDATASET_USEASSIST = 0;
		public static readonly int INIT_DIVISIONDATASET_USEASSIST = 1;
		public static readonly int MAX_DIVISIONDATASET_USEASSIST = 1;
		/// <summary>
		/// Front positions are 0 to 2 and back positions 3 to 5. With seven positions in all,
		/// position 6 falls in neither range.
		/// </summary>
		public static readonly int MIN_DIVISIONDATASET_FRONT = 0;
		public static readonly int MAX_DIVISIONDATASET_FRONT = 2;
		public static readonly int MIN_DIVISIONDATASET_BACK = 3;
		public static readonly int MAX_DIVISIONDATASET_BACK = 5;
		/// <summary>
		/// 6 + 1 = 7, one slot for each position from 0 to 6.
		/// </summary>
		public static readonly int DIVISIONDATASET_UNITS = DataSetDef.MAX_DIVISIONDATASET_POSITION + 1;
		public static readonly int DIVISIONDATASET_EQUIPS = 3;
		public static readonly int DIVISIONDATASET_IMAGE1 = 5;
		public static readonly int NON_DIVISIONDATA_EQUIPNUM = -1;
		public static readonly int MIN_DIVISIONDATA_EQUIPNUM = 0;
		/// <summary>
		/// DIVISIONDATA_EQUIPS is a const declared below, so this reads 3 at compile time and gives
		/// 3 - 1 = 2.
		/// </summary>
		public static readonly int MAX_DIVISIONDATA_EQUIPNUM = DIVISIONDATA_EQUIPS - 1;
		public static readonly int MIN_DIVISIONDATA_RESIST = 0;
		public static readonly int MAX_DIVISIONDATA_RESIST = 99999;
		public static readonly int MIN_DIVISIONDATA_ATTRIBUTE = -999;
		public static readonly int MAX_DIVISIONDATA_ATTRIBUTE = 999;
		public static readonly int MIN_DIVISIONDATA_DIVSSET = 0;
		public static readonly int MIN_DIVISIONDATA_LIFEPOINT = 0;
		/// <summary>
		/// Declared const, so MAX_ABILITYBASELP_LIFEPOINT near the top gets 9 even though it is
		/// initialized earlier.
		/// </summary>
		public const int MAX_DIVISIONDATA_LIFEPOINT = 9;
		public static readonly int MIN_DIVISIONDATA_FREQUENCY = 0;
		public static readonly int MAX_DIVISIONDATA_FREQUENCY = 9;
		public static readonly int MIN_DIVISIONDATA_CURRENT = 0;
		public static readonly int MAX_DIVISIONDATA_CURRENT = 2;
		public static readonly int DIVISIONDATA_UNIT = 9;
		public const int DIVISIONDATA_EQUIPS = 3;
		public static readonly int DIVISIONDATA_DIVSSET = 10;
		/// <summary>
		/// Pallet sizes of 32, with 30 per set and 10 per page.
		/// </summary>
		public static readonly int DIVISIONDATA_PALLET = 32;
		public static readonly int DIVISIONDATA_PALLET2 = 32;
		public static readonly int DIVISIONDATA_PALLET_SET = 30;
		public static readonly int DIVISIONDATA_PALLET_PAGE = 10;
		public static readonly int MIN_DIVIDATA_LEVEL = 1;
		public static readonly int MAX_DIVIDATA_LEVEL = 99999;
		public static readonly int MIN_DIVIDATA_ITEMS = -1;
		public static readonly int MAX_DIVIDATA_ITEMS = 999;
		public static readonly int DIVIDATA_ITEMS = 2;


		/// <summary>
		/// Three labels; STR_DIVISIONDATA_TARGET_STR holds alternative wording for the same three
		/// entries in the same order, and MAX_DIVISIONDATA_TARGET reads this Count, 3 - 1 = 2.
		/// </summary>
		public static List<string> STR_DIVISIONDATA_TARGET = new List<string>(){
				("ＤＥＦＨＰ低順"),
				("リーダー優先"),
				("コスト高順"),
				};
		public static List<string> STR_DIVISIONDATA_TARGET_STR = new List<string>(){
				("トドメ狙い"),
				("リーダー狙い"),
				("高コスト狙い"),
				};

		/// <summary>
		/// Three labels, matching the literal MAX_DIVISIONDATA_STRATEGY 2.
		/// </summary>
		public static List<string> STR_DIVISIONDATA_STRATEGY = new List<string>(){
				("攻撃重視"),
				("防御重視"),
				("速度重視"),
				};

		/// <summary>
		/// Four labels, matching the literal MAX_DIVISIONDATA_STATE 3.
		/// </summary>
		public static List<string> STR_DIVISIONDATA_STATE = new List<string>(){
				("攻撃[防衛戦未参加]"),
				("防衛[攻撃戦未参加]"),
				("要撃[両戦闘参加]"),
				("待機[戦闘不参加]"),
				};

		/// <summary>
		/// Three labels, a different count from STR_DIVISIONDATA_STATE, so its indices do not line
		/// up with that list.
		/// </summary>
		public static List<string> STR_DIVISIONDATA_STATE_STR = new List<string>(){
				("配置"),
				("行動"),
				("編成"),
				};


		public static readonly int MIN_DIVISIONDATA_TARGET = 0;
		public static readonly int MAX_DIVISIONDATA_TARGET = STR_DIVISIONDATA_TARGET.Count - 1;

/// <summary>
/// All six aliases are declared after the position fields they read, so they get -1, 0 and 6.
/// </summary>
public static readonly int NON_DIVISIONDATA_LEADER = DataSetDef.NON_DIVISIONDATASET_POSITION;

public static readonly int MIN_DIVISIONDATA_LEADER = DataSetDef.MIN_DIVISIONDATASET_POSITION;

public static readonly int MAX_DIVISIONDATA_LEADER = DataSetDef.MAX_DIVISIONDATASET_POSITION;

public static readonly int NON_DIVISIONDATA_POSITION = DataSetDef.NON_DIVISIONDATASET_POSITION;

public static readonly int MIN_DIVISIONDATA_POSITION = DataSetDef.MIN_DIVISIONDATASET_POSITION;

public static readonly int MAX_DIVISIONDATA_POSITION = DataSetDef.MAX_DIVISIONDATASET_POSITION;


		public static readonly int MIN_DIVISIONDATA_REINFORCEMENTS = -1;
		public static readonly int MAX_DIVISIONDATA_REINFORCEMENTS = 99;
		/// <summary>
		/// Force runs from 0 to 600, so a full gauge covers six FORCE_TURN_COST amounts of 100, and
		/// RESTART_FORCE 50 is half of one.
		/// </summary>
		public static readonly int MIN_DIVISIONDATA_FORCE = 0;
		public static readonly int MAX_DIVISIONDATA_FORCE = 600;
		public static readonly int MIN_DIVISIONDATA_BARRIER = 0;
		public static readonly int MAX_DIVISIONDATA_BARRIER = 9999;
		public static readonly int MIN_DIVISIONDATA_WALL = 0;
		public static readonly int MAX_DIVISIONDATA_WALL = 9999;
		public static readonly int MIN_DIVISIONDATA_PROGRESS = 0;
		public static readonly int MAX_DIVISIONDATA_PROGRESS = 100;
		public static readonly int MIN_DIVISIONDATA_STRATEGY = 0;
		public static readonly int MAX_DIVISIONDATA_STRATEGY = 2;
		public static readonly int MIN_DIVISIONDATA_STATE = 0;
		public static readonly int MAX_DIVISIONDATA_STATE = 3;
		public static readonly int FORCE_EXCHANGE_LEADER = 10;//離脱(入替含む際に発生=値をリーダー回復に使用)
		public static readonly int FORCE_TURN_COST = 100;//フェイズ全消費
		public static readonly int RESTART_FORCE = 50;//休活動開始
		public static readonly int FORCE_TURN_RECOVERY = 100;//回復
		public static readonly int DIVISIONDATA_ASSISTUNIT = 1;
		public static readonly int DIVISIONDATA_STATUS = 6;
		/// <summary>
		/// DIVISIONDATASET_DIVS is a count of 6. MIN_DIVISIONDATACONTROL_EQUIP and
		/// MAX_DIVISIONDATACONTROL_EQUIP are both 5, so that range holds a single value.
		/// </summary>
		public static readonly int DIVISIONDATASET_DIVS = 6;
		public static readonly int MIN_DIVISIONDATACONTROL_DIVISION = 0;
		public static readonly int MIN_DIVISIONDATACONTROL_EQUIP = 5;
		public static readonly int MAX_DIVISIONDATACONTROL_EQUIP = 5;
		public static readonly int MIN_DIVISIONDATACONTROL_SOUSHIN = 1;
		public static readonly int MAX_DIVISIONDATACONTROL_SOUSHIN = 4;
		public static readonly int DIVISIONDATACONTROL_PAGE = 10;
		public static readonly int DIVISIONDATACONTROL_EQUIP = 1;
		public static readonly int DIVISIONDATACONTROL_SOUSHIN = 4;

		/// <summary>
		/// Thirteen effect labels at indices 0 to 12; no MIN or MAX bound is derived from this
		/// list.
		/// </summary>
		public static List<string> STR_EFFECT_TYPE = new List<string>(){
				("攻撃"),
				("回復"),
				("蘇生"),
				("各特攻付与"),
				("フォース吸収"),
				("フォース増加"),
				("フォース減少"),
				("異常"),
				("治療付与"),
				("城壁"),
				("バリア"),
				("ステータス強化"),
				("ステータス弱体"),
				};

		/// <summary>
		/// Eight target labels in two mirrored halves: indices 0 to 3 are the enemy-side forms and
		/// 4 to 7 the own-side forms, in the same order (single, row, all, camp).
		/// </summary>
		public static List<string> STR_EFFECT_TARGET = new List<string>(){
				("敵軍単体"),
				("敵軍一列"),
				("敵軍全体"),
				("敵軍陣営"),
				("自軍単体"),
				("自軍一列"),
				("自軍全体"),
				("自軍陣営"),

				};

		/// <summary>
		/// The same seven labels as STR_DIVINE, in the same order, held in a separate list.
		/// </summary>
		public static List<string> STR_EFFECT_ATTRIBUTE = new List<string>(){ 
		("火"),
		("水"),
		("風"),
		("土"),
		("光"),
		("闇"),
		("無"),
		};

		public static readonly int MIN_EFFECT_POWER = -999;
		public static readonly int MAX_EFFECT_POWER = 999;

		/// <summary>
		/// Eighteen grades: six letters from "E" to "S", each with plain, "+" and "++".
		/// MAX_ITEMDATASET_GRADE reads this Count, 18 - 1 = 17.
		/// </summary>
		public static List<string> STR_ITEMDATASET_GRADE = new List<string>(){ 
		("E"),
		("E+"),
		("E++"),
		("D"),
		("D+"),
		("D++"),
		("C"),
		("C+"),
		("C++"),
		("B"),
		("B+"),
		("B++"),
		("A"),
		("A+"),
		("A++"),
		("S"),
		("S+"),
		("S++"),
		};
		/// <summary>
		/// Six flag labels, giving MAX_ITEMDATASET_FLAGS 6 - 1 = 5.
		/// </summary>
		public static List<string> STR_ITEMDATASET_FLAGS = new List<string>(){ 
		("装備"),
		("素材"),
		("設備"),
		("魔石"),
		("消耗品"),
		("キーアイテム"),
		};  
		/// <summary>
		/// MAX_ITEMDATASET_RARE is the literal 16 and is not tied to ITEM_RARE_COUNT 14 further
		/// down.
		/// </summary>
		public static readonly int MIN_ITEMDATASET_RARE = 0;
		public static readonly int MAX_ITEMDATASET_RARE = 16;
		public static readonly int MIN_ITEMDATASET_GRADE = 0;
		public static readonly int MAX_ITEMDATASET_GRADE = STR_ITEMDATASET_GRADE.Count - 1;
		public static readonly int INIT_ITEMDATASET_CATEGORY = 0;
		/// <summary>
		/// Reads MIN_DIVINE, declared above, so it starts at -1.
		/// </summary>
		public static readonly int INIT_ITEMDATASET_PERMISSION = DataSetDef.MIN_DIVINE;
		public static readonly int MIN_ITEMDATASET_FLAGS = 0;
		public static readonly int MAX_ITEMDATASET_FLAGS = STR_ITEMDATASET_FLAGS.Count - 1;
		public static readonly int MIN_ITEMDATASET_MAX = 0;
		public static readonly int MAX_ITEMDATASET_MAX = 999;

/// <summary>
/// Both aliases read fields declared above and get 0 and 999.
/// </summary>
public static readonly int MIN_ITEMDATASET_EQUIPS = DataSetDef.MIN_ITEMDATASET_MAX;

public static readonly int MAX_ITEMDATASET_EQUIPS = DataSetDef.MAX_ITEMDATASET_MAX;

		public static readonly int MIN_ITEMDATASET_PRICE = 0;
		public static readonly int MAX_ITEMDATASET_PRICE = 999999;
		public static readonly int MIN_ITEMDATASET_LIMIT = 0;
		/// <summary>
		/// Fifteen caps, one per category as the inline comments label them. The first eight read
		/// MAX_ITEMDATASET_MAX, declared above, so they hold 999; if this list moved above that
		/// field they would read 0 instead. Index 8 allows 3 and indices 9 to 14 allow 1.
		/// </summary>
		public static readonly List<int> MAX_ITEMDATASET_LIMIT = new List<int>(){
				MAX_ITEMDATASET_MAX,//武器
				MAX_ITEMDATASET_MAX,//頭部
				MAX_ITEMDATASET_MAX,//胴部
				MAX_ITEMDATASET_MAX,//腕部
				MAX_ITEMDATASET_MAX,//脚部
				MAX_ITEMDATASET_MAX,//装飾
				MAX_ITEMDATASET_MAX,//道具
				MAX_ITEMDATASET_MAX,//素材
				3,//消耗
				1,//メダル
				1,//免許
				1,//施設
				1,//無し
				1,//無し
				1,//無し
		};
		public static readonly int MIN_ITEMDATASET_COST = 0;
		public static readonly int MAX_ITEMDATASET_COST = 999;
		public static readonly int ITEMDATASET_STATUS = 4;
		public static readonly int ITEMDATASET_ATTACH = 2;

		public static readonly int DROPDATASET_RESOURCE = 2;
		public static readonly int DROPDATASET_DROPITEM = 5;
		public static readonly int DROPDATASET_DROPEQUIP = 5;

		/// <summary>
		/// Sixteen equip-type labels, so MAX_EQUIPTYPE_ID is 16 - 1 = 15. MAX_EQUIPDATA_EQUIPID and
		/// MAX_UNITDATASET_EQUIPID are the literal 13 and are not derived from this list.
		/// </summary>
		public static List<string> STR_EQUIPTYPE_NAME = new List<string>(){
				("片手"),
				("両手"),
				("斧槍"),
				("射撃"),
				("杖"),
				("鞭"),
				("爪"),
				("盾"),
				("鎧"),
				("獣装"),
				("法衣"),
				("装飾"),
				("道具"),
				("素材"),
				("消耗"),
				("メダル"),
		};
		public static readonly int MIN_EQUIPTYPE_ID = 0;
		public static readonly int MAX_EQUIPTYPE_ID = STR_EQUIPTYPE_NAME.Count - 1;

		/// <summary>
		/// Six budget labels; FORCEDATA_BUDGET, FORCEDATA_PAYMENT and FORCEDATA_RESOURCE all come
		/// out as 6 from this Count.
		/// </summary>
		public static List<string> STR_FORCEDATA_BUDGET = new List<string>(){
				("食料"),
				("魔力"),
				("資材"),
				("資金"),
				("医学"),
				("軍事"),
		};
		/// <summary>
		/// Five labels; FORCEDATA_RESULTNOW reads this Count, 5.
		/// </summary>
		public static List<string> STR_FORCEDATA_RESULTNOW = new List<string>(){
				("勝利数"),
				("敗北数"),
				("撃破数"),
				("死亡数"),
				("スコア"),
		};
		/// <summary>
		/// -1 marks no ingot, with valid values 0 to 999; FORCEDATA_INGOT, a count of 12, is
		/// separate.
		/// </summary>
		public static readonly int NON_FORCEDATA_INGOT = -1;
		public static readonly int MIN_FORCEDATA_INGOT = 0;
		public static readonly int MAX_FORCEDATA_INGOT = 999;
		public static readonly int MIN_FORCEDATA_EXP = 0;
		public static readonly int MAX_FORCEDATA_EXP = 100000000;
		public static readonly int MIN_FORCEDATA_BUDGET = 0;
		public static readonly int MAX_FORCEDATA_BUDGET = 999999;
		/// <summary>
		/// Payment and lab-exp bounds copy the budget and exp bounds declared just above, so they
		/// get 0 to 999999 and 0 to 100000000.
		/// </summary>
		public static readonly int MIN_FORCEDATA_PAYMENT = DataSetDef.MIN_FORCEDATA_BUDGET;
		public static readonly int MAX_FORCEDATA_PAYMENT = DataSetDef.MAX_FORCEDATA_BUDGET;
		public static readonly int MIN_FORCEDATA_LABEXP = DataSetDef.MIN_FORCEDATA_EXP;
		public static readonly int MAX_FORCEDATA_LABEXP = DataSetDef.MAX_FORCEDATA_EXP;
		public static readonly int FORCEDATA_ENSIGN = 1;
		public static readonly int FORCEDATA_MEDALS = 41;
		public static readonly int FORCEDATA_INGOT = 12;
		public static readonly int FORCEDATA_BUDGET = DataSetDef.STR_FORCEDATA_BUDGET.Count;
		public static readonly int FORCEDATA_PAYMENT = DataSetDef.FORCEDATA_BUDGET;
		public static readonly int FORCEDATA_RESULTINFO = 10;
		public static readonly int FORCEDATA_RESOURCE = STR_FORCEDATA_BUDGET.Count;
		public static readonly int FORCEDATA_RESULTNOW = STR_FORCEDATA_RESULTNOW.Count;
		public static readonly int FORCEDATA_LABLEVELS = 250;
		public static readonly int FORCEDATA_LABOPENS = 250;
		public static readonly int MIN_RESULTINFO_WIN = 0;
		public static readonly int MAX_RESULTINFO_WIN = 999999;
		public static readonly int MIN_RESULTINFO_LOSE = 0;
		public static readonly int MAX_RESULTINFO_LOSE = 999999;
		public static readonly int MIN_RESULTINFO_KILLED = 0;
		public static readonly int MAX_RESULTINFO_KILLED = 999999;
		public static readonly int MIN_RESULTINFO_DEAD = 0;
		public static readonly int MAX_RESULTINFO_DEAD = 999999;
		public static readonly int MIN_RESULTINFO_SCORE = 0;
		public static readonly int MAX_RESULTINFO_SCORE = 999999;  

		/// <summary>
		/// Nine labels: eight letters from "G" to "S", then "+" at index 8.
		/// </summary>
		public static List<string> STR_MISSIONINFO_SCORE = new List<string>(){ 
				("G"),
				("F"),
				("E"),
				("D"),
				("C"),
				("B"),
				("A"),
				("S"),
				("+"),
		};
		/// <summary>
		/// Eight ascending fractions from 0 to 1.00, one for each letter from "G" to "S" by index;
		/// the ninth label "+" has no entry here.
		/// </summary>
		public static List<float> LIST_MISSIONINFO_SCORE = new List<float>(){
				0f,
				0.02f,
				0.05f,
				0.10f,
				0.20f,
				0.40f,
				0.60f,
				1.00f,
		};

		public static readonly int MIN_MISSIONINFO_CLASH = 0;
		public static readonly int MAX_MISSIONINFO_CLASH = 9999;
		public static readonly int MIN_MISSIONINFO_WINS = 0;
		public static readonly int MAX_MISSIONINFO_WINS = 9999;
		public static readonly int MIN_MISSIONINFO_LOSE = 0;
		public static readonly int MAX_MISSIONINFO_LOSE = 9999;
		public static readonly float MIN_MISSIONINFO_RATE = 0;
		public static readonly float MAX_MISSIONINFO_RATE = 9999.999f;
		public static readonly int MIN_MISSIONINFO_KILLED = 0;
		public static readonly int MAX_MISSIONINFO_KILLED = 99999999;

		/// <summary>
		/// Six categories. MAX_BASEINFO_CATEGORY takes the Count itself, 6, as do
		/// DOMESTICDATA_CITY, DOMESTICDATA_MAPCOUNT and DOMESTICDATA_MAPOVERRIDECOUNT.
		/// </summary>
		public static List<string> STR_BASEINFO_CATEGORY = new List<string>(){ 
				("農業"),
				("魔術"),
				("工業"),
				("商業"),
				("医療"),
				("軍事"),
		};
		/// <summary>
		/// Four types; MAX_BASEINFO_TYPE is 4 - 1 = 3, MIN_BASEINFO_TYPE is -1, and
		/// DOMESTICDATA_TOTAL reads the Count, 4.
		/// </summary>
		public static List<string> STR_BASEINFO_TYPE = new List<string>(){ 
		("食料"),
		("魔力"),
		("資材"),
		("資金"),
		};
		public static readonly int MIN_BASEINFO_CATEGORY = 0;
		public static readonly int MAX_BASEINFO_CATEGORY = STR_BASEINFO_CATEGORY.Count;
		public static readonly int MIN_BASEINFO_RANK = 1;
		public static readonly int MAX_BASEINFO_RANK = 99;
		public static readonly int MIN_BASEINFO_ADDS = 0;
		public static readonly int MAX_BASEINFO_ADDS = 999999;
		public static readonly int MIN_BASEINFO_COEFFICIENT = 0;
		public static readonly int MAX_BASEINFO_COEFFICIENT = 50;
		public static readonly int MIN_BASEINFO_TYPE = -1;
		public static readonly int MAX_BASEINFO_TYPE = STR_BASEINFO_TYPE.Count - 1;
		public static readonly int BASEINFO_COEFFICIENT = 2;
		public static readonly int BASEINFO_TYPE = 2;

		/// <summary>
		/// Four labels, but DOMESTICDATA_MAPCOUNT below is derived from STR_BASEINFO_CATEGORY, 6,
		/// not from this list.
		/// </summary>
		public static List<string> STR_DOMESTICDATA_MAPCOUNT = new List<string>(){
				("自軍"),
				("敵軍"),
				("無所属"),
				("総計"),
		};
		public static readonly int DOMESTICDATA_TOTAL = STR_BASEINFO_TYPE.Count;
		public static readonly int DOMESTICDATA_CITY = STR_BASEINFO_CATEGORY.Count;
		public static readonly int DOMESTICDATA_MAPCOUNT = STR_BASEINFO_CATEGORY.Count;
		public static readonly int DOMESTICDATA_MAPOVERRIDECOUNT = STR_BASEINFO_CATEGORY.Count;

		public static readonly int MIN_RESOURCEDATA_NOW = 0;
		public static readonly int MAX_RESOURCEDATA_NOW = 9999999;
		public static readonly int MAX_RESOURCEDATA_NOW999 = 999;
		public static readonly int MIN_RESOURCEDATA_ADD = 0;
		public static readonly int MAX_RESOURCEDATA_ADD = 9999999;
		public static readonly int MIN_RESOURCEDATA_REWARD = 0;
		public static readonly int MAX_RESOURCEDATA_REWARD = 9999999;

		/// <summary>
		/// Twenty one-character labels, the same characters and order as STR_TRIBE_ALL.
		/// GEOGRAPHDATASET_EFFECT reads this Count, 20, and each effect value runs from -99 to 99
		/// starting at 0.
		/// </summary>
		public static List<string> STR_GEOGRAPHDATASET_EFFECT = new List<string>(){
				"男",
				"女",
				"人",
				"魔",
				"神",
				"獣",
				"樹",
				"海",
				"器",
				"竜",
				"死",
				"蟲",
				"炎",
				"雷",
				"氷",
				"毒",
				"飛",
				"騎",
				"夜",
				"超",
		};
		public static readonly int INIT_GEOGRAPHDATASET_EFFECT = 0;
		public static readonly int MIN_GEOGRAPHDATASET_EFFECT = -99;
		public static readonly int MAX_GEOGRAPHDATASET_EFFECT = 99;
		public static readonly int MIN_GEOGRAPHDATASET_TYPE = 0;
		public static readonly int MAX_GEOGRAPHDATASET_TYPE = 999999;
		public static readonly int GEOGRAPHDATASET_IMAGE = 2;
		public static readonly int GEOGRAPHDATASET_EFFECT = DataSetDef.STR_GEOGRAPHDATASET_EFFECT.Count;
		/// <summary>
		/// Five difficulty labels; INIT_DIFFICULTY 1 selects the second, "Normal", and
		/// MAX_DIFFICULTY is 5 - 1 = 4.
		/// </summary>
		public static List<string> STR_DIFFICULTY = new List<string>(){
				("Easy"),
				("Normal"),
				("Hard"),
				("VeryHard"),
				("Nightmare"),
		};
		/// <summary>
		/// Seven labels, giving MAX_DIFFICULTY2 7 - 1 = 6, with a starting value of 0.
		/// </summary>
		public static List<string> STR_DIFFICULTY2 = new List<string>(){
				("バーサク０"),
				("バーサク１"),
				("バーサク２"),
				("バーサク３"),
				("バーサク４"),
				("バーサク５"),
				("バーサク６"),
		};
		public static List<string> STR_GAMEMODE = new List<string>(){ 
		("通常モード"),
		("RPG専用モード"),
		};
		public static List<string> STR_TRANSFERS = new List<string>(){ 
		("引継無し"),
		("通常引継"),
		};
		/// <summary>
		/// Six result labels. The numeric result range MIN_RESULT to MAX_RESULT, -2 to 3, also
		/// spans six values.
		/// </summary>
		public static List<string> STR_RESULT = new List<string>(){ 
		("skip勝利"),
		("勝利"),
		("引分"),
		("敗北"),
		("撤退"),
		("全滅"),
		};
		public static List<string> STR_FINALREWARDLIST = new List<string>(){ 
		("食料"),
		("魔力"),
		("資材"),
		("資金"),
		("戦果ダメージ累計"),
		("被害ダメージ累計"),
		};
		public static List<string> STR_GUILD = new List<string>(){ 
		("戦術技巧"),
		("探索技巧"),
		("生存技巧"),
		("神秘技巧"),
		};
		/// <summary>
		/// Each MAX here reads its label list's Count minus one; every list is declared above, so
		/// the real counts are read.
		/// </summary>
		public static readonly int MIN_DIFFICULTY = 0;
		public static readonly int INIT_DIFFICULTY = 1;
		public static readonly int MAX_DIFFICULTY = DataSetDef.STR_DIFFICULTY.Count - 1;
		public static readonly int MIN_DIFFICULTY2 = 0;
		public static readonly int INIT_DIFFICULTY2 = 0;
		public static readonly int MAX_DIFFICULTY2 = DataSetDef.STR_DIFFICULTY2.Count - 1;
		public static readonly int MIN_GAMEMODE = 0;
		public static readonly int MAX_GAMEMODE = DataSetDef.STR_GAMEMODE.Count - 1;
		public static readonly int MIN_TRANSFERS = 0;
		public static readonly int MAX_TRANSFERS = DataSetDef.STR_TRANSFERS.Count - 1;
		public static readonly int MIN_TURN = 0;
		public static readonly int MAX_TURN = 999999;
		public static readonly int MIN_MISSIONS = 0;
		public static readonly int MAX_MISSIONS = 999;
		public static readonly int MIN_CHAPTER = 0;
		public static readonly int MAX_CHAPTER = 9;
		public static readonly int MIN_STAGE = -1;	// マーカー
		public static readonly int MAX_STAGE = 99999;
		public static readonly int MIN_ADVANCE = 0;
		public static readonly int MAX_ADVANCE = 999999999;
		public static readonly int MIN_SCREENMODE = 0;
		public static readonly int MAX_SCREENMODE = 9;
		public static readonly int MIN_MISSIONCLEAR = 0;
		public static readonly int MAX_MISSIONCLEAR = 99;
		public static readonly int MIN_QUESTCLEAR = 0;
		public static readonly int MAX_QUESTCLEAR = 99;
		public static readonly int MIN_GAUGE = 0;
		public static readonly int MAX_GAUGE = 1000;
		public static readonly int MIN_STOCK = 0;
		public static readonly int MAX_STOCK = 2;
		public static readonly int MIN_ROUND = 0;
		public static readonly int MAX_ROUND = 2;
		public static readonly int MIN_GUILD = 0;
		public static readonly int MAX_GUILD = 12;
		public static readonly int MIN_GUILDEXP = 0;
		public static readonly int MAX_GUILDEXP = 999999;
		public static readonly int MIN_GUILDPOINT = 0;
		public static readonly int MAX_GUILDPOINT = 999;
		public static readonly int MIN_LAW = 0;
		public static readonly int MAX_LAW = 999;
		public static readonly int MIN_CHAOS = 0;
		public static readonly int MAX_CHAOS = 999;
		public static readonly int MIN_RUIN = 0;
		public static readonly int MAX_RUIN = 999;
		public static readonly int MIN_MOVED = 0;
		public static readonly int MAX_MOVED = 99;
		public static readonly int MIN_ROUTE = 0;
		public static readonly int MAX_ROUTE = 3;
		public static readonly int MIN_CLEAR = 0;
		public static readonly int MAX_CLEAR = 999;
		public static readonly int MIN_GAMEOVER = 0;
		public static readonly int MAX_GAMEOVER = 999;
		public static readonly int MIN_RESULT = -2;
		public static readonly int MAX_RESULT = 3;
		public static readonly int MIN_BATTLEROUND = 0;
		public static readonly int MAX_BATTLEROUND = 10;
		public static readonly int MIN_FINALREWARDLIST = 0;
		public static readonly int MAX_FINALREWARDLIST = 9999999;
		public static readonly int MIN_COUNTBATTLE = 1;
		public static readonly int MAX_COUNTBATTLE = 9999;
		public static readonly int MIN_GAMEDATA_RESOURCE = 0;
		public static readonly int MAX_GAMEDATA_RESOURCE = 9999999;
		public static readonly int GAMEDATA_BONUS = 4;
		public static readonly int GAMEDATA_RESOURCE = 4;
		public static readonly int GAMEDATA_STARTTIME = 2;
		public static readonly int GAMEDATA_INVASION = 2;
		public static readonly int GAMEDATA_GUILD = 4;
		public static readonly int GAMEDATA_BGM = 4;
		public static readonly int GAMEDATA_MESSAGE = 20;
		public static readonly int GAMEDATA_SCRIPTS = 200;
		public static readonly int GAMEDATA_FINALVIEWLIST = 10;
		public static readonly int GAMEDATA_FINALREWARDLIST = 6;
		public static readonly int GAMEDATA_BATTLEDATAS = 4;
		public static readonly int GAMEDATA_MISSIONBATTLEDATAS = 4;
		/// <summary>
		/// MAGNA and MOTHER are counts, 41 and 13, each with a MIN of 0.
		/// </summary>
		public static readonly int MAGNA = 41;
		public static readonly int MOTHER = 13;
		public static readonly int MIN_MAGNA = 0;
		public static readonly int MIN_MOTHER = 0;
		public static readonly int MIN_PHASEDATA_BASIC = 0;
		public static readonly int MAX_PHASEDATA_BASIC = 99;
		public static readonly int MIN_PHASEDATA_ADD = 0;
		public static readonly int MAX_PHASEDATA_ADD = 99;
		public static readonly int MIN_PHASEDATA_NOW = 0;
		public static readonly int MAX_PHASEDATA_NOW = 99;
		/// <summary>
		/// Four categories, giving MAX_MISSIONDATASET_CATEGORY 3.
		/// </summary>
		public static List<string> STR_MISSIONDATASET_CATEGORY = new List<string>(){ 
		("ダンジョン"),
		("バトルイベント"),
		("Ｈイベント"),
		("会話イベント"),
		};
		/// <summary>
		/// Mission chapters run from -2 to 8, unlike the game-wide MIN_CHAPTER to MAX_CHAPTER range
		/// of 0 to 9.
		/// </summary>
		public static readonly int MIN_MISSIONDATASET_CHAPTER = -2;
		public static readonly int MAX_MISSIONDATASET_CHAPTER = 8;
		public static readonly int MIN_MISSIONDATASET_TYPE = -1;
		public static readonly int MAX_MISSIONDATASET_TYPE = 99;
		public static readonly int MIN_MISSIONDATASET_CATEGORY = 0;
		public static readonly int MAX_MISSIONDATASET_CATEGORY = DataSetDef.STR_MISSIONDATASET_CATEGORY.Count - 1;
		public static readonly int MIN_MISSIONDATASET_DIFF = 1;
		public static readonly int MAX_MISSIONDATASET_DIFF = 9;

/// <summary>
/// The limit runs from -1 up to MAX_MISSIONDATASET_CHAPTER, which is declared above and reads as 8.
/// </summary>
public static readonly int MIN_MISSIONDATASET_LIMIT = -1;

public static readonly int MAX_MISSIONDATASET_LIMIT = DataSetDef.MAX_MISSIONDATASET_CHAPTER;

		public static readonly int MIN_MISSIONDATASET_MOVED = 0;
		public static readonly int MAX_MISSIONDATASET_MOVED = 9;
		public static readonly int MIN_MISSIONDATASET_COSTTURN = 0;
		public static readonly int MAX_MISSIONDATASET_COSTTURN = 99;
		public static readonly int MIN_MISSIONDATASET_PROVISION = 0;
		public static readonly int MAX_MISSIONDATASET_PROVISION = 999;
		public static readonly int MIN_MISSIONDATASET_GOAL = 0;
		public static readonly int MAX_MISSIONDATASET_GOAL = 999;
		public static readonly int MIN_MISSIONDATASET_ATTACKS = 0;
		public static readonly int MAX_MISSIONDATASET_ATTACKS = 999;
		public static readonly int MISSIONDATASET_CHARACTER = 2;

		public static readonly int MIN_REWARDDATA_RESOURCE = 0;
		public static readonly int MAX_REWARDDATA_RESOURCE = 99999;
		public static readonly int REWARDDATA_RESOURCE = 6;
		public static readonly int REWARDDATA_SPECIAL = 6;
		/// <summary>
		/// Copies MIN_RESULT and MAX_RESULT, so battle results share the -2 to 3 range.
		/// </summary>
		public static readonly int MIN_BATTLEDATACONTROL_RESULT = DataSetDef.MIN_RESULT;
		public static readonly int MAX_BATTLEDATACONTROL_RESULT = DataSetDef.MAX_RESULT;
		public static readonly int MIN_BATTLEDATACONTROL_ATTACKER = 0;
		public static readonly int MAX_BATTLEDATACONTROL_ATTACKER = 1;
		/// <summary>
		/// All six control indices are GAMEDATA_BATTLEDATAS - 1 = 4 - 1 = 3, the last slot of a
		/// four-entry set.
		/// </summary>
		public static readonly int BATTLEDATACONTROL_PLAYER = DataSetDef.GAMEDATA_BATTLEDATAS - 1;
		public static readonly int BATTLEDATACONTROL_ENEMY = (DataSetDef.GAMEDATA_BATTLEDATAS - 1);
		public static readonly int BATTLEDATACONTROL_ASSISTPLAYER = DataSetDef.GAMEDATA_BATTLEDATAS - 1;
		public static readonly int BATTLEDATACONTROL_ASSISTENEMY = (DataSetDef.GAMEDATA_BATTLEDATAS - 1);
		public static readonly int ASSISTDATACONTROL_PLAYER = DataSetDef.GAMEDATA_BATTLEDATAS - 1;
		public static readonly int ASSISTDATACONTROL_ENEMY = (DataSetDef.GAMEDATA_BATTLEDATAS - 1);

		/// <summary>
		/// Three position labels, so MAX_TITLEDATASET_POS is 2.
		/// </summary>
		public static List<string> STR_TITLEDATASET_POS = new List<string>(){ 
		("両方可"),
		("接頭のみ"),
		("接尾のみ"),
		};
		public static readonly int MIN_TITLEDATASET_RANK = 0;
		public static readonly int MAX_TITLEDATASET_RANK = 99;
		public static readonly int MIN_TITLEDATASET_POS = 0;
		public static readonly int MAX_TITLEDATASET_POS = DataSetDef.STR_TITLEDATASET_POS.Count - 1;
		public static readonly int TITLEDATASET_MEDAL = 3;
		public static readonly int TITLEDATASET_STATUS = 4;
		public static readonly int MIN_SCRIPTEVENTDATASET_TYPE = 0;
		public static readonly int MAX_SCRIPTEVENTDATASET_TYPE = 2;
		public static readonly int MIN_SCRIPTEVENTDATASET_SIDE = 0;
		public static readonly int MAX_SCRIPTEVENTDATASET_SIDE = 2;
		/// <summary>
		/// Category 0 means none, with real categories numbered from 1 to 999.
		/// </summary>
		public static readonly int NON_MEDALDATA_CATEGORY = 0;
		public static readonly int MIN_MEDALDATA_CATEGORY = 1;
		public static readonly int MAX_MEDALDATA_CATEGORY = 999;
		/// <summary>
		/// RECIPEDATASET_RESOURCE + 1 = 4 + 1 = 5. ACTIVESKILLDATASET_SOUND copies
		/// ACTIVESKILLDATASET_FX, so both are 2.
		/// </summary>
		public static readonly int ACTIVESKILLDATASET_EFFECT = DataSetDef.RECIPEDATASET_RESOURCE + 1;
		public static readonly int ACTIVESKILLDATASET_ATTRIBUTEICON = 3;
		public static readonly int ACTIVESKILLDATASET_PREMISE = 3;
		public static readonly int ACTIVESKILLDATASET_VOICE = 3;
		public static readonly int ACTIVESKILLDATASET_FX = 2;
		public static readonly int ACTIVESKILLDATASET_SOUND = DataSetDef.ACTIVESKILLDATASET_FX;

		/// <summary>
		/// Haste allows 0 to 1000 and slow 0 to 2000; the combined haste-slow range is -600 to
		/// 2000.
		/// </summary>
		public static readonly int MIN_ACTIVESKILLDATA_RECASTADDRATE_HASTE = 0;
		public static readonly int MAX_ACTIVESKILLDATA_RECASTADDRATE_HASTE = 1000;
		public static readonly int MIN_ACTIVESKILLDATA_RECASTADDRATE_SLOW = 0;
		public static readonly int MAX_ACTIVESKILLDATA_RECASTADDRATE_SLOW = 2000;
		public static readonly int MIN_ACTIVESKILLDATA_RECASTADDRATE_HASTESLOW = -600;
		public static readonly int MAX_ACTIVESKILLDATA_RECASTADDRATE_HASTESLOW = 2000;
		public static readonly int ACTIVESKILLDATA_RECASTADDRATE = 2;
		public static readonly int MIN_PASSIVEDATASET_TYPE = 0;
		public static readonly int MAX_PASSIVEDATASET_TYPE = 10;
		public static readonly int MIN_PASSIVEDATASET_LIMIT = -999;
		public static readonly int INIT_PASSIVEDATASET_LIMIT = 0;
		public static readonly int MAX_PASSIVEDATASET_LIMIT = 999;
		public static readonly int MIN_MSTONEDATASET_RATE = 3;
		public static readonly int MAX_MSTONEDATASET_RATE = 100;
		/// <summary>
		/// DIVISIONDATA_EQUIPS is const, so this is 3 + 1 = 4.
		/// </summary>
		public static readonly int MSTONEDATASET_EFFECT = DataSetDef.DIVISIONDATA_EQUIPS + 1;
		public static readonly int MSTONEDATA_NUMBER = 2;
		public static readonly int INIT_MSTONEEFFECT_POWER = 0;
		public static readonly int MIN_MSTONEEFFECT_POWER = 0;
		public static readonly int MAX_MSTONEEFFECT_POWER = 1000;

		/// <summary>
		/// The same counts as UNITDATASET_ATTACK 3, UNITDATASET_SCRIPT 5 and UNITDATASET_WINCOMM 3,
		/// written as separate literals, plus an entry-comment count of 3.
		/// </summary>
		public static readonly int UNITLOCALIZATIONSET_ATTACK = 3;
		public static readonly int UNITLOCALIZATIONSET_SCRIPT = 5;
		public static readonly int UNITLOCALIZATIONSET_WINCOMM = 3; // 0:勝ち台詞 1:負け台詞 2:始動台詞
		public static readonly int UNITLOCALIZATIONSET_ENTRYCOMM = 3;
		public static readonly int INIT_ENCMAG = 1;

		/// <summary>
		/// Four skill ID strings.
		/// </summary>
		public static List<string> STR_SKILLLEGION = new List<string>(){
				("AB016"),
				("AB017"),
				("B0601"),
				("B0602"),
		};



		public static readonly int ITEM_DROP_COUNT = 12;
		public static readonly int ITEM_RARE_COUNT = 14;
		/// <summary>
		/// Strictly ascending values from 0 up to 66000, with gaps that widen from 20 at the start
		/// to 9500 between the last two.
		/// </summary>
		public static readonly List<int> DROPRATE = new List<int>(){
				0,20,40,80,160,240,320,480,640,800,960,1280,1600,1800,
				2400,3200,4000,4800,5600,6600,7600,8600,9900,11200,12500,14000,15500,
				17000,18700,20400,22100,24000,25900,27800,29700,32000,35000,39000,44000,49500,56500,66000,
		};
		/// <summary>
		/// Non-decreasing values from 0 to 14; most values repeat three times, and the last five
		/// entries are all 14, which equals ITEM_RARE_COUNT.
		/// </summary>
		public static readonly List<int> DROP13 = new List<int>(){
				0,1,1,2,2,3,3,3,4,4,4,5,5,5,6,6,6,7,7,7,8,8,8,9,9,9,10,10,
				10,11,11,11,12,12,12,13,13,13,14,14,14,14,14,
		};
		/// <summary>
		/// Eight ranks in descending order, "S" at index 0 to "G" at index 7, the reverse of the
		/// first eight entries of STR_MISSIONINFO_SCORE. REM_BORDER, REM_POINT, REM_STONE,
		/// REM_SCORERATE and REM_ETC each hold eight entries that line up with it by index.
		/// </summary>
		public static readonly List<string> STR_MISSION_RANK = new List<string>(){
				("S"),
				("A"),
				("B"),
				("C"),
				("D"),
				("E"),
				("F"),
				("G"),
		};
		/// <summary>
		/// Index 0 holds null rather than text, so only index 1 yields "+".
		/// </summary>
		public static readonly List<string> STR_MISSION_RANKPLUS = new List<string>(){
				(null),
				("+"),
		};
		/// <summary>
		/// Descending thresholds from 0 to -10; the step widens from 1 to 2 after -4.
		/// </summary>
		public static readonly List<int> REM_BORDER = new List<int>(){
				0,-1,-2,-3,-4,-6,-8,-10,
		};
		/// <summary>
		/// Points fall from 48 at index 0 to 1 at index 7.
		/// </summary>
		public static readonly List<int> REM_POINT = new List<int>(){
				48,32,16,8,4,3,2,1,
		};
		public static readonly List<int> REM_STONE = new List<int>(){
				10,8,6,4,3,2,1,0,
		};
		public static readonly List<int> REM_GET_MATERIAL = new List<int>(){
				0,2,4,6,10,
		};
		/// <summary>
		/// On the 1000 scale, index 0 is the full 1000, index 3 is 200, a fifth of it, and index 7
		/// is 0.
		/// </summary>
		public static readonly List<int> REM_SCORERATE = new List<int>(){
				1000,600,400,200,100,50,20,0,
		};
		/// <summary>
		/// Fourteen entries, matching ITEM_RARE_COUNT: 90 falling by 10 down to 10 at index 8, then
		/// 0 for indices 9 to 13.
		/// </summary>
		public static readonly List<int> REM_CRUSHMONEY_RATE = new List<int>(){
				90,80,70,60,50,40,30,20,10,0,0,0,0,0,
		};
		/// <summary>
		/// Indices 0 to 6 hold the same label and only index 7 differs.
		/// </summary>
		public static readonly List<string> REM_ETC = new List<string>(){
				("地獄のエリクサー"),
				("地獄のエリクサー"),
				("地獄のエリクサー"),
				("地獄のエリクサー"),
				("地獄のエリクサー"),
				("地獄のエリクサー"),
				("地獄のエリクサー"),
				("腰蓑"),
		};

		public static readonly int MIN_MEDALLION_REWARD = 1;
		public static readonly int MAX_MEDALLION_REWARD = 3;
		public static readonly float MIN_MEDALLION_RATE = 0.0f;
		public static readonly float MAX_MEDALLION_RATE = 6.0f;
		/// <summary>
		/// Fourteen entries: 100 at indices 0 and 1, falling to 0 at index 7, then -1 from index 8
		/// to 13.
		/// </summary>
		public static readonly List<int> REM_MEDALLION_LISTRATE = new List<int>(){
				100,
				100,
				80,
				60,
				30,
				20,
				10,
				0,
				-1,
				-1,
				-1,
				-1,
				-1,
				-1,
		};

		public static readonly int DOMESTICFUNCTION_DOMINION_COUNT = 4;

		public static readonly int MIN_PARTYDATA_DIVSSET = DataSetDef.MIN_DIVISIONDATA_DIVSSET;
		public static readonly int MIN_PARTYDATA_POSITION = DataSetDef.MIN_DIVISIONDATA_POSITION;
		public static readonly int PARTYDATA_DIVISION = 20;
		/// <summary>
		/// (6 + 1) - 2 = 5 battle members. BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE uses the same
		/// expression and is also 5.
		/// </summary>
		public static readonly int PARTYDATA_BATTLEMEMBER = (DataSetDef.MAX_DIVISIONDATASET_POSITION + 1) - 2;
		public static readonly int PARTYDATA_BATTLEMEMBER_ENEMY = 9;
		public static readonly int PARTYDATA_DIVSSET = 10;
		public static readonly int ENEMYPARTYDATASET_GROUP_MEMBER = 3;
		/// <summary>
		/// 3 * 3 = 9, the same value as PARTYDATA_BATTLEMEMBER_ENEMY.
		/// </summary>
		public static readonly int ENEMYPARTYDATASET_MEMBER = DataSetDef.ENEMYPARTYDATASET_GROUP_MEMBER * DataSetDef.ENEMYPARTYDATASET_GROUP_MEMBER;

		public static readonly string STR_BATTLECALC = "BattleCalc";

		/// <summary>
		/// Player divisions take indices 0 to 4 and enemy divisions 5 to 9, so together they fill
		/// the 5 * 2 = 10 slots of BATTLECALC_BATTLEDIVISION_COUNT.
		/// </summary>
		public static readonly int MIN_BATTLECALC_BATTLEDIVISION_PLAYER = 0;
		public static readonly int MAX_BATTLECALC_BATTLEDIVISION_PLAYER = 4;
		public static readonly int MIN_BATTLECALC_BATTLEDIVISION_ENEMY = 5;
		public static readonly int MAX_BATTLECALC_BATTLEDIVISION_ENEMY = 9;
		public static readonly int MIN_BATTLECALC_BATTLEDIVISION_POSITION = DataSetDef.MIN_DIVISIONDATASET_POSITION;
		public static readonly int MAX_BATTLECALC_BATTLEDIVISION_POSITION = 4;	// １部隊のメンバー数は固定
		public static readonly int BATTLECALC_BATTLESIDE = 2;
		public static readonly int BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE = (DataSetDef.MAX_DIVISIONDATASET_POSITION + 1) - 2;
		public static readonly int BATTLECALC_BATTLEDIVISION_COUNT = DataSetDef.BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE * DataSetDef.BATTLECALC_BATTLESIDE;

		/// <summary>
		/// Four labels; BATTLECALCF_NEGATE reads this Count, 4.
		/// </summary>
		public static List<string> STR_BATTLECALCF_NEGATE = new List<string>(){
				"無し",
				"無敵",
				"予防",
				"予防無視",
		};
		public static readonly int BATTLECALCF_NEGATE = DataSetDef.STR_BATTLECALCF_NEGATE.Count;

		/// <summary>
		/// Each fatal and attribute value starts at 0 and is capped at 999999999, which stays under
		/// int.MaxValue.
		/// </summary>
		public static readonly int INIT_EIGENVALUBASE_FATALRATE = 0;
		public static readonly int MIN_EIGENVALUBASE_FATALRATE = 0;
		public static readonly int MAX_EIGENVALUBASE_FATALRATE = 999999999;
		public static readonly int INIT_EIGENVALUBASE_FATALPOWER = 0;
		public static readonly int MIN_EIGENVALUBASE_FATALPOWER = 0;
		public static readonly int MAX_EIGENVALUBASE_FATALPOWER = 999999999;
		public static readonly int INIT_EIGENVALUBASE_FATALRESIST = 0;
		public static readonly int MIN_EIGENVALUBASE_FATALRESIST = 0;
		public static readonly int MAX_EIGENVALUBASE_FATALRESIST = 999999999;
		public static readonly int INIT_EIGENVALUBASE_ATTRPOWER = 0;
		public static readonly int MIN_EIGENVALUBASE_ATTRPOWER = 0;
		public static readonly int MAX_EIGENVALUBASE_ATTRPOWER = 999999999;
		public static readonly int INIT_EIGENVALUBASE_ATTRRESIST = 0;
		public static readonly int MIN_EIGENVALUBASE_ATTRRESIST = 0;
		public static readonly int MAX_EIGENVALUBASE_ATTRRESIST = 999999999;

		public static readonly int MAX_CHECKTARGETSKILL = 10;

		/// <summary>
		/// Five labels. The fourth and fifth also appear in STR_TAGAILMENTNAME, where
		/// TAGAILMENTNAME maps them to H104 and H106; both of those IDs are also in
		/// STR_CHECKTARGET_DEF2.
		/// </summary>
		public static readonly List<string> STR_CHECKTARGET_DEF = new List<string>(){
				"標的後逸","前進防御","防御布陣","麻痺攻撃","魅了攻撃",
		};

		public static readonly List<string> STR_CHECKTARGET_DEF2 = new List<string>(){
				"J016","J015","L032","H104","H106","U032",
		};  

		public static readonly List<string> STR_G001_005 = new List<string>(){
				"G001","G002","G003","G004","G005",
		};

		/// <summary>
		/// The same seven IDs, in the same order, as STR_CHECKDEFENCESKILLID.
		/// </summary>
		public static readonly List<string> STR_J001_007 = new List<string>(){
				"J001","J002","J003","J004","J005","J006","J007",
		};

		/// <summary>
		/// Nine labels that pair by index with the nine IDs in STR_CHECKATTACKSKILLID. The ID order
		/// is not numeric: I010, I011, I012 and I016 come first, then I001 to I005.
		/// </summary>
		public static readonly List<string> STR_CHECKATTACKSKILL = new List<string>(){
				("側面攻撃"),
				("遠隔攻撃"),
				("遠隔反撃"),
				("次元斬撃"),
				("貫通攻撃"),
				("扇形攻撃"),
				("十字攻撃"),
				("全域攻撃"),
				("軍団攻撃"),

		};
		public static readonly List<string> STR_CHECKATTACKSKILLID = new List<string>(){
				("I010"),
				("I011"),
				("I012"),
				("I016"),
				("I001"),
				("I002"),
				("I003"),
				("I004"),
				("I005"),
		};
		/// <summary>
		/// Seven labels that pair by index with J001 to J007 in STR_CHECKDEFENCESKILLID.
		/// </summary>
		public static readonly List<string> STR_CHECKDEFENCESKILL = new List<string>(){
				("側面無効"),
				("遠隔無効"),
				("貫通無効"),
				("扇形無効"),
				("十字無効"),
				("全域無効"),
				("範囲無効"),
		};
		public static readonly List<string> STR_CHECKDEFENCESKILLID = new List<string>(){
				("J001"),
				("J002"),
				("J003"),
				("J004"),
				("J005"),
				("J006"),
				("J007"),
		};
		public static List<string> STR_STATUS = new List<string>(){
				("攻撃"),
				("防御"),
				("速度"),
				("知力"),
		};
		/// <summary>
		/// Both entries carry the ID "F009" and differ only in their timing and skill-type
		/// arguments, so the ID alone does not tell them apart.
		/// </summary>
		public static readonly List<ChangeSkillType> CHANGE_SKILLTYPE = new List<ChangeSkillType>(){
				new ChangeSkillType(("F009"), SkillConfig.SkillBase.SkillTiming.ラウンド, SkillConfig.SkillBase.SkillType.Passive0),
				new ChangeSkillType(("F009"), SkillConfig.SkillBase.SkillTiming.継続, SkillConfig.SkillBase.SkillType.Passive2),
		};
		public static readonly int MIN_BATTLESKILLWORK_STATUSCOEFF = -9999;
		public static readonly int INIT_BATTLESKILLWORK_STATUSCOEFF = 0;
		public static readonly int MAX_BATTLESKILLWORK_STATUSCOEFF = 9999;
		public static readonly int RATE_DELSKILL_250 = 250;
		public static readonly int MIN_BATTLESKILLWORK_CALC = 0;
		public static readonly int MAX_BATTLESKILLWORK_CALC = 999999;
		public static readonly int MIN_BATTLESKILLWORK_A = 0;
		public static readonly int MAX_BATTLESKILLWORK_A = 100;
		public static readonly int MIN_BATTLESKILLWORK_B = 0;
		public static readonly int MAX_BATTLESKILLWORK_B = 100;
		public static readonly int MIN_BATTLESKILLWORK_C = 0;
		public static readonly int MAX_BATTLESKILLWORK_C = 100;
		public static readonly int MIN_BATTLESKILLWORK_D = 0;
		public static readonly int MAX_BATTLESKILLWORK_D = 999;
		public static readonly int MIN_BATTLESKILLWORK_D003 = 0;
		public static readonly int MAX_BATTLESKILLWORK_D003 = 100;
		public static readonly int MIN_BATTLESKILLWORK_D004 = 0;
		public static readonly int MAX_BATTLESKILLWORK_D004 = 600;
		public static readonly int MIN_BATTLESKILLWORK_E = 0;
		public static readonly int MAX_BATTLESKILLWORK_E = 100;
		public static readonly int MIN_BATTLESKILLWORK_F = 0;
		public static readonly int MAX_BATTLESKILLWORK_F = 100;
		public static readonly int MIN_BATTLESKILLWORK_G = 0;
		public static readonly int MAX_BATTLESKILLWORK_G = 1;
		public static readonly int MIN_BATTLESKILLWORK_H = 0;
		public static readonly int MAX_BATTLESKILLWORK_H = 999;
		public static readonly int MIN_BATTLESKILLWORK_H001 = 0;
		public static readonly int MAX_BATTLESKILLWORK_H001 = 8;
		public static readonly int MIN_BATTLESKILLWORK_H003 = 0;
		public static readonly int MAX_BATTLESKILLWORK_H003 = 50;
		public static readonly int MIN_BATTLESKILLWORK_H004 = 0;
		public static readonly int MAX_BATTLESKILLWORK_H004 = 2;
		public static readonly int MIN_BATTLESKILLWORK_H005 = 0;
		public static readonly int MAX_BATTLESKILLWORK_H005 = 1;
		public static readonly int MIN_BATTLESKILLWORK_H006 = 0;
		public static readonly int MAX_BATTLESKILLWORK_H006 = 2;
		public static readonly int MIN_BATTLESKILLWORK_H007 = 0;
		public static readonly int MAX_BATTLESKILLWORK_H007 = 1;
		public static readonly int MIN_BATTLESKILLWORK_H008 = 0;
		public static readonly int MAX_BATTLESKILLWORK_H008 = 1;
		public static readonly int MIN_BATTLESKILLWORK_H013 = 0;
		public static readonly int MAX_BATTLESKILLWORK_H013 = 100;
		public static readonly int COUNT_BATTLESKILLWORK_H014 = 2;
		/// <summary>
		/// The H114 rate 450 is ten times RAND_BATTLESKILLWORK_H114 45, and the H115 rate 850 is
		/// ten times its RAND value 85.
		/// </summary>
		public static readonly int RATE_BATTLESKILLWORK_H114 = 450;
		public static readonly int MIN_BATTLESKILLWORK_H015 = 0;
		public static readonly int MAX_BATTLESKILLWORK_H015 = 100;
		public static readonly int COUNT_BATTLESKILLWORK_H015 = 2;
		public static readonly int RATE_BATTLESKILLWORK_H115 = 850;
		public static readonly int MIN_BATTLESKILLWORK_H050 = 0;
		public static readonly int MAX_BATTLESKILLWORK_H050 = 1;
		public static readonly int MIN_BATTLESKILLWORK_H051 = 0;
		public static readonly int MAX_BATTLESKILLWORK_H051 = 1;
		public static readonly int MIN_BATTLESKILLWORK_H052 = 0;
		public static readonly int MAX_BATTLESKILLWORK_H052 = 100;
		public static readonly int MIN_BATTLESKILLWORK_I = 0;
		public static readonly int MAX_BATTLESKILLWORK_I = 1;
		public static readonly int MIN_BATTLESKILLWORK_I005 = 0;
		public static readonly int MAX_BATTLESKILLWORK_I005 = 3;
		public static readonly int MIN_BATTLESKILLWORK_I010 = 0;
		public static readonly int MAX_BATTLESKILLWORK_I010 = 999;
		public static readonly int MIN_BATTLESKILLWORK_I011 = 0;
		public static readonly int MAX_BATTLESKILLWORK_I011 = 1;
		public static readonly int MIN_BATTLESKILLWORK_I012 = 0;
		public static readonly int MAX_BATTLESKILLWORK_I012 = 1;
		public static readonly int MIN_BATTLESKILLWORK_I013 = 0;
		public static readonly int MAX_BATTLESKILLWORK_I013 = 999;
		public static readonly int MIN_BATTLESKILLWORK_I014 = 0;
		public static readonly int MAX_BATTLESKILLWORK_I014 = 999;
		public static readonly int MIN_BATTLESKILLWORK_I015 = 0;
		public static readonly int MAX_BATTLESKILLWORK_I015 = 99;
		public static readonly int MIN_BATTLESKILLWORK_I016 = 0;
		public static readonly int MAX_BATTLESKILLWORK_I016 = 75;
		public static readonly int MIN_BATTLESKILLWORK_I017 = 0;
		public static readonly int MAX_BATTLESKILLWORK_I017 = 999;
		public static readonly int MIN_BATTLESKILLWORK_I018 = 0;
		public static readonly int MAX_BATTLESKILLWORK_I018 = 75;
		public static readonly int MIN_BATTLESKILLWORK_I019 = 0;
		public static readonly int MAX_BATTLESKILLWORK_I019 = 999;
		public static readonly int MIN_BATTLESKILLWORK_I020 = 0;
		public static readonly int MAX_BATTLESKILLWORK_I020 = 999;
		public static readonly int MIN_BATTLESKILLWORK_I021 = 0;
		public static readonly int MAX_BATTLESKILLWORK_I021 = 90;
		public static readonly int MIN_BATTLESKILLWORK_I022 = 0;
		public static readonly int MAX_BATTLESKILLWORK_I022 = 6;
		public static readonly int MIN_BATTLESKILLWORK_I023 = 0;
		public static readonly int MAX_BATTLESKILLWORK_I023 = 999;
		public static readonly int MIN_BATTLESKILLWORK_I024 = 0;
		public static readonly int MAX_BATTLESKILLWORK_I024 = 1;
		public static readonly int MIN_BATTLESKILLWORK_I025 = 0;
		public static readonly int MAX_BATTLESKILLWORK_I025 = 100;
		public static readonly int MIN_BATTLESKILLWORK_I026 = 0;
		public static readonly int MAX_BATTLESKILLWORK_I026 = 1;
		public static readonly int MIN_BATTLESKILLWORK_I027 = 0;
		public static readonly int MAX_BATTLESKILLWORK_I027 = 1;
		public static readonly int MIN_BATTLESKILLWORK_I028 = 0;
		public static readonly int MAX_BATTLESKILLWORK_I028 = 999;
		public static readonly int MIN_BATTLESKILLWORK_I029 = 0;
		public static readonly int MAX_BATTLESKILLWORK_I029 = 999;
		public static readonly int MIN_BATTLESKILLWORK_J = 0;
		public static readonly int MAX_BATTLESKILLWORK_J = 1;
		public static readonly int MIN_BATTLESKILLWORK_J010 = 0;
		public static readonly int MAX_BATTLESKILLWORK_J010 = 100;
		public static readonly int MIN_BATTLESKILLWORK_J011 = 0;
		public static readonly int MAX_BATTLESKILLWORK_J011 = 999;
		public static readonly int MIN_BATTLESKILLWORK_J012 = 0;
		public static readonly int MAX_BATTLESKILLWORK_J012 = 75;
		public static readonly int MIN_BATTLESKILLWORK_J013 = 0;
		public static readonly int MAX_BATTLESKILLWORK_J013 = 999;
		public static readonly int MIN_BATTLESKILLWORK_J014 = 0;
		public static readonly int MAX_BATTLESKILLWORK_J014 = 1;
		public static readonly int MIN_BATTLESKILLWORK_J015 = 0;
		public static readonly int MAX_BATTLESKILLWORK_J015 = 1;
		public static readonly int MIN_BATTLESKILLWORK_J016 = 0;
		public static readonly int MAX_BATTLESKILLWORK_J016 = 1;
		public static readonly int MIN_BATTLESKILLWORK_J017 = 0;
		public static readonly int MAX_BATTLESKILLWORK_J017 = 80;
		public static readonly int MIN_BATTLESKILLWORK_J018 = 0;
		/// <summary>
		/// The upper bound is taken from ExtraConstants rather than written here;
		/// MAX_BATTLESKILLWORK_J034 does the same.
		/// </summary>
		public static readonly int MAX_BATTLESKILLWORK_J018 = ExtraConstants.MAX_BATTLESKILLWORK_J018;
		public static readonly int MIN_BATTLESKILLWORK_J019 = 0;
		public static readonly int MAX_BATTLESKILLWORK_J019 = 80;
		public static readonly int MIN_BATTLESKILLWORK_J020 = 0;
		public static readonly int MAX_BATTLESKILLWORK_J020 = 999;
		public static readonly int MIN_BATTLESKILLWORK_J021 = 0;
		public static readonly int MAX_BATTLESKILLWORK_J021 = 100;
		public static readonly int MIN_BATTLESKILLWORK_J022 = 0;
		public static readonly int MAX_BATTLESKILLWORK_J022 = 90;
		public static readonly int MIN_BATTLESKILLWORK_J023 = 0;
		public static readonly int MAX_BATTLESKILLWORK_J023 = 1;
		public static readonly int MIN_BATTLESKILLWORK_J024 = 0;
		public static readonly int MAX_BATTLESKILLWORK_J024 = 1;
		public static readonly int MIN_BATTLESKILLWORK_J025 = 0;
		public static readonly int MAX_BATTLESKILLWORK_J025 = 999;
		public static readonly int MIN_BATTLESKILLWORK_J026 = 0;
		public static readonly int MAX_BATTLESKILLWORK_J026 = 999;
		public static readonly int MIN_BATTLESKILLWORK_J027 = 0;
		public static readonly int MAX_BATTLESKILLWORK_J027 = 100;
		public static readonly int MIN_BATTLESKILLWORK_J028 = 0;
		public static readonly int MAX_BATTLESKILLWORK_J028 = 100;
		public static readonly int MIN_BATTLESKILLWORK_J029 = 0;
		public static readonly int MAX_BATTLESKILLWORK_J029 = 50;
		public static readonly int MIN_BATTLESKILLWORK_J030 = 0;
		public static readonly int MAX_BATTLESKILLWORK_J030 = 1;
		public static readonly int MIN_BATTLESKILLWORK_J031 = 0;
		public static readonly int MAX_BATTLESKILLWORK_J031 = 1;
		public static readonly int MIN_BATTLESKILLWORK_J032 = 0;
		public static readonly int MAX_BATTLESKILLWORK_J032 = 999;
		public static readonly int MIN_BATTLESKILLWORK_J034 = 0;
		public static readonly int MAX_BATTLESKILLWORK_J034 = ExtraConstants.MAX_BATTLESKILLWORK_J034;
		public static readonly int MIN_BATTLESKILLWORK_K = 0;
		public static readonly int MAX_BATTLESKILLWORK_K = 99;
		public static readonly int MIN_BATTLESKILLWORK_L = 0;
		public static readonly int MAX_BATTLESKILLWORK_L = 999;
		public static readonly int MIN_BATTLESKILLWORK_M = 0;
		public static readonly int MAX_BATTLESKILLWORK_M = 999;
		public static readonly int MIN_BATTLESKILLWORK_M046 = 0;
		public static readonly int MAX_BATTLESKILLWORK_M046 = 100;

		public static readonly int MAX_BATTLESKILLWORK_M052 = 6;


		public static readonly int MIN_BATTLESKILLWORK_N = 0;
		public static readonly int MAX_BATTLESKILLWORK_N = 999;
		public static readonly int MIN_BATTLESKILLWORK_O001 = 0;
		public static readonly int MAX_BATTLESKILLWORK_O001 = 500;
		public static readonly int MIN_BATTLESKILLWORK_O002 = 0;
		public static readonly int MAX_BATTLESKILLWORK_O002 = 500;
		public static readonly int MIN_BATTLESKILLWORK_O003 = 0;
		public static readonly int MAX_BATTLESKILLWORK_O003 = 100;
		public static readonly int MIN_BATTLESKILLWORK_O004 = 0;
		public static readonly int MAX_BATTLESKILLWORK_O004 = 100;
		public static readonly int MIN_BATTLESKILLWORK_P = 0;
		public static readonly int MAX_BATTLESKILLWORK_P = 9;
		public static readonly int MIN_BATTLESKILLWORK_P010 = 0;
		public static readonly int MAX_BATTLESKILLWORK_P010 = 1;
		public static readonly int MIN_BATTLESKILLWORK_Q = 0;
		public static readonly int MAX_BATTLESKILLWORK_Q = 100;
		public static readonly int MIN_BATTLESKILLWORK_R001 = 0;
		public static readonly int MAX_BATTLESKILLWORK_R001 = 1;
		public static readonly int MIN_BATTLESKILLWORK_R002 = 0;
		public static readonly int MAX_BATTLESKILLWORK_R002 = 1;
		public static readonly int MIN_BATTLESKILLWORK_R003 = 0;
		public static readonly int MAX_BATTLESKILLWORK_R003 = 999;
		public static readonly int MIN_BATTLESKILLWORK_R004 = 0;
		public static readonly int COUNT_BATTLESKILLWORK_R004 = 14;
		public static readonly int MIN_BATTLESKILLWORK_R005 = 0;
		public static readonly int MAX_BATTLESKILLWORK_R005 = 75;
		public static readonly int MIN_BATTLESKILLWORK_R006 = 0;
		public static readonly int MAX_BATTLESKILLWORK_R006 = 1;
		public static readonly int MIN_BATTLESKILLWORK_S = -999;
		public static readonly int INIT_BATTLESKILLWORK_S = 0;
		public static readonly int MAX_BATTLESKILLWORK_S = 999;
		public static readonly int MIN_BATTLESKILLWORK_T = 0;
		public static readonly int MAX_BATTLESKILLWORK_T = 999;
		public static readonly int MIN_BATTLESKILLWORK_X = 0;

/// <summary>
/// Copies MAX_RESOURCEDATA_ADD, declared above, so the bound is 9999999.
/// </summary>
public static readonly int MAX_BATTLESKILLWORK_X = DataSetDef.MAX_RESOURCEDATA_ADD;

		public static readonly int MIN_BATTLESKILLWORK_Y = 0;
		public static readonly int MAX_BATTLESKILLWORK_Y = 999;
		public static readonly int MIN_BATTLESKILLWORK_Z = 0;
		public static readonly int MAX_BATTLESKILLWORK_Z = 999;
		public static readonly int MIN_BATTLESKILLWORK_Z038 = 0;
		public static readonly int MAX_BATTLESKILLWORK_Z038 = 1;
		public static readonly int MIN_BATTLESKILLWORK_Z039 = 0;
		public static readonly int MAX_BATTLESKILLWORK_Z039 = 1;
		public static readonly int MIN_BATTLESKILLWORK_Z044 = 0;
		public static readonly int MAX_BATTLESKILLWORK_Z044 = 1;
		public static readonly int MIN_BATTLESKILLWORK_Z045 = 0;
		public static readonly int MAX_BATTLESKILLWORK_Z045 = 1;
		public static readonly int MIN_BATTLESKILLWORK_Z046 = 0;
		public static readonly int MAX_BATTLESKILLWORK_Z046 = 1;
		public static readonly int MIN_BATTLESKILLWORK_Z047 = 0;
		public static readonly int MAX_BATTLESKILLWORK_Z047 = 1;
		public static readonly int MIN_BATTLESKILLWORK_Z048 = 0;
		public static readonly int MAX_BATTLESKILLWORK_Z048 = 1;
		/// <summary>
		/// The Z total runs from 0 to 25, while each listed Z0xx value is limited to 0 or 1.
		/// </summary>
		public static readonly int MIN_BATTLESKILLWORK_Z_TOTAL = 0;
		public static readonly int MAX_BATTLESKILLWORK_Z_TOTAL = 25;
		public static readonly int MIN_BATTLESKILLWORK_TCS000 = 0;
		public static readonly int MAX_BATTLESKILLWORK_TCS000 = 999;
		public static readonly int MIN_BATTLESKILLWORK_TCS010 = 0;
		public static readonly int MAX_BATTLESKILLWORK_TCS010 = 999;
		public static readonly int MIN_BATTLESKILLWORK_TCS020 = 0;
		public static readonly int MAX_BATTLESKILLWORK_TCS020 = 99;
		public static readonly int MIN_BATTLESKILLWORK_TCS050 = 0;
		public static readonly int MAX_BATTLESKILLWORK_TCS050 = 500;
		public static readonly int MIN_BATTLESKILLWORK_TCS060 = 0;
		public static readonly int MAX_BATTLESKILLWORK_TCS060 = 50;
		public static readonly int MIN_BATTLESKILLWORK_TCS061 = 0;
		public static readonly int MAX_BATTLESKILLWORK_TCS061 = 2;
		public static readonly int MIN_BATTLESKILLWORK_TCS062 = 0;
		public static readonly int MAX_BATTLESKILLWORK_TCS062 = 1;
		public static readonly int MIN_BATTLESKILLWORK_TCS063 = 0;
		public static readonly int MAX_BATTLESKILLWORK_TCS063 = 2;
		public static readonly int MIN_BATTLESKILLWORK_TCS064 = 0;
		public static readonly int MAX_BATTLESKILLWORK_TCS064 = 1;
		public static readonly int MIN_BATTLESKILLWORK_TCS065 = 0;
		public static readonly int MAX_BATTLESKILLWORK_TCS065 = 1;
		public static readonly int MIN_BATTLESKILLWORK_TCS066 = 0;
		public static readonly int MAX_BATTLESKILLWORK_TCS066 = 1;
		public static readonly int MIN_BATTLESKILLWORK_TCS070 = 0;
		public static readonly int MAX_BATTLESKILLWORK_TCS070 = 999;
		public static readonly int MIN_BATTLESKILLWORK_TCS080 = 0;
		public static readonly int MAX_BATTLESKILLWORK_TCS080 = 999;
		public static readonly int MIN_BATTLESKILLWORK_TCS090 = 0;
		public static readonly int MAX_BATTLESKILLWORK_TCS090 = 100;
		public static readonly int MIN_BATTLESKILLWORK_TCS100 = 0;
		public static readonly int MAX_BATTLESKILLWORK_TCS100 = 100;
		public static readonly int RAND_BATTLESKILLWORK_H114 = 45;
		public static readonly int DAMAGE_BATTLESKILLWORK_H114 = 10;
		public static readonly int RAND_BATTLESKILLWORK_H115 = 85;

		public static readonly int MIN_BATTLESKILLWORK_H016 = -30;
		public static readonly int MAX_BATTLESKILLWORK_H016 = 30;

public static readonly int SUB_H105 = 10;

public static readonly int CHECK_BATTLESKILLWORK_CALCL03STATUS_MEMBER = 4;

		public static readonly int MIN_BATTLESKILLWORK_ENABLETACTICSSKILL = 0;
		public static readonly int MAX_BATTLESKILLWORK_ENABLETACTICSSKILL = 1;
		public static readonly int INIT_COEFF_START = 1050;
		public static readonly int MIN_COEFF_START = 50;
		public static readonly int MAX_COEFF_START = 150;
		public static readonly int MIN_COEFF_RECOVERY = 100;
		public static readonly int MAX_COEFF_RECOVERY = 150;
		public static readonly int DAMAGE_LOYALTY = 10;
		/// <summary>
		/// Written as doubles: 1 for no correction and 1.5 as the largest.
		/// </summary>
		public static readonly double NON_JOB_CORRECT = 1;
		public static readonly double MAX_JOB_CORRECT = 1.5;
		public static readonly int BATTLESKILLWORK_DIVTACTICSSTATUS = 5;
		public static readonly List<int> BONUS_BATTLESKILLWORK_Q001 = new List<int>(){
				0,9,
		};

		/// <summary>
		/// Dividing each MAX by its ADD gives the number of ADD steps that fit: MA 1000 / 50 = 20,
		/// MB 500 / 25 = 20, MD03 50 / 1 = 50, MD07 3000 / 50 = 60, MD09 1000 / 10 = 100 and MD12
		/// 500 / 100 = 5.
		/// </summary>
		public static readonly int MIN_BATTLESKILLWORK_MA = 0;
		public static readonly int MAX_BATTLESKILLWORK_MA = 1000;
		public static readonly int ADD_BATTLESKILLWORK_MA = 50;
		public static readonly int MIN_BATTLESKILLWORK_MB = 0;
		public static readonly int MAX_BATTLESKILLWORK_MB = 500;
		public static readonly int ADD_BATTLESKILLWORK_MB = 25;
		public static readonly int ADD_BATTLESKILLWORK_MC1 = 300;

		public static readonly int MIN_BATTLESKILLWORK_MC2 = 0;
		public static readonly int MAX_BATTLESKILLWORK_MC2 = 500;
		public static readonly int ADD_BATTLESKILLWORK_MC2 = 25;
		public static readonly int MIN_BATTLESKILLWORK_MD00 = 0;
		public static readonly int MAX_BATTLESKILLWORK_MD00 = 500;
		public static readonly int ADD_BATTLESKILLWORK_MD00 = 25;
		public static readonly int MIN_BATTLESKILLWORK_MD01 = 0;
		public static readonly int MAX_BATTLESKILLWORK_MD01 = 500;
		public static readonly int ADD_BATTLESKILLWORK_MD01 = 25;
		public static readonly int MIN_BATTLESKILLWORK_MD02 = 0;
		public static readonly int MAX_BATTLESKILLWORK_MD02 = 500;
		public static readonly int ADD_BATTLESKILLWORK_MD02 = 25;
		public static readonly int MIN_BATTLESKILLWORK_MD03 = 0;
		public static readonly int MAX_BATTLESKILLWORK_MD03 = 50;
		public static readonly int ADD_BATTLESKILLWORK_MD03 = 1;
		public static readonly int MIN_BATTLESKILLWORK_MD04 = 0;
		public static readonly int MAX_BATTLESKILLWORK_MD04 = 500;
		public static readonly int ADD_BATTLESKILLWORK_MD04 = 25;
		/// <summary>
		/// Written as a difference, 1200 - 1100 = 100; ADD_BATTLESKILLWORK_MD13 below is likewise
		/// 1100 - 1000 = 100.
		/// </summary>
		public static readonly int ADD_BATTLESKILLWORK_MD06 = (1200 - 1100);
		public static readonly int MIN_BATTLESKILLWORK_MD07 = 0;
		public static readonly int MAX_BATTLESKILLWORK_MD07 = 3000;
		public static readonly int ADD_BATTLESKILLWORK_MD07 = 50;
		public static readonly int MIN_BATTLESKILLWORK_MD08 = 0;
		public static readonly int MAX_BATTLESKILLWORK_MD08 = 3000;
		public static readonly int ADD_BATTLESKILLWORK_MD08 = 50;
		public static readonly int MIN_BATTLESKILLWORK_MD09 = 0;
		public static readonly int MAX_BATTLESKILLWORK_MD09 = 1000;
		public static readonly int ADD_BATTLESKILLWORK_MD09 = 10;
		public static readonly int MIN_BATTLESKILLWORK_MD10 = 1;
		/// <summary>
		/// A negative step of -10 with a floor of 1 and no MAX.
		/// </summary>
		public static readonly int ADD_BATTLESKILLWORK_MD10 = -10;
		public static readonly int MIN_BATTLESKILLWORK_MD11 = 0;
		public static readonly int MAX_BATTLESKILLWORK_MD11 = 500;
		public static readonly int ADD_BATTLESKILLWORK_MD11 = 25;
		public static readonly int MIN_BATTLESKILLWORK_MD12 = 0;
		public static readonly int MAX_BATTLESKILLWORK_MD12 = 500;
		public static readonly int ADD_BATTLESKILLWORK_MD12 = 100;
		public static readonly int ADD_BATTLESKILLWORK_MD13 = (1100 - 1000);
		public static readonly int ADD_BATTLESKILLWORK_MD14 = 10;
		public static readonly int ADD_BATTLESKILLWORK_MD14_2 = 3;
		public static readonly int ADD_BATTLESKILLWORK_MD15 = 2;
		public static readonly int ADD_BATTLESKILLWORK_MD15_2 = 1;
		public static readonly int MIN_BATTLESKILLWORK_F0201 = 0;
		public static readonly int MAX_BATTLESKILLWORK_F0201 = 1000;
		public static readonly int MIN_BATTLESKILLWORK_F0301 = 0;
		public static readonly int MAX_BATTLESKILLWORK_F0301 = 1000;

		public static readonly int MIN_BATTLESKILLWORK_F0401 = 0;
		public static readonly int MAX_BATTLESKILLWORK_F0401 = 1000;
		public static readonly int MIN_BATTLESKILLWORK_F0402 = 0;
		public static readonly int MAX_BATTLESKILLWORK_F0402 = 1000;
		public static readonly int MIN_BATTLESKILLWORK_F0601 = 0;
		public static readonly int MAX_BATTLESKILLWORK_F0601 = 400;
		public static readonly int MIN_BATTLESKILLWORK_F0602 = 0;
		public static readonly int MAX_BATTLESKILLWORK_F0602 = 400;
		public static readonly int MIN_BATTLESKILLWORK_F0701 = 0;
		public static readonly int MAX_BATTLESKILLWORK_F0701 = 400;
		public static readonly int MIN_BATTLESKILLWORK_F0702 = 0;
		public static readonly int MAX_BATTLESKILLWORK_F0702 = 400;
		public static readonly int MIN_BATTLESKILLWORK_F0703 = 0;
		public static readonly int MAX_BATTLESKILLWORK_F0703 = 400;
		public static readonly int MIN_BATTLESKILLWORK_F0704 = 0;
		public static readonly int MAX_BATTLESKILLWORK_F0704 = 400;
		public static readonly int MIN_BATTLESKILLWORK_F0705 = 0;
		public static readonly int MAX_BATTLESKILLWORK_F0705 = 1000;
		public static readonly int MIN_BATTLESKILLWORK_F0801 = 0;
		public static readonly int MAX_BATTLESKILLWORK_F0801 = 1000;
		public static readonly int MIN_BATTLESKILLWORK_F0802 = 0;
		public static readonly int MAX_BATTLESKILLWORK_F0802 = 500;
		public static readonly int MIN_BATTLESKILLWORK_F0901 = 0;
		public static readonly int MAX_BATTLESKILLWORK_F0901 = 1000;
		public static readonly int MIN_BATTLESKILLWORK_F0902 = 0;
		public static readonly int MAX_BATTLESKILLWORK_F0902 = 500;
		public static readonly int MIN_BATTLESKILLWORK_F0904 = 0;
		public static readonly int MAX_BATTLESKILLWORK_F0904 = 500;
		public static readonly int MIN_BATTLESKILLWORK_F0905 = 0;
		public static readonly int MAX_BATTLESKILLWORK_F0905 = 1000;
		public static readonly int MIN_BATTLESKILLWORK_F1001 = 0;
		public static readonly int MAX_BATTLESKILLWORK_F1001 = 500;
		public static readonly int MIN_BATTLESKILLWORK_F1002 = 0;
		public static readonly int MAX_BATTLESKILLWORK_F1002 = 250;
		public static readonly int MIN_BATTLESKILLWORK_F1003 = 0;
		public static readonly int MAX_BATTLESKILLWORK_F1003 = 1000;
		public static readonly int MIN_BATTLESKILLWORK_F1004 = 0;
		public static readonly int MAX_BATTLESKILLWORK_F1004 = 1000;
		public static readonly int MIN_BATTLESKILLWORK_F1005 = 0;
		public static readonly int MAX_BATTLESKILLWORK_F1005 = 250;
		public static readonly int MIN_BATTLESKILLWORK_F1101 = 0;
		public static readonly int MAX_BATTLESKILLWORK_F1101 = 1000;
		public static readonly int MIN_BATTLESKILLWORK_F1102 = 0;
		public static readonly int MAX_BATTLESKILLWORK_F1102 = 500;
		public static readonly int MIN_BATTLESKILLWORK_F1201 = 0;
		public static readonly int MAX_BATTLESKILLWORK_F1201 = 400;
		public static readonly int MIN_BATTLESKILLWORK_F1202 = 0;
		public static readonly int MAX_BATTLESKILLWORK_F1202 = 400;
		public static readonly int MIN_BATTLESKILLWORK_F1203 = 0;
		public static readonly int MAX_BATTLESKILLWORK_F1203 = 400;
		public static readonly int MIN_BATTLESKILLWORK_F1401 = 0;
		public static readonly int MAX_BATTLESKILLWORK_F1401 = 1000;
		public static readonly int MIN_BATTLESKILLWORK_F1402 = 0;
		public static readonly int MAX_BATTLESKILLWORK_F1402 = 1000;
		public static readonly int MIN_BATTLESKILLWORK_F1403 = 0;
		public static readonly int MAX_BATTLESKILLWORK_F1403 = 1000;
		public static readonly int MIN_BATTLESKILLWORK_F1404 = 0;
		public static readonly int MAX_BATTLESKILLWORK_F1404 = 1000;
		public static readonly int MIN_BATTLESKILLWORK_F1501 = 0;
		public static readonly int MAX_BATTLESKILLWORK_F1501 = 250;
		public static readonly int MIN_BATTLESKILLWORK_F1502 = 0;
		public static readonly int MAX_BATTLESKILLWORK_F1502 = 100;
		public static readonly int MIN_BATTLESKILLWORK_F16 = 0;
		public static readonly int MAX_BATTLESKILLWORK_F16 = 1000;
		public static readonly int MIN_BATTLESKILLWORK_F17 = 0;
		public static readonly int MAX_BATTLESKILLWORK_F17 = 250;
		public static readonly int MIN_BATTLESKILLWORK_F18 = 0;
		public static readonly int MAX_BATTLESKILLWORK_F18 = 250;
		public static readonly int MIN_BATTLESKILLWORK_F1901 = 0;
		public static readonly int MAX_BATTLESKILLWORK_F1901 = 500;
		public static readonly int MIN_BATTLESKILLWORK_F1902 = 0;
		public static readonly int MAX_BATTLESKILLWORK_F1902 = 250;
		public static readonly int MIN_BATTLESKILLWORK_F20 = 0;
		public static readonly int MAX_BATTLESKILLWORK_F20 = 1000;
		public static readonly int MIN_BATTLESKILLWORK_F21 = 0;
		public static readonly int MAX_BATTLESKILLWORK_F21 = 250;

		/// <summary>
		/// Item caps of 200 in the bag and 500 in storage.
		/// </summary>
		public static readonly int MAX_ITEMS_BAG = 200;
		public static readonly int MAX_ITEMS_STORAGE = 500;

		/// <summary>
		/// Thirteen ailment IDs from H101 to H115, without H102 and H113. Together with
		/// STR_TAGAILMENTNAME, which also has thirteen entries, it feeds TAGAILMENTNAME by index.
		/// </summary>
		public static List<string> STR_TAGAILMENT = new List<string>(){
				("H101"),
				("H103"),
				("H104"),
				("H105"),
				("H106"),
				("H107"),
				("H108"),
				("H109"),
				("H110"),
				("H111"),
				("H112"),
				("H114"),
				("H115"),
		};

		public static List<string> STR_TAGAILMENTNAME = new List<string>(){
				("愚者の嘘"),
				("毒化攻撃"),
				("麻痺攻撃"),
				("呪の一撃"),
				("魅了攻撃"),
				("封印攻撃"),
				("解除攻撃"),
				("攻撃削減"),
				("防御削減"),
				("速度削減"),
				("知力削減"),
				("凍結攻撃"),
				("停止攻撃"),
		};
		/// <summary>
		/// Built during type initialization by pairing index n of the name list with index n of the
		/// ID list, so "麻痺攻撃" at index 2 maps to "H104". Both lists must hold at least 13 entries
		/// and stay declared above; a missing index or a repeated name throws while the type
		/// initializes. The pairs are copied at that point, so later list changes are not seen
		/// here.
		/// </summary>
		public static Dictionary<string, string> TAGAILMENTNAME = new Dictionary<string, string>(){
				{STR_TAGAILMENTNAME[0], STR_TAGAILMENT[0]},
				{STR_TAGAILMENTNAME[1], STR_TAGAILMENT[1]},
				{STR_TAGAILMENTNAME[2], STR_TAGAILMENT[2]},
				{STR_TAGAILMENTNAME[3], STR_TAGAILMENT[3]},
				{STR_TAGAILMENTNAME[4], STR_TAGAILMENT[4]},
				{STR_TAGAILMENTNAME[5], STR_TAGAILMENT[5]},
				{STR_TAGAILMENTNAME[6], STR_TAGAILMENT[6]},
				{STR_TAGAILMENTNAME[7], STR_TAGAILMENT[7]},
				{STR_TAGAILMENTNAME[8], STR_TAGAILMENT[8]},
				{STR_TAGAILMENTNAME[9], STR_TAGAILMENT[9]},
				{STR_TAGAILMENTNAME[10], STR_TAGAILMENT[10]},
				{STR_TAGAILMENTNAME[11], STR_TAGAILMENT[11]},
				{STR_TAGAILMENTNAME[12], STR_TAGAILMENT[12]}
};
		/// <summary>
		/// The same IDs as STR_TAGAILMENT without the first one, H101, leaving twelve entries; each
		/// index here is one lower than in that list.
		/// </summary>
		public static List<string> STR_TAGAILMENT2 = new List<string>(){
				("H103"),
				("H104"),
				("H105"),
				("H106"),
				("H107"),
				("H108"),
				("H109"),
				("H110"),
				("H111"),
				("H112"),
				("H114"),
				("H115"),
		};
		/// <summary>
		/// STR_BGM1E holds the same name as STR_BGM1, and STR_BGM2E the same as STR_BGM2.
		/// </summary>
		public static readonly string STR_BGM1 = "td15_bgm13";
		public static readonly string STR_BGM2 = "td15_bgm39";
		public static readonly string STR_BGM1E = "td15_bgm13";
		public static readonly string STR_BGM2E = "td15_bgm39";


		/// <summary>
		/// Fourteen faction labels at indices 0 to 13.
		/// </summary>
		public static List<string> STR_DOMINIONS_NAME = new List<string>(){
				("ティア軍"),
				("アルトン軍"),
				("クシナダ軍"),
				("ニヴェルネ軍"),
				("神聖メスキア軍"),
				("デルピュネ軍"),
				("ディアボロス軍"),
				("バシュトラ軍"),
				("ガンダルファ軍"),
				("ネフティス軍"),
				("骸獣群"),
				("機神軍"),
				("アンノウン"),
				("ラグナ・イデア"),
		};

		/// <summary>
		/// Fifteen sound names; indices 11 and 12 hold the same name, so both indices resolve to
		/// the same sound.
		/// </summary>
		public static List<string> STR_BATTLE_SOUNDS = new List<string>(){
				("ads02_human_sliding_01"), "ads18_magic_ready_01", "bts02_decide01-low", "ads20_magic_holy_02", "ads19_magic_explosion_01", "ads02_human_dash_01", "ads14_shield_guard_01", "ads11_battlefield_shouts_03-low", "ads16_beatdown_01", "ads16_bomb_shot_01", "ads06_book_page_01", "ads08_stamp_02",
				("ads08_stamp_02"),
				("ads08_stamp_03"),
				("ads02_human_dashes_01"),
		};
}
