/*
 * Holds the game's shared data definitions as static readonly fields: label lists that are read by
 * position, MIN/MAX/INIT bounds for stored values, and small integer keys numbered in sequence
 * within each section. Several bounds are computed from other fields, either from a list's Count
 * or from DBEquip.master and DataBase limits. All of these are evaluated once, when the type's
 * static fields are initialized. Within this file the initializers run in textual order, so a
 * derived field must stay below the field it reads. The writable shared state is Trial,
 * TAGAILMENTNAME and four per-instance lists. Reordering any label list shifts every index that
 * refers to it.
 */
using UnityEngine;
using System.Collections.Generic;
using TMPro;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

/////////////////////////////////////////////////////////////////////////////////////////////////     
public partial class DataSetDef
{
    ////////////////////////////////
    public static int Trial = 0;  // 体験版のimac番号

    /////////////////////////////////////////////////////////////////////////////////////////////
    // DataSet：　各項目定義　上限値・下限値・初期値
    public static readonly int      RATE100             =   100;
    /// <summary>
    /// Paired with RATE100 just above as a whole-number scale. Several tables below, such as
    /// LIST_UNITDATASET_POLICY_ATTACK and LIST_UNITDATASET_ALIGNMENT_DEFENCE, store values at or
    /// just above 1000, the same magnitude as this constant.
    /// </summary>
    public static readonly int      RATE1000            =   1000;
    /// <summary>
    /// NONINDEX is -1, which lies outside the MININDEX..MAXINDEX range. A List index can never be
    /// negative, so this marker cannot collide with a real position.
    /// </summary>
    public static readonly int      NONINDEX            = -1;
    public static readonly int      MININDEX            =  0;        
    /// <summary>
    /// MAXINDEX equals int.MaxValue, 2147483647. Any addition to it in unchecked arithmetic wraps
    /// negative; for example, MAXINDEX + 1 gives -2147483648.
    /// </summary>
    public static readonly int      MAXINDEX            =  2147483647;
    /// <summary>
    /// ENDLESS is an ordinary int with no special meaning to the runtime. Code that treats 99999 as
    /// unlimited has to compare against this field.
    /// </summary>
    public static readonly int      ENDLESS             = 99999;      
    /// <summary>
    /// NULL is the one-character string "-", not the C# null reference. string.IsNullOrEmpty
    /// returns false for it, so a check for this marker needs an equality test against the field.
    /// </summary>
    public static readonly string   NULL                =  "-";
    /// <summary>
    /// STR_WEEK holds five labels at indexes 0 to 4, with "HEADQUARTER" first.
    /// </summary>
    public static readonly List< string >
        STR_WEEK =  new List< string > { "HEADQUARTER", "EASY", "NORMAL", "HARD", "NIGHTMARE" };
    /// <summary>
    /// STR_TIME holds four labels at indexes 0 to 3. MIN_TIME and MAX_TIME below span exactly these
    /// positions.
    /// </summary>
    public static readonly List< string >
        STR_TIME =  new List< string > { "under 5 min", "under 30 min", "under 1 hour", "over 1 hour" };
    public static readonly int      MIN_WEEK            =   0;
    public static readonly int      MAX_WEEK            =   5;
    public static readonly int      MIN_TIME            =   0;
    public static readonly int      MAX_TIME            =   3;
    /// <summary>
    /// ENH_WEEK and DEG_WEEK match positions in STR_WEEK: index 4 is "NIGHTMARE" and index 1 is
    /// "EASY".
    /// </summary>
    public static readonly int      ENH_WEEK            =   4;
    public static readonly int      DEG_WEEK            =   1;




    /////////////////////////////////////////////////////////////////////////////////////////////
    public static readonly List< string >
        STR_UNITDATASET_TYPE                      =   new List< string > { "Muscle", "Magic", "Immortal", "Undead", "Machine" };
    /// <summary>
    /// STR_UNITDATASET_CATEGORY holds eleven labels, "Fighter" at 0 through "Machine" at 10.
    /// STR_UNITDATASET_TYPE above holds five. Both are read by position, so inserting a label moves
    /// every label after it.
    /// </summary>
    public static readonly List< string >
        STR_UNITDATASET_CATEGORY                  =   new List< string > { "Fighter", "Sorcerer", "Archer", "Healer",
                                                                            "Knight", "Beaster", "Flyer", "Undead",
                                                                            "Support", "Player", "Machine"  };
    /// <summary>
    /// STR_UNITDATASET_CATEGORY_EQUIP holds nine labels. The spellings "MusclShield", "Magicshield"
    /// and "MusclArmor" are exactly what a string comparison must match.
    /// </summary>
    public static readonly List< string >   
        STR_UNITDATASET_CATEGORY_EQUIP          =   new List< string > { "Armor", "Shield", "MusclShield", "Magicshield",
										                                 "MusclArmor", "MagicArmor", "Weapon",  "SwordSword",  "NonIdentify"  };
    /// <summary>
    /// STR_UNITDATASET_CATEGORY_EQUIP_PROCESSCHECK holds four labels. Each is spelled exactly as in
    /// STR_UNITDATASET_CATEGORY_EQUIP, so a value taken from that list compares equal here.
    /// </summary>
    public static readonly List< string >
        STR_UNITDATASET_CATEGORY_EQUIP_PROCESSCHECK = new List< string >{	  "Armor", "Shield", "Weapon", "NonIdentify" };
    /// <summary>
    /// STR_UNITDATASET_STONETYPE holds seventeen labels. The ten STONE_ entries sit at indexes 0 to
    /// 9 and the seven SKILL_ entries at 10 to 16, so the prefix alone tells which block an index
    /// falls in.
    /// </summary>
    public static readonly List< string >	
        STR_UNITDATASET_STONETYPE					= new List< string >{  "STONE_FIRE", "STONE_WATER", "STONE_WIND", "STONE_THUNDER", "STONE_EARTH", 
														                                 "STONE_LIGHT", "STONE_DARK", "STONE_HEAL",
                                            "STONE_REBORN", "STONE_REDLIFE",
                                                                                         "SKILL_PHYSIC", "SKILL_ACTIVE", "SKILL_ENHANCED",
		                                                                                 "SKILL_STRENGTH", "SKILL_SPELL",   "SKILL_LEADER", "SKILL_ALL" }; 
    /// <summary>
    /// STR_UNITDATASET_RANK holds 21 labels: three per letter from A down to F, then "S", "M" and
    /// "M+". In the lettered entries the minus is U+2212 and the plus is a full-width character,
    /// while "M+" uses an ASCII plus. An ASCII-typed "A-" will not match index 0.
    /// </summary>
    public static readonly List< string >
        STR_UNITDATASET_RANK            =   new List< string > { "A−",       "A",       "A＋",
                                                                  "B−",       "B",       "B＋",
                                                                  "C−",       "C",       "C＋",
                                                                  "D−",       "D",       "D＋",
                                                                  "E−",       "E",       "E＋",
                                                                  "F−",       "F",       "F＋",
                                                                  "S",        "M",       "M+" };

    /// <summary>
    /// LIST_UNITDATASET_RANK holds 20 ascending values from 256 to 24576, laid out three per row
    /// with two in the last row. The third column doubles from row to row: 512, 1024, 2048, 4096,
    /// 8192, 16384.
    /// </summary>
    public static readonly List<int>	
        LIST_UNITDATASET_RANK						= new List<int>{ 256, 	384,    512, 
                                                                     640, 	768,   1024, 
                                                                     1280,	1664,  2048, 
                                                                     2560,	3200,  4096,
                                                                     5120, 	6400,  8192,
                                                                     10240,	12800, 16384,
                                                                      20480, 24576 };
    /// <summary>
    /// STR_UNITDATASET_GROWTHLEVEL holds forty labels. Indexes 0 to 38 read "1" to "39", so the
    /// label is the index plus one; index 39 jumps to "99". Parsing that entry with int.Parse
    /// yields 99, not 40.
    /// </summary>
    public static readonly List< string >
        STR_UNITDATASET_GROWTHLEVEL     =   new List< string > { "1","2","3","4","5","6","7","8","9","10",
                                                                  "11","12","13","14","15","16","17","18","19","20",
                                                                  "21","22","23","24","25","26","27","28","29","30",
                                                                  "31","32","33","34","35","36","37","38","39","99"};
    /// <summary>
    /// STR_UNITDATASET_JOBNAME holds twelve labels, "Unname" at 0 through "Saves" at 11. MAX_JOB
    /// below, 11, is its last valid index.
    /// </summary>
    public static readonly List< string >
        STR_UNITDATASET_JOBNAME         =   new List< string > { "Unname", "Fort", "Battle", "Support", "Movement", "Leader", "Dimigod", "Esper", "Ridigod", "Fighter", "Tablet", "Saves" };

    /// <summary>
    /// STR_PAY holds three labels, and MIN_PAY 0 to MAX_PAY 2 below cover exactly these indexes.
    /// </summary>
    public static readonly List<string>
        STR_PAY                =  new List< string > { "FREE", "INGOT", "GIFT" };

    /// <summary>
    /// STR_DIVINE holds twenty labels: twelve single words, then four SUPPORT_ and four MACHINE_
    /// entries at indexes 12 to 19. MAX_DIVINE 19 is the last index, and MIN_DIVINE 1 starts one
    /// past "BLADE" at index 0.
    /// </summary>
    public static readonly List<string> 
        STR_DIVINE 					          = new List< string > { "BLADE", "SHIELD", "ARCHERY", "ROSARY", "STAR", "TRIANGLE", "RISING", "SPEAR", "MOON", "SUN", "NON", "DED",
														    "SUPPORT_SHOVEL", "SUPPORT_BOX", "SUPPORT_SANDCLOCK", "SUPPORT_COMPASS",
														    "MACHINE_AUGUR", "MACHINE_OCTOPUST", "MACHINE_SHIP", "MACHINE_SPHERE" 				   };
    /// <summary>
    /// STR_RESIST puts "AllResist" at index 0, followed by fourteen kinds from "Sword" to
    /// "Support". These appear in the same order as the RESIST_ entries of STR_BASEINFO_CATEGORY,
    /// differing only in letter case and prefix.
    /// </summary>
    public static readonly List< string > 	STR_RESIST    			=   new List< string > { "AllResist", "Sword", "Axe", "Maul", "Spear", "Bullet", "Fire", "Water", "Wind", "Thunder", "Earth", "Light", "Dark", "Heal", "Support" };

    /// <summary>
    /// STR_ATTRIBUTE's first ten labels equal STR_EFFECT_ATTRIBUTE entry for entry. This list adds
    /// "SPCHANGES" and "HPCHANGES" at indexes 10 and 11, so it has twelve entries in all.
    /// </summary>
    public static readonly List<string>
        STR_ATTRIBUTE 				  =   new List< string > { "NON", "BRIGHT", "DARK", "FIRE", "WATER", "WIND", "THUNDER", "EARTH", "CONDITION", "GRAPHIC", "SPCHANGES", "HPCHANGES" };                 
    /// <summary>
    /// STR_TRIBE holds eight labels and STR_TRIBE_ALL eleven, in a different order.
    /// "TRIBE_BEASTMEN" is index 4 here but index 7 in STR_TRIBE_ALL, and "TRIBE_DEVIL" appears
    /// only here. An index from one list does not carry over to the other.
    /// </summary>
    public static readonly List<string>
        STR_TRIBE                       =   new List< string > { "TRIBE_NON", "TRIBE_HUMANISM", "TRIBE_WICKED", "TRIBE_HERO",
                                                                  "TRIBE_BEASTMEN", "TRIBE_SPIIT", "TRIBE_DIMIGOD", "TRIBE_DEVIL" };
    public static readonly List<string> 
	    STR_TRIBE_ALL				  =   new List< string > { "TRIBE_NON", "TRIBE_HUMANISM", "TRIBE_WICKED", "TRIBE_HERO", "TRIBE_SPIIT", "TRIBE_GOD",
                                                              "TRIBE_DIMIGOD", "TRIBE_BEASTMEN", "TRIBE_UNDEAD", "TRIBE_DRAGON",  "TRIBE_MACHINE" };
    /// <summary>
    /// STR_SPECIAL holds five labels, with "SEC_NON" at index 0.
    /// </summary>
    public static readonly List<string>
        STR_SPECIAL                     =   new List< string > { "SEC_NON", "SP_DEF", "SP_BROKEN", "MOVEASSIST", "AIRSHIP" };

    /// <summary>
    /// STR_UNITDATASET_POLICY holds eleven labels. LIST_UNITDATASET_POLICY_ATTACK and
    /// LIST_UNITDATASET_POLICY_DEFENCE below each hold eleven ints in the same order, and
    /// MAX_UNITDATASET_POLICY is computed from this Count.
    /// </summary>
    public static readonly List<string>
        STR_UNITDATASET_POLICY          =   new List< string > { "POLICY_NON", "WEAPONVARIETY", "SWORDVARIETY", "2HANDED", "1HANDED", "ACTIVE", "WEAPON", "DUALWIELD", "KYUJYUTU", "NINPOU", "NATURAL" };
    /// <summary>
    /// LIST_UNITDATASET_POLICY_ATTACK has one value per policy label. "2HANDED" at index 3 reads
    /// 1010, "WEAPON" at index 6 reads 1002, and "POLICY_NON" at index 0 reads 1000.
    /// </summary>
    public static readonly List<int>
        LIST_UNITDATASET_POLICY_ATTACK      =   new List< int    > { 1000, 1000, 1005, 1010, 1010, 1010, 1002, 1002, 1002, 1002, 1002 };
    /// <summary>
    /// LIST_UNITDATASET_POLICY_DEFENCE matches the attack list except at indexes 4 and 5 ("1HANDED"
    /// and "ACTIVE"), where it holds 1005 instead of 1010. Editing one of these lists does not
    /// change the other.
    /// </summary>
    public static readonly List<int>
        LIST_UNITDATASET_POLICY_DEFENCE     =   new List< int    > { 1000, 1000, 1005, 1010, 1005, 1005, 1002, 1002, 1002, 1002, 1002 };
    /// <summary>
    /// STR_UNITDATASET_ALIGNMENT holds twelve labels, and LIST_UNITDATASET_ALIGNMENT_DEFENCE below
    /// holds twelve ints in step with them. MAX_UNITDATASET_ALIGNMENT evaluates to 11.
    /// </summary>
    public static readonly List<string>
        STR_UNITDATASET_ALIGNMENT       =   new List< string > { "ALIGN_NON", "BALANCE", "DEFFENSE_FORCE", "SUPPORT_FORCE", "MOBILITY_FORCE", "ASSULT_FORCE",
                                                                  "LIGHT_FORCE", "DARK_FORCE", "HAYA_USE", "NAME_USE", "QUICK_USE", "MURA_USE" };         // 味方全体
    /// <summary>
    /// LIST_UNITDATASET_ALIGNMENT_DEFENCE: "DEFFENSE_FORCE" at index 2 reads 1010, "SUPPORT_FORCE"
    /// at 3 and "ASSULT_FORCE" at 5 read 1005, "MOBILITY_FORCE" at 4 reads 1002, and every other
    /// alignment reads 1000.
    /// </summary>
    public static readonly List<int>
        LIST_UNITDATASET_ALIGNMENT_DEFENCE     =   new List< int    > { 1000, 1000, 1010, 1005, 1002, 1005, 1000, 1000, 1000, 1000, 1000, 1000 };
    /// <summary>
    /// LIST_UNITDATASET_POLICY_BONUS is a flat List&lt;int&gt;, so its rows exist only in the
    /// layout. It is written as eleven rows, each beginning with two zeros, and every value is a
    /// multiple of 100 from -300 to 300. The first two rows hold 24 values each, so the third row
    /// starts at flat index 48.
    /// </summary>
    public static readonly List<int>
        LIST_UNITDATASET_POLICY_BONUS       =   new List< int    >
        { 0, 0, -200, -100, -300,-200,200,100,-100, -300,   100,-100,     0,-200, 200,-100,   0, -300,   0,  200,  100,   0,  200, -300,
          0, 0,  200,  100, -300,-200,300,100,-100,  300,  -100,-100,   300,-200,     0,-100,200,    0,-100,  300,    0,-200, -300,  200,
          0, 0,  200, -300,  100,  100,300,-300,-200,    0,  -200, 100,-100,   0,  -300, 300,  0, -200, 100,   0,  300, -100, -100,  200,
          0, 0, -300,  100,  200,  100,-300, 200, 100, -200,   300,-200,-100,  100,  200,-300, 100, 300,-300,-100,-100, -200,  200,    0,
          0, 0,  100,  100, -100, -200,   0,-300, 300,    0,  -300, 100,   0,  300,    0,   0, 300,-300,   0,-300,   0,  300, -100,  100,
          0, 0, -200,  200,    0, -200, 300, 100,-300,    0,  -300, 200,   0,  200, -200,-300, 200, 100, 300,-200,-300,  100,    0,    0,
          0, 0,  200, -300,  300,  -200,-300, 300,   0,    0,     0,   0, 100,-100, -200, 100, 300,-300,-200, 300, 200, -300, -100,  100,
          0, 0, -300,  200, -200,   100, 300,-300,-200, -100,    300, 100,-200, 0,    100, 100,-100, 200,-200, 100,-100,  200,    0,    0,
          0, 0, -300,  200,    0,  -100,-200,-200, 300,  300,     0,-200, -100, -300, -100, 200,-200, 100,-200,  300,   0,  300, -300,  200,
          0, 0,  100, -200, -200,   300,   0, 300,-300,    0,   -100, 100,  0,  100,    0,-300, 100, 200,   0, 300,-200, -300,  200, -100,
          0, 0,  200, -300, -100,   100,   0,   0,   0,    0,     0,   0,-200, -200,   200, 300, 200, -200,-200, 200, 200, -200, -100, -100 };
    /// <summary>
    /// LIST_UNITDATASET_AI_RANDOM holds 24 values, the same width as the first row of
    /// LIST_UNITDATASET_POLICY_BONUS. Its nonzero entries are at indexes 6, 7, 9, 11, 12, 14, 21,
    /// 22 and 23. Index 14 holds the only negative value, -100.
    /// </summary>
    public static readonly List<int>
        LIST_UNITDATASET_AI_RANDOM          =   new List< int > {  0,  0,  0,  0,  0,  0,  50,100,  0,200,  0,200, 200,  0, -100,  0,  0,  0,  0,  0,  0,  50,100,150 };
    //         { Non, .Melee, .NearRange, .Long, .Support1,     .Support2,     .Support3,     .Support4     .LongHit,      .Leader1,       .Leader2,       .Leader3,      .Leader_NoAct

    public static readonly List< string >
        STR_UNITDATASET_SIZE            =   new List< string > { "SIZE_FREE", "SIZE_TINY", "SIZE_MINI", "SIZE_SMALL", "SIZE_MIDIUM", "SIZE_LARGE", "SIZE_GIANT" };
    /// <summary>
    /// STR_UNITDATASET_SIZE just above holds seven labels, "SIZE_FREE" at 0 through "SIZE_GIANT" at
    /// 6. MAX_UNITDATASET_SIZE further down is computed from that Count.
    /// </summary>
    public static readonly int
        UNITDATASET_SIZE_STARTCOUNT      =10;
    /// <summary>
    /// STR_UNITDATASET_RARITY holds twelve labels, "InitialGrowthNon" at 0 through
    /// "InitialGrowthH+" at 11. That matches MAX_UNITDATASET_RARITY 11 below.
    /// </summary>
    public static readonly List<string>
        STR_UNITDATASET_RARITY          =   new List< string > { "InitialGrowthNon", "InitialGrowthC", "InitialGrowthC+", "InitialGrowthB", "InitialGrowthB+", "InitialGrowthA", "InitialGrowthA+" ,
                                                                   "InitialGrowthS", "InitialGrowthL", "InitialGrowthL+", "InitialGrowthH",  "InitialGrowthH+"  };
    /// <summary>
    /// The mother range runs from 0 to 4. VAL_UNITDATASET_MOTHER_KEY01 further down is also 4,
    /// equal to this MAX.
    /// </summary>
    public static readonly int		MIN_UNITDATASET_MOTHER			= 0;	
    public static readonly int		MAX_UNITDATASET_MOTHER			= 4;	

    //////////////////////////////////　絶対値
    public static readonly int		MIN_UNITDATASET_RANK					=   0;
    /// <summary>
    /// The rank bound's upper value, 22, also appears in MAX_UNITDATA_ASSESS, MAX_LEVELDATA_RANK
    /// and MAX_DIVISIONDATASET_LEADER. These are separate fields, so changing one leaves the others
    /// as they are.
    /// </summary>
    public static readonly int		MAX_UNITDATASET_RANK					=  22;

