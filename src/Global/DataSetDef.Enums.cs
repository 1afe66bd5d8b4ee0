/*
 * Declares the enumerations nested in the partial class DataSetDef for data-set codes, battle
 * timings, skill targets, resources, statuses and ranks, plus one holder class for skill-change
 * entries. Most enums number their members from zero in declaration order, so a member's int value
 * is its position and reordering lines changes the numbers. Explicit values mark gaps, negative
 * markers or bit patterns. Several enums repeat a member list, so a cast between them keeps the
 * name when the lists line up and shifts it when they don't. System supplies the Flags attribute
 * and SkillConfig the SkillBase types used by ChangeSkillType.
 */
using System;
using SkillConfig;

public partial class DataSetDef
{
    #region 列挙型メンバ

    public enum ENUM_GAMEMODE
    {
        通常モード = 0,
        RPG専用モード, // RPG専用モード
    }

    public enum ENUM_TITLEDATASET_POS
    {
        両方可 = 0,
        接頭のみ,
        接尾のみ
    }
    public enum ENUM_STANDBY
    {
        /// <summary>
        /// 雇用前 is -1 and the rest count up from 0, so 編成中 is 1, 配置中 2 and 行動済 3; any value of 0 or
        /// more is a member after 雇用前.
        /// </summary>
        雇用前 = -1,
        雇用中 = 0,
        編成中,
        配置中,
        行動済,

    }
    /// <summary>
    /// アイテムデータセットフラグの定義
    /// </summary>
    public enum ENUM_ITEMDATASET_FLAGS
    {
        装備 = 0,
        素材,
        設備,
        魔石,
        消耗品,
        キーアイテム
    }

    public enum ENUM_EQUIPTYPE_ID
    {
        片手 = 0,
        両手,
        斧槍,
        射撃,
        杖,
        鞭,
        爪,
        /// <summary>
        /// 盾 is set to 7, which is also what counting on from 爪 (6) gives, so the explicit value
        /// only pins the position and the sequence runs on unchanged.
        /// </summary>
        盾 = 7, // [7]盾
        鎧,
        獣装,
        法衣,
        装飾,
        道具,
        素材,
        消耗,
        メダル // [15]メダル
    }

    // 味方側・敵側
    public enum ENUM_BATTLE_SIDE
    {
        無し = -1,
        プレイヤー側 = 0,
        敵側
    }

    // 攻撃側・防御側
    public enum ENUM_BATTLE_SIDE_ATTDEF
    {
        無し = -1,
        攻撃側 = 0,
        防御側
    }

    /// <summary>
    /// Names and values match ENUM_BATTLE_SIDE (-1, 0, 1), so an int cast between the two keeps
    /// each name.
    /// </summary>
    public enum ENUM_TARGETH101
    {
        無し = -1,
        プレイヤー側 = 0,
        敵側
    }

    //主人公面関連--------------------------
    /// <summary> 主人公関連フォースデータ
    /// </summary>
    public enum ENUM_HEROINE_TYPE
    {
        /// <summary>
        /// Leading-comma members still number from 0, so 初期加入 is 0 and ボーナス加入 is 4.
        /// </summary>
        初期加入
        , 共通加入
        , ロウのみ
        , カオスのみ
        , ボーナス加入
    }

    /// <summary> 主人公関連部隊データ
    /// </summary>
    public enum ENUM_HEROINE_STATUS
    {
        善
        , 悪
        , 覚醒
    }

