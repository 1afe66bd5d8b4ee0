/*
 * Abstract base for battle skills. It holds a skill's classification enums, its serialized
 * settings, and the caster and target references used while it runs. It also keeps counter,
 * use-count, recast and charge state. Subclasses supply setInfo and execCalac, and may override
 * the SetCountProc hooks, LoadSet and Del. For skills whose id contains "AB", count and useCount
 * are read and written through 100-slot lists indexed by a unit's index; other skills use single
 * values. CheckTarget, CheckTo and CheckFrom pick concrete units from the unit or division
 * references, falling back in a fixed order.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.Runtime.Serialization;
using DataSet;

namespace SkillConfig
{
    [DataContract]
    public abstract class SkillBase : DataSetBase
    {
        /// <summary>
        /// Values are not contiguous. Hierarchy maps each Active and Passive entry, plus
        /// InitPassive, to a SkillHierarchy entry; First, Create, Last and Last2 fall to its
        /// default branch.
        /// </summary>
        public enum SkillType
        {
            First  = 5,
            Active0  = 10,         //アクティブスキル0
            Active1  = 11,         //アクティブスキル1
            Active2  = 12,         //アクティブスキル2
            Active3  = 13,         //アクティブスキル3
            Active4  = 14,         //アクティブスキル4
            InitPassive = 19,//初期化直後のパッシブスキル
            Passive0 = 20,         //パッシブスキル0
            Passive1 = 21,         //パッシブスキル1
            Passive2 = 22,         //パッシブスキル2
            Passive3 = 23,         //パッシブスキル3
            Passive4 = 24,         //パッシブスキル4
            Passive5 = 25,         //パッシブスキル5
            Passive6 = 26,         //パッシブスキル6
            Passive7 = 27,         //パッシブスキル7
            Passive8 = 28,         //パッシブスキル8
            Passive9 = 29,         //パッシブスキル9
            Last = 1000,
            Last2 = 2000,
            Create = 100,
        }
        /// <summary>
        /// These are the values the Hierarchy property returns. Numerically, the Active entries sit
        /// above ItemSkill, which sits above the Passive entries.
        /// </summary>
        public enum SkillHierarchy
        {
            First = 10,
            Assist = 30,
            InitPassive = 90,
            Passive0 = 100,         //パッシブスキル0
            Passive1 = 101,         //パッシブスキル1
            Passive2 = 102,         //パッシブスキル2
            Passive3 = 103,         //パッシブスキル3
            Passive4 = 104,         //パッシブスキル4
            Passive5 = 105,         //パッシブスキル5
            Passive6 = 106,         //パッシブスキル6
            Passive7 = 107,         //パッシブスキル7
            Passive8 = 108,         //パッシブスキル8
            Passive9 = 109,         //パッシブスキル9
            ItemSkill = 120,
            Active0 = 200,         //アクティブスキル0
            Active1 = 201,         //アクティブスキル1
            Active2 = 202,         //アクティブスキル2
            Active3 = 203,         //アクティブスキル3
            Active4 = 204,         //アクティブスキル4
            Last = 1000,
            Create = 300,
        }

        public enum DataType
        {
            ユニット,
            カード,
        }

        public enum SkillMode
        {
            Title = 0,      //タイトル
            Item = 1,      //アイテム
            Skill = 2,      //スキル
            TitleSkill = 3,      //タイトルスキル
            ItemSkill = 4,      //アイテムスキル
            Abnormal = 6,      //状態異常
            Enhance = 7,      //エンハンス
            Map = 10,     //マップ上のイベント等
            Internal = 11,     //システムっぽいどこかから
            Assist = 12,     //兵士可能固有スキル
            Status = 13,     //戦闘後回復した状態異常を戻す
        }

        /// <summary>
        /// Flags are combined with bitwise OR. Each composite entry, such as 開幕継続, is the union of
        /// single-bit entries.
        /// </summary>
        [System.Flags]
        public enum SkillTiming
        {
            無し = 0,
            開幕 = (1 << 0),
            継続 = (1 << 1),
            開幕継続 = 開幕 | 継続,
            ラウンド = (1 << 2),
            ラウンド継続 = ラウンド | 継続,
            初期 = (1 << 4),
            計算 = (1 << 5),
            初期２ = (1 << 6),
            報酬 = (1 << 7),
            開幕計算 = 開幕 | 計算,
            /// <summary>
            /// (0xff &gt;&gt; 1) - 0x80 is 127 - 128 = -1. In an int that sets every bit, so this
            /// value contains every other flag.
            /// </summary>
            オール = (0xff >> 1) - 0x80,
            チャージ後即発動 = (1 << 8),
            ラウンド開始時のみ = (1 << 9),
            ラウンド終了時のみ = (1 << 10),
            /// <summary>
            /// Including 無し adds nothing, because it is 0.
            /// </summary>
            戦術全タイミング =  無し| 開幕 | 継続 | ラウンド | ラウンド継続 | ラウンド開始時のみ | ラウンド終了時のみ,
        }
        #region [メンバ変数ブロック]

        /// <summary>
        /// DecCount uses CHECKCOUNT. A count at or above 1000 is not decremented; it is set to
        /// MAXCOUNT instead.
        /// </summary>
        [IgnoreDataMember] public static readonly int CHECKCOUNT = 1000;
        [IgnoreDataMember] public static readonly int MINCOUNT = 0;
        [IgnoreDataMember] public static readonly int MAXCOUNT = 99999;
        #region [タイミング]


        [DataMember] public string id;
        [DataMember] public int skillIndex;
        [DataMember] public SkillType type;//スキルのタイプ（アクティブ、パッシブA,B,Cなど）
        [DataMember] public SkillMode mode;
        [DataMember] public SkillTiming timing;

        /// <summary>
        /// These are not data members, so they are absent from serialized data. They are filled by
        /// setInfo, SetName or Set.
        /// </summary>
        [IgnoreDataMember] public string name;
        [IgnoreDataMember] public SkillHierarchy hierarchy;//スキルの優先順位

        #region [コメント]
        [IgnoreDataMember] private string _comment;//スキルのコメント
        #endregion

        #endregion

        #region [ターゲティング用データブロック]

        /// <summary>
        /// Targeting references are not serialized. They are attached per use through setBase,
        /// SetDivs, SetUnits and SetToParty.
        /// </summary>
        [IgnoreDataMember] public List<PartyData> toParty;

        [IgnoreDataMember] public DivisionData fromDiv;
        [IgnoreDataMember] public List<DivisionData> toDiv;

        /// <summary>
        /// divFrom, divTo, unitFrom and unitTo are read-only aliases of the fields above. CheckTo,
        /// CheckFrom and SetUnits read through them.
        /// </summary>
        [IgnoreDataMember] public DivisionData divFrom { get { return fromDiv; } }

        [IgnoreDataMember] public List<DivisionData> divTo {  get { return toDiv; } }

        [IgnoreDataMember] public UnitData from;
        [IgnoreDataMember] public List<UnitData> to;


        [IgnoreDataMember] public UnitData unitFrom { get { return from; } }
        [IgnoreDataMember] public List<UnitData> unitTo {  get { return to; } }


        [DataMember] public int powered;
        [DataMember] public int scope;

        #endregion

        #region [スキル内容固有データブロック]

        [DataMember] public int power;     
        [DataMember] public int value;
        [DataMember] public string target;
        [DataMember] public string range;

        #region [カウント]

        /// <summary>
        /// Fallback count, used whenever no valid countList slot is selected. It has no DataMember,
        /// so under the data contract it is carried only through the count property.
        /// </summary>
        public int  _count;//カウント初期値


        /// <summary>
        /// Slot in countList chosen by SetCount or SetCountIndex. Any value of -1 or below, or at
        /// or beyond the list length, means _count is used.
        /// </summary>
        [DataMember] public int countIndex = -1;
        [DataMember] public List<int> countList;
        /// <summary>
        /// Per-slot flags alongside countList. SetCount creates them 100 long, and ClearFlgCountDec
        /// recreates them at that length.
        /// </summary>
        [DataMember] public List<bool> flgCountDec;




        [DataMember] public int count2;//カウント２，とある操作で使用

        /// <summary>
        /// Example: countList [5,3,...] with countIndex 1 reads 3. With countIndex -1, a null list,
        /// or countIndex &gt;= countList.Count, it reads _count.
        /// </summary>
        [DataMember] public int count { get {
                if (countList == null || countIndex<= -1)
                { return _count; }//使用不可
                else
                { if(countIndex >= countList.Count)
                            return _count;
                    return countList[countIndex]; } }
             // Writes follow the same rule as reads, so a value written with no valid slot lands
             // in _count and is the value read back.
             set { if (countList == null || countIndex <= -1 || countIndex >= countList.Count)
                { _count = value; }//使用不可
                else
                { countList[countIndex] = value; } } }

        #endregion

        #region [使用回数]
        /// <summary>
        /// Unlike _count, the fallback use count is itself a data member, as well as being
        /// reachable through useCount.
        /// </summary>
        [DataMember] public int _useCount;//使用回数初期値
       
        [DataMember] public int useCountIndex = -1;
        [DataMember] public List<int> useCountList;
        [DataMember] public List<bool> flgUseCountDec;

        /// <summary>
        /// Same slot-or-fallback scheme as count, using useCountList, useCountIndex and _useCount.
        /// </summary>
        [DataMember] public int useCount { get {
                if (useCountList == null || useCountIndex <= -1)
                { return _useCount; }//使用不可
                else
                { if (useCountIndex >= useCountList.Count)
                        return _useCount;
                    return useCountList[useCountIndex]; } }
             set { if (useCountList == null || useCountIndex <= -1|| useCountIndex >= useCountList.Count)
                { _useCount = value; }//使用不可
                else
                { useCountList[useCountIndex] = value; } } }
        #endregion

        #region [優位性を保つ数値]
        [DataMember] public int dominion;
        [DataMember] public int index;
        #endregion


        /// <summary>
        /// The parameterless constructor sets this true through InitExecActive, and LockExecActive
        /// clears it.
        /// </summary>
        [DataMember] public bool execActive;//実行可能，「一度きり」のスキル制御

        /// <summary>
        /// recastBase and chargeBase are maximums. recast and charge are the current values,
        /// changed by the Init, Set, Add, Inc and Dec methods below.
        /// </summary>
        [DataMember] protected int recastBase;
        [DataMember] protected int recast;

        [DataMember] protected int chargeBase;
        [DataMember] protected int charge;

        [DataMember] protected int effectIndex;//演出用。SkillBaseでは-1

        [IgnoreDataMember] public string attribute;

        [IgnoreDataMember] public int assistDiv = DataSetDef.NONINDEX;
        [IgnoreDataMember] public int assistUnit = DataSetDef.NONINDEX;

        [IgnoreDataMember] public bool flgMiss;
        #endregion

        #region [単発スキルの計算用データブロック]

        [IgnoreDataMember] public DOUBLE damage;

        #endregion

        #region [アニメ演出データ]
        GameObject btl;//戦闘バトルシーンの表示部分
        #endregion

        /// <summary>
        /// Field initializers run before any constructor body, so bcf is taken from the singleton
        /// before setInfo is called.
        /// </summary>
        protected FunctionDataSets.BattleCalcFunction bcf =
            FunctionDataSet.Instance.battleCalcF;

        public abstract void setInfo();

        public abstract List<string> execCalac();

        #endregion
        #region [メソッド実装ブロック]
        /// <summary>
        /// useCount = 0 goes to _useCount, because useCountList is still null at this point.
        /// </summary>
        public SkillBase()
        {
            useCount = 0;
            recastBase = 0;
            recast = 0;
            chargeBase = 0;
            charge = 0;

            // setInfo is abstract, so the derived override runs here, before the derived class's
            // own constructor body. It can rely only on that class's field initializers.
            setInfo();
            InitExecActive();
            powered = 0;
            scope = 0;

            effectIndex = -1;

            // Resetting the lists and indexes after setInfo leaves per-unit counting off until
            // SetCount or SetUseCount turns it on.
            countList = null;
            flgCountDec = null;
            countIndex = -1;
            useCountList = null;
            flgUseCountDec = null;
            useCountIndex = -1;
        }
        /// <summary>
        /// This constructor does not run setInfo or InitExecActive. execActive therefore starts
        /// false, and Set does not change it.
        /// </summary>
        public SkillBase(SkillBase dat)
        {
            Set(dat);
        }
        /// <summary>
        /// Copies settings, targets and counters from dat. Fields not assigned here, such as
        /// skillIndex, range, count2, execActive and flgMiss, keep whatever this object already
        /// holds.
        /// </summary>
        public void Set(SkillBase dat)
        {
            id = dat.id;
            type = dat.type;
            mode = dat.mode;
            timing = dat.timing;
            name = dat.name;
            hierarchy = dat.hierarchy;
            comment = dat.comment;
            toParty = DataSetDef.ListClassCopy(dat.toParty);
            fromDiv = new DivisionData(dat.fromDiv);
            toDiv = DataSetDef.ListClassCopy(dat.toDiv);
            powered = dat.powered;
            scope = dat.scope;
            from = new UnitData(dat.unitFrom);
            to = DataSetDef.ListCopy(dat.to);
            power = dat.power;
            value = dat.value;
            // This runs before countList and countIndex are copied, so the write follows this
            // object's current slot. In the copy constructor countIndex is -1, so _count receives
            // dat's effective count.
            count = dat.count;
            countList = dat.countList != null ? DataSetDef.ListCopy(dat.countList) : null;
            flgCountDec = dat.flgCountDec!=null ? DataSetDef.ListCopy(dat.flgCountDec) : null;
            countIndex = dat.countIndex;
            // Same ordering as count: in the copy constructor, _useCount receives dat's effective
            // useCount before the list and index are copied.
            useCount = dat.useCount;
            useCountList = dat.useCountList!=null ? DataSetDef.ListCopy(dat.useCountList) : null;
            flgUseCountDec = dat.flgUseCountDec!=null ? DataSetDef.ListCopy(dat.flgUseCountDec) : null;
            useCountIndex = dat.useCountIndex;
            dominion = dat.dominion;
            index = dat.index;
            attribute = dat.attribute;
            target = dat.target;
            damage = dat.damage;
            effectIndex = dat.effectIndex;

            recastBase = dat.recastBase;
            recast = dat.recast;
            chargeBase = dat.chargeBase;
            charge = dat.charge;
        }

        #region : ターゲットデータの設定
        /// <summary>
        /// Null references keep the current targets, and -1 for pd or s keeps the current powered
        /// or scope.
        /// </summary>
        public void setBase(DivisionData fd, List<DivisionData> td,
            UnitData f, List<UnitData> d, int pd, int s)
        {
            SetDivs(fd, td); //攻撃発動側（ヴァルキリー）対象側（ドラゴン他）データ設定
            SetUnits(f, d);//攻撃発動側（ヴァルキリー）対象側（ドラゴン他）データ設定
            SetPowered(pd);//優位性設定
            SetScope(s);//範囲攻撃
        }

        /// <summary>
        /// SetCount is called without a unit, so for "AB" ids countIndex becomes -1 and only _count
        /// is set.
        /// </summary>
        public void setBase(DivisionData fd, List<DivisionData> td,
           UnitData f, List<UnitData> d, int c, int pd, int s)
        {
            setBase(fd, td, f, d, pd, s);
            SetCount(c);//カウント数設定
        }
        public void setBase(DivisionData fd, List<DivisionData> td,
           UnitData f, List<UnitData> d, int c, int p, int pd, int s)
        {

            setBase(fd, td, f, d, pd, s);
            SetCount(c);//カウント数設定
            SetPower(p);
        }

        public void setBase(DivisionData fd, List<DivisionData> td, 
            UnitData f, List<UnitData> d, int c,int p, int v, int pd, int s)
        {

            setBase(fd, td, f, d, pd, s);
            SetCount(c);//カウント数設定
            SetPower(p);
            SetValue(v);

        }
        

        #endregion


        #region [パーティ追加setter]

        public void SetToParty(List<PartyData> pd)
        {
            // A null argument keeps the existing party list.
            toParty = pd != null ? pd : toParty;
        }

        #endregion

        #region [使用回数]
        /// <summary>
        /// Only replaces existing flags, with 100 fresh false entries; a null list stays null.
        /// </summary>
        public void ClearFlgCountDec()
        {
            if (flgCountDec != null)
            {
                flgCountDec = DataSetDef.SetInitialize(100, false);
            }
        }

        /// <summary>
        /// No-op when the flags are null. Otherwise idx must be below the list length, which is 100
        /// when SetCount created it.
        /// </summary>
        public void SetFlgCountDec(int idx)
        {
            if (flgCountDec != null)
            {
                flgCountDec[idx] = true;
            }
        }

        public bool CheckFlgCountDec(int idx)
        {
            // With no flag list, every slot reads as not flagged.
            if (flgCountDec == null) { return false; }
            return flgCountDec[idx];
        }

            /// <summary>
            /// Sets the initial count when c &gt; -1; c = -1 keeps the current _count. For "AB" ids
            /// it also selects ud's slot (player side only), ensures a 100-slot countList exists,
            /// and always recreates the flags as false.
            /// </summary>
            public int SetCount(int c,UnitData ud = null,bool flgplayer = true)
        {
            _count = c > -1 ? c : _count;//初期値
            if (id.Contains("AB"))
            {
                countIndex = ud != null && flgplayer ? ud.index : -1;//どの部隊のカウンターを操作するかインデックス
                countList = countList ?? DataSetDef.SetInitialize(100, 0);//バトル後データ処理で消える;
                flgCountDec = DataSetDef.SetInitialize(100, false);

                // Example: c = 3 with ud.index 2 stores and returns countList[2] = 3. With c = -1,
                // the slot keeps and returns its existing value.
                if (countIndex > -1 && countIndex < countList.Count)
                    return countList[countIndex] = (c > -1 ? c : countList[countIndex]);

                // Returns -1 when no valid slot is selected, even though _count may have been
                // updated above.
                return -1;
            }
            return _count;//戦闘中処理
        }

        /// <summary>
        /// Same pattern as SetCount, with two differences: the list is rebuilt through SetList when
        /// missing or shorter than 100, and existing flags are kept rather than reset.
        /// </summary>
        public int SetUseCount(int c,UnitData ud = null, bool flgplayer = true)
        {
            _useCount = c > -1 ? c : _useCount;
            if (id.Contains("AB"))
            {
                useCountIndex = ud != null && flgplayer? ud.index : -1;//どの部隊のカウンターを操作するかインデックス
                if(useCountList == null || useCountList.Count < 100)
                { useCountList = DataSetDef.SetList(useCountList, 100, 0); }//バトル後データ処理で消える;
                flgUseCountDec = flgUseCountDec ?? DataSetDef.SetInitialize(100,false);
                if (useCountIndex > -1 && useCountIndex < useCountList.Count)//設定済みだったら
                { useCountList[useCountIndex] = c > -1 ? c : useCountList[useCountIndex];
                    return useCountList[useCountIndex]; }

                return -1;
            }
            // For non-"AB" ids this returns the useCount property. It still reads a list slot if
            // an earlier call left useCountIndex and useCountList valid.
            return useCount;//戦闘中処理
        }

        /// <summary>
        /// Selects counter slots only for divisions whose dominion is 0; any other division leaves
        /// both indexes unchanged.
        /// </summary>
        public void SetCountUseCountIndex(DivisionData dd)
        {
            if(dd.dominion == 0)
            {
                SetCountIndex(dd);
                SetUseCountIndex(dd);
            }
        }

        public void SetUseCountIndex(DivisionData dd)
        {
            CDebug.Logx(CDEnum.DATASET, this.id + "(" + this.name + ")  SetUseCountIndex()前  dd = " + dd.unique + "  index = " + dd.index + "  useCountIndex = " + useCountIndex);
            // The index moves only when the list exists; otherwise _useCount stays in use.
            if (dd != null&& useCountList!= null)
            { useCountIndex = dd.index; }
            CDebug.Logx(CDEnum.DATASET, this.id + "(" + this.name + ")  SetUseCountIndex()後  dd = " + dd.unique + "  index = " + dd.index + "  useCountIndex = " + useCountIndex);
        }
        public void SetCountIndex(DivisionData dd)
        {
            // As with use counts, the slot changes only when countList exists.
            if (dd != null&& countList !=null)
            { countIndex = dd.index; }
        }

        /// <summary>
        /// With a list, the sum of every slot is checked, not just the current one. For example,
        /// [0,2,0] returns true even while the selected slot holds 0.
        /// </summary>
        public bool CheckUseCount()
        {
            if (useCountList != null)//上級職
            {
                if (useCountList.Sum() <= 0)
                { return false; }
                return true;
            }
            else //下級職
            {
                if (useCount <= 0)
                { return false; }
                return true;
            }
        }
        /// <summary>
        /// Same rule as CheckUseCount, applied to countList or count.
        /// </summary>
        public bool CheckSount()
        {
            if (countList != null)//上級職
            {
                if (countList.Sum() <= 0)
                { return false; }
                return true;
            }
            else //下級職
            {
                if (count <= 0)
                { return false; }
                return true;
            }
        }

        #endregion

        #region [名称]
        public string SetName(string nam) { return name = nam; }
        #endregion
        #region [能力値]
        public int SetPower(int pow) { return power = pow; }
        public int AddSubPower(int val) { return power += val; }

        /// <summary>
        /// Stores the value, then calls the SetCountProc2 hook so subclasses can react with the
        /// same unit and side.
        /// </summary>
        public int SetValue(int val, UnitData ud = null, bool flgPlayer = true) 
        {
            this.value = val;
            SetCountProc2(ud,flgPlayer);
            return value;
        }
        #endregion
        #region [部隊]
        public void SetDivs(DivisionData fd, List<DivisionData> td)
        {
            // Null arguments keep the current division references.
            fromDiv = fd != null ? fd : fromDiv;
            toDiv = td != null ? td : toDiv;
        }

        public void SetDominion(int dom)
        {
            dominion = dom;
        }
        #endregion
        #region [ユニット]
        public void SetUnits(UnitData fu, List<UnitData> tu)
        {
            from = fu != null ? fu : from;
            // index follows the caster unit's index, and only changes when a new caster is given.
            index = fu != null ? unitFrom.index : index;
            to = tu != null ? tu: to;
        }

        #endregion
        #region [ステータス]
        public void SetPowered(int p)
        {
            // Negative values are ignored, which lets the setBase overloads pass -1 to keep the
            // current value.
            if(p > -1)
                this.powered = p;
        }
        #endregion
        #region [ステータス]
        public void SetScope(int s)
        {
            // Negative values are ignored here as well.
            if(s > -1)
                scope = s;
        }
        #endregion
        #region [実行モードモード]
        public void SetMode(SkillMode md)
        {
            mode = md;
        }
        #endregion

        #region [適用タイミング]
        public void SetTiming(SkillTiming tm)
        {
            timing = tm;
        }
        #endregion

        #region [属性(妖精スキル専用)]
        public void SetAttribute(string atr)
        {
            attribute = atr;
        }
        #endregion

        #region [ターゲット(妖精スキル専用)EffectType列挙]
        public void SetTarget(string efftarget)
        {
            // A null or empty string keeps the current target.
            target = (efftarget != null && efftarget != "") ? efftarget :  target;
        }
        #endregion

        #region [エフェクトインデックス設定]
        public void SetEffectIndex(int idx)
        {
            effectIndex = idx;
        }
        #endregion

        #region [リキャスト，チャージ最大]
        #region [リキャスト]
        public int SetRecastBase(int val) { return recastBase = val; }
        #endregion

        #region [チャージ]
        public int SetChargeBase(int val) { return chargeBase = val; }
        #endregion
        #endregion

        #region [リキャスト、チャージ初期化]
        #region [リキャスト]
        /// <summary>
        /// Restarts recast at its maximum, while InitCharge restarts charge at 0.
        /// </summary>
        public int InitRecast() { return SetRecast(recastBase); }
        #endregion

        #region [チャージ]
        public int InitCharge() { return SetCharge(0); }
        #endregion
        #endregion

        #region [リキャスト、チャージ値設定(直接代入)]
        #region [リキャスト]
        public int SetRecast(int val) { return recast = val; }
        #endregion

        #region [リキャスト加減算]
        public void AddRecast(int val)
        {
            recast += val;
            // The result is clamped at 0. For example, recast 2 with val -5 becomes 0.
            if (recast < 0) { recast = 0; }
        }
        #endregion

        #region [リキャストチェック]
        /// <summary>
        /// True only when recastBase is positive; a base of 0 or less reports false.
        /// </summary>
        public bool CHECK_RECAST { get { if (recastBase <= 0) { return false; } else { return true; } } }
        #endregion

        #region [チャージ]
        public int SetCharge(int val) { return charge = val; }
        #endregion
        #region [チャージ値を一つ加算]
        /// <summary>
        /// Example with chargeBase 3: 2 becomes 3, and 3 stays 3. A charge already above chargeBase
        /// drops to chargeBase.
        /// </summary>
        public int IncCharge() { return charge = charge >= chargeBase ? chargeBase : charge + 1; }
        #endregion
        #region [リキャスト減少]
        /// <summary>
        /// Floors at 0: 1 becomes 0, and 0 stays 0.
        /// </summary>
        public int DecRecast() { return recast = recast > 0 ? recast - 1 : 0; }
        #endregion

        #region [チャージチェック]
        /// <summary>
        /// True only when chargeBase is positive.
        /// </summary>
        public bool CHECK_CHARGE { get { if (chargeBase <= 0) { return false; } else { return true; } } }
        #endregion

        #region [エフェクトインデックス]
        public int EFFECTINDEX { get { return effectIndex; } }
        #endregion

        #region [リキャスト最大値]
        public int RECASTBASE { get { return recastBase; } }
        #endregion
        #region [リキャスト値]
        public int RECAST { get { return recast; } }
        #endregion
        #region [チャージ最大値]
        public int CHARGEBASE { get { return chargeBase; } }
        #endregion
        #region [チャージ値]
        public int CHARGE { get { return charge; } }
        #endregion
        #endregion

        #region [カウント値変更](CountProc()仮想メソッドから呼ぶ)
        /// <summary>
        /// Example: count 3 becomes 2, and 0 becomes -1, since there is no floor. A count of 1000
        /// or more is set to MAXCOUNT (99999) instead of being decremented.
        /// </summary>
        public int DecCount()
        {
            int lastCount;
            if (count < CHECKCOUNT)
            {
                int val = count - 1;
                count = val;
                lastCount = val;
            }
            else { lastCount = MAXCOUNT;}

            count = lastCount;
            return lastCount;
        }
        #endregion

        /// <summary>
        /// Computed from mode and type each time it is read; the stored hierarchy field is separate
        /// and is only copied by Set.
        /// </summary>
        public SkillHierarchy Hierarchy {
            get { 
            // ItemSkill mode overrides type. For example, type Active2 in ItemSkill mode yields
            // ItemSkill (120), not Active2 (200).
            if (mode == SkillMode.ItemSkill)
            { return SkillHierarchy.ItemSkill; }

            switch (type)//アクティブスキル
            {
                case SkillType.Active0: return SkillHierarchy.Active0;
                case SkillType.Active1: return SkillHierarchy.Active1;
                case SkillType.Active2: return SkillHierarchy.Active2;
                case SkillType.Active3: return SkillHierarchy.Active3;
                case SkillType.Active4: return SkillHierarchy.Active4;
                case SkillType.InitPassive: return SkillHierarchy.InitPassive;
                case SkillType.Passive0: return SkillHierarchy.Passive0;
                case SkillType.Passive1: return SkillHierarchy.Passive1;
                case SkillType.Passive2: return SkillHierarchy.Passive2;
                case SkillType.Passive3: return SkillHierarchy.Passive3;
                case SkillType.Passive4: return SkillHierarchy.Passive4;
                case SkillType.Passive5: return SkillHierarchy.Passive5;
                case SkillType.Passive6: return SkillHierarchy.Passive6;
                case SkillType.Passive7: return SkillHierarchy.Passive7;
                case SkillType.Passive8: return SkillHierarchy.Passive8;
                case SkillType.Passive9: return SkillHierarchy.Passive9;

                // Unmapped types are checked in order: Assist mode first, then Create, then First;
                // anything else, such as Last2, yields Last.
                default:

                    if (mode == SkillMode.Assist)
                    { return SkillHierarchy.Assist; }

                    if (type == SkillType.Create)
                    { return SkillHierarchy.Create; }

                    if (type == SkillType.First)
                    {
                        return SkillHierarchy.First; }
                    else
                    { return SkillHierarchy.Last; }
            }

        } }

        public bool CheckTacticsStart(int usercost)
        {
                return false;
        }

        public DOUBLE SetDamage(DOUBLE dam) { return damage = dam; }

        #region [最終結果設定(各スキルで継承)] 
        public virtual void SetCountProc() { }
        public virtual void SetCountProc2(UnitData ud = null,bool flgPlayer = true) { }
        #endregion

        #region [スキルデータを読み込む]  
        /// <summary>
        /// dat must be a SkillSaveData; any other type makes the cast throw InvalidCastException.
        /// </summary>
        public virtual void LoadSet(object dat)
        {
            SkillSaveData sdat = (SkillSaveData)dat;
            sdat.SBStrToSkillBase(this);
        }
        #endregion



        #region [クラス名取得]  
        public virtual string GetTypeName()
        {
            return this.GetType().FullName;
        }
        #endregion



        #region [スキル破棄処理](デストラクタが上手く機能しなかったので)  
        /// <summary>
        /// By default returns an empty list; subclasses override it to return their own results.
        /// </summary>
        public virtual List<string> Del() { return new List<string>(); }

        #endregion

        #region [バトル計算オブジェクトを渡す]  
        public void GetBattleCalcObj(UnitData from)
        {
        }
        #endregion

        #region [実行可能プロパティの初期化]  
        /// <summary>
        /// Run by the parameterless constructor, so newly built skills start executable.
        /// </summary>
        public void InitExecActive() { SetExecActive(); }

        public bool SetExecActive()
        {
            return execActive = true;
        }
        public bool LockExecActive()
        {
            return execActive = false;
        }
        #endregion

        private string GetComment() { return _comment; }

        /// <summary>
        /// Never returns null. When no target is found, the list holds the caster from CheckFrom,
        /// or is empty if there is none.
        /// </summary>
        protected List<UnitData> CheckTarget()
        {
            List<UnitData> toT = CheckTo();
            toT = toT != null ? toT : new List<UnitData>();
            if(toT.Count == 0)
            {
                UnitData fromT = CheckFrom();
                if(fromT != null)
                    toT.Add(fromT);
            }
            return toT;
        }

        /// <summary>
        /// The unit list is used whenever it has entries; the division list is read only when the
        /// unit list is null or empty.
        /// </summary>
        public List<UnitData> CheckTo()
        {
            List<UnitData> ret = null;
            if (unitTo != null
                && unitTo.Count > 0)
            {
                for (int i = 0;i< unitTo.Count;i++)
                {
                    // Null entries are skipped.
                    if (unitTo[i] != null)
                    {
                        ret = ret != null ? ret : new List<UnitData>();
                        ret.Add(unitTo[i]);
                    }
                }
            }
            else if (divTo != null
                && divTo.Count > 0)
            {
                for (int i = 0; i < divTo.Count; i++)
                {
                    if (divTo[i] != null)
                    {
                        ret = ret != null ? ret : new List<UnitData>();
                        // Each division contributes only its first unit.
                        ret.Add(divTo[i].units[0]);
                    }
                }
            }
            // Returns null, not an empty list, when no non-null target was found, including when
            // every entry is null.
            return ret;
        }

        public UnitData CheckFrom()
        {
            UnitData ret = null;
            // The first unit of the caster division takes precedence over unitFrom.
            if(divFrom != null)
            { ret = divFrom.units[0]; }
            else if (unitFrom != null)
            { ret = unitFrom; }
            return ret;
        }

        /// <summary>
        /// Reads go through GetComment. Writes set _comment directly, which Set uses to copy the
        /// comment.
        /// </summary>
        [IgnoreDataMember] public string comment
        {
            get { return GetComment(); }
            set { _comment = value; } }


        #endregion
    }//public abstract class SkillBase


}//[namespace SkillConfig]