    public static readonly int		MIN_UNITDATASET_RARITY					=   0;
    public static readonly int		MAX_UNITDATASET_RARITY					=  11;

    public static readonly int		MIN_UNITDATASET_LIMIT					=   0; // 級(成長命中)
    public static readonly int		MAX_UNITDATASET_LIMIT					=  10;

    public static readonly int		MIN_UNITDATASET_COEFFICIENT				=   0;
    /// <summary>
    /// The default coefficient of 1000 sits inside the 0 to 5000 range. It is declared on its own
    /// rather than taken from RATE1000, so the two can drift apart if either is changed.
    /// </summary>
    public static readonly int      INIT_UNITDATASET_COEFFICIENT            = 1000;
    public static readonly int		MAX_UNITDATASET_COEFFICIENT			    = 5000; // 絶対値

    public static readonly int		MIN_UNITDATASET_COST					=   1;	
    /// <summary>
    /// The cost range 1 to 244 is repeated independently as MIN_UNITDATA_COST and MAX_UNITDATA_COST
    /// further down.
    /// </summary>
    public static readonly int		MAX_UNITDATASET_COST					= 244;	// 最大の枠　絶対値

    public static readonly int		MIN_JOB 		= 0;		
    /// <summary>
    /// MAX_JOB 11 is the last index of the twelve-entry STR_UNITDATASET_JOBNAME. MAX_UNITDATA_JOB
    /// further down is a separate field set to 12.
    /// </summary>
    public static readonly int		MAX_JOB			= 11;	 	

    public static readonly int		MIN_UNITDATASET_HATE					=   1;
    public static readonly int		MIN_UNITDATASET_FREQUENCY				=   1;
    /// <summary>
    /// The trap decrease is bounded to the narrow band 90 to 100, so a value clamped into it can
    /// never fall below 90.
    /// </summary>
    public static readonly int		MIN_UNITDATASET_TRAPDECREASE			=  90;	// 割合%
    public static readonly int		MAX_UNITDATASET_TRAPDECREASE			= 100;	// 割合%

    public static readonly int		MIN_UNITDATASET_SOUL					=   0;	// 鍛冶レベル
    /// <summary>
    /// The initial value of 10 lies inside the 0 to 99 range.
    /// </summary>
    public static readonly int		INIT_UNITDATASET_SOUL					=  10;
    public static readonly int		MAX_UNITDATASET_SOUL					=  99;

    public static readonly int		MIN_PAY									=   0;
    public static readonly int		MAX_PAY									=   2;

    public static readonly int		NON_DIVINE									=   0;  //　無し
    public static readonly int		MIN_DIVINE						=   1;
    public static readonly int		MAX_DIVINE						=  19;

    public static readonly int		MIN_UNITDATASET_EQUIPSLOT				=   1;  // 絶対値
    /// <summary>
    /// Equipment slots count from 1 to 5, with no zero slot.
    /// </summary>
    public static readonly int		MAX_UNITDATASET_EQUIPSLOT				=   5;

    public static readonly int		MIN_UNITDATASET_EQUIPID					=   1;
                    /// <summary>
                    /// MAX_UNITDATASET_EQUIPID is read from DBEquip.master once, when DataSetDef's
                    /// static fields are initialized. If master is null at that moment the bound is
                    /// fixed at 1. Because the field is readonly, loading master afterwards does
                    /// not update it.
                    /// </summary>
                    public static readonly int		MAX_UNITDATASET_EQUIPID					=   DBEquip.master != null ? DBEquip.master.list.Count : 1;

    public static readonly int		MIN_UNITDATASET_POLICY					=   0;
    /// <summary>
    /// MAX_UNITDATASET_POLICY evaluates to 11 - 1 = 10, the last policy index. It works only
    /// because STR_UNITDATASET_POLICY is initialized earlier in this file. Moved above that list,
    /// it would read null, and the resulting NullReferenceException would surface as a
    /// TypeInitializationException.
    /// </summary>
    public static readonly int		MAX_UNITDATASET_POLICY					=   STR_UNITDATASET_POLICY.Count-1;

    public static readonly int		MIN_UNITDATASET_ALIGNMENT				=   0;
    /// <summary>
    /// MAX_UNITDATASET_ALIGNMENT evaluates to 12 - 1 = 11, with the same ordering requirement on
    /// STR_UNITDATASET_ALIGNMENT above it.
    /// </summary>
    public static readonly int		MAX_UNITDATASET_ALIGNMENT				=   STR_UNITDATASET_ALIGNMENT.Count-1;

     public static readonly int		MIN_UNITDATASET_EFFECTTYPE				=   0;
    /// <summary>
    /// The effect type bound is a literal 23, not computed from any list's Count.
    /// </summary>
    public static readonly int		MAX_UNITDATASET_EFFECTTYPE				=   23;



    public static readonly int		MIN_UNITDATASET_SIZE					=   0;
    /// <summary>
    /// MAX_UNITDATASET_SIZE evaluates to 7 - 1 = 6, the index of "SIZE_GIANT".
    /// </summary>
    public static readonly int		MAX_UNITDATASET_SIZE					=   STR_UNITDATASET_SIZE.Count-1;
    /// <summary>
    /// The policy bonus range is the literal pair 87 to 119. It is not computed from
    /// LIST_UNITDATASET_POLICY_BONUS.
    /// </summary>
    public static readonly int		MIN_UNITDATASET_POLICYBONUS				=  87;
    public static readonly int		MAX_UNITDATASET_POLICYBONUS				= 119;

    /// <summary>
    /// RATE_UNITDATASET_ALIGNMENTBONUS has the same value as RATE100 but is a separate field.
    /// </summary>
    public static readonly int		RATE_UNITDATASET_ALIGNMENTBONUS			= 100;

    public static readonly int		MIN_UNITDATASET_TACTICS_LEVEL			=   0;
    /// <summary>
    /// Tactics level here runs from 0 to 10, while MIN_TACTICSDATASET_LEVEL further down starts at
    /// 1. The two bounds are independent.
    /// </summary>
    public static readonly int		MAX_UNITDATASET_TACTICS_LEVEL			=  10;


    public static readonly int		INIT_UNITDATASET_AI						=   0;
    public static readonly int		POS_UNITDATASET_ACTIVE_EX				=   0; // 仮
    public static readonly int		VAL_UNITDATASET_MOTHER_KEY01			=   4;






    ////////////////////////////////// 文字

    public static readonly int		UNITDATASET_DIVINE 					= 1;        
    /// <summary>
    /// The UNITDATASET_ keys run from DIVINE = 1 up to OFFSET = 21 with no gaps or repeats.
    /// Inserting a key in the middle means renumbering every key after it.
    /// </summary>
    public static readonly int		UNITDATASET_ATTRIBUTE				= 2;
    public static readonly int		UNITDATASET_WEAKNESS				= 3;
    public static readonly int		UNITDATASET_SKILLBASE				= 4;
    public static readonly int		UNITDATASET_LEADER 					= 5;
    public static readonly int		UNITDATASET_ADMINISTRATION			= 6;
    public static readonly int		UNITDATASET_MOVEMENT				= 7;
    public static readonly int		UNITDATASET_ASSIST					= 8;
    public static readonly int		UNITDATASET_TACTICS					= 9;
    public static readonly int		UNITDATASET_PASSIVE					=10;
    public static readonly int		UNITDATASET_ACTIVE					=11;

    public static readonly int		UNITDATASET_RESIST					=12;
    public static readonly int		UNITDATASET_RESIST_USE				=13;

    public static readonly int		UNITDATASET_EQUIPID					=14;
    public static readonly int		UNITDATASET_ATTACK					=15;
    public static readonly int		UNITDATASET_SCRIPT					=16;
    public static readonly int		UNITDATASET_WINCOMM					=17;
    public static readonly int		UNITDATASET_EFFECTS					=18;

    public static readonly int		UNITDATASET_IMAGE1					=19;
    public static readonly int		UNITDATASET_SD						=20;

    /// <summary>
    /// UNITDATASET_OFFSET, at 21, is the highest key in this run.
    /// </summary>
    public static readonly int		UNITDATASET_OFFSET					=21;




    /////////////////////////////////////////////////////////////////////////////////////////////
    public static readonly int		RECIPEDATASET_RESOURCE                      =  0;
    /// <summary>
    /// The recipe keys are RECIPEDATASET_RESOURCE 0 and RECIPEDATASET_MATERIAL 1.
    /// </summary>
    public static readonly int		RECIPEDATASET_MATERIAL                      =  1;






    /////////////////////////////////////////////////////////////////////////////////////////////
    // DataSet：　各項目定義　上限値・下限値・初期値
    public static readonly int		INIT_ABILITYDATA_POW						=   1;
    /// <summary>
    /// All six ability stats (POW, DEF, SPD, TEC, MND and SHE) share INIT 1, MIN 0 and MAX 512, but
    /// each has its own fields. Raising one cap does not raise the others.
    /// </summary>
    public static readonly int		MIN_ABILITYDATA_POW							=   0;
    public static readonly int		MAX_ABILITYDATA_POW						    = 512;

    public static readonly int		INIT_ABILITYDATA_DEF						=   1;
    public static readonly int		MIN_ABILITYDATA_DEF							=   0;
    public static readonly int		MAX_ABILITYDATA_DEF							= 512;

    public static readonly int		INIT_ABILITYDATA_SPD						=   1;
    public static readonly int		MIN_ABILITYDATA_SPD							=   0;
    public static readonly int		MAX_ABILITYDATA_SPD							= 512;

    public static readonly int		INIT_ABILITYDATA_TEC						=   1;
    public static readonly int		MIN_ABILITYDATA_TEC							=   0;
    public static readonly int		MAX_ABILITYDATA_TEC							= 512;

    public static readonly int		INIT_ABILITYDATA_MND						=   1;
    public static readonly int		MIN_ABILITYDATA_MND							=   0;
    public static readonly int		MAX_ABILITYDATA_MND							= 512;

    public static readonly int		INIT_ABILITYDATA_SHE						=   1;
    public static readonly int		MIN_ABILITYDATA_SHE							=   0;
    public static readonly int		MAX_ABILITYDATA_SHE							= 512;




    /////////////////////////////////////////////////////////////////////////////////////////////
    // AbilityBase　基礎パラメータ HP　SP　MP　LP Bar
    public static readonly int		INIT_ABILITYBASE_HP							=   300;
    /// <summary>
    /// MAX_ABILITYBASE_HP and MAX_ABILITYBASE_MP are both 15360, the same value as MAX_HP and
    /// MAX_MP further down. All four are separate fields.
    /// </summary>
    public static readonly int		MIN_ABILITYBASE_HP							=     0;
    public static readonly int		MAX_ABILITYBASE_HP							= 15360;

    public static readonly int		INIT_ABILITYBASE_MP							=   100;
    public static readonly int		MIN_ABILITYBASE_MP							=     0;
    public static readonly int		MAX_ABILITYBASE_MP							= 15360;

    public static readonly int		INIT_ABILITYBASELP_LIFEPOINT				=   210;
    public static readonly int		MIN_ABILITYBASELP_LIFEPOINT					=     0;
    /// <summary>
    /// The life-point default of 210 lies inside the 0 to 799 range. MAX_BAR further down, at 899,
    /// is a separate bound.
    /// </summary>
    public static readonly int		MAX_ABILITYBASELP_LIFEPOINT					=   799;


    public static readonly int		MIN_RATE_PRECISION							=    0;   // 補正値　割合
    /// <summary>
    /// The precision rate allows 0 to 9000.
    /// </summary>
    public static readonly int		MAX_RATE_PRECISION							= 9000;

    public static readonly int		MIN_BATTLE_ABILITY							=    1;   // 戦闘数
    /// <summary>
    /// The battle ability value starts at 1 rather than 0.
    /// </summary>
    public static readonly int		MAX_BATTLE_ABILITY							= 5000;

    public static readonly int		MIN_BATTLE_DEADLY							=    0;  // 必殺   ０やスキル定義に無いものは　通常攻撃
    /// <summary>
    /// The deadly range is 0 to 12, with 0 included.
    /// </summary>
    public static readonly int		MAX_BATTLE_DEADLY							=   12;

    public static readonly int		MIN_BATTLE_ATTRIBUTE						=    0;  // 属性   必殺、通常攻撃   ０やスキル定義に無いものは　無属性
    /// <summary>
    /// The battle attribute range is 0 to 8.
    /// </summary>
    public static readonly int		MAX_BATTLE_ATTRIBUTE						=    8;



    /////////////////////////////////////////////////////////////////////////////////////////////
    public  List<int>    poweredValue;
    /// <summary>
    /// The four lists starting with poweredValue are the only per-instance, writable members in
    /// this file, so each DataSetDef object carries its own. None of them has an initializer here.
    /// </summary>
    public  List<string> poweredStr;
    public  List<int>    scopeValue;
    public  List<string> ScopeStr;

    //--------------------------------------
    // 絶対値
    public static readonly int	INIT_SKILLDATA_POWER				            =     0;
    /// <summary>
    /// MIN_SKILLDATA_POWER and MAX_SKILLDATA_POWER are both 0. Clamping any value into this range,
    /// for example with Mathf.Clamp, yields 0.
    /// </summary>
    public static readonly int	MIN_SKILLDATA_POWER				                =     0;
    public static readonly int	MAX_SKILLDATA_POWER				                =     0;

    /// <summary>
    /// INIT_SKILLDATA_ACCURACY has no MIN or MAX companion in this file.
    /// </summary>
    public static readonly int	INIT_SKILLDATA_ACCURACY				            =     0;
    // 上限値・下限値Listから計算 計算値
    public static readonly int	INIT_SKILLDATA_GROWTH				            =     0;



    //--------------------------------------
    // 補正
    public static readonly int	INIT_SKILLDATA_VALUE				            =  900;  // %
    /// <summary>
    /// The skill value ranges from 0 to 9999, with a default of 900.
    /// </summary>
    public static readonly int	MIN_SKILLDATA_VALUE				                =    0;
    public static readonly int	MAX_SKILLDATA_VALUE				                = 9999;




    /////////////////////////////////////////////////////////////////////////////////////////////
    // 以下ユニット定義 pow 攻撃係数     def 防御係数    irr 不規則性係数    sta 安定係数    wew 重量係数
    public static readonly int      SKILLDATA_GROWTH                =  150;     // LvUps; 成長割合

    /// <summary>
    /// MAX_UNITDATA_PARENT is fixed at 3.
    /// </summary>
    public static readonly int		MAX_UNITDATA_PARENT					=  3; //  親オブジェクトと子オブジェクトのMAX


    /// <summary>
    /// NON_UNITDATA_DIVISION, 0, lies outside the valid 101 to 103 range, so it cannot be mistaken
    /// for a real division. MIN_DIVISIONDATACONTROL_DIVISION further down also starts at 101.
    /// </summary>
    public static readonly int		NON_UNITDATA_DIVISION				=  0;
    public static readonly int		MIN_UNITDATA_DIVISION				=101;
    public static readonly int		MAX_UNITDATA_DIVISION				= 103;

    /// <summary>
    /// NON_UNITDATA_LEGION, -1, lies outside the 0 to 2 range, so it cannot collide with a legion
    /// index.
    /// </summary>
    public static readonly int		NON_UNITDATA_LEGION	                = -1;
    public static readonly int		MIN_UNITDATA_LEGION					=  0;
    public static readonly int		MAX_UNITDATA_LEGION					=  2;

    public static readonly int		MIN_UNITDATA_CATEGORY 				=  0;
    /// <summary>
    /// The category bound of 0 to 12 is a literal and is independent of the eleven-entry
    /// STR_UNITDATASET_CATEGORY.
    /// </summary>
    public static readonly int		MAX_UNITDATA_CATEGORY				= 12;

    public static readonly int		MIN_UNITDATA_COST					=  1;
    public static readonly int		MAX_UNITDATA_COST					=244;

    public static readonly int		MIN_UNITDATA_JOB 					=  0;
    /// <summary>
    /// MAX_UNITDATA_JOB is 12, one higher than MAX_JOB. The two are independent fields.
    /// </summary>
    public static readonly int		MAX_UNITDATA_JOB					= 12;

    public static readonly int		MIN_UNITDATA_LOYALTY				=  0;
    /// <summary>
    /// Loyalty defaults to 500 within 0 to 999. Valor below uses the same three numbers in its own
    /// fields.
    /// </summary>
    public static readonly int		INIT_UNITDATA_LOYALTY				=500;
    public static readonly int		MAX_UNITDATA_LOYALTY				= 999;

    public static readonly int		MIN_UNITDATA_VALOR					=  0;
    public static readonly int		INIT_UNITDATA_VALOR					=500;
    public static readonly int		MAX_UNITDATA_VALOR					= 999;


    public static readonly int		MIN_UNITDATA_SOCKET					=  1;
    public static readonly int		MAX_UNITDATA_SOCKET					=  5;

    public static readonly int		MIN_UNITDATA_ENCHANT				=  0;
    public static readonly int		MAX_UNITDATA_ENCHANT				=  5;

    public static readonly int		MIN_UNITDATA_PROFICIENCY			=   0;
    /// <summary>
    /// Proficiency ranges from 0 to 95.
    /// </summary>
    public static readonly int		MAX_UNITDATA_PROFICIENCY			=  95;

    public static readonly int		MIN_UNITDATA_ASSESS					=  0;   // 査定ランク
    /// <summary>
    /// The assess rank range is 0 to 22.
    /// </summary>
    public static readonly int		MAX_UNITDATA_ASSESS					= 22;

    /// <summary>
    /// Magnitude defaults to 1000 within 0 to 999999.
    /// </summary>
    public static readonly int		INIT_UNITDATA_MAGNITUDE				=1000;
    public static readonly int		MIN_UNITDATA_MAGNITUDE				=   0;  
    public static readonly int		MAX_UNITDATA_MAGNITUDE				=999999;

    public static readonly int		MIN_UNITDATA_EQUIPNUM				=   1;
    /// <summary>
    /// The equip count runs from 1 to 6.
    /// </summary>
    public static readonly int		MAX_UNITDATA_EQUIPNUM				=   6;

    public static readonly int		MIN_UNITDATA_TRANSFORMTYPE			=   0;
    /// <summary>
    /// The transform type, standby and release bounds each span 0 to 2, giving three states apiece.
    /// </summary>
    public static readonly int		MAX_UNITDATA_TRANSFORMTYPE			=   2;

    public static readonly int		MIN_STANDBY					=   0;
    public static readonly int		MAX_STANDBY					=   2;

    public static readonly int		MIN_RELEASE					=   0;
    public static readonly int		MAX_RELEASE					=   2;

    public static readonly int		INIT_EMPLOY					=   0;




    ////////////////////////////////// 文字リスト

    public static readonly int		UNITDATA_DIVINE 			= 1;
    /// <summary>
    /// The UNITDATA_ keys run from DIVINE = 1 to PASSIVETOGGLE = 16, consecutive with no repeats.
    /// </summary>
    public static readonly int		UNITDATA_SCRIPT				= 2;
    public static readonly int		UNITDATA_ATTACK				= 3;
    public static readonly int		UNITDATA_WINCOMM			= 4;

    public static readonly int		UNITDATA_SKILLITEM			= 5;
    /// <summary>
    /// UNITDATA_EQUIPS is key 6 in the UNITDATA_ sequence.
    /// </summary>
    public static readonly int		UNITDATA_EQUIPS				= 6;  // 装備は全データだけ

    public static readonly int		UNITDATA_SKILLTITLE			= 7;
    public static readonly int		UNITDATA_TITLES				= 8;

    public static readonly int		UNITDATA_ASSIST				= 9;
    public static readonly int		UNITDATA_TACTICS			=10;

    public static readonly int		UNITDATA_ADDPASSIVE			=11;
    public static readonly int		UNITDATA_SOCKETPASSIVE		=12;
    public static readonly int		UNITDATA_SOCKETINFO			=13;

    public static readonly int		UNITDATA_STANDBY			=14;
    public static readonly int		UNITDATA_STATUSLIST			=15;
    public static readonly int		UNITDATA_PASSIVETOGGLE		=16;




    /////////////////////////////////////////////////////////////////////////////////////////////
    // UnitDataBase を UnitBase と同じに データセット　正式なデータ値　バトル用の簡易データ

    // MinMaxAbilityクラスデータセット
    public static readonly int		MIN_HP						=    0;
    /// <summary>
    /// MIN_HP to MAX_HP is 0 to 15360.
    /// </summary>
    public static readonly int		MAX_HP						=15360;

    public static readonly int		MIN_SP						=    0;
    /// <summary>
    /// SP has a much smaller cap of 999 than HP or MP.
    /// </summary>
    public static readonly int		MAX_SP						=  999;