    //rpgキャラクターセレクト関連--------------
    public enum ENUM_ROUTE
    {
        共通 = 0,
        ロウ,
        カオス,
        ニュートラル,
    }
    public enum ENUM_TYPE
    {
        キャラクター,
        モンスター,
        装備,

    }
    public enum ENUM_FINALREWARDLIST
    {
        /// <summary>
        /// 食料 through 資金 are 0–3 here as in ENUM_FORCEDATA_BUDGET, ENUM_BASEINFO_TYPE and ENUM_PAY,
        /// so those four resources cast between the enums by value; this list goes on with two
        /// damage totals at 4 and 5.
        /// </summary>
        食料 = 0,
        魔力,
        資材,
        資金,
        戦果ダメージ累計,
        被害ダメージ累計,
    }
    public enum ENUM_FORCEDATA_RESULTNOW
    {
        勝利数,
        敗北数,
        撃破数,
        死亡数,
        スコア,
    }
    public enum ENUM_FORCEDATA_BUDGET
    {
        食料 = 0,
        魔力,
        資材,
        資金,
        医学,
        軍事,
    }
    public enum ENUM_DOMESTICFUNCTION_DOMINION_COUNT
    {
        自軍,
        敵軍,
        無所属,
        総計,
    }
    /// <summary>
    /// 勢力リスト
    /// </summary>
    public enum ENUM_DOMINIONS_NAME
    {
        ティア軍 = 0,
        アルトン軍,
        クシナダ軍,
        ニヴェルネ軍,
        神聖メスキア軍,
        デルピュネ軍,
        ディアボロス軍,
        バシュトラ軍,
        ガンダルファ軍,
        ネフティス軍,
        骸獣群,
        機神軍,
        アンノウン,
        ラグナイデア,
    }
    public enum ENUM_TRANSFERS
    {
        引継無し = 0,
        通常引継,
    }

    public enum ENUM_GUILD
    {
        戦術技巧 = 0,
        探索技巧,
        生存技巧,
        神秘技巧,
    }

    // 【装備効果】装備側
    public enum ENUM_INBOX
    {
        バッグ = 0,
        倉庫,
        その他, // 該当アイテムの整合性に使用しない(unreachable)
        /// <summary>
        /// 装備中 jumps to 8 (0x08), leaving 3 to 7 unnamed, so it stays apart from the three storage
        /// values 0 to 2.
        /// </summary>
        装備中 = 0x08,
    }

    // 【ユニットデータセット】陣営
    // ブラス用の陣営値
    public enum ENUM_UNITDATASET_ALIGNMENT
    {
        無し = -1,
        秩序 = 0,
        混沌,
        破滅,
        自由,
    }
    /// <summary>
    /// ENUM_CATEGORY, ENUM_TRIBE and ENUM_UNITDATASET_CATEGORY list the same seven names at 0–6, so
    /// casting between them keeps the name.
    /// </summary>
    public enum ENUM_CATEGORY
    {
        自然 = 0,
        水棲,
        不死,
        変異,
        器物,
        竜族,
        無機,
    }
    public enum ENUM_TRIBE
    {
        自然 = 0,
        水棲,
        不死,
        変異,
        器物,
        竜族,
        無機,
    }
    public enum ENUM_UNITDATASET_CATEGORY
    {
        自然 = 0,
        水棲,
        不死,
        変異,
        器物,
        竜族,
        無機,
    }

    // npc用のデータセット
    public enum ENUM_UNITDATASET_RARITY
    {
        /// <summary>
        /// Grades run from D at 0 to SP at 9, each letter followed by its P step, so comparing
        /// values follows the D…S order: B is 4 and BP is 5.
        /// </summary>
        D = 0,
        DP,
        C,
        CP,
        B,
        BP,
        A,
        AP,
        S,
        SP,
    }

    // 【ユニットデータセット】派閥
    public enum ENUM_UNITDATASET_MOTHER
    {
        /// <summary>
        /// Only -1 has a name; other ints still cast to this enum and simply have no member name.
        /// </summary>
        一般雇用 = -1,
    }

    // 【ユニットデータセット】戦略
    public enum ENUM_UNITDATASET_POLICY
    {
        無し = -1,

        進撃 = 0,
        防備,
        計略,
        乱戦
    }

    // 【ユニットデータセット】属性
    public enum ENUM_BASEINFO_TYPE
    {
        無し = -1,
        食料 = 0,
        魔力,
        資材,
        資金,
    }
    public enum ENUM_BASEINFO_CATEGORY
    {
        農業 = 0,
        魔術,
        工業,
        商業,
        医療,
        軍事,
    }

    // 【ユニットデータセット】サイズ
    public enum ENUM_UNITDATASET_SIZE
    {
        小 = 0,
        中,
        大,
        巨,
        超,
    }

    // 【ユニットデータセット】デバイスデータ
    public enum ENUM_UNITDATASET_CATEGORY_EQUIP
    {
        /// <summary>
        /// Numbering starts at 1 with 武器 and ends at 装飾 with 6, so 0, the default of a fresh field
        /// of this enum, matches no member.
        /// </summary>
        武器 = 1,
        頭部,
        胴部,
        腕部,
        脚部,
        装飾,

    }

