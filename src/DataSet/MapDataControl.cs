/*
 * Holds the saved state of one strategy map: a header (MapHeadData) whose list of MapData bases is
 * reached through _datas, plus the player's stay history, a tag string, counters, menu locks,
 * enemy move slots and an enemy move queue that is not saved. Only the private DataMember fields
 * are written by DataContract serialization; each public property is marked IgnoreDataMember so
 * its value is not written a second time. The usual flow is SetMapDataControl to build every base
 * disabled, then Override to copy difficulty-specific values and enable the listed bases, after
 * which the query methods filter by enabled, dominion, head and admin. The enemy queue is first-in
 * first-out: the AddEnemyCue overloads append and GetEnemyCue takes from the front. Replacing
 * headData changes the base list every other method sees, because _datas always reads through
 * _headData.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using System.Runtime.Serialization;

using UnityEngine;

namespace DataSet
{
    [System.Runtime.Serialization.DataContract]
    public class MapDataControl
    {
        /// <summary>
        /// Starts at (0,40,0) in the constructor and in SetMapDataControl, and is overwritten with
        /// a base's position by GetStartPos.
        /// </summary>
        [System.Runtime.Serialization.DataMember] Vector3 _position;

        /// <summary>プレイヤー滞在</summary>
        [System.Runtime.Serialization.DataMember] List<int> _stayPlyer;
        /// <summary>プレイヤー滞在キャラ</summary>
        [System.Runtime.Serialization.DataMember] int _stayPlyerChar;
        /// <summary>プレイヤー滞在キャラ向き</summary>
        [System.Runtime.Serialization.DataMember] int _stayPlyerViewRot;
        /// <summary>プレイヤー滞在キャラ表示フラグ</summary>
        [System.Runtime.Serialization.DataMember] int _stayPlyerView;

        [System.Runtime.Serialization.DataMember] Vector3 _plyerposition;

        /// <summary>
        /// Owns the base list: _datas, Count and the indexer all read through it. LoadMapHeader
        /// replaces it outright, while LoadMapDataJson copies into the existing instance via Set.
        /// </summary>
        [System.Runtime.Serialization.DataMember] MapHeadData _headData;

        /// <summary>マップ状態</summary>
        [System.Runtime.Serialization.DataMember] int _mapstate;

        /// <summary>敵キュー（セーブ不要）</summary>
        [System.Runtime.Serialization.IgnoreDataMember] List<UIMapData> _enemyCue;
        [System.Runtime.Serialization.IgnoreDataMember] public int result;

        /// <summary>
        /// Alias with no null check of its own, so Clear and Add in SetMapDataControl mutate
        /// whatever list the current header holds.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMember]
        List<MapData> _datas { get { return _headData.datas; } }
        /// <summary>
        /// Indexes by list position, not by id; GetMapData and GetID search by id instead. With ids
        /// 5 and 6 stored in that order, this[0] is the base with id 5.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMember]
        public MapData this[int index] { get { return _headData.datas[index]; } }
        /// <summary>
        /// Unlike the indexer, this reports 0 when the header's list is null.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMember]
        public int Count { get { return (_headData.datas == null) ? 0 : _headData.datas.Count; } }

        /// <summary>
        /// All tags are kept as one concatenated string; see AddTags and CheckTags for how entries
        /// are matched.
        /// </summary>
        [System.Runtime.Serialization.DataMember] string _tags;

        /// <summary>戦闘発生値</summary>
        [System.Runtime.Serialization.DataMember] int _encountPar;
        /// <summary>ミッションフェーズ</summary>
        [System.Runtime.Serialization.DataMember] int _missionPhase;
        /// <summary>連勝数</summary>
        [System.Runtime.Serialization.DataMember] int _winCount;
        /// <summary>メニューロック（リストファイル毎）</summary>
        [System.Runtime.Serialization.DataMember] List<bool> _menuLock;
        /// <summary>エネミー移動値</summary>
        [System.Runtime.Serialization.DataMember] int[] _enemyMove;
        /// <summary>戦闘背景</summary>
        [System.Runtime.Serialization.DataMember] string _battleBg;
        /// <summary>勢力：集約</summary>
        [System.Runtime.Serialization.DataMember] string _structure;

        [System.Runtime.Serialization.IgnoreDataMember]
        public Vector3 position { get { return _position; } set { _position = value; } }

        /// <summary>プレイヤー滞在</summary>
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> StayPlyerList { get { return _stayPlyer; } }
        [System.Runtime.Serialization.IgnoreDataMember]
        public int StayPlyerIndex
        {
            // Index 0 is the most recent entry, and -1 means nothing has been recorded yet.
            get
            {
                if (_stayPlyer.Count <= 0)
                {
                    return -1;
                }
                return _stayPlyer[0];
            }
            // Pushes the new value to the front. Once the list already holds 100000 entries the
            // oldest (last) one is dropped first, so the list never grows past 100000: at 100000
            // entries, 99999 < 100000 removes one, then the insert brings it back to 100000.
            set
            {
                if (99999 < _stayPlyer.Count)
                {
                    _stayPlyer.RemoveAt(_stayPlyer.Count - 1);
                }
                _stayPlyer.Insert(0, value);
            }
        }
        /// <summary>プレイヤー滞在キャラ</summary>
        [System.Runtime.Serialization.IgnoreDataMember]
        public int StayPlyerChar { get { return _stayPlyerChar; } set { _stayPlyerChar = value; } }
        /// <summary>プレイヤー滞在キャラ向き</summary>
        [System.Runtime.Serialization.IgnoreDataMember]
        public int StayPlyerViewRot { get { return _stayPlyerViewRot; } set { _stayPlyerViewRot = value; } }
        /// <summary>プレイヤー滞在キャラ表示フラグ</summary>
        [System.Runtime.Serialization.IgnoreDataMember]
        public int StayPlyerView { get { return _stayPlyerView; } set { _stayPlyerView = value; } }

        [System.Runtime.Serialization.IgnoreDataMember]
        public Vector3 plyerposition { get { return _plyerposition; } set { _plyerposition = value; } }

        [System.Runtime.Serialization.IgnoreDataMember]
        public MapHeadData headData { get { return _headData; } set { _headData = value; } }

        /// <summary>マップ状態</summary>
        [System.Runtime.Serialization.IgnoreDataMember]
        public UIMapState mapstate
        {
            // Stored as an int so it serializes as a plain number. Enum.ToObject does not
            // validate, so the constructor's -1 comes back as (UIMapState)-1 whether or not the
            // enum names that value.
            get { return (UIMapState)System.Enum.ToObject(typeof(UIMapState), _mapstate); }
            set { _mapstate = (int)value; }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public string tags { get { return _tags; } set { _tags = value; } }
        /// <summary>戦闘発生値</summary>
        [System.Runtime.Serialization.IgnoreDataMember]
        public int encountPar { get { return _encountPar; } set { _encountPar = value; } }
        /// <summary>ミッションフェーズ</summary>
        [System.Runtime.Serialization.IgnoreDataMember]
        public int missionPhase { get { return _missionPhase; } set { _missionPhase = value; } }
        /// <summary>連勝数</summary>
        [System.Runtime.Serialization.IgnoreDataMember]
        public int winCount { get { return _winCount; } set { _winCount = value; } }
        /// <summary>メニューロック（リストファイル毎）</summary>
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<bool> menuLock { get { return _menuLock; } set { _menuLock = value; } }
        /// <summary>エネミー移動値</summary>
        [System.Runtime.Serialization.IgnoreDataMember]
        public int[] enemyMove { get { return _enemyMove; } set { _enemyMove = value; } }
        /// <summary>戦闘背景</summary>
        [System.Runtime.Serialization.IgnoreDataMember]
        public string battleBg { get { return _battleBg; } set { _battleBg = value; } }
        /// <summary>勢力：集約</summary>
        [System.Runtime.Serialization.IgnoreDataMember]
        public string structure { get { return _structure; } set { _structure = value; } }

        /// <summary>
        /// Sets defaults for a new instance; the base list stays empty until SetMapDataControl or a
        /// header load fills it.
        /// </summary>
        public MapDataControl()
        {
            // The height of 40 matches the y value that GetPos always returns.
            _position = new Vector3(0, 40, 0);

            _headData = new MapHeadData();

            _enemyCue = new List<UIMapData>();

            _missionPhase = 0;
            _winCount = 0;

            _mapstate = -1;
            // Five lock slots; ResetMenuLock clears them without changing the count.
            _menuLock = new List<bool>() { false, false, false, false, false };
            _stayPlyer = new List<int>();
            _stayPlyerChar = 0;
            _stayPlyerViewRot = 0;
            _stayPlyerView = 0;

            // Fifty move slots, all zero; SetEnemyMove zeroes them again later.
            _enemyMove = new int[50];

            _tags = "";
            _battleBg = "";
            _structure = "";
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void SetMapDataControl(LDMapBaseDataSet d)
        {
            // Rebuilds the base list from d. Each base is created with its loop index, takes d's
            // values through Override, and starts disabled, so nothing is enabled until
            // Override(List, int, int) or SetEnableAll runs.
            _position = new Vector3(0, 40, 0);
            _datas.Clear();
            for (int i = 0; i < d.Count; i++)
            {
                var mapdata = new MapData(i);
                mapdata.Override(d[i]);
                mapdata.enabled = false;
                _datas.Add(mapdata);
            }
        }

        #region タグリスト

        /// <summary>
        /// タグ追加
        /// </summary>
        public void AddTags(string s)
        {
            // Plain concatenation with no separator and no duplicate check: adding "A" twice
            // stores "AA". Because CheckTags matches substrings, storing "AB" also makes
            // CheckTags("B") true.
            _tags += s;
        }
        /// <summary>
        /// タグ除去
        /// </summary>
        public void RemoveTags(string s)
        {
            // Removes every occurrence, including one inside a longer tag: removing "A" from "AAB"
            // leaves "B".
            _tags = _tags.Replace(s, "");
        }
        /// <summary>
        /// タグ確認
        /// </summary>
        public bool CheckTags(string s)
        {
            // Substring test; an empty argument always returns true.
            return _tags.Contains(s);
        }
        /// <summary>
        /// タグ総消去
        /// </summary>
        public void ClearTags()
        {
            _tags = "";
        }

        #endregion

        #region ヘッダー

        /// <summary>
        ///  マップ情報
        /// </summary>
        public void LoadMapHeader(string ms, int md, int od)
        {
            // Replaces the whole header, so the previous base list and its enabled flags go with
            // the old header object.
            _headData = CoreSystem.AssetLoad.ReadDataSet<MapHeadData>("dataset/map/" + ms);
        }

        /// <summary>
        /// 勝利（連勝数）値セット
        /// </summary>
        public void SetWinCount()
        {
            // Copies the header's winData into the saved win count.
            _winCount = _headData.winData;
        }

        /// <summary>
        /// エネミー移動値セット
        /// </summary>
        public void SetEnemyMove(int n = -1)
        {
            // Zeroes every slot of enemyMove.
            for (int i = 0; i < enemyMove.Length; i++)
            {
                enemyMove[i] = 0;
            }
        }

        #endregion

        #region マップデータ処理

        /// <summary>
        /// 自軍本拠地ID取得
        /// </summary>
        public int GetMapDataStartIndex()
        {
            // Position of the first base whose admin is 2, or -1 if there is none.
            return GetMapDataAdminIndex(2);
        }

        /// <summary>
        /// 敵軍本拠地ID取得
        /// </summary>
        public int GetMapDataEndIndex()
        {
            // Position of the first base whose admin is 3, or -1 if there is none.
            return GetMapDataAdminIndex(3);
        }

        /// <summary>
        /// 管理番号本拠地ID取得
        /// </summary>
        public int GetMapDataAdminIndex(int a)
        {
            // Returns the list position of the first match, which suits the indexer; it returns -1
            // when no base has this admin value.
            int n = -1;
            for (int i = 0; i < _datas.Count; i++)
            {
                if (_datas[i].admin == a)
                {
                    n = i;
                    break;
                }
            }
            return n;
        }

        /// <summary>
        /// 管理番号本拠地ID取得（参照用）
        /// </summary>
        public int GetMapDataAdminIndexS(int a)
        {
            // Same search as GetMapDataAdminIndex, but it returns the matching base's id (for
            // GetMapData or GetID) rather than its position, and -1 when there is no match.
            int n = -1;
            for (int i = 0; i < _datas.Count; i++)
            {
                if (_datas[i].admin == a)
                {
                    n = _datas[i].id;
                    break;
                }
            }
            return n;
        }

        /// <summary>
        /// オーバーライド
        /// </summary>
        public void Override(List<MapBaseDataSet> ld, int bdif, int dif)
        {
            // Disabling everything first means only bases listed in ld whose difficulty equals dif
            // or bdif end up enabled. Matching entries are applied in ld order, so if one id
            // appears for both difficulties the later entry's values are applied last. For
            // example, with dif=2, bdif=0 and entries (id 3, difficulty 0) then (id 3, difficulty
            // 2), both are applied and difficulty 2 ends up on top. Every listed id must already
            // exist in the base list, because the Find result is used directly.
            SetEnableAll(false);

            for (int i = 0; i < ld.Count; i++)
            {
                if (ld[i].difficulty == dif)
                {
                    var mb = _datas.Find(a => a.id == ld[i].id);
                    mb.Override(ld[i]);
                    mb.enabled = true;
                }
                else
                if (ld[i].difficulty == bdif)
                {
                    var mb = _datas.Find(a => a.id == ld[i].id);
                    mb.Override(ld[i]);
                    mb.enabled = true;
                }
            }
        }

        /// <summary>
        /// 個人勢力有効化
        /// </summary>
        public void SetEnableAll(bool e)
        {
            for (int i = 0; i < _datas.Count; i++)
            {
                _datas[i].enabled = e;
            }
        }

        /// <summary>
        /// 全マップ
        /// </summary>
        public List<MapData> GetAllMaps()
        {
            // Returns a new list, so the caller may add or remove entries without touching _datas;
            // the MapData objects themselves are shared.
            var l = new List<MapData>();
            for (int i = 0; i < _datas.Count; i++)
            {
                l.Add(_datas[i]);
            }
            return l;
        }

        /// <summary>
        /// 全マップ(一拠点選択除外)
        /// 全マップから自身を抜いたリスト
        /// </summary>
        public List<MapData> GetAllMaps(MapData m)
        {
            var l = new List<MapData>();
            for (int i = 0; i < _datas.Count; i++)
            {
                // Compares references; if m is not in the list, every base is returned.
                if (_datas[i] != m)
                {
                    l.Add(_datas[i]);
                }
            }
            return l;
        }

        /// <summary>
        /// 個人勢力のマップデータ
        /// </summary>
        public List<MapData> GetEnable()
        {
            var l = new List<MapData>();
            for (int i = 0; i < _datas.Count; i++)
            {
                if (_datas[i].enabled)
                {
                    l.Add(_datas[i]);
                }
            }
            return l;
        }

        /// <summary>
        /// 個人勢力のマップデータ
        /// </summary>
        public List<MapData> GetEnable(int d)
        {
            // Keeps only enabled bases whose dominion equals d.
            var l = new List<MapData>();
            for (int i = 0; i < _datas.Count; i++)
            {
                if (_datas[i].enabled && _datas[i].dominion == d)
                {
                    l.Add(_datas[i]);
                }
            }
            return l;
        }

        /// <summary>
        /// 個人勢力のマップデータ
        /// </summary>
        public MapData GetMapData(string id)
        {
            // int.Parse throws on text that is not a number, and Find returns null when no base
            // has that id.
            return _datas.Find(a => a.id == int.Parse(id));
        }

        public MapData GetMapData(int id)
        {
            // Returns null when no base has this id.
            return _datas.Find(a => a.id == id);
        }

        /// <summary>
        /// プレイヤー＆エネミー勢力のマップデータ
        /// </summary>
        public List<MapData>[] GetEnablePlayerEnemy()
        {
            // Slot 0 collects enabled bases with dominion 0 and slot 1 the enabled bases of every
            // other dominion; dominion -1 goes into neither slot.
            var l = new List<MapData>[2];
            l[0] = new List<MapData>();
            l[1] = new List<MapData>();
            for (int i = 0; i < _datas.Count; i++)
            {
                if (_datas[i].enabled)
                {
                    if (_datas[i].dominion == 0)
                    {
                        l[0].Add(_datas[i]);
                    }
                    else
                    if (_datas[i].dominion != -1)
                    {
                        l[1].Add(_datas[i]);
                    }
                }
            }
            return l;
        }

        /// <summary>
        /// 個人勢力＆陣営
        /// </summary>
        public List<MapData> GetEnableDminion(int d)
        {
            var l = new List<MapData>();
            for (int i = 0; i < _datas.Count; i++)
            {
                if (_datas[i].enabled)
                if (_datas[i].dominion == d)
                {
                    l.Add(_datas[i]);
                }
            }
            return l;
        }

        /// <summary>
        /// 個人勢力＆陣営＆本拠地
        /// </summary>
        public List<MapData> GetEnableDminionHead(int d)
        {
            // Narrows GetEnableDminion(d) to the bases flagged as head.
            var l = new List<MapData>();
            var ll = GetEnableDminion(d);
            for (int i = 0; i < ll.Count; i++)
            {
                if (ll[i].head)
                {
                    l.Add(ll[i]);
                }
            }
            return l;
        }

        /// <summary>
        /// 個人勢力＆陣営＆本拠地
        /// </summary>
        public int GetEnableDminionHeadCount(int d, bool b = true)
        {
            // With b true this counts enabled head bases in dominion d; with b false it counts
            // enabled head bases in any other dominion, -1 included. For example, heads with
            // dominions 0, 1 and -1 and d=0 give 1 when b is true and 2 when b is false.
            int cnt = 0;
            for (int i = 0; i < _datas.Count; i++)
            {
                if (b)
                {
                    if (_datas[i].enabled && _datas[i].head)
                    if (_datas[i].dominion == d)
                    {
                        cnt++;
                    }
                }
                else
                {
                    if (_datas[i].enabled && _datas[i].head)
                    if (_datas[i].dominion != d)
                    {
                        cnt++;
                    }
                }
            }
            return cnt;
        }

        /// <summary>
        /// 個人勢力＆陣営＆本拠地
        /// </summary>
        public MapData GetID(int i)
        {
            return _datas.Find(a => a.id == i);
        }

        /// <summary>
        /// 個人勢力＆陣営＆本拠地
        /// UI表示用
        /// </summary>
        public Vector3 GetPos()
        {
            // Uses the first enabled head base of PLYER_DOMINION. posX becomes x, y is fixed at
            // 40, and z is posY minus 2, so posX 10 and posY 20 give (10, 40, 18). Without such a
            // base it falls back to (0, 40, -2), the same result as a base at the origin.
            for (int i = 0; i < _datas.Count; i++)
            {
                if (_datas[i].enabled)
                {
                    if (_datas[i].dominion == DataSetDef.PLYER_DOMINION)
                    {
                        if (_datas[i].head)
                        {
                            return new Vector3(_datas[i].posX, 40, _datas[i].posY - 2);
                        }
                    }
                }
            }
            return new Vector3(0, 40, -2);
        }

        /// <summary>
        /// 個人勢力＆陣営＆本拠地
        /// UI表示用
        /// </summary>
        public Vector3 GetPos(int n)
        {
            // Matches by id whether or not the base is enabled, with the same mapping and fallback
            // as GetPos().
            for (int i = 0; i < _datas.Count; i++)
            {
                if (_datas[i].id == n)
                {
                    return new Vector3(_datas[i].posX, 40, _datas[i].posY - 2);
                }
            }
            return new Vector3(0, 40, -2);
        }

        /// <summary>
        /// ゲームデータへ反映
        /// </summary>
        public void GetStartPos()
        {
            // Stores the player head position from GetPos() as the saved map position.
            _position = GetPos();
        }

        /// <summary>
        /// ゲームデータへ反映
        /// </summary>
        public void GetStartPos(int n)
        {
            _position = GetPos(n);
        }

        /// <summary>
        /// 移動先に表示する敵の画像リスト用
        ///     0=selectTown (移動元)
        ///     1=targetTown (移動先拠点)
        ///     2=relayTown (移動経由拠点)
        ///     3=verifyTown ((移動予測経由拠点)
        /// 
        /// </summary>
        public void AddEnemyCue(int f, int t, string[] d)
        {
            // Both ids are looked up with Find, so a missing id leaves that town null; any other
            // UIMapData fields keep their defaults.
            var c = new UIMapData();
            c.selectTown = _datas.Find(a => a.id == f);
            c.targetTown = _datas.Find(a => a.id == t);

            _enemyCue.Add(c);
        }

        public void AddEnemyCue(UIMapData m)
        {
            _enemyCue.Add(m);
        }

        public void AddEnemyCue(List<UIMapData> m)
        {
            // Appends in the given order, so items are later consumed in that order.
            for (int i = 0; i < m.Count; i++)
            {
                _enemyCue.Add(m[i]);
            }
        }

        public void AddEnemyCueReset(UIMapData uc)
        {
            // Puts uc at the front so it is the next item GetEnemyCue returns.
            _enemyCue.Insert(0, uc);
        }

        public void ClearEnemyCue()
        {
            _enemyCue.Clear();
        }

        /// <summary>
        /// Copies the front entry into ui via Set, removes it, and returns the removed instance.
        /// When the queue is empty it returns null and leaves ui untouched; otherwise ui must not
        /// be null.
        /// </summary>
        public UIMapData GetEnemyCue(UIMapData ui)
        {
            UIMapData ret = null;
            if (_enemyCue.Count > 0)
            {
                ret = _enemyCue[0];
                ui.Set(_enemyCue[0]);
                _enemyCue.RemoveAt(0);
            }
            Debug.Log("GetEnemyCue.Count = " + _enemyCue.Count);

            return ret;
        }

        public int CountEnemyCue { get { return _enemyCue.Count; } }
        public bool IsEnemyCue { get { return _enemyCue.Count > 0; } }
        #endregion

        #region ミッションデータ処理

        /// <summary>
        /// ロード
        /// </summary>
        public void LoadMapdataData(int n)
        {
            // Sets the phase before reloading, so the reload runs under the new phase value.
            missionPhase = n;
            LoadMapdataData();
        }

        /// <summary>
        /// ロード
        /// </summary>
        public void LoadMapdataData()
        {
            int d = UserDataSet.Save.gameData.difficulty;
            StringExtensions.Params("dataset/LDDivisionDataSet_{0}", d);
            // Rebuilds the enemy divisions from the current save's map header.
            CreateDivisionData();
        }

        public void CreateDivisionData()
        {
            // Reads the enemy list from UserDataSet.Save.mapData's header rather than from this
            // instance's fields.
            var eny = UserDataSet.Save.mapData.headData.enemys;

            // Clearing first keeps repeated calls from adding the same divisions again.
            UserDataSet.Save.divisions.enemy.Clear();

            for (int i = 0; i < eny.Count; i++)
            {
                // Null or empty names are skipped, so the division count can be lower than
                // eny.Count.
                if (!string.IsNullOrEmpty(eny[i]))
                {
                    UserDataSet.Save.divisions.enemy.Add(UserDataSet.Save.divisions.CreateDivisionData(-1, eny[i]));
                }
            }
        }
#endregion
#region MenuLock

        /// <summary>
        /// メニューロックリスト管理
        /// </summary>
        public void ResetMenuLock()
        {
            // Resets every slot to false while keeping the number of slots.
            for (int i = 0; i < _menuLock.Count; i++)
            {
                _menuLock[i] = false;
            }
        }

#endregion
#region MapDataJson


        public void LoadMapDataJson0(string mdj, int dc = 0)
        {
            var hmd = CoreSystem.BinaryLoad.JsonToObject<MapHeadData>(CoreSystem.AssetLoad.Load<TextAsset>("mapdatas@" + mdj + ".json").text);
            if (hmd != null)
            {
                headData.Set(hmd);

                headData.mapEnemys.Clear();

                CoreSystem.BinaryLoad.ReadCsvTab(
                    CoreSystem.AssetLoad.Load<TextAsset>("mapdatas@" + headData.enemys[dc] + ".csv").text,
                    delegate(string[] d) {

                        // Columns are 0 id, 1 enemy, 2 enable, 3 visible, 4 mode, 5 play, 6
                        // structure and 7 a semicolon list of map ids. Columns 0 and 1 are always
                        // read and int.Parse throws on a non-numeric id; an empty optional column
                        // keeps the object's default value.
                        MapEnemyBaseDataSet mebds = new MapEnemyBaseDataSet();

                        mebds.id = int.Parse(d[0]);

                        mebds.enemy = d[1];
                        // Only the exact text "1" counts as true; any other non-empty text sets
                        // false.
                        if (!string.IsNullOrEmpty(d[2]))
                            mebds.enable    = "1"==d[2];
                        if (!string.IsNullOrEmpty(d[3]))
                            mebds.visible   = "1"==d[3];
                        if (!string.IsNullOrEmpty(d[4]))
                            mebds.mode      = int.Parse(d[4]);
                        if (!string.IsNullOrEmpty(d[5]))
                            mebds.play      = int.Parse(d[5]);
                        if (!string.IsNullOrEmpty(d[6]))
                            mebds.structure = int.Parse(d[6]);
                        if (!string.IsNullOrEmpty(d[7]))
                        {
                            // Empty pieces are dropped, so "12;;7" yields [12, 7].
                            string[] s = d[7].Split(';',  System.StringSplitOptions.RemoveEmptyEntries);

                            var l = new List<int>();
                            foreach(var e in s)
                            {
                                l.Add(int.Parse(e));
                            }

                            mebds.maps = l;
                        }

                        headData.mapEnemys.Add(mebds);
                    }
                );
            }
        }

        /// <summary>
        /// json
        /// </summary>
        public void LoadMapDataJson(string mdj, int dc = 0)
        {
            // Same header load as LoadMapDataJson0 but without the enemy CSV, so mapEnemys holds
            // whatever Set left in it.
            var hmd = CoreSystem.BinaryLoad.JsonToObject<MapHeadData>(CoreSystem.AssetLoad.Load<TextAsset>("mapdatas@" + mdj + ".json").text);
            if (hmd != null)
            {
                headData.Set(hmd);
            }
        }

        /// <summary>Setter: mapData.json->map enemys</summary>
        public void SetEnemyMapBaseDataSetInit()
        {
            // Uses the header's mapEnemys, which LoadMapDataJson0 fills from the CSV.
            SetEnemyMapBaseDataSetInit(headData.mapEnemys);
        }
        private void SetEnemyMapBaseDataSetInit(List<MapEnemyBaseDataSet> el)
        {
            // Every base is reset to -1 first, so a base that no enemy entry names ends up at -1.
            foreach (var m in _datas)
                m.enemys = -1;

            foreach (var e in el)
            {
                // Entries with mode 3 never claim a base.
                if (e.mode == 3)
                    continue;

                // Only the first map id counts, so maps must have at least one entry. If several
                // enemies name the same base, the later one in the list wins, and an id with no
                // matching base is skipped.
                var m = _datas.Find(a => a.id == e.maps[0]);
                if(m != null)
                {
                    m.enemys = e.id;
                }
            }
        }
#endregion

        /// <summary>
        /// Maps each base to a list of bases and carries an extra upper flag alongside the entries.
        /// </summary>
        public class FrontLines : Dictionary<MapData, List<MapData>>
        {
            public bool upper;
        }
    }
}