    public static readonly int		MIN_MP						=    0;
    public static readonly int		MAX_MP						=15360;

    public static readonly int		MIN_BAR						=    1;
    /// <summary>
    /// BAR is the only bound in this group with a minimum of 1 instead of 0.
    /// </summary>
    public static readonly int		MAX_BAR						=  899;




    /////////////////////////////////////////////////////////////////////////////////////////////
    // 勲章実績関連リスト
    public static readonly int		MIN_RANKINGDATA_ATTACK					=     0;
    /// <summary>
    /// Every RANKINGDATA counter in this section is bounded 0 to 255. That is the full range of a
    /// byte, so each value fits in one.
    /// </summary>
    public static readonly int		MAX_RANKINGDATA_ATTACK					=   255;

    public static readonly int		MIN_RANKINGDATA_REPAIR					=     0;
    public static readonly int		MAX_RANKINGDATA_REPAIR					=   255;

    public static readonly int		MIN_RANKINGDATA_KILL					=     0;
    public static readonly int		MAX_RANKINGDATA_KILL					=   255;

    public static readonly int		MIN_RANKINGDATA_DEAD					=     0;
    public static readonly int		MAX_RANKINGDATA_DEAD					=   255;

    public static readonly int		MIN_RANKINGDATA_RESUSCITATION			=     0;
    public static readonly int		MAX_RANKINGDATA_RESUSCITATION			=   255;

    public static readonly int		MIN_RANKINGDATA_KILLCOUNT				=     0;
    public static readonly int		MAX_RANKINGDATA_KILLCOUNT				=   255;

    /// <summary>
    /// RANKINGDATA_KILLCOUNT, 70, is a single value rather than a bound, and it lies inside the 0
    /// to 255 counter range.
    /// </summary>
    public static readonly int      RANKINGDATA_KILLCOUNT                   =    70;

    public static readonly int		MIN_RANKINGDATA_STRIKE					=     0;
    public static readonly int		MAX_RANKINGDATA_STRIKE					=   255;

    public static readonly int		MIN_RANKINGDATA_DEATH					=     0;
    public static readonly int		MAX_RANKINGDATA_DEATH					=   255;

    public static readonly int		MIN_RANKINGDATA_BATTLES			    	=     0;
    public static readonly int		MAX_RANKINGDATA_BATTLES					=   255;

    public static readonly int		MIN_RANKINGDATA_WINNER					=     0;
    public static readonly int		MAX_RANKINGDATA_WINNER					=   255;




    /////////////////////////////////////////////////////////////////////////////////////////////
    public static readonly List<string>
        STR_TACTICSDATASET_TIMING               =   new List<string>{ "STARTPROCESS", "BEFOREPROCESS" };

    /// <summary>
    /// STR_TACTICSDATASET_DISPLAY holds two labels. STR_TACTICSDATASET_TIMING above also holds two,
    /// matching MIN_TACTICSDATASET_TIMING 0 to MAX_TACTICSDATASET_TIMING 1.
    /// </summary>
    public static readonly List<string>
        STR_TACTICSDATASET_DISPLAY              =   new List<string>{ "STR_SKILLTITLE", "STR_TACTICSTITLE" };



    /// <summary>
    /// Tactics level 1 to 10, cost 1 to 999 and power 1 to 1000 all start at 1.
    /// </summary>
    public static readonly int		MIN_TACTICSDATASET_LEVEL					=  1;
    public static readonly int		MAX_TACTICSDATASET_LEVEL					=  10;
    public static readonly int		MIN_TACTICSDATASET_COST                     =  1;
    public static readonly int		MAX_TACTICSDATASET_COST                     =  999;
    public static readonly int      MIN_TACTICSDATASET_POWER                    =  1;
    public static readonly int      MAX_TACTICSDATASET_POWER                    =  1000;

    public static readonly int		MIN_TACTICSDATASET_TIMING					=  0;
    public static readonly int		MAX_TACTICSDATASET_TIMING					=  1;

    public static readonly int		MIN_TACTICSDATASET_DISPLAYSOUND				=  0;
    /// <summary>
    /// MIN and MAX for DISPLAYSOUND are both 0, so only 0 passes a range check.
    /// </summary>
    public static readonly int		MAX_TACTICSDATASET_DISPLAYSOUND				=  0;


    /// <summary>
    /// TACTICSDATASET_EFFECT is 2 and TACTICSDATASET_DISPLAYSOUND is 7.
    /// </summary>
    public static readonly int		TACTICSDATASET_EFFECT				= 2;   // 文字
    public static readonly int		TACTICSDATASET_DISPLAYSOUND			= 7;



    /////////////////////////////////////////////////////////////////////////////////////////////
    public static readonly List<string>
        STR_TACTICALDATA_TIMING                 =   new List<string>{   "STARTPROCESS","BEFOREPROCESS" };

    /// <summary>
    /// NON_TACTICALDATA_USER is 0, and MIN and MAX are both 1, so 1 is the only valid user value.
    /// </summary>
    public static readonly int		NON_TACTICALDATA_USER						=   0;
    public static readonly int		MIN_TACTICALDATA_USER						=   1;
    public static readonly int		MAX_TACTICALDATA_USER						=   1;
    public static readonly int		MIN_TACTICALDATA_TIMING						=   0;
    /// <summary>
    /// The timing range 0 to 1 covers both entries of STR_TACTICALDATA_TIMING above, which holds
    /// the same two labels as STR_TACTICSDATASET_TIMING.
    /// </summary>
    public static readonly int		MAX_TACTICALDATA_TIMING						=   1;

    /// <summary>
    /// NON_EQUIPDATA_EQUIPID is 0, outside the valid 1 to 6 range.
    /// </summary>
    public static readonly int		NON_EQUIPDATA_EQUIPID						=  0;
    public static readonly int		MIN_EQUIPDATA_EQUIPID						=  1;
    public static readonly int		MAX_EQUIPDATA_EQUIPID						=  6;


    public static readonly int		MIN_LEVELDATA_LEVEL					    	=   1;
    /// <summary>
    /// The level range is 1 to 99 and the rank range is 1 to 22.
    /// </summary>
    public static readonly int		MAX_LEVELDATA_LEVEL					    	=  99;
    public static readonly int		MIN_LEVELDATA_RANK					    	=   1;

    public static readonly int     MAX_LEVELDATA_RANK                           =  22;

    /// <summary>
    /// The trial growth cap is 30. Index 29 of STR_UNITDATASET_GROWTHLEVEL reads "30".
    /// </summary>
    public static readonly int      TRIAL_MAX_LEVELDATA_GROWTH_LEVEL            = 30;

    /// <summary>
    /// The UNITSCRIPTDATASET_ keys run consecutively from ATTACK = 0 to GOAL = 13.
    /// </summary>
    public static readonly int		UNITSCRIPTDATASET_ATTACK					= 0;
    public static readonly int		UNITSCRIPTDATASET_SPECIALITY				= 1;
    public static readonly int		UNITSCRIPTDATASET_HIT						= 2;
    public static readonly int		UNITSCRIPTDATASET_CURE					    = 3;
    public static readonly int		UNITSCRIPTDATASET_HALFLINE					= 4;
    public static readonly int		UNITSCRIPTDATASET_DEAD					    = 5;
    public static readonly int		UNITSCRIPTDATASET_INBATTLE					= 6;
    public static readonly int		UNITSCRIPTDATASET_WINNER					= 7;
    public static readonly int		UNITSCRIPTDATASET_SUMMON					= 8;
    public static readonly int		UNITSCRIPTDATASET_INDUNGEON					= 9;

    public static readonly int		UNITSCRIPTDATASET_EVENTS					=10;

    public static readonly int		UNITSCRIPTDATASET_TREASURE					=11;
    public static readonly int		UNITSCRIPTDATASET_CAMP						=12;

    /// <summary>
    /// UNITSCRIPTDATASET_GOAL, at 13, closes the sequence.
    /// </summary>
    public static readonly int      UNITSCRIPTDATASET_GOAL                      = 13;



    /////////////////////////////////////////////////////////////////////////////////////////////
    public static readonly int      PLYER_DOMINION                          = 0; // 領地

    /// <summary>
    /// STR_DIVISIONDATASET_ROLE holds six labels. MAX_DIVISIONDATASET_ROLE below is 4, so the valid
    /// range ends at "DIMIGOD" and "COUNT" at index 5 sits one past it.
    /// </summary>
    public static readonly List<string>
        STR_DIVISIONDATASET_ROLE                = new List<string>  { "NOMAL_MATE", "WARGOD", "GRADGOD", "TRIGOD", "DIMIGOD",  "COUNT" };


    /// <summary>
    /// NON_DIVISIONDATASET_POSITION, -1, lies outside the 0 to 9 range.
    /// </summary>
    public static readonly int		NON_DIVISIONDATASET_POSITION				= -1;
    public static readonly int		MIN_DIVISIONDATASET_POSITION					=  0;      // party編成順
    public static readonly int		MAX_DIVISIONDATASET_POSITION					=  9;      // party編成順

    public static readonly int      MIN_DOMINION                                =  0;  // 領地
    /// <summary>
    /// The dominion range is 0 to 5, and PLYER_DOMINION above is 0.
    /// </summary>
    public static readonly int      MAX_DOMINION                            =  5;  // 領地

    /// <summary>
    /// NON_DIVISIONDATASET_LEADER, 0, lies below the valid leader range of 1 to 22.
    /// </summary>
    public static readonly int		NON_DIVISIONDATASET_LEADER					=  0;      // 登録無し
    public static readonly int		MIN_DIVISIONDATASET_LEADER					=  1;      // 師団リーダーID
    public static readonly int		MAX_DIVISIONDATASET_LEADER					= 22;

    public static readonly int		MIN_DIVISIONDATASET_ROLE					=  0;
    public static readonly int		MAX_DIVISIONDATASET_ROLE					=  4;

    /// <summary>
    /// The use-skill rate defaults to 100 within 0 to 200.
    /// </summary>
    public static readonly int		INIT_DIVISIONDATASET_USESKILL				=100;      // AI行動率　基本
    public static readonly int		MIN_DIVISIONDATASET_USESKILL				=  0;      // AI行動率　基本
    public static readonly int		MAX_DIVISIONDATASET_USESKILL				=200;      // AI行動率　基本

    public static readonly int		INIT_DIVISIONDATASET_AI						=  0;

    public static readonly int		MIN_DIVISIONDATASET_AI						=  0;
    /// <summary>
    /// The AI range is 0 to 4, and INIT_DIVISIONDATASET_AI is 0.
    /// </summary>
    public static readonly int		MAX_DIVISIONDATASET_AI						=  4;

    public static readonly int		MIN_DIVISIONDATASET_REINFORCEMENTS			=  0;	   // 増援ゲージ
    /// <summary>
    /// Reinforcements range from 0 to 3 and progress from 0 to 2.
    /// </summary>
    public static readonly int		MAX_DIVISIONDATASET_REINFORCEMENTS			=  3;

    public static readonly int		MIN_DIVISIONDATASET_PROGRESS				=  0;	   // 進行度
    public static readonly int		MAX_DIVISIONDATASET_PROGRESS				=  2;


    public static readonly int		MIN_DIVISIONDATASET_SCRIPT					=  0;      // 【文字列】
    /// <summary>
    /// The script bounds are both 0.
    /// </summary>
    public static readonly int		MAX_DIVISIONDATASET_SCRIPT					=  0;      // 【文字列】

    /// <summary>
    /// The use-assist range is 60 to 200 with a default of 160. It is the only range in this group
    /// that does not start at 0.
    /// </summary>
    public static readonly int		MIN_DIVISIONDATASET_USEASSIST				= 60;
    public static readonly int		INIT_DIVISIONDATASET_USEASSIST				=160;
    public static readonly int		MAX_DIVISIONDATASET_USEASSIST				=200;

    public static readonly int		MIN_DIVISIONDATASET_FRONT					=  0;      // 前衛中衛後衛 回避率
    /// <summary>
    /// Front and back each range from 0 to 20.
    /// </summary>
    public static readonly int		MAX_DIVISIONDATASET_FRONT					= 20;

    public static readonly int		MIN_DIVISIONDATASET_BACK					=  0;      // 前衛中衛後衛 
    public static readonly int		MAX_DIVISIONDATASET_BACK					= 20;

    public static readonly int		DIVISIONDATASET_UNITS						= 1;       // 文字
    public static readonly int		DIVISIONDATASET_EQUIPS						= 2;
    /// <summary>
    /// DIVISIONDATASET_IMAGE1 is 3, the same value as DIVISIONDATASET_DIVS declared further down,
    /// so both names select the same key.
    /// </summary>
    public static readonly int		DIVISIONDATASET_IMAGE1						= 3;



    /////////////////////////////////////////////////////////////////////////////////////////////
    // 以下ユニット定義管理 pow 攻撃係数などのパラメータ　 def 防御係数  irr 不規則性係数  sta 安定係数  wew 重量係数

    public static readonly int		NON_DIVISIONDATA_EQUIPNUM					=  0;
    public static readonly int		MIN_DIVISIONDATA_EQUIPNUM					=  1;
    /// <summary>
    /// The equip count runs from 1 to 5, and NON_DIVISIONDATA_EQUIPNUM is 0, below that range.
    /// </summary>
    public static readonly int		MAX_DIVISIONDATA_EQUIPNUM					=  5;

    public static readonly int      MIN_DIVISIONDATA_RESIST                     =  1;  // ダメージの閾値
    /// <summary>
    /// The resist range is 1 to 16.
    /// </summary>
    public static readonly int	    MAX_DIVISIONDATA_RESIST						= 16;

    public static readonly int		MIN_DIVISIONDATA_ATTRIBUTE					=  0;
    /// <summary>
    /// The attribute range is 0 to 15.
    /// </summary>
    public static readonly int		MAX_DIVISIONDATA_ATTRIBUTE					= 15;

    public static readonly int		MIN_DIVISIONDATA_DIVSSET					=  0;
    public static readonly int		MIN_DIVISIONDATA_LIFEPOINT					=  0;
    public static readonly int		MAX_DIVISIONDATA_LIFEPOINT;

    public static readonly int		MIN_DIVISIONDATA_FREQUENCY					=  0;
    /// <summary>
    /// Frequency ranges from 0 to 2 and current from 0 to 4.
    /// </summary>
    public static readonly int		MAX_DIVISIONDATA_FREQUENCY					=  2;

    public static readonly int		MIN_DIVISIONDATA_CURRENT					=  0;
    public static readonly int		MAX_DIVISIONDATA_CURRENT					=  4;



    /////////////////////////////////////////////////////////////////////////////////////////////
    // 師団データ
    public static readonly int		DIVISIONDATA_UNIT							= 0; //  ALL
    public static readonly int		DIVISIONDATA_EQUIPS							= 1; //  ALL
    public static readonly int		DIVISIONDATA_DIVSSET						= 2; //  ALL
    public static readonly int		DIVISIONDATA_PALLET							= 3; //  ALL
    public static readonly int		DIVISIONDATA_PALLET2						= 4; //  ALL
    public static readonly int		DIVISIONDATA_PALLET_SET					    = 5; //  ALL
    public static readonly int		DIVISIONDATA_PALLET_PAGE				    = 6; //  ALL


    /////////////////////////////////////////////////////////////////////////////////////////////
    // 師団引継アイテム　MAX
    public static readonly int      MIN_DIVIDATA_LEVEL                         =    0; // 引継レベル
    /// <summary>
    /// The carried-over level ranges from 0 to 99.
    /// </summary>
    public static readonly int      MAX_DIVIDATA_LEVEL                         =   99; // 引継レベル

    public static readonly int      MIN_DIVIDATA_ITEMS                         =    0;
                                                                             
    /// <summary>
    /// The carried-over item count ranges from 0 to 36.
    /// </summary>
    public static readonly int      MAX_DIVIDATA_ITEMS                         =   36; // 絶対値




    /////////////////////////////////////////////////////////////////////////////////////////////
    public static readonly int		DIVIDATA_ITEMS							= 3; // ALL


    /// <summary>
    /// STR_DIVISIONDATA_TARGET and STR_DIVISIONDATA_TARGET_STR each hold two labels in the same
    /// order. The second list only adds the "TARGET_" prefix, so an index read from one selects the
    /// matching entry in the other.
    /// </summary>
    public static readonly List<string>
        STR_DIVISIONDATA_TARGET                 =   new List<string>    {"ENEMY", "PLAYER"}; // 味方敵などの区分
    public static readonly List<string>
        STR_DIVISIONDATA_TARGET_STR             =   new List<string>    {"TARGET_ENEMY", "TARGET_PLAYER"}; // 味方敵などの区分

    /// <summary>
    /// STR_DIVISIONDATA_STRATEGY holds eleven labels, with "SKILL" at 2, "TACTICS" at 3 and
    /// "ASSIST" at both 4 and 5. A search by name such as List.IndexOf finds the first match, so
    /// "ASSIST" maps to 4 and "DIV_STRATEGY_NON" maps to 0.
    /// </summary>
    public static readonly List<string>
        STR_DIVISIONDATA_STRATEGY               =   new List<string>  {	"DIV_STRATEGY_NON", "DIV_STRATEGY_NON", "SKILL", "TACTICS", "ASSIST", "ASSIST",
													"DIV_STRATEGY_NON", "DIV_STRATEGY_NON", "DIV_STRATEGY_NON", "DIV_STRATEGY_NON", "DIV_STRATEGY_NON"	};

    /// <summary>
    /// STR_DIVISIONDATA_STATE holds thirteen labels. STR_DIVISIONDATA_STATE_STR below holds the
    /// same thirteen in the same order with "STATE_" added, except at index 0, which is "STATE_NON"
    /// in both.
    /// </summary>
    public static readonly List<string>
        STR_DIVISIONDATA_STATE                 =   new List<string>  {	"STATE_NON", "BASIC", "ATTACK", "AGGRESSIVE", "MODERATE", "DEFENCIVE", "DEFENCE", "DEFENCEWALL", "REINFORCEMENTS", "PROGRESS", "RESERVE", "RETREAT", "PROTECTION"	};
    public static readonly List<string>
        STR_DIVISIONDATA_STATE_STR            =   new List<string>  {	"STATE_NON", "STATE_BASIC", "STATE_ATTACK", "STATE_AGGRESSIVE", "STATE_MODERATE", "STATE_DEFENCIVE", "STATE_DEFENCE", "STATE_DEFENCEWALL", "STATE_REINFORCEMENTS", "STATE_PROGRESS", "STATE_RESERVE", "STATE_RETREAT", "STATE_PROTECTION"	};

    public static readonly int      MIN_DIVISIONDATA_TARGET                    =  0;
    /// <summary>
    /// MAX_DIVISIONDATA_TARGET takes STR_DIVISIONDATA_TARGET.Count itself rather than Count - 1, so
    /// it evaluates to 2.
    /// </summary>
    public static readonly int      MAX_DIVISIONDATA_TARGET                    =  STR_DIVISIONDATA_TARGET.Count;

    public static readonly int      NON_DIVISIONDATA_LEADER                    =  0;
    public static readonly int      MIN_DIVISIONDATA_LEADER                    =  1;  
    /// <summary>
    /// MAX_DIVISIONDATA_LEADER copies DataBase.DB_LIMIT_100 when DataSetDef's static fields are
    /// initialized. Its value is whatever that limit holds at that moment.
    /// </summary>
    public static readonly int      MAX_DIVISIONDATA_LEADER                    = DataBase.DB_LIMIT_100;     

    public static readonly int		NON_DIVISIONDATA_POSITION						  =  -1;
    public static readonly int      MIN_DIVISIONDATA_POSITION                         =  0;
    /// <summary>
    /// NON_DIVISIONDATA_POSITION, -1, lies outside the 0 to 17 range.
    /// </summary>
    public static readonly int      MAX_DIVISIONDATA_POSITION                         = 17;

    public static readonly int		MIN_DIVISIONDATA_REINFORCEMENTS				  = 20;	   // 増援ゲージ
    /// <summary>
    /// Reinforcements here range from 20 to 99, unlike MIN_DIVISIONDATASET_REINFORCEMENTS earlier,
    /// which runs from 0 to 3.
    /// </summary>
    public static readonly int      MAX_DIVISIONDATA_REINFORCEMENTS				  = 99;

    public static readonly int		MIN_DIVISIONDATA_FORCE						  =  0;    // 兵力減算幅
    /// <summary>
    /// Force, barrier, wall and progress each range from 0 to 500, but each has its own pair of
    /// fields.
    /// </summary>
    public static readonly int		MAX_DIVISIONDATA_FORCE						  =500;
    public static readonly int		MIN_DIVISIONDATA_BARRIER					  =  0;    // 兵力減算幅
    public static readonly int		MAX_DIVISIONDATA_BARRIER					  =500;
    public static readonly int		MIN_DIVISIONDATA_WALL						  =  0;    // 兵力減算幅
    public static readonly int		MAX_DIVISIONDATA_WALL						  =500;
    public static readonly int		MIN_DIVISIONDATA_PROGRESS					  =  0;    // 兵力減算幅
    public static readonly int		MAX_DIVISIONDATA_PROGRESS					  =500;