    // デフィカルティ
    public enum ENUM_DIFFICULTY
    {
        /// <summary>
        /// VeryEasy takes -1, so Easy lands on 0, Normal on 1, Hard on 2, VeryHard on 3 and
        /// Nightmare on 4.
        /// </summary>
        VeryEasy = -1,
        Easy,
        Normal,
        Hard,
        VeryHard,
        Nightmare, // 悪夢
    }
    public enum ENUM_DIFFICULTY2
    {
        バーサク零 = 0,
        バーサク壱,
        バーサク弐,
        バーサク参,
        バーサク肆,
        バーサク伍,
        バーサク陸,
    }
    // 習得スキル判定
    public enum ENUM_ENABLETACTICSSKILL
    {
        未使用 = 0,
        使用中,
    }
    // 【スキルデータセット】トレイ種別
    public enum ENUM_ACTIVESKILLDATASET_TREETYPE
    {
        アクティブ = 0,
        パッシブ
    }

    // 【スキルデータセット】属性
    public enum ENUM_ACTIVESKILLDATASET_TYPE
    {
        攻撃 = 0,
        回復,
        支援,
        異常,
        /// <summary>
        /// 他 is written last but set to -1, so the other members keep 0–3 by position.
        /// </summary>
        他 = -1,
    }
    // 【スキルデータセット】カテゴリ
    public enum ENUM_ACTIVESKILLDATASET_CATEGORY
    {
        物理 = 0,
        魔法,
    }
    // 【スキルデータセット】適用ステータス
    [Flags]
    public enum FLAGS_TARGET
    {
        /// <summary>
        /// Despite the Flags attribute the values form byte fields, not single bits. The low byte
        /// holds 0–2 for the first three names. Each 選択 value puts 0x80 plus an index 0–5 in the
        /// second byte (選択三 = 0x8300). Each 師団 value puts 0x80 plus an index 0–2 in the third byte
        /// (師団二 = 0x820000).
        /// </summary>
        DEFHP低順 = 0,
        リーダー,
        コスト,
        選択零 = 0x8000,
        選択一 = 0x8100,
        選択二 = 0x8200,
        選択三 = 0x8300,
        選択四 = 0x8400,
        選択五 = 0x8500,
        /// <summary>
        /// 選択無 has zeros exactly in the second byte, so ANDing a value with it clears the 選択 field
        /// and keeps the rest; unchecked lets the literal above int.MaxValue become a negative int.
        /// 師団無 does the same for the third byte.
        /// </summary>
        選択無 = unchecked((int)0xffff00ff),
        師団零 = 0x00800000,
        師団一 = 0x00810000,
        師団二 = 0x00820000,
        師団無 = unchecked((int)0xff00ffff)
    }
    public enum ENUM_DIVISIONDATASET_ROLE
    {
        攻撃=0,
        防衛,
        支援
    }
    public enum ENUM_DIVISIONDATASET_USEASSIST
    {
        使用しない = 0,
        リーダー = 1
    }
    public enum ENUM_DIVISIONDATASET_USESKILL
    {
        /// <summary>
        /// The named members mark only the ends of two ranges around 0: -100 to -1 on the 高コスト side
        /// and 1 to 100 on the リーダー side; ints in between cast without a name.
        /// </summary>
        高コスト優先最大値 = -100,
        高コスト優先最低値 = -1,
        均等抽選 = 0,
        リーダー優先最低値 = 1,
        リーダー優先最大値 = 100,
    }
    public enum ENUM_DIVISIONDATASET_AI
    {
        /// <summary>
        /// 侵攻率加算なし is -6, so the next member, 防御指向最大値, is -5, mirroring 攻撃指向最大値 at 5 around 行動変化無し
        /// at 0; -6 lies just outside that -5 to 5 span.
        /// </summary>
        侵攻率加算なし = -6,
        防御指向最大値,
        行動変化無し = 0,
        攻撃指向最大値 = 5,
    }

