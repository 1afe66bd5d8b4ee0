/*
 * Holds one unit's saved state, marked with DataContract attributes for serialization, and layers
 * checked properties over the raw fields. Most getters clamp their backing field into a DataSetDef
 * range or create a missing object, then write that value back, so reading a property also
 * normalizes the stored state. A unit is built in one of three ways: with defaults, by copying
 * another unit through Set, or from a master UnitDataSet through SetUnitDataSet, which also fills
 * the passive toggle skill slots. Derived display values such as max HP, costs and TYPE read the
 * master record found through unitDatas.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System;
using UnityEngine;
using SkillConfig;

namespace DataSet
{
    //! ユニットデータ.
    [DataContract]
    public class UnitData : DataSetBase
    {
        /// <summary>
        /// Index into LDUnitDataSet.Instance that unitDatas uses to find this unit's master record.
        /// </summary>
        [DataMember] protected int _baseIndex;
        [DataMember] string _uid;                       //!< ユニークID.
        [DataMember] protected int _index;                      //!< 配列番号.
        [DataMember] protected string _unique;                     //!< ユニークネーム.
        [DataMember] protected int _parent;                     //!< 親.
        [DataMember] protected int _dominion;                   //!< 派閥.
        [DataMember] protected int _divisionIndex;              //!< 配置番号.
        [DataMember] protected int _divisionLocate;             //!< 配置番号.
        [DataMember] protected LevelData _levelData;            //!< レベルデータ.
        [DataMember] protected int _skillPoint;                 //!< スキルポイント.
        /// <summary>
        /// Holds UNITDATA_STATUSLIST entries. status1 and status2 read indexes 0 and 1, so that
        /// count must be at least two.
        /// </summary>
        [DataMember] protected List<AbilityBase> _statusList;   //!< ステ補正.
        /// <summary>
        /// Public, but the addStatus property is the checked path: it replaces a null value with a
        /// new AbilityBase before returning it.
        /// </summary>
        [DataMember] public AbilityBase _addStatus; //!< 追加取得.
        [DataMember] protected List<SkillData> _addPassive;     //!< 追加取得: スキル.
        [DataMember] protected List<SkillData> _socketPassive;  //!< ソケットパッシブスキル.
        [DataMember] protected string _suffix;                  //!< レアアイテム専用: サフィックス.
        [DataMember] protected int _prefix;                     //!< レアアイテム専用: プレフィックス.
        [DataMember] protected int _socket;                     //!< レアアイテム専用: ソケット.
        [DataMember] protected List<string> _socketInfo;        //!< レアアイテム専用: ソケット.
        [DataMember] protected int _enchant;                    //!< エンチャント.
        [DataMember] protected int _proficiency;                //!< 習熟度.
        [DataMember] protected int _price;                      //!< 価格.
        [DataMember] int _inbox;   //!< 所属リストデータグループ.
        [DataMember] protected int _magnitude;                  //!< 拡大値.
        [DataMember] protected SkillDataControl _skills;        //!< 所持スキルリスト.
        [DataMember] protected List<int> _savedSkill;           //!< 封印スキルリスト.
        [DataMember] protected int _standby;                    //!< 待機ターン値.
        [DataMember] protected int _release;                    //!< 解放ツリー段階.
        [DataMember] protected int _equipNum;                   //!< 装備可能数.
        [DataMember] protected int _transformType;              //!< 変身タイプ.
        /// <summary>
        /// Flag i goes with skill slot i in _passiveToggleSkill. Both lists are sized to
        /// UNITDATA_PASSIVETOGGLE, and their getters return them as stored, without creating or
        /// resizing them.
        /// </summary>
        [DataMember] protected List<bool> _passiveToggle;              //!< スキルON/OFF.
        [DataMember] protected List<ActiveSkillData> _passiveToggleSkill;  //!< スキルON/OFF用スキル情報.
        /// <summary>
        /// Not serialized. DataContractSerializer does not run constructors, so after
        /// deserialization this is null until the work getter creates a fresh BattleSkillWork.
        /// </summary>
        [IgnoreDataMember] protected BattleSkillWork _work;       //!< 作業領域.

        //==============================
        // get,set.
        //------------------------------
        [IgnoreDataMember]
        public UnitDataSet unitDatas
        {
            get
            {
                // Returns null when the index is NONINDEX or lower, when the table is not loaded,
                // or when the index is past its end. TYPE, CALCMAXHP and CALCMAXMP dereference the
                // result directly, while PREFIXCOST and SOCKETCOST check it first.
                if (_baseIndex <= DataSetDef.NONINDEX || LDUnitDataSet.Instance == null || _baseIndex >= LDUnitDataSet.Instance.Count) { return null; }
                return LDUnitDataSet.Instance[_baseIndex];
            }
        }
        [IgnoreDataMember]
        public int baseIndex
        {
            // Clamps to NONINDEX..MAXINDEX and stores the result, so a value set above MAXINDEX
            // reads back, and stays, as MAXINDEX.
            get { return _baseIndex = Math.Min(DataSetDef.MAXINDEX, Math.Max(DataSetDef.NONINDEX, _baseIndex)); }
            set { _baseIndex = value; }
        }
        [IgnoreDataMember]
        public string uid
        {
            get { return _uid; }
            set { _uid = value; }
        }
        [IgnoreDataMember]
        public int index
        {
            get { return _index = Math.Min(DataSetDef.MAXINDEX, Math.Max(DataSetDef.NONINDEX, _index)); }
            set { _index = value; }
        }
        [IgnoreDataMember]
        public string unique
        {
            // A null name is stored and returned as DataSetDef.NULL. Any other value is passed
            // through CheckStr and the checked string replaces the field.
            get { return _unique = _unique == null ? DataSetDef.NULL : DataSetDef.CheckStr(_unique); }
            set { _unique = value; }
        }
        [IgnoreDataMember]
        public int parent
        {
            // Same clamp-and-store pattern as index, but the upper bound is MAX_UNITDATA_PARENT.
            get { return _parent = Math.Min(DataSetDef.MAX_UNITDATA_PARENT, Math.Max(DataSetDef.NONINDEX, _parent)); }
            set { _parent = value; }
        }
        [IgnoreDataMember]
        public int dominion
        {
            get { return _dominion; }
            set { _dominion = value; }
        }
        [IgnoreDataMember]
        public int divisionIndex
        {
            get { return _divisionIndex; }
            set { _divisionIndex = value; }
        }
        [IgnoreDataMember]
        public int divisionLocate
        {
            get { return _divisionLocate; }
            set { _divisionLocate = value; }
        }
        [IgnoreDataMember]
        public DivisionData DIVISION { get { return divisionD.GetDivisionData(this); } }
        [IgnoreDataMember]
        public LevelData levelData
        {
            get { return _levelData = _levelData == null ? new LevelData() : _levelData; }
            set { _levelData = value; }
        }
        [IgnoreDataMember]
        public int skillPoint
        {
            get { return _skillPoint; }
            set { _skillPoint = value; }
        }
        [IgnoreDataMember]
        public List<AbilityBase> statusList
        {
            get
            {
                // SetList receives the current list and UNITDATA_STATUSLIST, and its result
                // replaces the field before the loop indexes up to that count.
                _statusList = DataSetDef.SetList(_statusList, DataSetDef.UNITDATA_STATUSLIST);
                for (int i = 0; i < DataSetDef.UNITDATA_STATUSLIST; i++)
                {
                    // Each stat of every entry is clamped to its own MIN/MAX pair on every read,
                    // so a value assigned out of range is corrected the next time the list is
                    // read.
                    _statusList[i].pow = Math.Min(DataSetDef.MAX_ABILITYDATA_POW, Math.Max(DataSetDef.MIN_ABILITYDATA_POW, _statusList[i].pow));
                    _statusList[i].def = Math.Min(DataSetDef.MAX_ABILITYDATA_DEF, Math.Max(DataSetDef.MIN_ABILITYDATA_DEF, _statusList[i].def));
                    _statusList[i].spd = Math.Min(DataSetDef.MAX_ABILITYDATA_SPD, Math.Max(DataSetDef.MIN_ABILITYDATA_SPD, _statusList[i].spd));
                    _statusList[i].tec = Math.Min(DataSetDef.MAX_ABILITYDATA_TEC, Math.Max(DataSetDef.MIN_ABILITYDATA_TEC, _statusList[i].tec));
                    _statusList[i].mnd = Math.Min(DataSetDef.MAX_ABILITYDATA_MND, Math.Max(DataSetDef.MIN_ABILITYDATA_MND, _statusList[i].mnd));
                    _statusList[i].she = Math.Min(DataSetDef.MAX_ABILITYDATA_SHE, Math.Max(DataSetDef.MIN_ABILITYDATA_SHE, _statusList[i].she));
                    // HP and MP have an upper cap only when dominion is 0. For any other dominion
                    // the cap is int.MaxValue, so only the lower bound applies. For example, an
                    // enemy entry with HP above MAX_ABILITYBASE_HP keeps that HP.
                    _statusList[i].hp = Math.Min(dominion == 0 ? DataSetDef.MAX_ABILITYBASE_HP : int.MaxValue, Math.Max(DataSetDef.MIN_ABILITYBASE_HP, _statusList[i].hp));
                    _statusList[i].mp = Math.Min(dominion == 0 ? DataSetDef.MAX_ABILITYBASE_MP : int.MaxValue, Math.Max(DataSetDef.MIN_ABILITYBASE_MP, _statusList[i].mp));
                }
                return _statusList;
            }
            set { _statusList = value; }
        }
        [IgnoreDataMember]
        public AbilityBase status1 { get { return statusList[0]; } set { statusList[0] = value; } }
        [IgnoreDataMember]
        public AbilityBase status2 { get { return statusList[1]; } set { statusList[1] = value; } }
        [IgnoreDataMember]
        public AbilityBase addStatus
        {
            get { return _addStatus = _addStatus == null ? new AbilityBase() : _addStatus; }
            set { _addStatus = value; }
        }
        [IgnoreDataMember]
        public List<SkillData> addPassive
        {
            // Same SetList step as statusList, with UNITDATA_ADDPASSIVE as the target count.
            get { return _addPassive = DataSetDef.SetList(_addPassive, DataSetDef.UNITDATA_ADDPASSIVE); }
            set { _addPassive = value; }
        }
        [IgnoreDataMember]
        public List<SkillData> socketPassive
        {
            get { return _socketPassive = DataSetDef.SetList(_socketPassive, DataSetDef.UNITDATA_SOCKETPASSIVE); }
            set { _socketPassive = value; }
        }
        [IgnoreDataMember]
        public string suffix
        {
            get { return _suffix; }
            set { _suffix = value; }
        }
        [IgnoreDataMember]
        public int prefix
        {
            get { return _prefix; }
            set { _prefix = value; }
        }
        [IgnoreDataMember]
        public int socket
        {
            get { return _socket = Math.Min(DataSetDef.MAX_UNITDATA_SOCKET, Math.Max(DataSetDef.MIN_UNITDATA_SOCKET, _socket)); }
            set { _socket = value; }
        }
        [IgnoreDataMember]
        public List<string> socketInfo
        {
            // Filler value DataSetDef.NULL is passed to SetList along with the UNITDATA_SOCKETINFO
            // count.
            get { return _socketInfo = DataSetDef.SetList(_socketInfo, DataSetDef.UNITDATA_SOCKETINFO, DataSetDef.NULL); }
            set { _socketInfo = value; }
        }
        [IgnoreDataMember]
        public int enchant
        {
            get { return _enchant = Math.Min(DataSetDef.MAX_UNITDATA_ENCHANT, Math.Max(DataSetDef.MIN_UNITDATA_ENCHANT, _enchant)); }
            set { _enchant = value; }
        }
        [IgnoreDataMember]
        public int proficiency
        {
            get { return _proficiency = Math.Min(DataSetDef.MAX_UNITDATA_PROFICIENCY, Math.Max(DataSetDef.MIN_UNITDATA_PROFICIENCY, _proficiency)); }
            set { _proficiency = value; }
        }
        [IgnoreDataMember]
        public int price
        {
            get { return _price; }
            set { _price = value; }
        }
        [IgnoreDataMember]
        public int inbox
        {
            get { return _inbox; }
            set { _inbox = value; }
        }
        [IgnoreDataMember]
        public int magnitude
        {
            get { return _magnitude = Math.Min(DataSetDef.MAX_UNITDATA_MAGNITUDE, Math.Max(DataSetDef.MIN_UNITDATA_MAGNITUDE, _magnitude)); }
            set { _magnitude = value; }
        }
        [IgnoreDataMember]
        public SkillDataControl skills
        {
            // Creates and stores an empty SkillDataControl when none is held, so callers never see
            // null here.
            get { return _skills = _skills == null ? new SkillDataControl() : _skills; }
            set { _skills = value; }
        }
        [IgnoreDataMember]
        public List<int> savedSkill
        {
            get { return _savedSkill = _savedSkill == null ? new List<int>() : _savedSkill; }
            set { _savedSkill = value; }
        }
        [IgnoreDataMember]
        public int standby
        {
            get { return _standby = Math.Min(DataSetDef.MAX_STANDBY, Math.Max(DataSetDef.MIN_STANDBY, _standby)); }
            set { _standby = value; }
        }
        [IgnoreDataMember]
        public int release
        {
            get { return _release = Math.Min(DataSetDef.MAX_RELEASE, Math.Max(DataSetDef.MIN_RELEASE, _release)); }
            set { _release = value; }
        }
        [IgnoreDataMember]
        public int equipNum
        {
            get { return _equipNum = Math.Min(DataSetDef.MAX_UNITDATA_EQUIPNUM, Math.Max(DataSetDef.MIN_UNITDATA_EQUIPNUM, _equipNum)); }
            set { _equipNum = value; }
        }
        [IgnoreDataMember]
        public int transformType
        {
            get { return _transformType = Math.Min(DataSetDef.MAX_UNITDATA_TRANSFORMTYPE, Math.Max(DataSetDef.MIN_UNITDATA_TRANSFORMTYPE, _transformType)); }
            set { _transformType = value; }
        }
        [IgnoreDataMember]
        public List<bool> passiveToggle
        {
            get { return _passiveToggle; }
            set { _passiveToggle = value; }
        }
        [IgnoreDataMember]
        public List<ActiveSkillData> passiveToggleSkill
        {
            get { return _passiveToggleSkill; }
            set { _passiveToggleSkill = value; }
        }
        [IgnoreDataMember]
        public BattleSkillWork work
        {
            // Recreates the battle work area on demand, which covers the null left after
            // deserialization.
            get { return _work = _work == null ? new BattleSkillWork() : _work; }
            set { _work = value; }
        }

        /// <summary>
        /// Only dominion 0 counts as a player. The default constructor sets dominion to -1, so such
        /// a unit reports ENEMY until dominion is assigned.
        /// </summary>
        [IgnoreDataMember] public bool PLAYER { get { if (dominion != 0) { return false; } return true; } }
        [IgnoreDataMember] public bool ENEMY { get { return !PLAYER; } }
        [IgnoreDataMember] public string TYPE { get { return unitDatas.type; } }
        [IgnoreDataMember] public int CoeffBalance { get { return 100; } }
        //! 表示最大HP
        [IgnoreDataMember] public int CALCMAXHP { get { return (int)(double)(((DOUBLE)1f + (DOUBLE)(float)(LEVEL - 1) * (DOUBLE)0.25) * (double)unitDatas.basic.hp); } }
        //! 表示最大MP
        [IgnoreDataMember] public int CALCMAXMP { get { return (int)(double)(((DOUBLE)1f + (DOUBLE)(float)(LEVEL - 1) * (DOUBLE)0.25) * (double)unitDatas.basic.mp); } }
        //! 表示割合経験値
        [IgnoreDataMember] public DOUBLE EXPLEVE { get { return (DOUBLE)(float)FunctionDataSet.Instance.calcStatusF.NowExpPer(levelData) / (double)DataSetDef.RATE1000; } }
        //! 最大レベル
        [IgnoreDataMember] public int MAXLEVEL { get { return levelData.MaxLevel; } }
        //! 現在のレベル
        [IgnoreDataMember] public int LEVEL { get { return levelData.level; } }
        //! 次のレベルに必要な経験値
        [IgnoreDataMember] public int NEXTLEVEL { get { return FunctionDataSet.Instance.calcStatusF.Exp2NextLevel(levelData.level); } }
        //! プレフィックスのコスト
        [IgnoreDataMember] public int PREFIXCOST
        {
            get
            {
                int value = 0;
                // Cost is (rarity + 1)² × (prefix + 1) × 5. For example, rarity 2 and prefix 1
                // give 9 × 2 × 5 = 90. Without a master record the cost is 0.
                if (unitDatas != null) { value = (unitDatas.rarity + 1) * (unitDatas.rarity + 1) * (prefix + 1) * 5; }
                return value;
            }
        }
        //! ソケットのコスト
        [IgnoreDataMember] public int SOCKETCOST
        {
            get
            {
                int value = 0;
                // Cost is 200 × (rarity + 1), so rarity 2 gives 600. Without a master record the
                // cost is 0.
                if (unitDatas != null) { value = 200 * (unitDatas.rarity + 1); }
                return value;
            }
        }

        /// <summary>
        /// Default state: indexes are NONINDEX, strings are DataSetDef.NULL, numeric fields start
        /// at their MIN constants, and every list is created at its fixed size, so the checked
        /// getters start from in-range values.
        /// </summary>
        public UnitData()
        {
            this._index = DataSetDef.NONINDEX;
            this._baseIndex = DataSetDef.NONINDEX;
            this._uid = DataSetDef.NULL;
            this._unique = DataSetDef.NULL;
            this._parent = DataSetDef.NONINDEX;
            // -1 matches neither player (0) nor the enemy value 1 that SetUnitDataSet assigns.
            this._dominion = -1;
            this._divisionIndex = DataSetDef.NONINDEX;
            this._divisionLocate = DataSetDef.NONINDEX;
            this._levelData = new LevelData();
            // A default unit starts with 3 skill points, while a unit built from a master record
            // starts with 0.
            this._skillPoint = 3;
            this._statusList = DataSetDef.SetInitialize<AbilityBase>(DataSetDef.UNITDATA_STATUSLIST);
            this._addStatus = new AbilityBase();
            this._addPassive = DataSetDef.SetInitialize<SkillData>(DataSetDef.UNITDATA_ADDPASSIVE);
            this._socketPassive = DataSetDef.SetInitialize<SkillData>(DataSetDef.UNITDATA_SOCKETPASSIVE);
            this._suffix = DataSetDef.NULL;
            this._prefix = 0;
            this._socket = DataSetDef.MIN_UNITDATA_SOCKET;
            this._socketInfo = DataSetDef.SetInitialize<string>(DataSetDef.UNITDATA_SOCKETINFO, DataSetDef.NULL);
            this._enchant = DataSetDef.MIN_UNITDATA_ENCHANT;
            this._proficiency = DataSetDef.MIN_UNITDATA_PROFICIENCY;
            this._price = DataSetDef.MIN_ITEMDATASET_PRICE;
            this._inbox = 0;
            this._magnitude = DataSetDef.INIT_UNITDATA_MAGNITUDE;
            this._skills = new SkillDataControl();
            this._savedSkill = new List<int>();
            this._standby = DataSetDef.MIN_STANDBY;
            this._release = DataSetDef.MIN_RELEASE;
            this._equipNum = DataSetDef.MIN_UNITDATA_EQUIPNUM;
            this._transformType = 0;
            this._passiveToggle = DataSetDef.SetInitialize<bool>(DataSetDef.UNITDATA_PASSIVETOGGLE, false);
            this._passiveToggleSkill = DataSetDef.SetInitialize<ActiveSkillData>(DataSetDef.UNITDATA_PASSIVETOGGLE, null);
            this._work = new BattleSkillWork();
        }
        public UnitData(UnitData dat) { Set(dat); }
        /// <summary>
        /// Reads the source through its public getters, so the source's fields are clamped and
        /// created as a side effect, and this unit receives normalized values. Nested objects are
        /// rebuilt through copy constructors or ListClassCopy instead of being shared.
        /// </summary>
        public void Set(UnitData dat)
        {
            this._index = dat.index;
            this._baseIndex = dat.baseIndex;
            this._uid = dat.uid;
            this._unique = dat.unique;
            this._parent = dat.parent;
            this._dominion = dat.dominion;
            this._divisionIndex = dat.divisionIndex;
            this._divisionLocate = dat.divisionLocate;
            this._levelData = new LevelData(dat.levelData);
            this._skillPoint = dat.skillPoint;
            this._statusList = DataSetDef.ListClassCopy(dat.statusList);
            this._addStatus = new AbilityBase(dat.addStatus);
            if (this._addStatus == null) { this._addStatus = new AbilityBase(); }
            this._addPassive = DataSetDef.ListClassCopy(dat.addPassive);
            this._socketPassive = DataSetDef.ListClassCopy(dat.socketPassive);
            this._suffix = dat.suffix;
            this._prefix = dat.prefix;
            this._socket = dat.socket;
            this._socketInfo = DataSetDef.ListCopy(dat.socketInfo);
            this._enchant = dat.enchant;
            this._proficiency = dat.proficiency;
            this._price = dat.price;
            this._inbox = dat.inbox;
            this._magnitude = dat.magnitude;
            this._skills = new SkillDataControl(dat.skills);
            this._savedSkill = DataSetDef.ListCopy(dat.savedSkill);
            this._standby = dat.standby;
            this._release = dat.release;
            this._equipNum = dat.equipNum;
            this._transformType = dat.transformType;
            // The flag list is assigned by reference, so both units hold the same List<bool> until
            // one of them replaces it through SetPassiveToggle or the setter.
            this._passiveToggle = dat.passiveToggle;
            this._passiveToggleSkill = DataSetDef.ListClassCopy(dat.passiveToggleSkill);
            // dat.work is created on demand if the source has none, so the copy always receives a
            // BattleSkillWork.
            this._work = new BattleSkillWork(dat.work);
        }
        /// <summary>
        /// This constructor does not run the default one. Fields SetUnitDataSet leaves alone, such
        /// as the status list, addStatus, socket and enchant, keep their C# defaults of zero or
        /// null until their getters fill them.
        /// </summary>
        public UnitData(UnitDataSet dat, int unitIndex = -1, string uid = null) { SetUnitDataSet(dat, unitIndex, uid); }
        public void SetUnitDataSet(UnitDataSet dat, int unitIndex, string uid)
        {
            // A unitIndex equal to NONINDEX means the master record's own index is used as this
            // unit's index.
            this._index = (unitIndex == DataSetDef.NONINDEX) ? dat.index : unitIndex;
            this._baseIndex = dat.index;
            this._uid = uid;
            this._unique = dat.name;
            this._parent = DataSetDef.NONINDEX;
            this._divisionLocate = DataSetDef.NON_UNITDATA_DIVISION;
            this._levelData = new LevelData();
            this._skillPoint = 0;
            this._magnitude = DataSetDef.INIT_UNITDATA_MAGNITUDE;
            this._skills = new SkillDataControl();
            this._savedSkill = new List<int>();
            this._release = DataSetDef.MIN_RELEASE;
            this._passiveToggle = DataSetDef.SetInitialize<bool>(DataSetDef.UNITDATA_PASSIVETOGGLE, false);
            this._passiveToggleSkill = DataSetDef.SetInitialize<ActiveSkillData>(DataSetDef.UNITDATA_PASSIVETOGGLE, null);
            // Must come after _baseIndex is set, because it finds skills through unitDatas.id. It
            // must also come after the slot list is recreated, because it writes into that list by
            // position.
            InitPassiveToggleSkill();
            this._work = new BattleSkillWork();
            // A master type equal to the second STR_UNITDATASET_TYPE entry makes the unit dominion
            // 1. Any other type makes it 0, so it counts as PLAYER.
            this._dominion = dat.type == DataSetDef.STR_UNITDATASET_TYPE[1] ? 1 : 0;
            this._price = dat.price;
        }
        /// <summary>
        /// Resets growth state only: level, magnitude, owned and sealed skills, release stage and
        /// the work area. Identity, stats, dominion and the toggle lists are left as they are.
        /// </summary>
        public void SetUpdata(UnitDataSet dat, int unitIndex)
        {
            this._levelData = new LevelData();
            this._magnitude = DataSetDef.INIT_UNITDATA_MAGNITUDE;
            this._skills = new SkillDataControl();
            this._savedSkill = new List<int>();
            this._release = DataSetDef.MIN_RELEASE;
            this._work = new BattleSkillWork();
        }
        public void UpdateSet(UnitDataSet dat)
        {
            for (int i = 0; i < DataSetDef.UNITDATA_STATUSLIST; i++)
            {
                // Writes the master's basic pow, def, tec, mnd, hp and mp into every status entry.
                // spd and she are not part of this Set call, and each statusList read re-clamps
                // all entries.
                statusList[i].Set(dat.basic.pow, dat.basic.def, dat.basic.tec, dat.basic.mnd, dat.basic.hp, dat.basic.mp);
            }
            // Proficiency and equip count go back to their minimum values after the stats are
            // reloaded.
            this._proficiency = DataSetDef.MIN_UNITDATA_PROFICIENCY;
            this._equipNum = DataSetDef.MIN_UNITDATA_EQUIPNUM;
            int a = index;
            int b = dat.index;
        }
        //! プラグインパッシブチェック.
        public void SetPassiveToggle(int idx)
        {
            // An idx at or beyond the current flag count is ignored and leaves the flags
            // untouched. Otherwise all flags are cleared and at most one is set, so at most one
            // passive is on at a time.
            if (idx < passiveToggle.Count)
            {
                this._passiveToggle = DataSetDef.SetInitialize<bool>(DataSetDef.UNITDATA_PASSIVETOGGLE, false);
                // An idx at or below NONINDEX leaves every flag false, which turns all toggles
                // off. For example, idx 2 gives [false, false, true, false, …].
                if (idx > DataSetDef.NONINDEX) { this._passiveToggle[idx] = true; }
            }
        }
        //! プラグインパッシブチェック情報を取得.
        public List<bool> GetPassiveToggle()
        {
            List<bool> list = new List<bool>();
            for (int i = 0; i < DataSetDef.UNITDATA_PASSIVETOGGLE; i++)
            {
                // Skill slots are filled from the front, so the first null marks the end of the
                // used slots. For example, slots [A, B, null, …] give two flags.
                if (passiveToggleSkill[i] == null) { break; }
                list.Add(passiveToggle[i]);
            }
            return list;
        }
        /// <summary>
        /// Returns only the filled slots, in slot order, using the same stopping rule as
        /// GetPassiveToggle.
        /// </summary>
        public List<ActiveSkillData> GetPassiveToggleSkill()
        {
            List<ActiveSkillData> list = new List<ActiveSkillData>();
            for (int i = 0; i < DataSetDef.UNITDATA_PASSIVETOGGLE; i++)
            {
                if (passiveToggleSkill[i] == null) { break; }
                list.Add(passiveToggleSkill[i]);
            }
            return list;
        }
        public void InitPassiveToggleSkill()
        {
            // Selects the user's active skills whose character matches this unit's master id and
            // whose treetype is 1. This requires unitDatas to resolve, so _baseIndex must already
            // be valid.
            List<ActiveSkillData> list = userData.activeSkill.skills.FindAll(a => a.datas.character == unitDatas.id && a.datas.treetype == 1);
            if (list != null)
            {
                // Copies matches in the order found. Matches beyond UNITDATA_PASSIVETOGGLE are
                // dropped, and slots past the number of matches keep their earlier contents, which
                // is null right after SetUnitDataSet.
                for (int i = 0; i < list.Count && i < DataSetDef.UNITDATA_PASSIVETOGGLE; i++)
                {
                    passiveToggleSkill[i] = list[i];
                }
            }
        }
    }
}