    public static readonly int		MIN_DIVISIONDATA_STRATEGY					  =  0;
    /// <summary>
    /// MAX_DIVISIONDATA_STRATEGY evaluates to 11 - 1 = 10. It depends on STR_DIVISIONDATA_STRATEGY
    /// being initialized above it.
    /// </summary>
    public static readonly int		MAX_DIVISIONDATA_STRATEGY					  = STR_DIVISIONDATA_STRATEGY.Count - 1;

    public static readonly int		MIN_DIVISIONDATA_STATE						  =  0;
    /// <summary>
    /// MAX_DIVISIONDATA_STATE evaluates to 13 - 1 = 12, the index of "PROTECTION".
    /// </summary>
    public static readonly int		MAX_DIVISIONDATA_STATE						  = STR_DIVISIONDATA_STATE.Count - 1;

    /// <summary>
    /// The force values are plain integers: 5 for the leader exchange, 10 per turn for both cost
    /// and recovery, and 25 on restart.
    /// </summary>
    public static readonly int      FORCE_EXCHANGE_LEADER                      =   5;    // 兵力の採用　リーダー
    public static readonly int      FORCE_TURN_COST                            =  10;    // ターン毎 兵　力 10
    public static readonly int      RESTART_FORCE                              =  25;    // 復活時 兵　力
    public static readonly int      FORCE_TURN_RECOVERY                        =  10;    // ターン毎 兵　力 10

    /// <summary>
    /// DIVISIONDATA_ASSISTUNIT is 3 and DIVISIONDATA_STATUS below is 4. These are the same numbers
    /// as DIVISIONDATA_PALLET and DIVISIONDATA_PALLET2 above.
    /// </summary>
    public static readonly int		DIVISIONDATA_ASSISTUNIT						= 3; // ALL

    public static readonly int		DIVISIONDATA_STATUS							= 4; // ALL


    ////////////////////////////////// basedata
    public static readonly int		DIVISIONDATASET_DIVS						= 3;    // 文字

    /////////////////////////////////////////////////////////////////////////////////////////////
    // 師団データ拡張
    public static readonly int		MIN_DIVISIONDATACONTROL_DIVISION			= 101;
    /// <summary>
    /// The control equip range is 0 to 4 and the soushin range is 0 to 6.
    /// </summary>
    public static readonly int		MIN_DIVISIONDATACONTROL_EQUIP				= 0;    // 装備
    public static readonly int		MAX_DIVISIONDATACONTROL_EQUIP				= 4;    // 装備
    public static readonly int		MIN_DIVISIONDATACONTROL_SOUSHIN				= 0;    
    public static readonly int		MAX_DIVISIONDATACONTROL_SOUSHIN				= 6;    


    ////////////////////////////////// basedata
    public static readonly int		DIVISIONDATACONTROL_PAGE					= 1;    // 文字
    /// <summary>
    /// The DIVISIONDATACONTROL_ keys run from PAGE = 1 to SOUSHIN = 3.
    /// </summary>
    public static readonly int		DIVISIONDATACONTROL_EQUIP					= 2;    // 文字
    public static readonly int		DIVISIONDATACONTROL_SOUSHIN					= 3;    // 文字




    /////////////////////////////////////////////////////////////////////////////////////////////
    public static readonly List<string>
        STR_EFFECT_TYPE                         =   new List<string> {	"TYPE_NON", "TYPE_FORCE", "TYPE_MOTHER", "TYPE_DEFENCEWALL", "TYPE_DAMAGE", "TYPE_POTENTIAL", "TYPE_AVOID",
										    "TYPE_CORRECT", "NaN", "TYPE_STATUSRESIST", "TYPE_STATUSATTACK", "NaN", "TYPE_STATUSAVOID",
										    "TYPE_RUNAWAY", "TYPE_SUCCESS_ENERGY", "TYPE_RESTLEADER", "TYPE_PASSIVE", "TYPE_ACTIVE", "TYPE_SKIP", "TYPE_NEXT", "TYPE_HEAL", "TYPE_COUNT"};
    /// <summary>
    /// STR_EFFECT_TYPE above holds 22 labels ending with "TYPE_COUNT". Its "NaN" entries at indexes
    /// 8 and 11 are ordinary strings that hold those positions, so removing one would shift every
    /// later type. STR_EFFECT_TARGET here holds four scopes.
    /// </summary>
    public static readonly List<string> STR_EFFECT_TARGET               =   new List<string> {"MEMBER", "LINKED", "RANGE", "DOMAIN" };
    /// <summary>
    /// STR_EFFECT_ATTRIBUTE equals the first ten entries of STR_ATTRIBUTE, so an index from 0 to 9
    /// selects the same name in both lists.
    /// </summary>
    public static readonly List<string> STR_EFFECT_ATTRIBUTE            =   new List<string> {"NON", "BRIGHT", "DARK", "FIRE", "WATER", "WIND", "THUNDER", "EARTH", "CONDITION", "GRAPHIC" };

    public static readonly int      MIN_EFFECT_POWER                    = -1000;
    /// <summary>
    /// The effect power range is symmetric, from -1000 to 1000, so negative powers pass the bound.
    /// </summary>
    public static readonly int      MAX_EFFECT_POWER                    =  1000;



    /////////////////////////////////////////////////////////////////////////////////////////////
    public static readonly List< string >
            STR_ITEMDATASET_GRADE                     =   new List< string > { "H_GRADE", "G_GRADE", "F_GRADE", "E_GRADE", "D_GRADE", "C_GRADE","B_GRADE","A_GRADE","S_GRADE"};
    /// <summary>
    /// STR_ITEMDATASET_FLAGS is read by position, and the numbers in the names do not match their
    /// indexes. "Flag0" sits at 1, "Flag5" at 5, "Flag6" at 6, and there is no "Flag4".
    /// MAX_ITEMDATASET_FLAGS 8 is the index of "AUTO_GET". STR_ITEMDATASET_GRADE above holds nine
    /// labels.
    /// </summary>
    public static readonly List<string>
            STR_ITEMDATASET_FLAGS					=   new List< string > {"RES01","Flag0","Flag1","Flag2","Flag3","Flag5","Flag6","RES08","AUTO_GET"};
    public static readonly int      MIN_ITEMDATASET_RARE                     =   0;
    /// <summary>
    /// The rarity range is 0 to 4.
    /// </summary>
    public static readonly int      MAX_ITEMDATASET_RARE                     =   4;

    public static readonly int		MIN_ITEMDATASET_GRADE						=   0;
    /// <summary>
    /// The grade bound of 0 to 11 is a literal and is not computed from STR_ITEMDATASET_GRADE.
    /// </summary>
    public static readonly int		MAX_ITEMDATASET_GRADE						=  11;

    public static readonly int		INIT_ITEMDATASET_CATEGORY					=   1;
    /// <summary>
    /// INIT_ITEMDATASET_CATEGORY is 1 and INIT_ITEMDATASET_PERMISSION is 0.
    /// </summary>
    public static readonly int		INIT_ITEMDATASET_PERMISSION					=   0;	//売却認可不可

    public static readonly int		MIN_ITEMDATASET_FLAGS						=   0;
    public static readonly int		MAX_ITEMDATASET_FLAGS						=   8;

    public static readonly int		MIN_ITEMDATASET_MAX							=  14;	//入手可能数
    /// <summary>
    /// The obtainable count ranges from 14 to 255.
    /// </summary>
    public static readonly int		MAX_ITEMDATASET_MAX							= 255;	//入手可能数

    public static readonly int		MIN_ITEMDATASET_EQUIPS						=   0;
    public static readonly int		MAX_ITEMDATASET_EQUIPS						=  99;

    public static readonly int		MIN_ITEMDATASET_PRICE						=   1;
    /// <summary>
    /// The price ranges from 1 to 242.
    /// </summary>
    public static readonly int		MAX_ITEMDATASET_PRICE						= 242;

    public static readonly int		MIN_ITEMDATASET_LIMIT 						=   1;
    /// <summary>
    /// Despite the MAX_ prefix, MAX_ITEMDATASET_LIMIT is a List&lt;int&gt; of thirteen values read
    /// by position, not a single bound. Its companion MIN_ITEMDATASET_LIMIT is the scalar 1.
    /// </summary>
    public static readonly List< int > 
            MAX_ITEMDATASET_LIMIT						    =   new List< int > { 13, 1, 3, 5, 10, 15, 20, 30, 40, 50, 0, 1, 99 };

    public static readonly int		MIN_ITEMDATASET_COST						= 100;
    /// <summary>
    /// The item cost ranges from 100 to 99000.
    /// </summary>
    public static readonly int		MAX_ITEMDATASET_COST						= 99000;


    public static readonly int		ITEMDATASET_STATUS							=  2;
    /// <summary>
    /// ITEMDATASET_STATUS is 2 and ITEMDATASET_ATTACH is 3.
    /// </summary>
    public static readonly int		ITEMDATASET_ATTACH							=  3;  //　割り込み装備



    /////////////////////////////////////////////////////////////////////////////////////////////
    public static readonly int      DROPDATASET_RESOURCE            	=  1;
    public static readonly int      DROPDATASET_DROPITEM             	=  5;
    public static readonly int      DROPDATASET_DROPEQUIP            	= 10;




    /////////////////////////////////////////////////////////////////////////////////////////////
    public static readonly List< string >
            STR_EQUIPTYPE_NAME						    =   new List< string > { "Item1", "Item Disp" } ;

    public static readonly int		MIN_EQUIPTYPE_ID						    =   1;
    /// <summary>
    /// MAX_EQUIPTYPE_ID follows the same rule as MAX_UNITDATASET_EQUIPID. It is read once from
    /// DBEquip.master during static initialization and falls back to 1 when master is null.
    /// </summary>
    public static readonly int      MAX_EQUIPTYPE_ID						    =  DBEquip.master != null ? DBEquip.master.list.Count : 1;




    /////////////////////////////////////////////////////////////////////////////////////////////
    public static readonly List<string>
            STR_FORCEDATA_BUDGET                    =   new List<string> {"ACCIDENT", "INSIDE", "OUTSIDE", "SPECIAL", "MONSTER", "TREASURE", "BOSS", "ELIMINATION"};

    public static readonly List<string>
        STR_FORCEDATA_RESULTNOW                =   new List<string> { "RESULT_INFO_FORCE", "RESULT_INFO_RESOURCE", "RESULT_INFO_LABOREXP", "RESULT_INFO_ENSIGN",
                                                                                "RESULT_INFO_MEDALS I", "RESULT_INFO_MEDALS II", "RESULT_INFO_MEDALS III", "RESULT_INFO_MEDALS IV", "RESULT_INFO_MEDALS V",
                                                                                "RESULT_INFO_MEDALS VI", "RESULT_INFO_MEDALS VII", "RESULT_INFO_MEDALS VIII", "RESULT_INFO_MEDALS IX", "RESULT_INFO_MEDALS X",
                                                                                "RESULT_INFO_MEDALS XI", "RESULT_INFO_MEDALS XII", "RESULT_INFO_MEDALS XIII", "RESULT_INFO_MEDALS XIV", "RESULT_INFO_MEDALS XV",
                                                                                "RESULT_LEVEL", "RESULT_PLUSS", "RESULT_RASTA", "RESULT_KOBETSU", "RESULT_KOUMOKU"  };

    /// <summary>
    /// The ingot cap of 2,100,000,000 lies 47,483,647 below int.MaxValue. Adding two capped values
    /// in int would overflow.
    /// </summary>
    public static readonly int      NON_FORCEDATA_INGOT                 =   0;  //課金インゴット　絶対数消費更新値　タグを使わない
    public static readonly int		MIN_FORCEDATA_INGOT					=   0;  //課金インゴット　絶対数消費更新値　タグを使わない
    public static readonly int		MAX_FORCEDATA_INGOT					=2100000000;

    public static readonly int		MIN_FORCEDATA_EXP					=   0;  //経験値
    public static readonly int		MAX_FORCEDATA_EXP					=2100000000;

    public static readonly int		MIN_FORCEDATA_BUDGET				=   0;  //戦力増減額
    public static readonly int		MAX_FORCEDATA_BUDGET				=2100000000;

    public static readonly int		MIN_FORCEDATA_PAYMENT			    = 500;  //兵力　絶対数消費更新値
    /// <summary>
    /// MAX_FORCEDATA_PAYMENT copies MAX_FORCEDATA_INGOT, which is initialized earlier in this file,
    /// so it reads 2,100,000,000.
    /// </summary>
    public static readonly int		MAX_FORCEDATA_PAYMENT				=  MAX_FORCEDATA_INGOT;

    public static readonly int		MIN_FORCEDATA_LABEXP				=  10;
    /// <summary>
    /// MAX_FORCEDATA_LABEXP copies DataBase.DB_LIMIT_001 at static initialization.
    /// </summary>
    public static readonly int		MAX_FORCEDATA_LABEXP				=  DataBase.DB_LIMIT_001;
    /// <summary>
    /// FORCEDATA_ENSIGN is 1 and FORCEDATA_MEDALS is 20.
    /// </summary>
    public static readonly int      FORCEDATA_ENSIGN                    =   1;
    public static readonly int      FORCEDATA_MEDALS                    =  20;
    public static readonly int		FORCEDATA_INGOT 					=   3;
    public static readonly int		FORCEDATA_BUDGET    				=   4;
    public static readonly int		FORCEDATA_PAYMENT	    			=   5;
    /// <summary>
    /// FORCEDATA_RESULTINFO, FORCEDATA_RESOURCE and FORCEDATA_RESULTNOW all hold 42, so the three
    /// names select the same key.
    /// </summary>
    public static readonly int		FORCEDATA_RESULTINFO				=  42;
    public static readonly int		FORCEDATA_RESOURCE    			    =  42;
    public static readonly int		FORCEDATA_RESULTNOW					=  42;
    public static readonly int		FORCEDATA_LABLEVELS					=  43;
    /// <summary>
    /// FORCEDATA_LABLEVELS is 43 and FORCEDATA_LABOPENS is 98.
    /// </summary>
    public static readonly int		FORCEDATA_LABOPENS					=  98;


    public static readonly int		MIN_RESULTINFO_WIN					=   0; //	構成、攻略目標点
    public static readonly int		MAX_RESULTINFO_WIN					=  99;
    public static readonly int		MIN_RESULTINFO_LOSE					=   0; //	構成、攻略目標点
    public static readonly int		MAX_RESULTINFO_LOSE					=  99;

    public static readonly int		MIN_RESULTINFO_KILLED				=   0; //	戦死構成
    /// <summary>
    /// The killed and dead counts allow up to 1000, while win, lose and score stop at 99.
    /// </summary>
    public static readonly int		MAX_RESULTINFO_KILLED				=1000;

    public static readonly int		MIN_RESULTINFO_DEAD					=   0;
    public static readonly int		MAX_RESULTINFO_DEAD					=1000;

    public static readonly int		MIN_RESULTINFO_SCORE				=   0; //	構成、攻略目標点
    public static readonly int		MAX_RESULTINFO_SCORE				=  99;



    /// <summary>
    /// STR_MISSIONINFO_SCORE holds seven outcomes from "SCORE_PERFECT_VICTORY" to
    /// "SCORE_CRUSHING_DEFEAT". LIST_MISSIONINFO_SCORE below holds seven floats in the same order.
    /// </summary>
    public static readonly List<string>
            STR_MISSIONINFO_SCORE				    =   new List<string> {"SCORE_PERFECT_VICTORY", "SCORE_EASY_VICTORY", "SCORE_MINOR_VICTORY", "SCORE_REGULAR_VICTORY", "SCORE_CLOSE_GAME", "SCORE_MINOR_LOSS", "SCORE_CRUSHING_DEFEAT"};


    public static readonly float		DAMAGE_SCORE_X						= 0.7f;
    /// <summary>
    /// DAMAGE_SCORE_X and DAMAGE_SCORE_Y must stay above LIST_MISSIONINFO_SCORE. Placed below it,
    /// the list would read their default of 0f.
    /// </summary>
    public static readonly float		DAMAGE_SCORE_Y						= 1.2f;


    /// <summary>
    /// LIST_MISSIONINFO_SCORE reads 1.2 for a perfect victory, 0.7 for an easy victory, 0.9 for a
    /// minor one, 0.7 for regular and close outcomes and a minor loss, and 0.6 for a crushing
    /// defeat. Changing DAMAGE_SCORE_X moves entries 1, 3 and 4 but not the literal 0.7 at index 5.
    /// </summary>
    public static readonly List<float>
            LIST_MISSIONINFO_SCORE              =   new List< float > { DAMAGE_SCORE_Y, DAMAGE_SCORE_X, 0.9f, DAMAGE_SCORE_X, DAMAGE_SCORE_X, 0.7f, 0.6f };

    public static readonly int		MIN_MISSIONINFO_CLASH				=   0;
    public static readonly int		MAX_MISSIONINFO_CLASH				=  99;

    public static readonly int		MIN_MISSIONINFO_WINS				=   0;
    /// <summary>
    /// Wins and losses here each range from 0 to 99.
    /// </summary>
    public static readonly int		MAX_MISSIONINFO_WINS				=  99;

    public static readonly int		MIN_MISSIONINFO_LOSE				=   0;
    public static readonly int		MAX_MISSIONINFO_LOSE				=  99;

    public static readonly float	MIN_MISSIONINFO_RATE				=  0;
    /// <summary>
    /// MIN_MISSIONINFO_RATE and MAX_MISSIONINFO_RATE are floats spanning 0 to 1.
    /// </summary>
    public static readonly float	MAX_MISSIONINFO_RATE				=  1;

    public static readonly int		MIN_MISSIONINFO_KILLED 				=  0;
    /// <summary>
    /// The killed count for missions stops at 99, below the 1000 allowed by MAX_RESULTINFO_KILLED.
    /// </summary>
    public static readonly int		MAX_MISSIONINFO_KILLED				=  99;




    /////////////////////////////////////////////////////////////////////////////////////////////

    public static readonly List<string>
        STR_BASEINFO_CATEGORY                   = new List<string> {"BASE_FORCE", "BASE_RESOURCE","BASE_LABEXP","TRANSMISSIONSPEED","RECONNAISSANCESPEED","STARTCANTAKE","BLOCKADEPOWER",
                                                                    "CONCEALMENT","DEFFENCEWALL","DEFFENCEWALLRATE",
                                                                    "RESIST_SWORD", "RESIST_AXE", "RESIST_MAUL", "RESIST_SPEAR", "RESIST_BULLET", "RESIST_FIRE", "RESIST_WATER", "RESIST_WIND",
                                                                    "RESIST_THUNDER", "RESIST_EARTH", "RESIST_LIGHT", "RESIST_DARK", "RESIST_HEAL","RESIST_SUPPORT", "ALL_TROOPS", "ALL_RESIST"};
    /// <summary>
    /// STR_BASEINFO_CATEGORY above holds 26 labels, which makes MAX_BASEINFO_CATEGORY 25.
    /// STR_BASEINFO_TYPE here holds 40 labels, but MAX_BASEINFO_TYPE is the literal 12.
    /// </summary>
    public static readonly List<string>
        STR_BASEINFO_TYPE                       =   new List<string> { "TROOPS", "FOOD", "LABOREXP", "SPEED", "INSIGHT", "DISCOVERRATE", "BARRIER", "HIDE", "DEFENCEWALL", "MIDDLEWALL", "MINIMUMSIZE1",
                                                                        "MAXIMUMSIZE1", "MINIMUMSIZE2", "MAXIMUMSIZE2", "MINTROOPSRATE", "MAXIMUMSIZE2RATE", "MINTROOPSRATERATE", "TUNRTROOPSRATE1", "DEFENCEWALLRATE1",
                                                                        "TUNRTROOPSRATE2", "DEFENCEWALLRATE2", "TUNRTROOPSRATE3", "DEFENCEWALLRATE3", "TUNRTROOPSRATE4", "DEFENCEWALLRATE4", "WIDEN", "SWORD", "AXE", "MAUL", "SPEAR", "BULLET", "FIRE", "WATER", "WIND",
                                                                        "THUNDER", "EARTH", "LIGHT", "DARK", "HEAL", "SUPPORT"};