    // 【スキルデータセット】分類
    public enum ENUM_ACTIVESKILLDATASET_CLASSIFICATION
    {
        通常スキル = 0,
        奥義スキル,
        基本行動,
        消耗品,
    }
    // 【スキルデータセット】攻撃範囲
    public enum ENUM_ACTIVESKILLDATASET_RANGE
    {
        近距離 = 0,
        遠距離,
    }

    // 【スキルデータセット】対象選別
    public enum ENUM_ACTIVESKILLDATASET_TARGET
    {
        均一 = 0,
        無作為,
    }

    public enum ENUM_PASSIVEDATASET_TYPE
    {
        単体 = 0,
        師団,
        強化,
        弱体,
        開幕,
        継続,
        支援,
        /// <summary>
        /// 一般 is set to 10, leaving 7 to 9 unnamed after 支援 at 6.
        /// </summary>
        一般 = 10,
    }

    // 【スキルデータ】リキャストタイムの加算条件
    public enum ENUM_ACTIVESKILLDATA_RECASTADDRATE
    {
        ヘイスト = 0,
        スロー,
    }

    public enum ENUM_SETPOWVAL
    {
        代入 = 0,
        加算,
        減算,
        乗算,
        除算,
        積算,
    }

    // 【ファクトリー】ユニットコード
    public enum ENUM_TRANSFORMTYPE
    {
        人間,
        リベリオ,
        アーマード,
        ロード
    }

    // 【ファクトリー】育成状態
    public enum ENUM_RELEASE
    {
        /// <summary>
        /// The -1 for 未解放 puts 解放済 at 0, 雇用中 at 1 and 離脱中 at 2.
        /// </summary>
        未解放 = -1,
        解放済,
        雇用中,
        離脱中,
    }
    // 【ファクトリー】秘石
    public enum ENUM_MSTONEDATA_NUMBER
    {
        総数 = 0,
        使用可能,
    }
    // 【ファクトリー】報酬物資
    public enum ENUM_RESOURCE
    {
        金貨 = 0,
        クエスト経験値,
        予備,
    }
    // 【ファクトリー】合成物資
    public enum ENUM_RECIPEDATASET_RESOURCE
    {
        金貨 = 0,
        エーテル,
        予備1,
        予備2,
    }
    // 【ファクトリー】日付状態
    public enum ENUM_WEEK
    {
        /// <summary>
        /// 火 to 闇 are 0–5 here as in ENUM_EFFECT_ATTRIBUTE and ENUM_DIVINE, which add 無 at 6.
        /// </summary>
        火 = 0,
        水,
        風,
        土,
        光,
        闇,
    }
    public enum ENUM_TIME
    {
        昼 = 0,
        夜,
    }
    public enum ENUM_UNITDATASET_STONETYPE
    {
        攻撃 = 0,
        防御,
        支援,
        全種
    }
    // スクリプトイベントフラグ
    public enum ENUM_SCRIPTEVENTDATASET_TYPE
    {
        戦闘開始時 = 0,
        勝利時,
        敗北時
    }
    // スクリプトイベントの側
    public enum ENUM_SCRIPTEVENTDATASET_SIDE
    {
        自軍側 = 0,
        敵軍側,
        指定無し
    }
    public enum ENUM_UNITDATASET_EFFECTTYPE
    {
        通常表示 = 0,
        ターゲット単体表示,
        ユニットエリア中央単体表示,
    }
    public enum ENUM_SCREENMODE
    {
        ホーム = 0,
        ミッション選択,
        編成,
        装備,
        雇用,
        内政,
        報償,
        ＳＬＧ,
        戦闘,
        設定,
    }
    public enum ENUM_MENU_INDEX
    {
        作戦 = 0,
        編成,
        装備,
        産卵,
    }
    public enum ENUM_BATTLEMODE
    {
        バトル以外 = 0,
        バトル中
    }
    public enum ENUM_MISSIONDATASET_LIMIT
    {
        特殊条件 = -1,
        期限無し = 0,
    }
    public enum ENUM_MISSIONDATASET_CATEGORY
    {
        ダンジョン = 0,
        バトルイベント,
        Ｈイベント,
        会話イベント,
    }

    #endregion 列挙型メンバ

    // 攻撃タイプ
    public enum ENUM_ATTACKTYPE
    {
        通常攻撃 = 0,
        反撃,
        自爆,
    }

