/*
 * Holds a save's progress state and its owned-item list. GameData keeps its values in DataMember
 * fields, and each matching property repairs its field on read: numbers are clamped into
 * DataSetDef ranges, lists pass through DataSetDef.SetList, and null strings or objects are
 * replaced. Because GameData.Set and PhaseData.Set copy through these getters, a copy comes out
 * normalized. PhaseData works out its base count from the difficulty of the globally saved game.
 * ItemDataControl builds lookup dictionaries in UpdateActiveDic, and that call must run before
 * GetItem, GetItemUDS or the value recalculations read them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace DataSet
{
    using static DataSetDef;

    /// <summary>
    /// ゲームデータ
    /// </summary>
    [DataContract()]
    public class GameData : DataSetBase
    {
        /// <summary>
        /// Only these DataMember fields are serialized. The properties below are IgnoreDataMember,
        /// so their clamping happens when code reads them, not during deserialization.
        /// </summary>
        [DataMember()] protected int _difficulty;		// 現在の難易度
        [DataMember()] protected int _difficulty2;		// 現在の難易度詳細
        [DataMember()] protected int _gameMode;         // ゲームモード
        [DataMember()] protected bool _tutorial;		// チュートリアルをプレイしているかどうか	// true:している
        [DataMember()] protected int _transfers;		// 移籍係数
        [DataMember()] protected List<int> _bonus;      // (使用不可⇒_resouceで管理してるぽ)ボーナス 0:勲章 1:基幹 2:真理 3:虚無
        /// <summary>
        /// Read through the resource property, this list first passes through SetList with
        /// GAMEDATA_RESOURCE and MIN_GAMEDATA_RESOURCE. Each element is then clamped in place to
        /// the resource range.
        /// </summary>
        [DataMember()] protected List<int> _resource;   // リソース 0:Medal 1:Kernel 2:Gnosis 3:Ziz
        [DataMember()] protected int _TotalTurn;        // 全体経過ターン数
        [DataMember()] protected int _QuestTurn;        // クエスト開始から経過したターン数

        /// <summary>
        /// The startTime getter clamps only entries 0 and 1: entry 0 to the week range and entry 1
        /// to the time range. SetTime passes this list to weekTime.
        /// </summary>
        [DataMember()] protected List<int> _startTime;	// 開始済み探索時間(WEEK 0:day / 1:night) MIN_WEEK MAX_WEEK MIN_TIME MAX_TIME
        [DataMember()] protected WeekTime _weekTime;	// 探索のためのタイムスタンプクラス
        [DataMember()] protected PhaseData _phase;		// フェーズデータ

        // ミッションリストの次章に進めるデータ
        [DataMember()] protected int _chapter;			// 現在プレイ中の章(1～)	// MIN_CHAPTER MAX_CHAPTER
        [DataMember()] protected string _title;			// 現在プレイ中の章のタイトル
        [DataMember()] protected MissionDataSet _questData;     // 現在プレイ中の章データ
        [DataMember()] protected int _stage;            // 進行可能なステージ(初期1) 難易度によって解放(3～5)
        [DataMember()] protected string _quest;			// 現在プレイ中のミッションのページ名
        [DataMember()] protected int _advance;			// 現在プレイ中または次にプレイできるミッションのNo	// MIN_ADVANCE MAX_ADVANCE
        [DataMember()] protected string _storyLog;      // 最終プレイファイルのページ名
        [DataMember()] protected int _screenMode;		// 画面モード	// MIN_SCREENMODE=0: デスクトップ MAX_SCREENMODE=4: ギルド
        [DataMember()] protected int _questClear;		// 当該章クリアフラグ
        [DataMember()] protected int _law;				// 蜜蜂によるエネルギー供給
        [DataMember()] protected int _chaos;			// 蟲の破壊
        [DataMember()] protected int _ruin;				// 蟲の無力化
        [DataMember()] protected int _moved;			// 蟲の移動
        [DataMember()] protected int _guildExp;         // ギルド入りランク
        [DataMember()] protected int _guildPoint;       // ギルドポイント
        [DataMember()] protected List<int> _guild;      // ギルドクエストの状態
        [DataMember()] protected int _route;			// 選択ルート
        [DataMember()] protected int _clear;            // プレイ中or最終クリアタイプ
        [DataMember()] protected int _gameOver;         // GameOver(0:通常 1:警告画面の名前入力フェイズへ)
        [DataMember()] protected bool _half;            // 同一スクリプト・メッセージにつき前半部が使用されたか

        [DataMember()] protected string _file;          // シナリオファイル名
        [DataMember()] protected List<string> _bgm;     // BGM 0:前回演奏 1:演奏中
        [DataMember()] protected List<string> _message; // ダメージ表示
        [DataMember()] protected List<bool> _scripts;   // 条件判定

        // 再戦用データ
        [DataMember()] protected bool _weakening;		// 敵が弱体化しているかどうか
        [DataMember()] protected bool _fix;				// 固定データのバトルかどうか
        // プレイ中データと同ルートから1つ進んだデータと重複禁止
        [DataMember()] protected int _battleMode;       // 戦闘データの種別     //_battleData未使用
        [DataMember()] protected BattleDataControl _battleData;

        #region アクセサ
        /// <summary>
        /// Each clamped int property uses this pattern. Min(MAX, Max(MIN, field)) returns the
        /// bounded value and also writes it back to the field, so a stored value below
        /// MIN_DIFFICULTY reads as MIN_DIFFICULTY from then on. Setters store values unchecked, so
        /// an out-of-range value stays in the field until the next read.
        /// </summary>
        [IgnoreDataMember()]
        public int difficulty { get { return _difficulty = System.Math.Min(MAX_DIFFICULTY, System.Math.Max(MIN_DIFFICULTY, _difficulty)); } set { _difficulty = value; } }
        [IgnoreDataMember()]
        public int difficulty2 { get { return _difficulty2 = System.Math.Min(MAX_DIFFICULTY2, System.Math.Max(MIN_DIFFICULTY2, _difficulty2)); } set { _difficulty2 = value; } }
        [IgnoreDataMember()]
        public int gameMode { get { return _gameMode = System.Math.Min(MAX_GAMEMODE, System.Math.Max(MIN_GAMEMODE, _gameMode)); } set { _gameMode = value; } }
        [IgnoreDataMember()]
        public bool tutorial { get { return _tutorial; } set { _tutorial = value; } }
        [IgnoreDataMember()]
        public int transfers { get { return _transfers = System.Math.Min(MAX_TRANSFERS, System.Math.Max(MIN_TRANSFERS, _transfers)); } set { _transfers = value; } }
        [IgnoreDataMember()]
        public List<int> bonus { get { return _bonus = DataSetDef.SetList(_bonus, GAMEDATA_BONUS, 0); } set { _bonus = value; } }
        /// <summary>
        /// The getter returns the stored List instance itself. Changes made through it, as in
        /// SetResouce and AddResouce, go straight into the field and are clamped on the following
        /// read.
        /// </summary>
        [IgnoreDataMember()]
        public List<int> resource
        {
            get
            {
                _resource = DataSetDef.SetList(_resource, GAMEDATA_RESOURCE, MIN_GAMEDATA_RESOURCE);
                for (int i = 0; i < _resource.Count; i++)
                    _resource[i] = System.Math.Min(MAX_GAMEDATA_RESOURCE, System.Math.Max(MIN_GAMEDATA_RESOURCE, _resource[i]));
                return _resource;
            }
            set { _resource = value; }
        }
        [IgnoreDataMember()]
        public int TotalTurn { get { return _TotalTurn = System.Math.Min(MAX_TURN, System.Math.Max(MIN_TURN, _TotalTurn)); } set { _TotalTurn = value; } }
        [IgnoreDataMember()]
        public int QuestTurn { get { return _QuestTurn = System.Math.Min(MAX_TURN, System.Math.Max(MIN_TURN, _QuestTurn)); } set { _QuestTurn = value; } }

        /// <summary>
        /// Entries 0 and 1 are indexed directly, so the list that SetList returns must hold at
        /// least two elements or the indexer throws.
        /// </summary>
        [IgnoreDataMember()]
        public List<int> startTime
        {
            get
            {
                _startTime = DataSetDef.SetList(_startTime, GAMEDATA_STARTTIME, 0);
                _startTime[0] = System.Math.Min(MAX_WEEK, System.Math.Max(MIN_WEEK, _startTime[0]));
                _startTime[1] = System.Math.Min(MAX_TIME, System.Math.Max(MIN_TIME, _startTime[1]));
                return _startTime;
            }
            set { _startTime = value; }
        }

        /// <summary>
        /// Reference members are created when null, for example after deserialization leaves them
        /// unset or after null is assigned. The new object is stored, so later reads return the
        /// same instance.
        /// </summary>
        [IgnoreDataMember()]
        public WeekTime weekTime { get { return _weekTime = _weekTime ?? new WeekTime(); } set { _weekTime = value; } }
        [IgnoreDataMember()]
        public PhaseData phase { get { return _phase = _phase ?? new PhaseData(); } set { _phase = value; } }

        // ミッションリストの次章に進めるデータ
        [IgnoreDataMember()]
        public int chapter { get { return _chapter = System.Math.Min(MAX_CHAPTER, System.Math.Max(MIN_CHAPTER, _chapter)); } set { _chapter = value; } }
        /// <summary>
        /// When the field is null, title, quest and file read as the NULL constant and store it, so
        /// they are not returned as null references.
        /// </summary>
        [IgnoreDataMember()] public string title { get { return _title = _title ?? NULL; } set { _title = value; } }
        [IgnoreDataMember()] public MissionDataSet questData { get { return _questData = _questData ?? new MissionDataSet(); } set { _questData = value; } }
        [IgnoreDataMember()]
        public int stage { get { return _stage = System.Math.Min(MAX_STAGE, System.Math.Max(MIN_STAGE, _stage)); } set { _stage = value; } }
        [IgnoreDataMember()] public string quest { get { return _quest = _quest ?? NULL; } set { _quest = value; } }
        [IgnoreDataMember()]
        public int advance { get { return _advance = System.Math.Min(MAX_ADVANCE, System.Math.Max(MIN_ADVANCE, _advance)); } set { _advance = value; } }
        /// <summary>
        /// storyLog has no fallback, unlike title and quest, so a null assigned here is returned as
        /// null.
        /// </summary>
        [IgnoreDataMember()] public string storyLog { get { return _storyLog; } set { _storyLog = value; } }
        [IgnoreDataMember()]
        public int screenMode { get { return _screenMode = System.Math.Min(MAX_SCREENMODE, System.Math.Max(MIN_SCREENMODE, _screenMode)); } set { _screenMode = value; } }
        [IgnoreDataMember()]
        public int questClear { get { return _questClear = System.Math.Min(MAX_MISSIONCLEAR, System.Math.Max(MIN_MISSIONCLEAR, _questClear)); } set { _questClear = value; } }
        [IgnoreDataMember()]
        public int law { get { return _law = System.Math.Min(MAX_LAW, System.Math.Max(MIN_LAW, _law)); } set { _law = value; } }
        [IgnoreDataMember()]
        public int chaos { get { return _chaos = System.Math.Min(MAX_CHAOS, System.Math.Max(MIN_CHAOS, _chaos)); } set { _chaos = value; } }
        /// <summary>
        /// ruin and moved use the MIN_CHAOS/MAX_CHAOS bounds, the same range as chaos.
        /// </summary>
        [IgnoreDataMember()]
        public int ruin { get { return _ruin = System.Math.Min(MAX_CHAOS, System.Math.Max(MIN_CHAOS, _ruin)); } set { _ruin = value; } }
        [IgnoreDataMember()]
        public int moved { get { return _moved = System.Math.Min(MAX_CHAOS, System.Math.Max(MIN_CHAOS, _moved)); } set { _moved = value; } }
        [IgnoreDataMember()]
        public int guildExp { get { return _guildExp = System.Math.Min(MAX_GUILDEXP, System.Math.Max(MIN_GUILDEXP, _guildExp)); } set { _guildExp = value; } }
        [IgnoreDataMember()]
        public int guildPoint { get { return _guildPoint = System.Math.Min(MAX_GUILDPOINT, System.Math.Max(MIN_GUILDPOINT, _guildPoint)); } set { _guildPoint = value; } }
        /// <summary>
        /// Follows the resource scheme. The list passes through SetList with MIN_GUILD as the fill
        /// value, and each element is clamped in place to the guild range.
        /// </summary>
        [IgnoreDataMember()]
        public List<int> guild
        {
            get
            {
                _guild = DataSetDef.SetList(_guild, GAMEDATA_GUILD, MIN_GUILD);
                for (int i = 0; i < _guild.Count; i++)
                    _guild[i] = System.Math.Min(MAX_GUILD, System.Math.Max(MIN_GUILD, _guild[i]));
                return _guild;
            }
            set { _guild = value; }
        }
        [IgnoreDataMember()]
        public int route { get { return _route = System.Math.Min(MAX_ROUTE, System.Math.Max(MIN_ROUTE, _route)); } set { _route = value; } }
        [IgnoreDataMember()]
        public int clear { get { return _clear = System.Math.Min(MAX_CLEAR, System.Math.Max(MIN_CLEAR, _clear)); } set { _clear = value; } }
        [IgnoreDataMember()]
        public int gameOver { get { return _gameOver = System.Math.Min(MAX_GAMEOVER, System.Math.Max(MIN_GAMEOVER, _gameOver)); } set { _gameOver = value; } }
        [IgnoreDataMember()]
        public bool half { get { return _half; } set { _half = value; } }

        [IgnoreDataMember()]
        public string file { get { return _file = _file ?? NULL; } set { _file = value; } }
        /// <summary>
        /// bgm, message and scripts pass through SetList only; their element values are not
        /// checked.
        /// </summary>
        [IgnoreDataMember()]
        public List<string> bgm { get { return _bgm = DataSetDef.SetList(_bgm, GAMEDATA_BGM, NULL); } set { _bgm = value; } }
        [IgnoreDataMember()]
        public List<string> message { get { return _message = DataSetDef.SetList(_message, GAMEDATA_MESSAGE, NULL); } set { _message = value; } }
        [IgnoreDataMember()]
        public List<bool> scripts { get { return _scripts = DataSetDef.SetList(_scripts, GAMEDATA_SCRIPTS, false); } set { _scripts = value; } }

        // 再戦用データ
        [IgnoreDataMember()]
        public bool weakening { get { return _weakening; } set { _weakening = value; } }
        [IgnoreDataMember()]
        public bool fix { get { return _fix; } set { _fix = value; } }
        [IgnoreDataMember()]
        public int battleMode { get { return _battleMode; } set { _battleMode = value; } }

        /// <summary>
        /// Like weekTime and phase, battleData is created when null and kept for later reads.
        /// </summary>
        [IgnoreDataMember()]
        public BattleDataControl battleData { get { return _battleData = _battleData ?? new BattleDataControl(); } set { _battleData = value; } }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// A new instance starts with every member filled in. Numbers begin at their range minimum,
        /// except difficulty and difficulty2, which take their INIT_ constants. Lists and nested
        /// objects are built fresh.
        /// </summary>
        public GameData()
        {
            _difficulty = INIT_DIFFICULTY;
            _difficulty2 = INIT_DIFFICULTY2;
            _gameMode = MIN_GAMEMODE;
            _tutorial = false;
            _transfers = MIN_TRANSFERS;
            _bonus = DataSetDef.SetInitialize(GAMEDATA_BONUS, 0);
            _resource = DataSetDef.SetList(_resource, GAMEDATA_RESOURCE, 0);
            _TotalTurn = MIN_TURN;
            _QuestTurn = MIN_TURN;
            _startTime = DataSetDef.SetInitialize(GAMEDATA_STARTTIME, 0);
            _weekTime = new WeekTime();
            _phase = new PhaseData();
            _chapter = MIN_CHAPTER;
            _title = NULL;
            _questData = new MissionDataSet();
            _stage = MIN_STAGE;
            _quest = NULL;
            _advance = MIN_ADVANCE;
            // storyLog starts as the literal "start", not the NULL constant used by the other
            // strings.
            _storyLog = "start";
            _screenMode = MIN_SCREENMODE;
            _questClear = MIN_MISSIONCLEAR;
            _law = MIN_LAW;
            _chaos = MIN_CHAOS;
            _ruin = MIN_CHAOS;
            _moved = MIN_CHAOS;
            _guildExp = MIN_GUILDEXP;
            _guildPoint = MIN_GUILDPOINT;
            _guild = DataSetDef.SetInitialize(GAMEDATA_GUILD, MIN_GUILD);
            _route = MIN_ROUTE;
            _clear = MIN_CLEAR;
            _gameOver = MIN_GAMEOVER;
            _half = false;
            _file = NULL;
            _bgm = DataSetDef.SetInitialize(GAMEDATA_BGM, NULL);
            _message = DataSetDef.SetInitialize(GAMEDATA_MESSAGE, NULL);
            _scripts = DataSetDef.SetInitialize(GAMEDATA_SCRIPTS, false);
            _weakening = false;
            _fix = false;
            _battleMode = 0;
            _battleData = new BattleDataControl();
        }

        /// <summary>
        /// Delegates everything to Set and skips the default constructor's initialization, so Set
        /// must assign every field itself.
        /// </summary>
        public GameData(GameData dat)
        {
            Set(dat);
        }

        /// <summary>
        /// Reads scalars through dat's properties. The copy therefore gets clamped values, and
        /// dat's own fields are rewritten to those clamped values as a side effect. Lists pass
        /// through DataSetDef.ListCopy, and nested objects are rebuilt with their copy
        /// constructors. A null dat throws NullReferenceException on the first read.
        /// </summary>
        public void Set(GameData dat)
        {
            _difficulty = dat.difficulty;
            _difficulty2 = dat.difficulty2;
            _gameMode = dat.gameMode;
            _tutorial = dat.tutorial;
            _transfers = dat.transfers;
            _bonus = DataSetDef.ListCopy(dat.bonus);
            _resource = DataSetDef.ListCopy(dat.resource);
            _TotalTurn = dat.TotalTurn;
            _QuestTurn = dat.QuestTurn;
            _startTime = DataSetDef.ListCopy(dat.startTime);
            _weekTime = new WeekTime(dat.weekTime);
            _phase = new PhaseData(dat.phase);
            _chapter = dat.chapter;
            _title = dat.title;
            _questData = new MissionDataSet(dat.questData);
            _stage = dat.stage;
            _quest = dat.quest;
            _advance = dat.advance;
            _storyLog = dat.storyLog;
            _screenMode = dat.screenMode;
            _questClear = dat.questClear;
            _law = dat.law;
            _chaos = dat.chaos;
            _ruin = dat.ruin;
            _moved = dat.moved;
            _guildExp = dat.guildExp;
            _guildPoint = dat.guildPoint;
            // Unlike the other lists, guild is read from dat's field, not its property, so it is
            // neither passed through SetList nor clamped before the copy.
            _guild = DataSetDef.ListCopy(dat._guild);
            _route = dat.route;
            _clear = dat.clear;
            _gameOver = dat.gameOver;
            _half = dat.half;
            _file = dat.file;
            _bgm = DataSetDef.ListCopy(dat.bgm);
            _message = DataSetDef.ListCopy(dat.message);
            _scripts = DataSetDef.ListCopy(dat.scripts);
            _weakening = dat.weakening;
            _fix = dat.fix;
            _battleMode = dat.battleMode;
            _battleData = new BattleDataControl(dat.battleData);
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// Day and the three time properties forward to weekTime, which its getter creates if it is
        /// null.
        /// </summary>
        public bool Day { get { return weekTime.Day; } }
        [IgnoreDataMember()]
        public double[] GetTime { get { return weekTime.GetTime(); } }
        [IgnoreDataMember()]
        public string GetWeekS { get { return weekTime.GetWeekS; } }
        [IgnoreDataMember()]
        public string GetTimeS { get { return weekTime.GetTimeS; } }
        #endregion

        /// <summary>
        /// Reading startTime clamps its week and time entries first. The normalized list goes to
        /// WeekTime.SetTime, and its array is returned.
        /// </summary>
        public double[] SetTime()
        {
            return weekTime.SetTime(startTime);
        }

        /// <summary>
        /// Writes only when idx is in [0, GAMEDATA_RESOURCE) and val is positive; otherwise it
        /// changes nothing and returns 0. For example, SetResouce(1, 50) stores and returns 50,
        /// while SetResouce(1, 0) returns 0 and leaves entry 1 as it was. The value is stored
        /// unclamped and is bounded on the next read of resource.
        /// </summary>
        public int SetResouce(int idx, int val)
        {
            int ans = 0;
            if (idx >= 0 && idx < GAMEDATA_RESOURCE && val > 0)
                ans = resource[idx] = val;
            return ans;
        }

        /// <summary>
        /// Uses the same guards as SetResouce, and because val must be positive, this can only
        /// raise a resource. It returns the raw new sum: entry 0 at 10 plus 5 returns 15. The sum
        /// is not clamped here; the next read of resource caps it at MAX_GAMEDATA_RESOURCE.
        /// </summary>
        public int AddResouce(int idx, int val)
        {
            int ans = 0;
            if (idx >= 0 && idx < GAMEDATA_RESOURCE && val > 0)
                ans = resource[idx] += val;
            return ans;
        }
    }

    /// <summary>
    /// フェーズデータ
    /// </summary>
    public class PhaseData
    {
        [DataMember()] protected int _basic;	// 基礎出撃回数	// MIN_PHASEDATA_BASIC MAX_PHASEDATA_BASIC
        [DataMember()] protected int _add;		// 増加出撃回数	// MIN_PHASEDATA_ADD MAX_PHASEDATA_ADD
        [DataMember()] protected int _now;		// 現在可能な出撃回数	// MIN_PHASEDATA_NOW MAX_PHASEDATA_NOW

        #region アクセサ
        [IgnoreDataMember()]
        public int basic
        {
            // Computed from the global UserDataSet.Save.gameData, not from _basic. The formula is
            // 5 - (difficulty + 1) / 2 + difficulty2 with integer division, and the result is
            // clamped and written to _basic. Difficulty 3 and difficulty2 1 give 5 - 2 + 1 = 4;
            // difficulty 0 and difficulty2 0 give 5. Values given to the setter are replaced on
            // the next read, and each read also clamps the saved game's difficulty fields.
            get { return _basic = System.Math.Min(MAX_PHASEDATA_BASIC, System.Math.Max(MIN_PHASEDATA_BASIC, 5 - (UserDataSet.Save.gameData.difficulty + 1) / 2 + UserDataSet.Save.gameData.difficulty2)); }
            set { _basic = value; }
        }
        [IgnoreDataMember()]
        public int add { get { return _add = System.Math.Min(MAX_PHASEDATA_ADD, System.Math.Max(MIN_PHASEDATA_ADD, _add)); } set { _add = value; } }
        [IgnoreDataMember()]
        public int now { get { return _now = System.Math.Min(MAX_PHASEDATA_NOW, System.Math.Max(MIN_PHASEDATA_NOW, _now)); } set { _now = value; } }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// All three counts start at their minimum.
        /// </summary>
        public PhaseData ()
        {
            _basic = MIN_PHASEDATA_BASIC;
            _add = MIN_PHASEDATA_ADD;
            _now = MIN_PHASEDATA_NOW;
        }
        public PhaseData(PhaseData dat)
        {
            Set(dat);
        }
        /// <summary>
        /// Because basic is read through its getter, the copy receives the value computed from the
        /// current saved game, not dat's stored _basic.
        /// </summary>
        public void Set(PhaseData dat)	// コピーコンストラクタ
        {
            _basic = dat.basic;
            _add = dat.add;
            _now = dat.now;
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// Assigns basic + add to now and returns that sum as assigned, before clamping. For
        /// example, basic 4 and add 1 give 5. The stored value is bounded on the next read of now.
        /// </summary>
        public int InitNow { get { return now = basic + add; } }
        /// <summary>
        /// Reads now, which clamps it, then subtracts one, stores the result and returns it: now at
        /// 3 returns 2. At MIN_PHASEDATA_NOW the returned value is one below the minimum, and the
        /// next read of now brings it back into range.
        /// </summary>
        public int DecNow { get { return --now; } }
        #endregion
    }

    /// <summary>
    /// 所持品情報管理クラス
    /// </summary>
    [DataContract()]
    public class ItemDataControl : List<ItemData>
    {
        /// <summary>
        /// Filled only by UpdateActiveDic, keyed by datas.id for items with nonzero flags. It stays
        /// null until then, so GetItem and the three value recalculations throw
        /// NullReferenceException if called first.
        /// </summary>
        [IgnoreDataMember()] private Dictionary<string, ItemData> _itemDic;     // データを取り出しやすいようにアクティブな物をDictionaryに格納するための配列
        /// <summary>
        /// Keyed by each item's uid, for items whose datas.flags is 0. It is also null until
        /// UpdateActiveDic runs.
        /// </summary>
        [IgnoreDataMember()] private Dictionary<string, ItemData> _itemUDSDic;    // UnitDataSet用のアクティブなもののDictionary

        /// <summary>
        /// The resist, attribute and gauge totals are cached from the recalculation methods and are
        /// not serialized. The lists stay null until their recalculation runs.
        /// </summary>
        [IgnoreDataMember()] private List<int> resist;                          // 追加耐性
        [IgnoreDataMember()] private List<int> attribute;                       // 追加属性
        [IgnoreDataMember()] private int gauge;                                 // 追加ゲージ

        #region コンストラクタ
        /// <summary>
        /// 初期化
        /// </summary>
        public ItemDataControl()
        {
        }

        /// <summary>
        /// 共有DataSetの情報を基に初期化
        /// </summary>
        public ItemDataControl(LDItemDataSet da)
        {
            Set(da);
        }

        /// <summary>
        /// 共有DataSetの情報を基にデータを初期化を
        /// </summary>
        public void Set(LDItemDataSet da)
        {
            // Replaces all contents. It builds one ItemData per entry of da, using that entry's
            // index, and copies only da's open flag. It does not rebuild the dictionaries, so call
            // UpdateActiveDic afterwards before any lookup.
            Clear();

            for (int i = 0; i < da.Count; i++)
            {
                ItemData itemData = new ItemData(i);
                // Every call issues fresh GUIDs, so after a second Set the old uid keys in
                // _itemUDSDic no longer match any item until UpdateActiveDic runs again.
                itemData.uid = System.Guid.NewGuid().ToString();
                itemData.open = da[i].open;
                Add(itemData); // 初期化
            }
        }
        #endregion

        #region DataSet更新用関数
        /// <summary>
        /// 情報更新用
        /// </summary>
        public void UpdateActiveDic()
        {
            // 主にデータのアクティブ化
            _itemDic = new Dictionary<string, ItemData>();
            // Both dictionaries are rebuilt from scratch, so items removed since the last call
            // drop out of lookups.
            _itemUDSDic = new Dictionary<string, ItemData>();
            foreach (var item in this)
            {
                // Items that are null, lack datas, or have an empty id are left out of both
                // dictionaries.
                if (item == null || item.datas == null || item.datas.id.IsEmpty()) continue;
                // When two items share a key, the later one in list order wins, because the
                // indexer overwrites without throwing. The totals are recomputed after the
                // dictionaries are rebuilt.
                if (item.datas.flags == 0)
                    _itemUDSDic[item.uid] = item;
                else
                    _itemDic[item.datas.id] = item;
            }

            // 上昇値一覧を作成する
            SetIteValue();
        }
        #endregion

        #region データ取り寄せ用オブジェクト
        /// <summary>
        /// itemIdからデータ取り寄せ
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public ItemData GetItem(string itemId)
        {
            // Returns null for an id that is not an active item, rather than throwing.
            if (!_itemDic.ContainsKey(itemId))
                return null;
            return _itemDic[itemId];
        }
        /// <summary>
        /// unitIdからデータ取り寄せ
        /// </summary>
        /// <param name="unitId"></param>
        /// <returns></returns>
        public ItemData GetItemUDS(string unitId)
        {
            // The key looked up is the item uid that UpdateActiveDic stored. It returns null when
            // absent.
            if (!_itemUDSDic.ContainsKey(unitId))
                return null;
            return _itemUDSDic[unitId];
        }
        /// <summary>
        /// 収納場所から情報を取り寄せ
        /// </summary>
        public List<ItemData> GetItem(int sw)
        {
            // Searches the list itself, so it does not depend on UpdateActiveDic. It returns items
            // with nonzero flags whose inbox equals sw, in list order, or an empty list if none
            // match.
            return FindAll(a => a.datas.flags != 0 && a.inbox == sw);
        }
        #endregion

        #region 演算処理
        /// <summary>
        /// ゲージの上昇値再計算処理
        /// </summary>
        public void SetIteValue(params string[] itemId)
        {
            // 未コードを引数にとった場合は変動した値でないと考えて再計算しない
            if (itemId.Length == 0 ||
                ExtraConstants.ADDVALUEITEM_RESIST.SelectMany(a => a).Any(a => itemId.Contains(a))) SetItemValueResist();
            // With no ids, all three totals are recomputed. Otherwise a category is recomputed
            // only when a given string appears in its table; resist and attribute tables are
            // flattened with SelectMany first. SetIteValue("x"), where "x" appears only in
            // ADDVALUEITEM_GAUGE, recomputes gauge alone. The tables alternate ids with amount
            // strings, so an amount string also counts as a match.
            if (itemId.Length == 0 ||
                ExtraConstants.ADDVALUEITEM_ATTRIBUTE.SelectMany(a => a).Any(a => itemId.Contains(a))) SetItemValueAttribute();
            if (itemId.Length == 0 ||
                ExtraConstants.ADDVALUEITEM_GAUGE.Any(a => itemId.Contains(a))) SetItemValueGauge();
        }

        /// <summary>
        /// 耐性の上昇値計算処理
        /// </summary>
        public void SetItemValueResist()
        {
            // Rebuilds resist from zeros. Each row is read as pairs: an item id, then an amount
            // string parsed with int.Parse. The amount is added once for each active item with a
            // nonzero number, whatever that number is. Row {"a","5","b","3"} with only "a" held
            // gives 5.
            resist = DataSetDef.SetInitialize(UNITDATASET_RESIST, 0);
            string[][] ex = ExtraConstants.ADDVALUEITEM_RESIST;
            for (int i = 0; i < STR_RESIST.Count; i++)
            {
                // Rows run up to STR_RESIST.Count, so the table needs at least that many rows.
                // Each row needs an even length, or ex[i][j + 1] goes out of range.
                for (int j = 0; j < ex[i].Length; j += 2)
                {
                    ItemData itemData = GetItem(ex[i][j]);
                    if (itemData != null && itemData.number != 0)
                        resist[i] += int.Parse(ex[i][j + 1]);
                }
            }
        }
        /// <summary>
        /// 属性の上昇値計算処理
        /// </summary>
        public void SetItemValueAttribute()
        {
            // Uses the resist scheme for attributes. Rows are bounded by STR_ATTRIBUTE.Count, and
            // the totals list is sized by UNITDATASET_ATTRIBUTE.
            attribute = DataSetDef.SetInitialize(UNITDATASET_ATTRIBUTE, 0);
            string[][] ex = ExtraConstants.ADDVALUEITEM_ATTRIBUTE;
            for (int i = 0; i < STR_ATTRIBUTE.Count; i++)
            {
                for (int j = 0; j < ex[i].Length; j += 2)
                {
                    ItemData itemData = GetItem(ex[i][j]);
                    if (itemData != null && itemData.number != 0)
                        attribute[i] += int.Parse(ex[i][j + 1]);
                }
            }
        }
        /// <summary>
        /// ゲージの上昇値計算処理
        /// </summary>
        public void SetItemValueGauge()
        {
            // Reset to 0, then summed from one flat table of id/amount pairs into a single int,
            // counting only active items with a nonzero number.
            gauge = 0;
            string[] ex = ExtraConstants.ADDVALUEITEM_GAUGE;
            for (int j = 0; j < ex.Length; j += 2)
            {
                ItemData itemData = GetItem(ex[j]);
                if (itemData != null && itemData.number != 0)
                    gauge += int.Parse(ex[j + 1]);
            }
        }
        #endregion

        #region 情報受け渡し用オブジェクト
        /// <summary>
        /// These getters return the cached totals as last computed, or null or 0 before any
        /// computation. The stored list instance is returned, so a caller's changes alter the
        /// cached totals until the next recalculation.
        /// </summary>
        public List<int> GetItemValueResist() { return resist; }
        public List<int> GetItemValueAttribute() { return attribute; }
        public int GetItemValueGauge() { return gauge; }
        #endregion
    }
}