    public static readonly int		MIN_BASEINFO_CATEGORY			=  0;
    /// <summary>
    /// MAX_BASEINFO_CATEGORY evaluates to 26 - 1 = 25, the index of "ALL_RESIST".
    /// </summary>
    public static readonly int		MAX_BASEINFO_CATEGORY			=STR_BASEINFO_CATEGORY.Count-1;	

    public static readonly int		MIN_BASEINFO_RANK				=  1;
    /// <summary>
    /// The base rank ranges from 1 to 3 and adds from 1 to 2.
    /// </summary>
    public static readonly int		MAX_BASEINFO_RANK				=  3;	
    
    public static readonly int		MIN_BASEINFO_ADDS				=  1;
    public static readonly int		MAX_BASEINFO_ADDS				=  2;	
    
    public static readonly int		MIN_BASEINFO_COEFFICIENT		=  0;
    /// <summary>
    /// The base coefficient ranges from 0 to 3000.
    /// </summary>
    public static readonly int		MAX_BASEINFO_COEFFICIENT		=3000;	

    public static readonly int		MIN_BASEINFO_TYPE				= 0;
    public static readonly int		MAX_BASEINFO_TYPE				= 12;

    public static readonly int		BASEINFO_COEFFICIENT		    = 3;	// 文字
    /// <summary>
    /// BASEINFO_TYPE is 2 and BASEINFO_COEFFICIENT above is 3.
    /// </summary>
    public static readonly int		BASEINFO_TYPE  				    = 2;

    /// <summary>
    /// STR_DOMESTICDATA_MAPCOUNT holds 44 labels: 24 counters from "TOTALCOUNT" to "MISSIONCLEAR",
    /// then "CHAPTER1" to "CHAPTER20" at indexes 24 to 43. "CHAPTERn" therefore sits at index n +
    /// 23.
    /// </summary>
    public static readonly List<string>
            STR_DOMESTICDATA_MAPCOUNT               =   new List<string>{ "TOTALCOUNT","DAMAGE","BATTLES","WINS","LOSE","RESULT","CLUSTERBATTLES","CLUSTERWINS","CLUSTERLOSE","CLUSTERRESULT","CITYWINS","CITYLOSE","CITYRESULT"
                                                                                ,"FIELDBATTLES","FIELDWINS","FIELDLOSE","FIELDRESULT","CASTLEBATTLES","CASTLEWINS","CASTLELOSE","CASTLERESULT","PARTITION","MISSIONS","MISSIONCLEAR",
                                                                                "CHAPTER1","CHAPTER2","CHAPTER3","CHAPTER4","CHAPTER5","CHAPTER6","CHAPTER7","CHAPTER8","CHAPTER9","CHAPTER10","CHAPTER11","CHAPTER12","CHAPTER13",
                                                                                "CHAPTER14","CHAPTER15","CHAPTER16","CHAPTER17","CHAPTER18","CHAPTER19","CHAPTER20"};

    /// <summary>
    /// DOMESTICDATA_TOTAL is 2, DOMESTICDATA_CITY is 21 and DOMESTICDATA_MAPCOUNT is 0.
    /// </summary>
    public static readonly int      DOMESTICDATA_TOTAL          =  2;
    public static readonly int      DOMESTICDATA_CITY           = 21;
    public static readonly int      DOMESTICDATA_MAPCOUNT       =  0;


    public static readonly int		DOMESTICDATA_MAPOVERRIDECOUNT			= 0;
    public static readonly int		MIN_RESOURCEDATA_NOW					= 0;
    /// <summary>
    /// MAX_RESOURCEDATA_NOW allows 2,100,000,000. MAX_RESOURCEDATA_NOW999 is a separate, much lower
    /// cap of 990000.
    /// </summary>
    public static readonly int		MAX_RESOURCEDATA_NOW					= 2100000000;	// 施設上限
    public static readonly int		MAX_RESOURCEDATA_NOW999					= 990000;	// 施設上限


    /// <summary>
    /// The added amount ranges from 100 to 2,100,000,000, and the reward from 0 to the same cap.
    /// </summary>
    public static readonly int		MIN_RESOURCEDATA_ADD					= 100;
    public static readonly int		MAX_RESOURCEDATA_ADD					= 2100000000;

    public static readonly int		MIN_RESOURCEDATA_REWARD					= 0;
    public static readonly int		MAX_RESOURCEDATA_REWARD					= 2100000000;

    /////////////////////////////////////////////////////////////////////////////////////////////
    public static readonly List<string>
            STR_GEOGRAPHDATASET_EFFECT                    = new List<string> { "STATUS_NON", "STATUS_SEAPORT", "STATUS_MOUNTAIN", "STATUS_SLOPE", "STATUS_FORREST", "STATUS_DESERT", "STATUS_MERIDIAN", "STATUS_ROAD", "STATUS_RIVER", "STATUS_SEA", "STATUS_LANDS", "STATUS_DUNGEON", "STATUS_FORTE", "STATUS_HIGH", "STATUS_LOW", "STATUS_LANDSCAPE" };

    /// <summary>
    /// INIT_GEOGRAPHDATASET_EFFECT 0 is the position of "STATUS_NON" in the sixteen-entry
    /// STR_GEOGRAPHDATASET_EFFECT above.
    /// </summary>
    public static readonly int		INIT_GEOGRAPHDATASET_EFFECT			=  0;  // 無し

    public static readonly int		MIN_GEOGRAPHDATASET_EFFECT			=  0;
    /// <summary>
    /// MAX_GEOGRAPHDATASET_EFFECT 15 is the last index of that list, "STATUS_LANDSCAPE".
    /// </summary>
    public static readonly int		MAX_GEOGRAPHDATASET_EFFECT			= 15;

    public static readonly int		MIN_GEOGRAPHDATASET_TYPE			=  0;
    /// <summary>
    /// The geography type ranges from 0 to 31.
    /// </summary>
    public static readonly int      MAX_GEOGRAPHDATASET_TYPE			= 31;

    public static readonly int		GEOGRAPHDATASET_IMAGE				= 3; // 文字
    /// <summary>
    /// GEOGRAPHDATASET_IMAGE is 3 and GEOGRAPHDATASET_EFFECT is 4.
    /// </summary>
    public static readonly int      GEOGRAPHDATASET_EFFECT				= 4;


    /////////////////////////////////////////////////////////////////////////////////////////////
    public static readonly List<string> STR_DIFFICULTY   = new List<string> { "GROWTH_NON", "GROWTH_DEFAULT", "GROWTH_LITTLE", "GROWTH_EASY", "NORMAL", "GROWTH_HARD", "GROWTH_BREAT" };
    /// <summary>
    /// STR_DIFFICULTY above and STR_DIFFICULTY2 here each hold seven labels. At index 4 the first
    /// list reads "NORMAL", without the GROWTH_ prefix its neighbours carry, while the second reads
    /// "GROWTH_EXTRA_NORMAL".
    /// </summary>
    public static readonly List<string> STR_DIFFICULTY2   = new List<string> { "GROWTH_EXTRA_NON", "GROWTH_EXTRA_DEFAULT", "GROWTH_EXTRA_LITTLE", "GROWTH_EXTRA_EASY", "GROWTH_EXTRA_NORMAL", "GROWTH_EXTRA_HARD", "GROWTH_EXTRA_BREAT" };

    public static readonly List< string >
        STR_GAMEMODE                      =   new List< string > { "DOMINION", "MISSION" };
    /// <summary>
    /// STR_TRANSFERS holds four one-letter labels. MAX_TRANSFERS further down is computed from its
    /// Count.
    /// </summary>
    public static readonly List<string>
        STR_TRANSFERS                     =   new List<string> { "N", "O", "P", "Q" };
    public static readonly List<string>
        STR_RESULT                        =   new List< string > {"FIRST_RESULT_LINE", "SECOND_RESULT_LINE" };
    /// <summary>
    /// STR_FINALREWARDLIST holds nineteen labels. It starts with "RESULT_INFO_MONEY" and shares its
    /// fifteen medal labels, spelled identically, with STR_FORCEDATA_RESULTNOW.
    /// </summary>
    public static readonly List<string>
        STR_FINALREWARDLIST               =   new List<string> {  "RESULT_INFO_MONEY","RESULT_INFO_FORCE","RESULT_INFO_RESOURCE","RESULT_INFO_ENSIGN","RESULT_INFO_MEDALS I",
                                                                "RESULT_INFO_MEDALS II","RESULT_INFO_MEDALS III","RESULT_INFO_MEDALS IV","RESULT_INFO_MEDALS V","RESULT_INFO_MEDALS VI","RESULT_INFO_MEDALS VII",
                                                                "RESULT_INFO_MEDALS VIII","RESULT_INFO_MEDALS IX","RESULT_INFO_MEDALS X","RESULT_INFO_MEDALS XI","RESULT_INFO_MEDALS XII",
                                                                "RESULT_INFO_MEDALS XIII","RESULT_INFO_MEDALS XIV","RESULT_INFO_MEDALS XV" };
    public static readonly List<string>
        STR_GUILD;


    public static readonly int      MIN_DIFFICULTY                    =   0;   // ゲーム難度の設定
    /// <summary>
    /// INIT_DIFFICULTY 4 and INIT_DIFFICULTY2 4 fall inside their 0 to 6 ranges. MAX 6 is the last
    /// index of each seven-entry difficulty list.
    /// </summary>
    public static readonly int      INIT_DIFFICULTY                   =   4;
    public static readonly int      MAX_DIFFICULTY                    =   6;

    public static readonly int      MIN_DIFFICULTY2                   =   0;   // ゲーム難度の設定
    public static readonly int      INIT_DIFFICULTY2                  =   4;
    public static readonly int      MAX_DIFFICULTY2                   =   6;

    public static readonly int		MIN_GAMEMODE						=   0;	// ゲームモード
    /// <summary>
    /// MAX_GAMEMODE evaluates to 2 - 1 = 1, the index of "MISSION".
    /// </summary>
    public static readonly int		MAX_GAMEMODE						=STR_GAMEMODE.Count-1;
    public static readonly int      MIN_TRANSFERS                       =   0;   // 師団リーダー数
    /// <summary>
    /// MAX_TRANSFERS evaluates to (4 - 1 - 2) * 4 = 4. Adding one letter to STR_TRANSFERS would
    /// raise it to 8.
    /// </summary>
    public static readonly int      MAX_TRANSFERS                       =(STR_TRANSFERS.Count-1-2) * 4;   // 師団リーダー数　引継の回数
    public static readonly int      MIN_TURN                        =   0;   // 要塞
    public static readonly int      MAX_TURN                        =99;   // 要塞
    public static readonly int     MIN_MISSIONS                     =   0;
    /// <summary>
    /// MAX_MISSIONS copies DataBase.DB_LIMIT_020 at static initialization.
    /// </summary>
    public static readonly int     MAX_MISSIONS                     = DataBase.DB_LIMIT_020;

    public static readonly int      MIN_CHAPTER                       =   0;   // 要塞
    /// <summary>
    /// The chapter range is 0 to 5.
    /// </summary>
    public static readonly int      MAX_CHAPTER                       =   5;

    public static readonly int      MIN_STAGE                    =   0;   // 要塞
    /// <summary>
    /// The stage range is 0 to 16.
    /// </summary>
    public static readonly int      MAX_STAGE                    =  16;

    public static readonly int      MIN_ADVANCE                    =   0;   // 要塞
    /// <summary>
    /// Advance ranges from 0 to 3 and screen mode from 0 to 1.
    /// </summary>
    public static readonly int      MAX_ADVANCE                    =   3;

    public static readonly int      MIN_SCREENMODE                    =   0;   // 要塞
    public static readonly int      MAX_SCREENMODE                    =   1;   // 要塞

    public static readonly int		MIN_MISSIONCLEAR					     =   0;
    /// <summary>
    /// Mission clears, quest clears and the gauge each range from 0 to 1000.
    /// </summary>
    public static readonly int		MAX_MISSIONCLEAR					     =1000;
    public static readonly int		MIN_QUESTCLEAR						     =   0;
    public static readonly int		MAX_QUESTCLEAR						     =1000;
    public static readonly int		MIN_GAUGE							     =   0;
    public static readonly int		MAX_GAUGE							     =1000;

    public static readonly int      MIN_STOCK                   		   =   0;    // 要塞
    /// <summary>
    /// Stock ranges from 0 to 1.
    /// </summary>
    public static readonly int      MAX_STOCK                   		   =   1;


    /// <summary>
    /// The round range starts at 3 rather than 0 and ends at 99.
    /// </summary>
    public static readonly int		MIN_ROUND							     =   3;
    public static readonly int		MAX_ROUND							     =  99;


    public static readonly int		MIN_GUILD							     =   0;
    /// <summary>
    /// The guild level ranges from 0 to 99, while guild experience and points go up to 1000.
    /// </summary>
    public static readonly int		MAX_GUILD							     =  99;
    public static readonly int		MIN_GUILDEXP						     =   0;
    public static readonly int		MAX_GUILDEXP						     =1000;
    public static readonly int		MIN_GUILDPOINT						     =   0;
    public static readonly int		MAX_GUILDPOINT						     =1000;

    public static readonly int		MIN_LAW								     =   0;
    /// <summary>
    /// Law, chaos and ruin each range from 0 to 1000, with separate fields for each.
    /// </summary>
    public static readonly int		MAX_LAW								     =1000;
    public static readonly int		MIN_CHAOS							     =   0;
    public static readonly int		MAX_CHAOS							     =1000;
    public static readonly int		MIN_RUIN							     =   0;
    public static readonly int		MAX_RUIN							     =1000;

    public static readonly int		MIN_MOVED							     =  0;
    public static readonly int		MAX_MOVED							     =999; // 処理上 2000未満にすること　SQLITE３処理上１００００千まで　最大値でエラー

    public static readonly int		MIN_ROUTE							     =   0;
    /// <summary>
    /// Route, clear and game over are each bounded 0 to 1.
    /// </summary>
    public static readonly int		MAX_ROUTE							     =   1;
    public static readonly int		MIN_CLEAR							     =   0;
    public static readonly int		MAX_CLEAR							     =   1;
    public static readonly int		MIN_GAMEOVER							 =   0;
    public static readonly int		MAX_GAMEOVER							 =   1;

    public static readonly int		MIN_RESULT							     =   1;
    /// <summary>
    /// The result range is 1 to 2, so 0 falls outside it.
    /// </summary>
    public static readonly int		MAX_RESULT							     =   2;

    public static readonly int		MIN_BATTLEROUND				             =   0;	 //	増援ゲージ
    public static readonly int		MAX_BATTLEROUND;

    public static readonly int		MIN_FINALREWARDLIST					     = 0;
    /// <summary>
    /// Both final reward bounds are 0.
    /// </summary>
    public static readonly int		MAX_FINALREWARDLIST					     = 0;

    public static readonly int		MIN_COUNTBATTLE						     =   0;
    /// <summary>
    /// MAX_COUNTBATTLE copies DataBase.DB_LIMIT_100, the same source as MAX_DIVISIONDATA_LEADER.
    /// </summary>
    public static readonly int		MAX_COUNTBATTLE						     = DataBase.DB_LIMIT_100;


    public static readonly int		MIN_GAMEDATA_RESOURCE				    = 0;
    /// <summary>
    /// Game resource ranges from 0 to 999999.
    /// </summary>
    public static readonly int		MAX_GAMEDATA_RESOURCE				    = 999999;

    /// <summary>
    /// GAMEDATA_BONUS is 0, the same value as GAMEDATA_RESOURCE below.
    /// </summary>
    public static readonly int		GAMEDATA_BONUS						    = 0;

    /// <summary>
    /// The GAMEDATA_ keys run consecutively from RESOURCE = 0 to MISSIONBATTLEDATAS = 10.
    /// </summary>
    public static readonly int		GAMEDATA_RESOURCE					    = 0;
    public static readonly int      GAMEDATA_STARTTIME                      = 1;
    public static readonly int		GAMEDATA_INVASION						= 2;
    public static readonly int		GAMEDATA_GUILD						    = 3;
    public static readonly int		GAMEDATA_BGM							= 4;
    public static readonly int		GAMEDATA_MESSAGE						= 5;
    public static readonly int		GAMEDATA_SCRIPTS						= 6;
    public static readonly int		GAMEDATA_FINALVIEWLIST			        = 7;
    public static readonly int      GAMEDATA_FINALREWARDLIST                = 8;
    public static readonly int      GAMEDATA_BATTLEDATAS                   = 9;
    public static readonly int      GAMEDATA_MISSIONBATTLEDATAS            = 10;


    /// <summary>
    /// MAGNA is 0 and MOTHER is 1. MIN_MAGNA and MIN_MOTHER below are both 1.
    /// </summary>
    public static readonly int		MAGNA				   					= 0;
    public static readonly int		MOTHER									= 1;

    public static readonly int      MIN_MAGNA                               = 1;
    public static readonly int      MIN_MOTHER                              = 1;



    ///////////////////////////////////////////////////// フェイズ対応
    public static readonly int		MIN_PHASEDATA_BASIC							= 0;
    /// <summary>
    /// Every phase bound in this section is 0.
    /// </summary>
    public static readonly int		MAX_PHASEDATA_BASIC							= 0;

    public static readonly int		MIN_PHASEDATA_ADD							= 0;
    public static readonly int		MAX_PHASEDATA_ADD							= 0;

    public static readonly int		MIN_PHASEDATA_NOW							= 0;
    public static readonly int		MAX_PHASEDATA_NOW							= 0;




    /////////////////////////////////////////////////////////////////////////////////////////////
    public static readonly List<string>
            STR_MISSIONDATASET_CATEGORY                     =   new List< string > { "TYPE_ELIMINATE", "TYPE_ATTACK", "TYPE_ARRIVAL", "TYPE_STOCK", "TYPE_EVENT" };

    /// <summary>
    /// MAX_MISSIONDATASET_CHAPTER copies DataBase.DB_LIMIT_005, and MAX_MISSIONDATASET_TYPE below
    /// copies DB_LIMIT_020.
    /// </summary>
    public static readonly int		MIN_MISSIONDATASET_CHAPTER						= 0;
    public static readonly int		MAX_MISSIONDATASET_CHAPTER						= DataBase.DB_LIMIT_005;

    public static readonly int		MIN_MISSIONDATASET_TYPE							= 0;
    public static readonly int		MAX_MISSIONDATASET_TYPE							= DataBase.DB_LIMIT_020;

    public static readonly int		MIN_MISSIONDATASET_CATEGORY						= 0;
    /// <summary>
    /// MAX_MISSIONDATASET_CATEGORY evaluates to 5 - 1 = 4, the index of "TYPE_EVENT" in
    /// STR_MISSIONDATASET_CATEGORY above.
    /// </summary>
    public static readonly int		MAX_MISSIONDATASET_CATEGORY						=   STR_MISSIONDATASET_CATEGORY.Count-1;

    public static readonly int		MIN_MISSIONDATASET_DIFF							= 1;
    /// <summary>
    /// The mission difficulty ranges from 1 to 5.
    /// </summary>
    public static readonly int		MAX_MISSIONDATASET_DIFF							= 5;

    public static readonly int		MIN_MISSIONDATASET_LIMIT							=  0;
    /// <summary>
    /// The mission limit ranges from 0 to 40.
    /// </summary>
    public static readonly int		MAX_MISSIONDATASET_LIMIT							= 40;

    public static readonly int		MIN_MISSIONDATASET_MOVED							=    0;
    /// <summary>
    /// The moved count for missions allows up to 14400, far above MAX_MOVED at 999.
    /// </summary>
    public static readonly int		MAX_MISSIONDATASET_MOVED							=14400;

    public static readonly int		MIN_MISSIONDATASET_COSTTURN						=  1;
    /// <summary>
    /// The cost in turns ranges from 1 to 99.
    /// </summary>
    public static readonly int		MAX_MISSIONDATASET_COSTTURN						= 99;

    public static readonly int		MIN_MISSIONDATASET_PROVISION						=    0;
    /// <summary>
    /// Provision ranges from 0 to 10000.
    /// </summary>
    public static readonly int		MAX_MISSIONDATASET_PROVISION						=10000;

    public static readonly int		MIN_MISSIONDATASET_GOAL					    =  0;
    public static readonly int		MAX_MISSIONDATASET_GOAL					    = 99;


    public static readonly int		MIN_MISSIONDATASET_ATTACKS					= 0;
    /// <summary>
    /// MAX_MISSIONDATASET_ATTACKS copies DataBase.DB_LIMIT_050.
    /// </summary>
    public static readonly int		MAX_MISSIONDATASET_ATTACKS					= DataBase.DB_LIMIT_050;

    /// <summary>
    /// MISSIONDATASET_CHARACTER is the key 5.
    /// </summary>
    public static readonly int		MISSIONDATASET_CHARACTER					= 5;