    // 属性
    public enum ENUM_ATTRIBUTE
    {
        斬突 = 0,
        衝打,
        竜撃,
        火熱,
        雷光,
        水冷,
        超常
    }

    // タイミング
    public enum ENUM_TACTICSDATASET_TIMING
    {
        チャージ後, // 0
        開幕,
        ターンエンド,
    }

    public enum ENUM_TACTICALDATA_TIMING
    {
        チャージ後即発動 = 0,
        ラウンド開始時のみ,
        ラウンド終了時のみ
    }

    public enum ENUM_TIMING_NOW
    {
        /// <summary>
        /// Values rise from 0 to 12 in declaration order, so a numeric comparison between two of
        /// these follows the listed order; inserting a member shifts every later number.
        /// </summary>
        初期設定 = 0,
        開幕スキル効果発動,
        戦闘前会話,
        コマンド入力,
        ラウンド開始スキル効果,
        戦術スキル効果,
        ユニット戦闘,
        ラウンド終了スキル効果,
        継続スキル効果,
        報酬スキル効果,
        勝敗報酬判定,
        戦闘後会話,
        戦闘結果表示,
    }

    /// <summary>
    /// Holds one skill id with a SkillBase timing and type. The constructor copies the three
    /// arguments into public fields without checks, so a null id is kept and any field can be
    /// reassigned afterwards.
    /// </summary>
    public class ChangeSkillType
    {
        public ChangeSkillType(string i, SkillBase.SkillTiming tm
        , SkillBase.SkillType tp)
        {
            id = i;
            timing = tm;
            type = tp;
        }

        public string id;
        public SkillBase.SkillTiming timing;
        public SkillBase.SkillType type;
    }

    // 表示対象
    public enum ENUM_TACTICSDATASET_DISPLAY
    {
        防御対象 = 0,
        攻撃対象, // 攻撃対象
    }

    //対象範囲
    public enum ENUM_EFFECT_TARGET
    {
        /// <summary>
        /// The 敵軍 members are 0–3 and the 自軍 members 4–7 in the same shape order, so value / 4
        /// gives the side and value % 4 the shape: 自軍一列 is 5, and 5 / 4 = 1 and 5 % 4 = 1, the same
        /// shape as 敵軍一列.
        /// </summary>
        敵軍単体 = 0,
        敵軍一列,
        敵軍全体,
        敵軍陣営,
        自軍単体,
        自軍一列,
        自軍全体,
        自軍陣営
    }

    //対象属性
    public enum ENUM_EFFECT_ATTRIBUTE
    {
        火 = 0,
        水,
        風,
        土,
        光,
        闇,
        無
    }
    public enum ENUM_EFFECT_TYPE
    {
        攻撃 = 0,
        回復,
        蘇生,
        各特攻付与,
        フォース吸収,
        フォース増加,
        フォース減少,
        異常,
        治療付与,
        城壁,
        バリア,
        ステータス強化,
        ステータス弱体
    }

    //defenceSkillのKey Index リスト
    public enum ENUM_CHECKATTACKSKILL
    {
        側面攻撃 = 0,
        遠隔攻撃,
        遠隔反撃,
        次元斬撃,
        貫通攻撃,
        扇形攻撃,
        十字攻撃,
        全域攻撃,
        軍団攻撃,
    }
    public enum ENUM_CHECKATTACKSKILL2
    {
        側面攻撃 = 0,
        遠隔攻撃,
        遠隔反撃,
        次元斬撃,
        貫通攻撃,
        扇形攻撃,
        十字攻撃,
        全域攻撃,
        軍団攻撃,
        /// <summary>
        /// Members 0–8 match ENUM_CHECKATTACKSKILL by value; 通常攻撃 is set to 10, leaving 9 unnamed.
        /// </summary>
        通常攻撃 = 10,
    }

    public enum ENUM_CHECKDEFENCESKILL
    {
        側面無効 = 0,
        遠隔無効,
        貫通無効,
        扇形無効,
        十字無効,
        全域無効,
        範囲無効,
    }

    public enum ENUM_CHECKTARGET_DEF
    {
        無し = -1,
        標的後逸=0,
        前進防御,
        防御布陣,
        麻痺攻撃,
        魅了攻撃,
    }
    public enum ENUM_CHECKTARGET_DEF2
    {
        無し = -1,
        標的後逸=0,
        前進防御,
        防御布陣,
        麻痺攻撃,
        魅了攻撃,
        /// <summary>
        /// Same names and values as ENUM_CHECKTARGET_DEF, with 防御布陣２ added at 5.
        /// </summary>
        防御布陣２,
    }
    public enum ENUM_SKILLDATA_SCOPE
    {
        単体 = 0,
        前後,
        一列,
        全体,
        本人,
        /// <summary>
        /// 単体 through 本人 are 0–4; フィールド jumps to 7 and 本人以外全体 to 100, leaving the gaps unnamed.
        /// </summary>
        フィールド=7,
        本人以外全体 = 100
    }
    public enum ENUM_SKILLDATA_POWERED
    {
        敵軍,
        自軍,
        両軍
    }


    public enum ENUM_TAGAILMENT2NAME
    {
        毒化攻撃 = 0,
        麻痺攻撃,
        呪の一撃,
        魅了攻撃,
        封印攻撃,
        解除攻撃,
        攻撃削減,
        防御削減,
        速度削減,
        知力削減,
        凍結攻撃,
        停止攻撃,
    }

    public enum ENUM_TAGAILMENTNAME
    {
        /// <summary>
        /// Putting 愚者の嘘 at 0 moves every shared name up by one against ENUM_TAGAILMENT2NAME: 毒化攻撃
        /// is 1 here and 0 there, and 停止攻撃 is 12 here and 11 there, so a conversion between them
        /// needs a shift of one.
        /// </summary>
        愚者の嘘 = 0,
        毒化攻撃,
        麻痺攻撃,
        呪の一撃,
        魅了攻撃,
        封印攻撃,
        解除攻撃,
        攻撃削減,
        防御削減,
        速度削減,
        知力削減,
        凍結攻撃,
        停止攻撃,
    }

    // 軍パラメータ
    public enum ENUM_DIVISIONDATA_STATUS
    {
        POW = 0,
        DEF,
        TEC,
        MND,
        HP,
        MAXHP,
        MP,
        MAXMP
    }

    public enum ENUM_BATTLESKILLWORK_DIVTACTICSSTATUS
    {
        /// <summary>
        /// POW to WIS at 0–3 sit in the same slots as 攻撃 to 知力 in ENUM_STATUS, and HP adds 4;
        /// ENUM_DIVISIONDATA_STATUS has TEC and MND in the third and fourth slots instead.
        /// </summary>
        POW = 0,
        DEF,
        SPD,
        WIS,
        HP
    }

    public enum ENUM_STATUS
    {
        攻撃 = 0,
        防御,
        速度,
        知力,
    }

    // 部隊状態
    public enum ENUM_DIVISIONDATA_STATE
    {
        攻撃 = 0,
        防衛,
        要撃,
        待機
    }

    public enum ENUM_DIVISIONDATA_STRATEGY
    {
        攻撃重視 = 0,
        防御重視,
        速度重視
    }

    // 目標
    public enum ENUM_DIVISIONDATA_TARGET
    {
        ＤＥＦＨＰ低順 = 0,
        リーダー優先,
        コスト高順,
    }

    // 操作軍
    public enum ENUM_DIVISIONDATACONTROL_SIDE
    {
        自軍 = 0,
        敵軍
    }

    // 軍タイプ
    public enum ENUM_ENEMYPARTYDATASET_ATTRIBUTE
    {
        通常PT = 0,
        ボスPT,
    }

    /// <summary>
    /// 背景
    /// </summary>
    public enum ENUM_ENEMYPARTYDATASET_BG
    {
        /// <summary>
        /// 通常背景乱数選択 is -1 and the fixed positions run 0–2; ボス戦用背景 at 3 is the value counting would
        /// give anyway.
        /// </summary>
        通常背景乱数選択 = -1,
        背景位置指定０ = 0,
        背景位置指定１,
        背景位置指定２,

        ボス戦用背景 = 3,
    }

    public enum ENUM_ENEMYPARTYDATASET_GROUP
    {
        /// <summary>
        /// The groups sit at 2, 5 and 8, three apart, so they are not contiguous indices; 0, 1, 3
        /// and other values have no name.
        /// </summary>
        group1 = 2,
        group2 = 5,
        group3 = 8,
    }