    /////////////////////////////////////////////////////////////////////////////////////////////
    public static readonly int		MIN_REWARDDATA_RESOURCE						= 0;
    /// <summary>
    /// The reward resource cap is again 2,100,000,000.
    /// </summary>
    public static readonly int		MAX_REWARDDATA_RESOURCE						= 2100000000;


    public static readonly int		REWARDDATA_RESOURCE					= 0;
    /// <summary>
    /// REWARDDATA_RESOURCE is 0 and REWARDDATA_SPECIAL is 8.
    /// </summary>
    public static readonly int		REWARDDATA_SPECIAL					= 8;




    /////////////////////////////////////////////////////////////////////////////////////////////
    public static readonly int		MIN_BATTLEDATACONTROL_RESULT				= 0;
    /// <summary>
    /// The battle result and attacker each range from 0 to 2.
    /// </summary>
    public static readonly int		MAX_BATTLEDATACONTROL_RESULT				= 2;

    public static readonly int		MIN_BATTLEDATACONTROL_ATTACKER				= 0;
    public static readonly int		MAX_BATTLEDATACONTROL_ATTACKER				= 2;



    /////////////////////////////////////////////////////////////////////////////////////////////
    public static readonly int		    BATTLEDATACONTROL_PLAYER				= 0;   // 文字
    /// <summary>
    /// The BATTLEDATACONTROL_ keys run from 0 to 3. The ASSISTDATACONTROL_ keys below are 5 and 6,
    /// so 4 is skipped.
    /// </summary>
    public static readonly int		    BATTLEDATACONTROL_ENEMY				    = 1;   // 文字
    public static readonly int		    BATTLEDATACONTROL_ASSISTPLAYER			= 2;   // 文字
    public static readonly int		    BATTLEDATACONTROL_ASSISTENEMY			= 3;   // 文字

    public static readonly int		    ASSISTDATACONTROL_PLAYER				= 5;   // 文字
    public static readonly int		    ASSISTDATACONTROL_ENEMY				    = 6;   // 文字

    /// <summary>
    /// STR_TITLEDATASET_POS holds eight labels. "POS_NONE" at index 5 and "POS_NON" at index 7 are
    /// different strings. MAX_TITLEDATASET_POS 7 is the last index.
    /// </summary>
    public static readonly List<string> STR_TITLEDATASET_POS                    = new List<string> { "POS_LORD", "POS_GENERAL", "POS_CAPTAIN", "POS_CHIEF", "POS_COMMANDER", "POS_NONE", "POS_KNIGHT", "POS_NON" };

    public static readonly int      MIN_TITLEDATASET_RANK                   = 1;
    /// <summary>
    /// The title rank ranges from 1 to 5.
    /// </summary>
    public static readonly int      MAX_TITLEDATASET_RANK                   = 5;

    public static readonly int      MIN_TITLEDATASET_POS               		= 0;
    public static readonly int      MAX_TITLEDATASET_POS               		= 7;





    /////////////////////////////////////////////////////////////////////////////////////////////
    public static readonly int      TITLEDATASET_MEDAL                    = 1;  // 文字
    /// <summary>
    /// TITLEDATASET_MEDAL is 1 and TITLEDATASET_STATUS is 2.
    /// </summary>
    public static readonly int      TITLEDATASET_STATUS                   = 2;  // 文字

    public static readonly int      MIN_SCRIPTEVENTDATASET_TYPE           = 0;        //絶対値
    /// <summary>
    /// The script event type ranges from 0 to 9 and the side from 0 to 99.
    /// </summary>
    public static readonly int      MAX_SCRIPTEVENTDATASET_TYPE           = 9;        //絶対値

    public static readonly int      MIN_SCRIPTEVENTDATASET_SIDE           = 0;        //絶対値
    public static readonly int      MAX_SCRIPTEVENTDATASET_SIDE           =99;        //絶対値



    /////////////////////////////////////////////////////////////////////////////////////////////
    public static readonly int		NON_MEDALDATA_CATEGORY				 =  0;  // ０は除外

    /// <summary>
    /// Medal categories run from 1 to 499, leaving NON_MEDALDATA_CATEGORY at 0 outside the range.
    /// </summary>
    public static readonly int		MIN_MEDALDATA_CATEGORY				 =  1;
    public static readonly int		MAX_MEDALDATA_CATEGORY				 =499;




    /////////////////////////////////////////////////////////////////////////////////////////////
    // ActiveSkill
    public static readonly int      ACTIVESKILLDATASET_EFFECT                   = 2; // file
    /// <summary>
    /// The ACTIVESKILLDATASET_ keys are 2, 3, 4, 9, 10 and 11. No names are defined here for 5
    /// through 8.
    /// </summary>
    public static readonly int      ACTIVESKILLDATASET_ATTRIBUTEICON            = 3; // file
    public static readonly int      ACTIVESKILLDATASET_PREMISE                  = 4; // file
    public static readonly int      ACTIVESKILLDATASET_VOICE                    = 9; // file
    public static readonly int      ACTIVESKILLDATASET_FX                       =10; // file
    public static readonly int      ACTIVESKILLDATASET_SOUND                    =11; // file




    /////////////////////////////////////////////////////////////////////////////////////////////
    public static readonly int		MIN_ACTIVESKILLDATA_RECASTADDRATE_HASTE		= 0;
    /// <summary>
    /// Haste ranges from 0 to 9 and slow from 40 to 49. The combined haste-slow range of 0 to 49
    /// covers both.
    /// </summary>
    public static readonly int      MAX_ACTIVESKILLDATA_RECASTADDRATE_HASTE     = 9;


    public static readonly int		MIN_ACTIVESKILLDATA_RECASTADDRATE_SLOW		= 40;	     // 平均で敏捷÷５０　ターン数　-4	  
    public static readonly int      MAX_ACTIVESKILLDATA_RECASTADDRATE_SLOW      = 49;	     // 平均で敏捷÷５０　ターン数　Max0

    public static readonly int		MIN_ACTIVESKILLDATA_RECASTADDRATE_HASTESLOW	=  0;
    public static readonly int      MAX_ACTIVESKILLDATA_RECASTADDRATE_HASTESLOW = 49;

    /// <summary>
    /// ACTIVESKILLDATA_RECASTADDRATE is 100.
    /// </summary>
    public static readonly int      ACTIVESKILLDATA_RECASTADDRATE	            =100;
                                                                
                                                                
                                                                
                                                                
    /////////////////////////////////////////////////////////////////////////////////////////////
    public static readonly int      MIN_PASSIVEDATASET_TYPE                     =   0;
    /// <summary>
    /// The passive type ranges from 0 to 1.
    /// </summary>
    public static readonly int      MAX_PASSIVEDATASET_TYPE                     =   1;

    public static readonly int      MIN_PASSIVEDATASET_LIMIT                    =   0;
    public static readonly int      INIT_PASSIVEDATASET_LIMIT                   =   2;
    /// <summary>
    /// The passive limit defaults to 2 within 0 to 4.
    /// </summary>
    public static readonly int      MAX_PASSIVEDATASET_LIMIT                    =   4;




    /////////////////////////////////////////////////////////////////////////////////////////////
    public static readonly int      MIN_MSTONEDATASET_RATE                      =    0;
    /// <summary>
    /// The magic stone rate ranges from 0 to 9999.
    /// </summary>
    public static readonly int      MAX_MSTONEDATASET_RATE                      = 9999;

    public static readonly int      MSTONEDATASET_EFFECT                    = 2;

    /// <summary>
    /// The magic stone effect power defaults to 920 within 0 to 9999.
    /// </summary>
    public static readonly int      INIT_MSTONEEFFECT_POWER                 =  920;
    public static readonly int      MIN_MSTONEEFFECT_POWER                  =    0;
    public static readonly int      MAX_MSTONEEFFECT_POWER                  = 9999;
    /// <summary>
    /// MSTONEDATA_NUMBER is 5 and MSTONEDATASET_EFFECT above is the key 2.
    /// </summary>
    public static readonly int      MSTONEDATA_NUMBER                            =    5;




    /////////////////////////////////////////////////////////////////////////////////////////////
    public static readonly int      UNITLOCALIZATIONSET_ATTACK                  = 0;
    /// <summary>
    /// The UNITLOCALIZATIONSET_ keys run from ATTACK = 0 to ENTRYCOMM = 3.
    /// </summary>
    public static readonly int      UNITLOCALIZATIONSET_SCRIPT                  = 1;
    public static readonly int      UNITLOCALIZATIONSET_WINCOMM                 = 2;
    public static readonly int      UNITLOCALIZATIONSET_ENTRYCOMM               = 3;




    ////////////////////////////////////////////////////////////////////////////////////////////////
    public static readonly int      INIT_ENCMAG                             =  100;

    /// <summary>
    /// STR_SKILLLEGION matches STR_UNITDATASET_POLICY entry for entry except at index 0, which is
    /// "NON" here and "POLICY_NON" there.
    /// </summary>
    public static readonly List<string>
            STR_SKILLLEGION                         =   new List<string> {  "NON", "WEAPONVARIETY", "SWORDVARIETY", "2HANDED", "1HANDED", "ACTIVE", "WEAPON", "DUALWIELD", "KYUJYUTU", "NINPOU", "NATURAL" };

    /// <summary>
    /// ITEM_DROP_COUNT is 13 and ITEM_RARE_COUNT is 3.
    /// </summary>
    public static readonly int ITEM_DROP_COUNT       =  13; // ドロップ数
    public static readonly int ITEM_RARE_COUNT       =   3; // 幸運アイテム

    /// <summary>
    /// DROPRATE holds sixteen entries that are nonzero only at indexes 1, 5, 9, 10 and 14: 30 + 15
    /// + 20 + 15 + 20 = 100.
    /// </summary>
    public static readonly List<int>
           DROPRATE                                =   new List< int > { 0, 30,  0, 0, 0, 15, 0, 0, 0, 20, 15, 0, 0, 0, 20, 0 };  // 合計１００

    /// <summary>
    /// DROP13 uses the same five nonzero positions as DROPRATE with different weights: 20 + 10 + 20
    /// + 20 + 30 = 100. Moving a weight to another index changes which slot it applies to.
    /// </summary>
    public static readonly List<int>
           DROP13                                  =   new List< int > { 0, 20,  0, 0, 0, 10, 0, 0, 0, 20, 20, 0, 0, 0, 30, 0 };  // 合計１００

    /// <summary>
    /// STR_MISSION_RANK holds three letters. STR_MISSION_RANKPLUS below holds nine entries, three
    /// per letter in minus, plain, plus order.
    /// </summary>
    public static readonly List<string>
            STR_MISSION_RANK                         =   new List< string > { "E", "B", "A" };
    public static readonly List<string>
            STR_MISSION_RANKPLUS                     =   new List< string > { "E-", "E", "E+", "B-", "B", "B+", "A-", "A", "A+" };
    /// <summary>
    /// Each REM_ int list here holds six entries laid out as two runs of three, the same length as
    /// STR_MISSION_RANK. In REM_BORDER the runs differ only in the third entry: 170000 in the first
    /// and 130000 in the second.
    /// </summary>
    public static readonly List<int>
           REM_BORDER                               =   new List< int > { -1 , 1000,170000,   -1 , 1000,130000  };

    /// <summary>
    /// REM_POINT and REM_SCORERATE hold the same six values, 5, 0, 50, 5, 0, 50, in separate lists.
    /// </summary>
    public static readonly List<int>
           REM_POINT                                =   new List< int > {  5 ,    0,    50,    5 ,    0,    50   };  // ＋ポイント

    /// <summary>
    /// REM_STONE repeats the same run of 10, 25, 50 in both halves.
    /// </summary>
    public static readonly List<int>
           REM_STONE                                =   new List< int > { 10 ,   25,    50,   10 ,   25,    50   };  // Stone

    /// <summary>
    /// REM_GET_MATERIAL differs between its halves only in the middle entry, 15 versus 10.
    /// </summary>
    public static readonly List<int>
           REM_GET_MATERIAL                         =   new List< int > {  5 ,   15,    50,    5 ,   10,    50   };  // 原石

    public static readonly List<int>
           REM_SCORERATE                            =   new List< int > {  5 ,    0,    50,    5 ,    0,    50   };  // 成功回数参照%

    /// <summary>
    /// REM_CRUSHMONEY_RATE reads 90, 90, 120 in the first half and 80, 80, 120 in the second.
    /// </summary>
    public static readonly List<int>
           REM_CRUSHMONEY_RATE                      =   new List< int > { 90 ,   90,   120,   80 ,   80,   120   };  // % 撃破金

    public static readonly List<string>
            REM_ETC                                  =   new List< string > { "NONE","SCORERATE","PARTY",  "GAMEOVERRATE,","PHASE3", };

    public static readonly int      MIN_MEDALLION_REWARD			            = 0;
    public static readonly int      MAX_MEDALLION_REWARD			            = 255;
    public static readonly float    MIN_MEDALLION_RATE			              = 0;
    public static readonly float    MAX_MEDALLION_RATE			              = 1;
    /// <summary>
    /// REM_MEDALLION_LISTRATE holds the two ints 1 and 0. The medallion rate bounds above are
    /// floats from 0 to 1, and the reward bounds are ints from 0 to 255.
    /// </summary>
    public static readonly List<int>
           REM_MEDALLION_LISTRATE                   =   new List< int > {  1 ,    0};  // 報奨倍率

	




    /////////////////////////////////////////////////////////////////////////////////////////////
    // プレファーンス ドミニKEY
    public static readonly int		DOMESTICFUNCTION_DOMINION_COUNT				= 42;        



    ////////////////////////////////////////////////////////////////////////////////    
    /////////////
    //// バトル管理




    /////////////////////////////////////////////////////////////////////////////////////////////
    public static readonly int		MIN_PARTYDATA_DIVSSET						= 0;
    /// <summary>
    /// Both party minimums are 0.
    /// </summary>
    public static readonly int		MIN_PARTYDATA_POSITION						= 0;

    /////////////////////////////////////////////////////////////////////////////////////////////
    public static readonly int		PARTYDATA_DIVISION							= 0;
    /// <summary>
    /// The PARTYDATA_ keys run consecutively from DIVISION = 0 to DIVSSET = 3.
    /// </summary>
    public static readonly int		PARTYDATA_BATTLEMEMBER						= 1;
    public static readonly int		PARTYDATA_BATTLEMEMBER_ENEMY				= 2;
    public static readonly int		PARTYDATA_DIVSSET							= 3;  // 文字を入力
    
    



    /////////////////////////////////////////////////////////////////////////////////////////////
    // プレファーンス バトルKEY
    public static readonly int		ENEMYPARTYDATASET_GROUP_MEMBER				= 0;  // 文字を入力
    /// <summary>
    /// ENEMYPARTYDATASET_GROUP_MEMBER is 0 and ENEMYPARTYDATASET_MEMBER is 1.
    /// </summary>
    public static readonly int		ENEMYPARTYDATASET_MEMBER					= 1;  // 文字を入力




    /////////////////////////////////////////////////////////////////////////////////////////////
    // バトル進行
    public static readonly string	STR_BATTLECALC							= "CALC";
    /// <summary>
    /// STR_BATTLECALC is the plain string "CALC". Player and enemy division indexes each range from
    /// 0 to 2.
    /// </summary>
    public static readonly int		MIN_BATTLECALC_BATTLEDIVISION_PLAYER	= 0;      // 味方部隊
    public static readonly int		MAX_BATTLECALC_BATTLEDIVISION_PLAYER	= 2;

    public static readonly int		MIN_BATTLECALC_BATTLEDIVISION_ENEMY		= 0;	  // 敵部隊
    public static readonly int		MAX_BATTLECALC_BATTLEDIVISION_ENEMY		= 2;

    public static readonly int		MIN_BATTLECALC_BATTLEDIVISION_POSITION	= 0;      // 7种位置
    public static readonly int		MAX_BATTLECALC_BATTLEDIVISION_POSITION	= 6;


    /////////////////////////////////////////////////////////////////////////////////////////////
    public static readonly int		BATTLECALC_BATTLESIDE					= 0; // 文字
    /// <summary>
    /// The BATTLECALC_ keys run from BATTLESIDE = 0 to BATTLEDIVISION_COUNT = 2.
    /// </summary>
    public static readonly int		BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE	= 1; // 文字
    public static readonly int		BATTLECALC_BATTLEDIVISION_COUNT			= 2; // 文字




    /////////////////////////////////////////////////////////////////////////////////////////////
    public static readonly List<string>
            STR_BATTLECALCF_NEGATE					=   new List<string>{   "BATTLECALCF_NEGATE_0","BATTLECALCF_NEGATE_1","BATTLECALCF_NEGATE_2","BATTLECALCF_NEGATE_3","BATTLECALCF_NEGATE_4",
																			"BATTLECALCF_NEGATE_5","BATTLECALCF_NEGATE_6","BATTLECALCF_NEGATE_7","BATTLECALCF_NEGATE_8","BATTLECALCF_NEGATE_9",
																			"BATTLECALCF_NEGATE_10","BATTLECALCF_NEGATE_11","BATTLECALCF_NEGATE_12","BATTLECALCF_NEGATE_13","BATTLECALCF_NEGATE_14",
		};

    /// <summary>
    /// BATTLECALCF_NEGATE is the literal 15, which equals the number of entries in
    /// STR_BATTLECALCF_NEGATE above, "_0" through "_14". It is not computed from that Count.
    /// </summary>
    public static readonly int		BATTLECALCF_NEGATE						= 15; // 文字
                                                                                




    /////////////////////////////////////////////////////////////////////////////////////////////
    // バトルスキル 固有　絶対値
    public static readonly int	    INIT_EIGENVALUBASE_FATALRATE				    =    0;
    /// <summary>
    /// The fatal rate, fatal power, fatal resist, attribute power and attribute resist each default
    /// to 0 within 0 to 4096, with separate fields for each.
    /// </summary>
    public static readonly int	    MIN_EIGENVALUBASE_FATALRATE				        =    0;
    public static readonly int	    MAX_EIGENVALUBASE_FATALRATE				        = 4096;

    public static readonly int	    INIT_EIGENVALUBASE_FATALPOWER				    =    0;
    public static readonly int	    MIN_EIGENVALUBASE_FATALPOWER				    =    0;
    public static readonly int	    MAX_EIGENVALUBASE_FATALPOWER				    = 4096;

    public static readonly int	    INIT_EIGENVALUBASE_FATALRESIST				    =    0;
    public static readonly int	    MIN_EIGENVALUBASE_FATALRESIST				    =    0;
    public static readonly int	    MAX_EIGENVALUBASE_FATALRESIST				    = 4096;

    public static readonly int	    INIT_EIGENVALUBASE_ATTRPOWER				        =    0;
    public static readonly int	    MIN_EIGENVALUBASE_ATTRPOWER				        =    0;
    public static readonly int	    MAX_EIGENVALUBASE_ATTRPOWER				        = 4096;

    public static readonly int	    INIT_EIGENVALUBASE_ATTRRESIST				    =    0;
    public static readonly int	    MIN_EIGENVALUBASE_ATTRRESIST				    =    0;
    public static readonly int	    MAX_EIGENVALUBASE_ATTRRESIST				    = 4096;




    ////////////////////////////////////////////////////////////////////////////////////////////////
    // BattleSkillWork
    public static readonly int      MAX_CHECKTARGETSKILL                        =  14;


    /// <summary>
    /// STR_CHECKTARGET_DEF holds fourteen entries, the same number as MAX_CHECKTARGETSKILL. It
    /// lists "D006" twice and has no "D003". STR_CHECKTARGET_DEF2 adds "D061" and "D062".
    /// </summary>
    public static readonly List<string> STR_CHECKTARGET_DEF                     = new List<string> { "D001", "D002", "D004", "D005", "D006", "D006", "D007", "D008", "D009", "D010", "D011", "D012", "D013", "D014"};   // H
    public static readonly List<string> STR_CHECKTARGET_DEF2                    = new List<string> { "D061", "D062" };  // H

    /// <summary>
    /// STR_G001_005 holds five codes. STR_J001_007 holds seventeen: "J001" to "J012", then "J015"
    /// to "J019".
    /// </summary>
    public static readonly List<string> STR_G001_005                            = new List<string> { "G001", "G002", "G003", "G004", "G005" };
    public static readonly List<string> STR_J001_007                            = new List<string> { "J001", "J002", "J003", "J004", "J005", "J006", "J007", "J008", "J009", "J010", "J011", "J012", "J015", "J016", "J017", "J018", "J019" };