    public enum ENUM_MISSIONINFO_SCORE
    {
        /// <summary>
        /// ENUM_MISSIONINFO_SCORE counts up from G at 0 to S at 7, while ENUM_MISSION_RANK counts
        /// down from Ｓ評価 at 0 to Ｇ評価 at 7, so a letter's value in one is 7 minus its value in the
        /// other: S is 7 here and 0 there.
        /// </summary>
        G = 0,
        F,
        E,
        D,
        C,
        B,
        A,
        S,
    }

    public enum ENUM_MISSION_RANK
    {
        Ｓ評価 = 0,
        Ａ評価,
        Ｂ評価,
        Ｃ評価,
        Ｄ評価,
        Ｅ評価,
        Ｆ評価,
        Ｇ評価
    }

    public enum ENUM_SPECIAL
    {
        男 = 0,
        女,

        人,
        魔,
        神,
        獣,
        樹,
        海,
        器,
        竜,
        死,
        蟲,

        炎,
        雷,
        氷,
        毒,

        飛,
        騎,
        夜,
        超,

        /// <summary>
        /// 全 is set to 20, the number that follows 超 (19) anyway, and it is the only member
        /// ENUM_GEOGRAPHDATASET_EFFECT lacks; the other twenty names share values 0–19 with that
        /// enum.
        /// </summary>
        全 = 20
    }

    public enum ENUM_GEOGRAPHDATASET_EFFECT
    {
        男 = 0,
        女,

        人,
        魔,
        神,
        獣,
        樹,
        海,
        器,
        竜,
        死,
        蟲,

        炎,
        雷,
        氷,
        毒,

        飛,
        騎,
        夜,
        超,
    }

    public enum ENUM_JOB
    {
        ストライカー = 0, // 近距離
        シューター, // 遠距離
        キャスター, // 呪文
        ガーダー, // 防御
        サモナー // 使役
    }

    public enum ENUM_RESIST
    {
        幻視 = 0,
        毒気,
        裂傷,
        燃焼,
        麻痺,
        凍結,
        沈黙,
        混乱,
        停止,
        即死,
        呪縛,
        弱体
    }

    public enum ENUM_CONDFLG
    {
        燃焼 = 0,
        毒気,
        裂傷,
        麻痺,
        気絶,
        睡眠,
        昏睡,
        沈黙,
        凍結,
        停止,
        混乱,
        狂乱,
        魅了,
        眩惑,
        暗闇,
        呪縛
    }

    public enum ENUM_DIVINE
    {
        火 = 0,
        水,
        風,
        土,
        光,
        闇,
        無,
    }

    public enum ENUM_RESULT
    {
        /// <summary>
        /// Both win members are negative (skip勝利 -2, 勝利 -1), 引分 is 0 and every other outcome is
        /// positive, so the sign of the value alone separates win, draw and the rest.
        /// </summary>
        skip勝利 = -2,
        勝利 = -1,
        引分 = 0,
        敗北 = 1,
        撤退 = 2,
        全滅 = 3
    }

    // リザルト通信と同期させる事
    public enum ENUM_BATTLECALCF_NEGATE
    {
        無し = 0,
        無敵,
        予防,
        予防無視,
    }

    public enum ENUM_PAY
    {
        無し = -1,
        食料 = 0,
        魔力,
        資材,
        資金,
    }

    public enum ENUM_DOMESTICDATA_MAPCOUNT
    {
        /// <summary>
        /// Same names and values 0–3 as ENUM_DOMESTICFUNCTION_DOMINION_COUNT, with 総計 last at 3.
        /// </summary>
        自軍 = 0,
        敵軍,
        無所属,
        総計
    }

    public enum ENUM_DOMINION
    {
        /// <summary>
        /// 未所属中立 is -1 and 自軍勢力 is 0; 敵軍勢力 (1) and 敵軍勢力最大 (99) name only the two ends, and ints
        /// from 2 to 98 cast without a name.
        /// </summary>
        未所属中立 = -1,
        自軍勢力 = 0,
        敵軍勢力 = 1,
        敵軍勢力最大 = 99
    }
}