    /// <summary>
    /// STR_CHECKATTACKSKILL lists skill codes grouped by leading letter. It ends with two non-code
    /// entries, "COUNTER_FORCE_TYPE" and "COUNTER_MOTHER_TYPE". Code that tests membership by
    /// string needs the exact spellings.
    /// </summary>
    public static readonly List<string>
        STR_CHECKATTACKSKILL                    =   new List<string> {  "A001", "A002", "A003", "A004", "A006",
                                                                        "B001", "B002", "B003", "B004", "B006", "B007",
                                                                        "C001", "C002", "C003",
                                                                        "E001", "E002", "E003", "E004", "E005", "E006", "E007", "E008", "E009", "E010", "E011", "E012", "E013", "E014", "E015", "E016", "E017", "E018", "E019", "E020", "E021", "E022", "E023", "E025",
                                                                        "F001", "F002", "F003",
                                                                        "G001", "G002", "G005",
                                                                        "H001", "H002", "H003", "H004", "H010",
                                                                        "I001", "I002", "I004", "I005", "I007", "I008", "I009", "I010", "I011", "I012", "I013", "I014",
                                                                        "J001", "J002", "J003", "J004", "J005", "J006", "J007", "J008", "J009", "J010", "J011", "J012", "J013", "J014", "J015", "J016", "J018",
                                                                        "K001", "K002", "K003", "K004", "K005", "K027",
                                                                        "L001",
                                                                        "M001", "M003", "M004", "M005", "M006", "M008", "M009", "M010", "M011", "M012", "M013", "M014", "M015", "M016", "M017", "M018", "M019", "M020", "M021", "M023", "M024", "M025", "M026",
                                                                        "N001", "N002", "N003", "N004", "N005",
                                                                        "O001", "O002", "O003", "O004", "O005", "O006", "O008",
                                                                        "P002",
                                                                        "Z027", "Z028", "Z029", "Z030",
                                                                        "COUNTER_FORCE_TYPE", "COUNTER_MOTHER_TYPE"   // お互い数値０
                                                                     };

    /// <summary>
    /// STR_CHECKATTACKSKILLID holds digit-string IDs and ends with six empty strings. A
    /// Contains("") test against it returns true.
    /// </summary>
    public static readonly List<string>
        STR_CHECKATTACKSKILLID             =   new List<string> {  "010110101","010115101","010111101","010112101","010117101","010118101",
                                                                   "010210101","010215101","010211101","010212101","010217101","010218101",
                                                                   "010310101","010315101","010311101","010313101","010317101",
                                                                   "010510101","010515101","010511101","010512101","010517101","010518101",
                                                                   "020110101","020115101","020111101",
                                                                   "030110101","030115101","030111101","030112101","030117101","030110201","030115201","030111201","030112201","030117201",
                                                                   "030110301","030115301","030111301","030112301","030117301","030110401","030115401","030111401","030112401","030117401",
                                                                   "030110501","030115501","030111501","030112501","030117501","030110601","030115601","030111601","030112601","030117601",
                                                                   "030110701","030115701","030111701","030112701","030117701","030110801","030115801","030111801","030112801","030117801",
                                                                   "030110901","030115901","030111901","030112901","030117901","030111001","030115001","030111101","030112001","030117001",
                                                                   "030110001","030115011","030111011","030112011","030117011","030111111","030115111","030111211","030112111","030117111",
                                                                   "030110111","030115021","030111021","030112021","030117021","030113021","030110211","030115211","030111311","030112311","020210101","020215101","020217101",
                                                                   "030210101","030215101","030210201","030215201","030210301","030215301","030210401","030215401","030210501","030215501","030210601","030215601",
                                                                   "030210701","030215701","030210801","030215801","030210901","030215901","030211001","030215001","030211101","030212001","030217001","030213001",
                                                                   "040110101","040115101","040111101","040112101","040117011","040210101","040215101","040211101","040212101","040217011",
                                                                   "050110101",
                                                                   "060110101","060115101","060111101","060112101","060210101","060310101","060315101","060313101",
                                                                   "130110101","130115101","130111101","130112101","130113101",
                                                                   "010100101",
                                                                   "050100101","050120101",
                                                                   "","",
                                                                   "","",
                                                                   "",""   // お互い数値０

                                                                };

    /// <summary>
    /// STR_CHECKDEFENCESKILL holds 23 entries: "D001" to "D018", "D061", "D062", "D100", "DEFENCE"
    /// and "WALL". It includes every code in STR_CHECKTARGET_DEF and STR_CHECKTARGET_DEF2. Its last
    /// two words are the whole of STR_CHECKDEFENCESKILLID below.
    /// </summary>
    public static readonly List<string>
        STR_CHECKDEFENCESKILL                    =   new List<string> { "D001", "D002", "D003", "D004", "D005", "D006", "D007", "D008", "D009", "D010", "D011", "D012", "D013", "D014", "D015", "D016", "D017", "D018", "D061", "D062", "D100", "DEFENCE", "WALL"    };
    public static readonly List<string>
        STR_CHECKDEFENCESKILLID                  =   new List<string> { "DEFENCE", "WALL" };

    /// <summary>
    /// STR_STATUS holds 80 labels with "NON" at index 0. They are read by position, so inserting a
    /// label renumbers every status after it.
    /// </summary>
    public static readonly List<string>
        STR_STATUS =   new List<string>    {  "NON", "MAXHP", "MAGHP", "DAMAGE", "REPAIR", "DELETE", "POISON", "INJURY", "PIERCE", "INVISIBLE",
                                              "ATTACKUP", "ATTACKDOWN", "DEFENCEUP", "DEFENCEDOWN", "SPORTUP", "SPORTDOWN", "HIT",    "AVOID",  "AVOIDUP", "AVOIDDOWN",
                                              "SPEEDUP", "SPEEDDOWN", "SKILLSEALUP", "SKILLSEALDOWN", "HEALINGEFFICIENCYUP", "HEALINGEFFICIENCYDOWN", "POLE", "CONE", "RANGE",
                                              "STANDPOWERUP", "STANDPOWERDOWN", "STANDDEFENSEUP", "STANDDEFENSEDOWN", "STANDSPEEDEUP", "STANDSPEEDEDOWN", "GUARD", "ACTION", "KANDAT", "ENGAGE",
                                              "DEVELOP", "BRAVE", "UNITY", "ALLIANCE", "HELP", "CHARGE", "RELEASE", "COMBATPOWERUP", "COMBATPOWERDOWN", "COMBATSPEEDUP", "COMBATSPEEDDOWN",
                                              "PIERCEERROR", "AURA", "BARRIER", "SEAL", "MIRACLE", "URGENTRETREAT", "FIRSTSTRIKE", "PRECEDENCE", "LINKUP", "MULTIHIT",
                                              "QUICK", "ELUSIVE", "AROUND", "ACTIONLINK", "HIDING", "SKILLSLIP", "PENETRATION", "ATTACKRELEASE", "DEFENSERELEASE", "MULTISTRIKE",
                                              "MULTIHEAL", "MULTISHIELD", "EMITTANCE", "LAZY", "DISTANCE", "SKILLLOCK", "SKILLLOCKUP", "SKILLLOCKDOWN", "DEFENCEWALL", "SKILLGAUGEUP"
                                           };

    /// <summary>
    /// CHANGE_SKILLTYPE holds ten enum values named like the STR_DIVISIONDATA_STATE labels. It
    /// leaves out REINFORCEMENTS, PROGRESS and PROTECTION and moves NON to the end, so positions
    /// differ: RESERVE is index 7 here but 10 in the state list.
    /// </summary>
    public static readonly List<DataSetDef.ChangeSkillType> CHANGE_SKILLTYPE  = new List<DataSetDef.ChangeSkillType> {
        DataSetDef.ChangeSkillType.BASIC,
        DataSetDef.ChangeSkillType.ATTACK,
        DataSetDef.ChangeSkillType.AGGRESSIVE,
        DataSetDef.ChangeSkillType.MODERATE,
        DataSetDef.ChangeSkillType.DEFENCIVE,
        DataSetDef.ChangeSkillType.DEFENCE,
        DataSetDef.ChangeSkillType.DEFENCEWALL,
        DataSetDef.ChangeSkillType.RESERVE,
        DataSetDef.ChangeSkillType.RETREAT,
        DataSetDef.ChangeSkillType.NON
    };



    /////////////////////////////////////////////////////////////////////////////////////////////
    // 戦闘計算
    public static readonly int      MIN_BATTLESKILLWORK_STATUSCOEFF             =  10;
    /// <summary>
    /// The status coefficient defaults to 100 within 10 to 999. RATE_DELSKILL_250 below is a
    /// separate value of 250.
    /// </summary>
    public static readonly int      INIT_BATTLESKILLWORK_STATUSCOEFF            = 100;
    public static readonly int      MAX_BATTLESKILLWORK_STATUSCOEFF             = 999;
    public static readonly int      RATE_DELSKILL_250                           = 250;

    public static readonly int		MIN_BATTLESKILLWORK_CALC							= 0;
    /// <summary>
    /// The calculation range is 0 to 100.
    /// </summary>
    public static readonly int		MAX_BATTLESKILLWORK_CALC							= 100;

    public static readonly int		MIN_BATTLESKILLWORK_A							= 0;
    /// <summary>
    /// From here through the TCS entries, most MIN/MAX pairs are both 0, so a clamp into them
    /// yields 0. The exceptions are H, H016, H050 to H052, O001, X and Y at 0 to 100, and H015 at
    /// 100 to 100.
    /// </summary>
    public static readonly int		MAX_BATTLESKILLWORK_A							= 0;

    public static readonly int		MIN_BATTLESKILLWORK_B							= 0;
    public static readonly int		MAX_BATTLESKILLWORK_B							= 0;

    public static readonly int		MIN_BATTLESKILLWORK_C							= 0;
    public static readonly int		MAX_BATTLESKILLWORK_C							= 0;

    public static readonly int		MIN_BATTLESKILLWORK_D							= 0;
    public static readonly int		MAX_BATTLESKILLWORK_D							= 0;

    public static readonly int		MIN_BATTLESKILLWORK_D003						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_D003						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_D004						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_D004						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_E							= 0;
    public static readonly int		MAX_BATTLESKILLWORK_E							= 0;

    public static readonly int		MIN_BATTLESKILLWORK_F							= 0;
    public static readonly int		MAX_BATTLESKILLWORK_F							= 0;

    public static readonly int		MIN_BATTLESKILLWORK_G							= 0;
    public static readonly int		MAX_BATTLESKILLWORK_G							= 0;

    public static readonly int		MIN_BATTLESKILLWORK_H							= 0;
    /// <summary>
    /// MAX_BATTLESKILLWORK_H is 100, unlike the 0 caps of the letter groups around it.
    /// </summary>
    public static readonly int		MAX_BATTLESKILLWORK_H							= 100;

    public static readonly int		MIN_BATTLESKILLWORK_H001						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_H001						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_H003						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_H003						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_H004						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_H004						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_H005						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_H005						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_H006						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_H006						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_H007						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_H007						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_H008						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_H008						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_H013						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_H013						= 0;

    /// <summary>
    /// H014 comes as a count of 3 with a separate RATE_BATTLESKILLWORK_H114 of 104. H015 has fixed
    /// bounds of 100 to 100, a count of 20 and RATE_BATTLESKILLWORK_H115 of 120.
    /// </summary>
    public static readonly int      COUNT_BATTLESKILLWORK_H014                  =   3;
    public static readonly int      RATE_BATTLESKILLWORK_H114                   = 104;
    public static readonly int      MIN_BATTLESKILLWORK_H015                    = 100;
    public static readonly int      MAX_BATTLESKILLWORK_H015                    = 100;
    public static readonly int      COUNT_BATTLESKILLWORK_H015                  =  20;
    public static readonly int      RATE_BATTLESKILLWORK_H115                   = 120;




    public static readonly int		MIN_BATTLESKILLWORK_H050						= 0;
    /// <summary>
    /// H050, H051 and H052 each range from 0 to 100.
    /// </summary>
    public static readonly int		MAX_BATTLESKILLWORK_H050						= 100;

    public static readonly int		MIN_BATTLESKILLWORK_H051						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_H051						= 100;

    public static readonly int		MIN_BATTLESKILLWORK_H052						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_H052						= 100;



    public static readonly int		MIN_BATTLESKILLWORK_I							= 0;
    public static readonly int		MAX_BATTLESKILLWORK_I							= 0;

    public static readonly int		MIN_BATTLESKILLWORK_I005						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_I005						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_I010						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_I010						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_I011						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_I011						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_I012						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_I012						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_I013						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_I013						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_I014						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_I014						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_I015						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_I015						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_I016						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_I016						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_I017						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_I017						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_I018						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_I018						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_I019						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_I019						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_I020						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_I020						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_I021						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_I021						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_I022						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_I022						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_I023						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_I023						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_I024						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_I024						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_I025						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_I025						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_I026						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_I026						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_I027						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_I027						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_I028						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_I028						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_I029						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_I029						= 0;



    public static readonly int		MIN_BATTLESKILLWORK_J							= 0;
    public static readonly int		MAX_BATTLESKILLWORK_J							= 0;

    public static readonly int		MIN_BATTLESKILLWORK_J010						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_J010						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_J011						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_J011						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_J012						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_J012						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_J013						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_J013						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_J014						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_J014						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_J015						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_J015						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_J016						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_J016						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_J017						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_J017						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_J018						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_J018						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_J019						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_J019						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_J020						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_J020						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_J021						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_J021						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_J022						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_J022						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_J023						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_J023						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_J024						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_J024						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_J025						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_J025						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_J026						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_J026						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_J027						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_J027						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_J028						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_J028						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_J029						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_J029						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_J030						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_J030						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_J031						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_J031						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_J032						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_J032						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_J034						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_J034						= 0;



    public static readonly int		MIN_BATTLESKILLWORK_K							= 0;
    public static readonly int		MAX_BATTLESKILLWORK_K							= 0;




    public static readonly int		MIN_BATTLESKILLWORK_L							= 0;
    public static readonly int		MAX_BATTLESKILLWORK_L							= 0;

    public static readonly int		MIN_BATTLESKILLWORK_M							= 0;
    public static readonly int		MAX_BATTLESKILLWORK_M							= 0;

    public static readonly int		MIN_BATTLESKILLWORK_M046						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_M046						= 0;

    /// <summary>
    /// M052 has only a MAX field, with no MIN counterpart.
    /// </summary>
    public static readonly int		MAX_BATTLESKILLWORK_M052						= 0;




    public static readonly int		MIN_BATTLESKILLWORK_N							= 0;
    public static readonly int		MAX_BATTLESKILLWORK_N							= 0;

    public static readonly int		MIN_BATTLESKILLWORK_O001						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_O001						= 100;

    public static readonly int		MIN_BATTLESKILLWORK_O002						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_O002						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_O003						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_O003						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_O004						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_O004						= 0;



    public static readonly int		MIN_BATTLESKILLWORK_P							= 0;
    public static readonly int		MAX_BATTLESKILLWORK_P							= 0;

    public static readonly int		MIN_BATTLESKILLWORK_P010						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_P010						= 0;



    public static readonly int		MIN_BATTLESKILLWORK_Q							= 0;
    public static readonly int		MAX_BATTLESKILLWORK_Q							= 0;



    public static readonly int		MIN_BATTLESKILLWORK_R001						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_R001						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_R002						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_R002						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_R003						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_R003						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_R004						= 0;
    /// <summary>
    /// R004 pairs its MIN with COUNT_BATTLESKILLWORK_R004 = 3 instead of a MAX.
    /// </summary>
    public static readonly int		COUNT_BATTLESKILLWORK_R004						= 3;

    public static readonly int		MIN_BATTLESKILLWORK_R005						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_R005						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_R006						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_R006						= 0;



    public static readonly int		MIN_BATTLESKILLWORK_S						    = 0;
    /// <summary>
    /// S is the only letter group here with an INIT field, and all three of its values are 0.
    /// </summary>
    public static readonly int		INIT_BATTLESKILLWORK_S						    = 0;
    public static readonly int		MAX_BATTLESKILLWORK_S						    = 0;


    public static readonly int		MIN_BATTLESKILLWORK_T							= 0;
    public static readonly int		MAX_BATTLESKILLWORK_T							= 0;



    public static readonly int		MIN_BATTLESKILLWORK_X							= 0;
    /// <summary>
    /// X and Y each range from 0 to 100, while Z and its numbered entries are 0 to 0.
    /// </summary>
    public static readonly int		MAX_BATTLESKILLWORK_X							= 100;

    public static readonly int		MIN_BATTLESKILLWORK_Y							= 0;
    public static readonly int		MAX_BATTLESKILLWORK_Y							= 100;

    public static readonly int		MIN_BATTLESKILLWORK_Z							= 0;
    public static readonly int		MAX_BATTLESKILLWORK_Z							= 0;

    public static readonly int		MIN_BATTLESKILLWORK_Z038						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_Z038						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_Z039						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_Z039						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_Z044						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_Z044						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_Z045						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_Z045						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_Z046						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_Z046						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_Z047						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_Z047						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_Z048						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_Z048						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_Z_TOTAL						= 0;
    /// <summary>
    /// The Z_TOTAL bounds are both 0.
    /// </summary>
    public static readonly int		MAX_BATTLESKILLWORK_Z_TOTAL						= 0;




    /// <summary>
    /// Every TCS bound from TCS000 to TCS100 is 0.
    /// </summary>
    public static readonly int		MIN_BATTLESKILLWORK_TCS000						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_TCS000						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_TCS010						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_TCS010						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_TCS020						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_TCS020						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_TCS050						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_TCS050						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_TCS060						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_TCS060						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_TCS061						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_TCS061						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_TCS062						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_TCS062						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_TCS063						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_TCS063						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_TCS064						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_TCS064						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_TCS065						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_TCS065						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_TCS066						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_TCS066						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_TCS070						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_TCS070						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_TCS080						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_TCS080						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_TCS090						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_TCS090						= 0;

    public static readonly int		MIN_BATTLESKILLWORK_TCS100						= 0;
    public static readonly int		MAX_BATTLESKILLWORK_TCS100						= 0;


    /// <summary>
    /// RAND_BATTLESKILLWORK_H114 and DAMAGE_BATTLESKILLWORK_H114 are both 4, and
    /// RAND_BATTLESKILLWORK_H115 is 5.
    /// </summary>
    public static readonly int		RAND_BATTLESKILLWORK_H114					= 4;
    public static readonly int		DAMAGE_BATTLESKILLWORK_H114					= 4;

    public static readonly int		RAND_BATTLESKILLWORK_H115					= 5;
    public static readonly int		MIN_BATTLESKILLWORK_H016					= 0;
    /// <summary>
    /// H016 ranges from 0 to 100.
    /// </summary>
    public static readonly int		MAX_BATTLESKILLWORK_H016					= 100;


    /// <summary>
    /// SUB_H105 is 100 and CHECK_BATTLESKILLWORK_CALCL03STATUS_MEMBER is 3.
    /// </summary>
    public static readonly int		SUB_H105									= 100;

    public static readonly int		CHECK_BATTLESKILLWORK_CALCL03STATUS_MEMBER	= 3;


    public static readonly int		MIN_BATTLESKILLWORK_ENABLETACTICSSKILL	    = 0;
    /// <summary>
    /// Both ENABLETACTICSSKILL bounds are 0.
    /// </summary>
    public static readonly int		MAX_BATTLESKILLWORK_ENABLETACTICSSKILL	    = 0;





    /////////////////////////////////////////////////////////////////////////////////////////////
    public static readonly int      INIT_COEFF_START                         =  2500;
    /// <summary>
    /// The start coefficient defaults to 2500, exactly midway between 2200 and 2800.
    /// </summary>
    public static readonly int      MIN_COEFF_START                          =  2200;
    public static readonly int      MAX_COEFF_START                          =  2800;


    public static readonly int      MIN_COEFF_RECOVERY                       =   150;
    /// <summary>
    /// The recovery coefficient ranges from 150 to 200.
    /// </summary>
    public static readonly int      MAX_COEFF_RECOVERY                       =   200;

    public static readonly int      DAMAGE_LOYALTY                           =     1;

    /// <summary>
    /// NON_JOB_CORRECT and MAX_JOB_CORRECT use the type DOUBLE, with values 1.0 and 100.0.
    /// </summary>
    public static readonly DOUBLE   NON_JOB_CORRECT                          =    1.0;
    public static readonly DOUBLE   MAX_JOB_CORRECT                          =  100.0;

    /// <summary>
    /// BATTLESKILLWORK_DIVTACTICSSTATUS is 0.
    /// </summary>
    public static readonly int      BATTLESKILLWORK_DIVTACTICSSTATUS        =    0;   // 師団戦術状態



    /// <summary>
    /// BONUS_BATTLESKILLWORK_Q001 holds ten ints, and only index 8 is nonzero, at 25.
    /// </summary>
    public static readonly List<int>
               BONUS_BATTLESKILLWORK_Q001                    =   new List< int > { 0, 0, 0, 0, 0, 0, 0 ,0, 25, 0 };



    /////////////////////////////////////////////////////////////////////////////////////////////
    // （目的）
    public static readonly int      MIN_BATTLESKILLWORK_MA					=   0;
    /// <summary>
    /// MA ranges from 0 to 3, and ADD_BATTLESKILLWORK_MA is 100.
    /// </summary>
    public static readonly int      MAX_BATTLESKILLWORK_MA					=   3;

    public static readonly int      ADD_BATTLESKILLWORK_MA                  = 100;




    /////////////////////////////////////////////////////////////////////////////////////////////
    //  抗性
    public static readonly int      MIN_BATTLESKILLWORK_MB					=   0;
    /// <summary>
    /// MB ranges from 0 to 4, and ADD_BATTLESKILLWORK_MB is also 100.
    /// </summary>
    public static readonly int      MAX_BATTLESKILLWORK_MB					=   4;

    public static readonly int      ADD_BATTLESKILLWORK_MB                  = 100;




    /////////////////////////////////////////////////////////////////////////////////////////////
    public static readonly int      ADD_BATTLESKILLWORK_MC1                 =    0;

    public static readonly int		MIN_BATTLESKILLWORK_MC2					=    0;
    /// <summary>
    /// MC2 ranges from 0 to 2500 with an add of 1150. ADD_BATTLESKILLWORK_MC1 above is 0.
    /// </summary>
    public static readonly int		MAX_BATTLESKILLWORK_MC2					= 2500;

    public static readonly int      ADD_BATTLESKILLWORK_MC2                 = 1150;

        



    /////////////////////////////////////////////////////////////////////////////////////////////
    // ステータス 計算 MD % +0 %+100	対象　自分 プレイヤー 全部隊　−　バトルの　ー　 強制 必要　　強制発動　最大値補正
    public static readonly int		MIN_BATTLESKILLWORK_MD00				=    0;
    /// <summary>
    /// MD00 ranges from 0 to 100 with an add of 0.
    /// </summary>
    public static readonly int		MAX_BATTLESKILLWORK_MD00				=  100;

    public static readonly int      ADD_BATTLESKILLWORK_MD00                =    0;






    /////////////////////////////////////////////////////////////////////////////////////////////
    // ステータス 計算 MD % +0 %+100	対象　自分 プレイヤー 全部隊　−　バトルの　ー　 強制 必要　　強制発動　最大値補正
    public static readonly int      MIN_BATTLESKILLWORK_MD01                =   0;
    /// <summary>
    /// MD01 ranges from 0 to 10.
    /// </summary>
    public static readonly int      MAX_BATTLESKILLWORK_MD01                =  10;

    public static readonly int      ADD_BATTLESKILLWORK_MD01                =   0;




    /////////////////////////////////////////////////////////////////////////////////////////////
    // ステータス 計算 MD
    public static readonly int      MIN_BATTLESKILLWORK_MD02                =    0;
    /// <summary>
    /// MD02 ranges from 0 to 9.
    /// </summary>
    public static readonly int      MAX_BATTLESKILLWORK_MD02                =    9;

    public static readonly int      ADD_BATTLESKILLWORK_MD02                =    0;




    /////////////////////////////////////////////////////////////////////////////////////////////
    // ステータス 計算 MD++ 仕様保留
    public static readonly int      MIN_BATTLESKILLWORK_MD03                =    0;
    /// <summary>
    /// MD03 ranges from 0 to 2.
    /// </summary>
    public static readonly int      MAX_BATTLESKILLWORK_MD03                =    2;

    public static readonly int      ADD_BATTLESKILLWORK_MD03                =    0;



    /////////////////////////////////////////////////////////////////////////////////////////////
    // ステータス 計算 MD++ 仕様保留
    public static readonly int      MIN_BATTLESKILLWORK_MD04                =    0;
    /// <summary>
    /// MD04 ranges from 0 to 7.
    /// </summary>
    public static readonly int      MAX_BATTLESKILLWORK_MD04                =    7;

    public static readonly int      ADD_BATTLESKILLWORK_MD04                =    0;



    /// <summary>
    /// ADD_BATTLESKILLWORK_MD06 is 300. No MD05 field is declared here.
    /// </summary>
    public static readonly int      ADD_BATTLESKILLWORK_MD06                =  300;



    /////////////////////////////////////////////////////////////////////////////////////////////
    // ステータス 計算　バトル処理（自分対象）　敵が攻撃中ターン数（末尾は攻撃者名称付記）
    public static readonly int      MIN_BATTLESKILLWORK_MD07                =    0;
    /// <summary>
    /// MD07 ranges from 0 to 12, and its add of 1 is the only nonzero ADD among MD00 to MD09.
    /// </summary>
    public static readonly int      MAX_BATTLESKILLWORK_MD07                =   12;

    public static readonly int      ADD_BATTLESKILLWORK_MD07                =    1;




    /////////////////////////////////////////////////////////////////////////////////////////////
    // ステータス 計算　バトル処理（自分対象）　自軍が攻撃中回数（末尾は攻撃者名称付記）
    public static readonly int      MIN_BATTLESKILLWORK_MD08                =    0;
    /// <summary>
    /// MD08 ranges from 0 to 3.
    /// </summary>
    public static readonly int      MAX_BATTLESKILLWORK_MD08                =    3;

    public static readonly int      ADD_BATTLESKILLWORK_MD08                =    0;




    /////////////////////////////////////////////////////////////////////////////////////////////
    // ステータス 計算　バトル処理（自分対象）　自軍再発動回数（末尾は攻撃者名称付記）
    public static readonly int      MIN_BATTLESKILLWORK_MD09                =    0;
    /// <summary>
    /// MD09 ranges from 0 to 0.
    /// </summary>
    public static readonly int      MAX_BATTLESKILLWORK_MD09                =    0;

    public static readonly int      ADD_BATTLESKILLWORK_MD09                =    0;





    /////////////////////////////////////////////////////////////////////////////////////////////
    // ステータス 計算　バトル処理（味方対象）
    public static readonly int      MIN_BATTLESKILLWORK_MD10                =   20;	 //    20%その他は累加
    /// <summary>
    /// MD10 has a MIN of 20 and an ADD of 0 but no MAX field.
    /// </summary>
    public static readonly int      ADD_BATTLESKILLWORK_MD10                =    0;

    public static readonly int      MIN_BATTLESKILLWORK_MD11                =   30;	 //    有効0% 30%その他は累加
    /// <summary>
    /// MD11 ranges from 30 to 100.
    /// </summary>
    public static readonly int      MAX_BATTLESKILLWORK_MD11                =  100;
    public static readonly int      ADD_BATTLESKILLWORK_MD11                =    0;

    public static readonly int      MIN_BATTLESKILLWORK_MD12                =   40;	 //    有効80% 40%その他は累加
    public static readonly int      MAX_BATTLESKILLWORK_MD12                =  100;
    /// <summary>
    /// MD12 ranges from 40 to 100 with an add of 100. The five MD13 to MD15_2 adds below step by
    /// 10, from 10 to 50, in declaration order.
    /// </summary>
    public static readonly int      ADD_BATTLESKILLWORK_MD12                =  100;




    /////////////////////////////////////////////////////////////////////////////////////////////
    // ステータス 計算　バトル処理（敵対象）　防御
    public static readonly int      ADD_BATTLESKILLWORK_MD13                =  10;

    // ステータス 計算　バトル処理（敵対象）　影響無し
    public static readonly int      ADD_BATTLESKILLWORK_MD14                =  20;

    // ステータス 計算　バトル処理（敵対象）　自分プレイヤー「敵味方」防御後ナリ 重要
    public static readonly int      ADD_BATTLESKILLWORK_MD14_2              =  30;
    
    // ステータス 計算　バトル処理（敵対象）　影響有り
    public static readonly int      ADD_BATTLESKILLWORK_MD15                =  40;

    // ステータス 計算　バトル処理（敵対象）　自分プレイヤー「敵味方」防御後アリ 重要
    public static readonly int      ADD_BATTLESKILLWORK_MD15_2              =  50;




    /////////////////////////////////////////////////////////////////////////////////////////////
    // Motivation
    public static readonly int      MIN_BATTLESKILLWORK_F0201               =  300;
    /// <summary>
    /// Most F entries range from 300 to 305. The exceptions are F0703 and F1003, fixed at 305;
    /// F0704 and F1004, fixed at 1000; and F0905, which starts at 301.
    /// </summary>
    public static readonly int      MAX_BATTLESKILLWORK_F0201               =  305;

    public static readonly int      MIN_BATTLESKILLWORK_F0301               =  300;
    public static readonly int      MAX_BATTLESKILLWORK_F0301               =  305;

    public static readonly int      MIN_BATTLESKILLWORK_F0401               =  300;
    public static readonly int      MAX_BATTLESKILLWORK_F0401               =  305;

    public static readonly int      MIN_BATTLESKILLWORK_F0402               =  300;
    public static readonly int      MAX_BATTLESKILLWORK_F0402               =  305;

    public static readonly int      MIN_BATTLESKILLWORK_F0601               =  300;
    public static readonly int      MAX_BATTLESKILLWORK_F0601               =  305;

    public static readonly int      MIN_BATTLESKILLWORK_F0602               =  300;
    public static readonly int      MAX_BATTLESKILLWORK_F0602               =  305;

    public static readonly int      MIN_BATTLESKILLWORK_F0701               =  300;
    public static readonly int      MAX_BATTLESKILLWORK_F0701               =  305;

    public static readonly int      MIN_BATTLESKILLWORK_F0702               =  300;
    public static readonly int      MAX_BATTLESKILLWORK_F0702               =  305;

    /// <summary>
    /// F0703 has both bounds at 305, so clamping always yields 305.
    /// </summary>
    public static readonly int      MIN_BATTLESKILLWORK_F0703               =  305;  // +0
    public static readonly int      MAX_BATTLESKILLWORK_F0703               =  305;

    /// <summary>
    /// F0704 is fixed at 1000 for both bounds, outside the 300 to 305 band of its neighbours.
    /// </summary>
    public static readonly int      MIN_BATTLESKILLWORK_F0704               = 1000;
    public static readonly int      MAX_BATTLESKILLWORK_F0704               = 1000;

    public static readonly int      MIN_BATTLESKILLWORK_F0705               =  300;
    public static readonly int      MAX_BATTLESKILLWORK_F0705               =  305;

    public static readonly int      MIN_BATTLESKILLWORK_F0801               =  300;
    public static readonly int      MAX_BATTLESKILLWORK_F0801               =  305;

    public static readonly int      MIN_BATTLESKILLWORK_F0802               =  300;
    public static readonly int      MAX_BATTLESKILLWORK_F0802               =  305;

    public static readonly int      MIN_BATTLESKILLWORK_F0901               =  300;   // hate反映
    public static readonly int      MAX_BATTLESKILLWORK_F0901               =  305;

    public static readonly int      MIN_BATTLESKILLWORK_F0902               =  300;   // hate反映
    public static readonly int      MAX_BATTLESKILLWORK_F0902               =  305;

    public static readonly int      MIN_BATTLESKILLWORK_F0904               =  300;   // hate反映
    public static readonly int      MAX_BATTLESKILLWORK_F0904               =  305;

    /// <summary>
    /// F0905 starts at 301, one above the other F minimums.
    /// </summary>
    public static readonly int      MIN_BATTLESKILLWORK_F0905               =  301;
    public static readonly int      MAX_BATTLESKILLWORK_F0905               =  305;

    public static readonly int      MIN_BATTLESKILLWORK_F1001               =  300;
    public static readonly int      MAX_BATTLESKILLWORK_F1001               =  305;

    public static readonly int      MIN_BATTLESKILLWORK_F1002               =  300;
    public static readonly int      MAX_BATTLESKILLWORK_F1002               =  305;

    public static readonly int      MIN_BATTLESKILLWORK_F1003               =  305;  // +0
    public static readonly int      MAX_BATTLESKILLWORK_F1003               =  305;

    /// <summary>
    /// F1004 mirrors F0704, with both bounds at 1000.
    /// </summary>
    public static readonly int      MIN_BATTLESKILLWORK_F1004               = 1000;
    public static readonly int      MAX_BATTLESKILLWORK_F1004               = 1000;

    public static readonly int      MIN_BATTLESKILLWORK_F1005               =  300;
    public static readonly int      MAX_BATTLESKILLWORK_F1005               =  305;

    public static readonly int      MIN_BATTLESKILLWORK_F1101               =  300;
    public static readonly int      MAX_BATTLESKILLWORK_F1101               =  305;

    public static readonly int      MIN_BATTLESKILLWORK_F1102               =  300;
    public static readonly int      MAX_BATTLESKILLWORK_F1102               =  305;

    public static readonly int      MIN_BATTLESKILLWORK_F1201               =  300;
    public static readonly int      MAX_BATTLESKILLWORK_F1201               =  305;

    public static readonly int      MIN_BATTLESKILLWORK_F1202               =  300;
    public static readonly int      MAX_BATTLESKILLWORK_F1202               =  305;

    public static readonly int      MIN_BATTLESKILLWORK_F1203               =  300;
    public static readonly int      MAX_BATTLESKILLWORK_F1203               =  305;

    public static readonly int      MIN_BATTLESKILLWORK_F1401               =  300;
    public static readonly int      MAX_BATTLESKILLWORK_F1401               =  305;

    public static readonly int      MIN_BATTLESKILLWORK_F1402               =  300;
    public static readonly int      MAX_BATTLESKILLWORK_F1402               =  305;

    public static readonly int      MIN_BATTLESKILLWORK_F1403               =  300;
    public static readonly int      MAX_BATTLESKILLWORK_F1403               =  305;

    public static readonly int      MIN_BATTLESKILLWORK_F1404               =  300;
    public static readonly int      MAX_BATTLESKILLWORK_F1404               =  305;

    public static readonly int      MIN_BATTLESKILLWORK_F1501               =  300;
    public static readonly int      MAX_BATTLESKILLWORK_F1501               =  305;

    public static readonly int      MIN_BATTLESKILLWORK_F1502               =  300;
    public static readonly int      MAX_BATTLESKILLWORK_F1502               =  305;

    /// <summary>
    /// F16, F17, F18, F20 and F21 use two-digit names but the same 300 to 305 bounds.
    /// </summary>
    public static readonly int      MIN_BATTLESKILLWORK_F16                 =  300;
    public static readonly int      MAX_BATTLESKILLWORK_F16                 =  305;

    public static readonly int      MIN_BATTLESKILLWORK_F17                 =  300;
    public static readonly int      MAX_BATTLESKILLWORK_F17                 =  305;

    public static readonly int      MIN_BATTLESKILLWORK_F18                 =  300;
    public static readonly int      MAX_BATTLESKILLWORK_F18                 =  305;

    public static readonly int      MIN_BATTLESKILLWORK_F1901               =  300;
    public static readonly int      MAX_BATTLESKILLWORK_F1901               =  305;

    public static readonly int      MIN_BATTLESKILLWORK_F1902               =  300;
    public static readonly int      MAX_BATTLESKILLWORK_F1902               =  305;

    public static readonly int      MIN_BATTLESKILLWORK_F20                 =  300;
    public static readonly int      MAX_BATTLESKILLWORK_F20                 =  305;

    public static readonly int      MIN_BATTLESKILLWORK_F21                 =  300;
    public static readonly int      MAX_BATTLESKILLWORK_F21                 =  305;




    //////////////////////////////////////////////////////////////////////////////////////////
    public static readonly int      MAX_ITEMS_BAG              = 40;
    public static readonly int      MAX_ITEMS_STORAGE          =  8;

    /// <summary>
    /// STR_TAGAILMENT holds three labels.
    /// </summary>
    public static readonly List< string >
            STR_TAGAILMENT =  new List< string > { "Detrimental", "Beneficial", "Omission" };

    /// <summary>
    /// STR_TAGAILMENTNAME holds 27 names in nine rows of three. The poison, up and down rows repeat
    /// one name three times, so a search by name finds only the first position in each of those
    /// rows.
    /// </summary>
    public static readonly List< string >
            STR_TAGAILMENTNAME = new List< string >   {   "BurnAI",  "RistyBurnAI", "ShowBurnAI",
                                                        "PoisonAI", "PoisonAI",    "PoisonAI",
                                                        "IceAI",    "FrostIceAI",  "ShowIceAI",
                                                        "ShockAI",  "RistyShockAI","ShowShockAI",
                                                        "StunAI",   "RistyStunAI", "ShowStunAI",
                                                        "UpAI",     "UpAI",        "UpAI",
                                                        "DownAI",   "DownAI",      "DownAI",
                                                        "CurseAI",  "CurseAI",     "ShowCurseAI",
                                                        "BlessingAI","BlessingAI", "ShowBlessingAI" };

    /// <summary>
    /// TAGAILMENTNAME is a writable shared static Dictionary and starts empty. Dictionary.Add
    /// throws ArgumentException on a repeated key, and STR_TAGAILMENTNAME repeats several names, so
    /// keying this dictionary by those names needs the indexer or a ContainsKey check.
    /// </summary>
    public static Dictionary< string, string >  TAGAILMENTNAME = new Dictionary< string, string > { };

    /// <summary>
    /// STR_TAGAILMENT2 holds nine labels.
    /// </summary>
    public static readonly List<string>
        STR_TAGAILMENT2 =  new List< string > { "StartedFire","LightFire","MiddleFire","HeavyFire","Suffocated", "QuicklyRevive", "PowerShock", "RandomPowerShock", "LoseWeapons" };




    /////////////////////////////////////////////////////////////////////////////////////////////
    public static readonly string STR_BGM1       = "BGM01";
    /// <summary>
    /// Each BGM name has an "_En" variant: "BGM01" pairs with "BGM01_En" and "BGM02" with
    /// "BGM02_En".
    /// </summary>
    public static readonly string STR_BGM2       = "BGM02";
    public static readonly string STR_BGM1E      = "BGM01_En";
    public static readonly string STR_BGM2E      = "BGM02_En";

    ////////////////////////////////////////////////////////////////////////////////////////////////
    public static readonly List< string >
            STR_DOMINIONS_NAME = new List< string >
    { null, "Ruram", "Castom", "Farnan", "Hilbert", "Clamento", "Toxt", "Maryomori", null,
            "Ravega", "Max", "QuanMondayn", "Hotl", "Cant", "Criman", "BulleMaker", null,
            "Dound", "BossonOlden", "Fram", "Serun", "Herun", null,
            "Ranaoudu", "Amagdama", "DianDooron", "Herunsan", "SirDear", null,
            "Foson", "CamusYukepic", "Feron", "Hishea", "GawildSanert", null,
            "Flandrey", "Yooden", "PeterDookhurst", "Amore", "Untill", null,
            "Garry", "Smiss", "Hareel", "ThumbHalhust", "Paform", null,
            "Gollund", "MarkAmdrumo", "Topuru", "Tirm", "Abbi", null,
            null, null, null, null, null, null,
            "SendonOrpanion"};

    /// <summary>
    /// STR_DOMINIONS_NAME above holds sixty entries. It has null at index 0 and null separators
    /// between groups, and its last name is at index 59, so a read by index must allow for null.
    /// STR_BATTLE_SOUNDS here holds fifty sound names.
    /// </summary>
    public static readonly List< string >
            STR_BATTLE_SOUNDS = new List< string > { "PSE_SE01", "PSE_SE02", "PSE_SE03", "PSE_SE11", "PSE_SE12", "PSE_SE13", "PSE_SEXX1", "PSE_SEXX2",
                                        "PSE_SEXX3", "PSE_SWORD01", "PSE_SWORD02", "PSE_SWORD03", "PSE_SWORD04", "PSE_SWORD05", "PSE_AXE01", "PSE_AXE02",
                                        "PSE_AXE03", "PSE_AXE04", "PSE_AXE05", "PSE_MAUL01", "PSE_MAUL02", "PSE_MAUL03", "PSE_MAUL04", "PSE_MAUL05", "PSE_SPIAR01",
                                        "PSE_SPIAR02", "PSE_SPIAR03", "PSE_SPIAR04", "PSE_SPIAR05", "PSE_GUN01", "PSE_GUN02", "PSE_GUN03", "PSE_GUN04", "PSE_GUN05",
                                        "PSE_MDGUN01", "PSE_MDGUN02", "PSE_MDGUN03", "PSE_MDGUN04", "PSE_MDGUN05", "PSE_SIDK01",
                        "PSE_SIDK02", "PSE_SIDK03", "PSE_SIDK04", "PSE_SIDK05", "PSE_SIGUN01", "PSE_SIGUN02", "PSE_SIGUN03", "PSE_SIGUN04", "PSE_SIGUN05", "PSE_HERB01" };



}
