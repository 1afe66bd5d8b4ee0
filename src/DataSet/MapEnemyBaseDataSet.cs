/*
 * Defines serializable map data: per-enemy placement settings in MapEnemyBaseDataSet, listed
 * through LDMapEnemyBaseDataSet; the MapHeadData head record, which holds a list of MapData; and
 * UIMapData, the UI selection state used to show movement between towns. MapEnemyBaseDataSet.Set
 * copies field by field, and MapHeadData.Set rebuilds its list from the source. UIMapData.Set
 * copies its lists but shares the MapData objects in them. UIMapData has two reset levels:
 * ResetUnit clears only the unit selection, while Reset also drops the selected towns and relay
 * towns.
 */
using System.Collections.Generic;
using System;
using System.Runtime.Serialization;

namespace DataSet
{
    public class LDMapEnemyBaseDataSet : LDDataSetBase<LDMapEnemyBaseDataSet, MapEnemyBaseDataSet> { }

    /// <summary>MapHead enemyDatas list contents</summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class MapEnemyBaseDataSet
    {
        [System.Runtime.Serialization.DataMember] public int id;
        [System.Runtime.Serialization.DataMember] public string enemy;
        [System.Runtime.Serialization.DataMember] public bool enable;    // 使用可否
        [System.Runtime.Serialization.DataMember] public bool visible;   // 情報可否
        [System.Runtime.Serialization.DataMember] public int mode;       // AI動作一覧
        [System.Runtime.Serialization.DataMember] public List<int> maps;  // 配置マップ
        [System.Runtime.Serialization.DataMember] public int play;       // プレイヤーABC  Mission-json
        [System.Runtime.Serialization.DataMember] public int structure;  // 陣営ABC  MapHeadData-json
        [System.Runtime.Serialization.DataMember] public int par;        // AI(CPF)動作パーセンテージ

        public MapEnemyBaseDataSet()
        {
            id        = -1;
            enemy     = "";
            enable    = true;
            visible   = true;
            mode      = 0;
            maps      = new List<int>();
            play      = 0;
            structure = 0;
            par       = 1;
        }
        public MapEnemyBaseDataSet(MapEnemyBaseDataSet d)
        {
            // Delegates to Set, so d and its maps list must be non-null.
            Set(d);
        }
        public void Set(MapEnemyBaseDataSet d)
        {
            id        = d.id;
            enemy     = d.enemy;
            enable    = d.enable;
            visible   = d.visible;
            mode      = d.mode;
            maps      = d.maps.Copy();
            play      = d.play;
            structure = d.structure;
            par       = d.par;
        }
    }

    /// <summary>
    /// lDMapHeadData.Impl
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class MapHeadData : MapBaseHeadDataSet
    {
        #region MapHeadData implementation
        [System.Runtime.Serialization.DataMember] public List<MapData> datas;

        public MapHeadData() : base()
        {
            datas = new List<MapData>();
        }

        /// <summary>
        /// 再定義
        /// </summary>
        public void Set(MapHeadData d)
        {
            // Base fields are copied first, then datas is cleared and refilled, so entries already
            // present are dropped rather than merged.
            base.Set(d);

            datas.Clear();
            for (int i = 0; i < d.datas.Count; i++)
            {
                // Each entry is built through the MapData copy constructor instead of reusing d's
                // objects in this list.
                datas.Add(new MapData(d.datas[i]));
            }
        }
        #endregion
    }

    /// <summary>
    /// UI用
    /// 移動イラスト表示用
    /// </summary>
    public class UIMapData
    {
        public MapData selectTown   { get; set; }
        public MapData targetTown   { get; set; }
        public MapData backupTown   { get; set; }
        public List<MapData> relayTown   { get; set; }
        public int selectIndex      { get; set; }
        public int enemyType        { get; set; }
        public List<MapData> routeTown{ get; set; }
        
        public int lastId           { get; set; }

        public UIMapData()
        {
            this.selectTown = null;
            this.targetTown = null;
            this.backupTown = null;
            this.relayTown  = new List<MapData>();
            this.routeTown  = new List<MapData>();
            // -1 is the same value ResetUnit later restores for selectIndex and lastId.
            this.selectIndex= -1;
            this.enemyType  = 0;

            this.lastId     = -1;
        }

        public void Set(UIMapData d)
        {
            // Town references are shared with d rather than cloned, so both instances point at the
            // same MapData objects.
            this.selectTown  = d.selectTown;
            this.targetTown  = d.targetTown;
            this.backupTown  = d.backupTown;
            // Fresh lists mean a later Add or Clear on one instance leaves the other's lists
            // unchanged, although the elements themselves are shared.
            this.relayTown   = new List<MapData>();
            for (int i = 0; i < d.relayTown.Count; i++)
            {
                this.relayTown.Add(d.relayTown[i]);
            }
            this.routeTown  = new List<MapData>();
            for (int i = 0; i < d.routeTown.Count; i++)
            {
                this.routeTown.Add(d.routeTown[i]);
            }
            this.selectIndex = d.selectIndex;
            this.enemyType   = d.enemyType;

            this.lastId      = d.lastId;
        }
        /// <summary>
        /// ターン終了に使用
        /// </summary>
        public void ResetUnit()
        {
            UnityEngine.Debug.Log(StringExtensions.Red("UIMapData.ResetUnit()"));
            selectIndex = -1;

            lastId      = -1;
        }
        /// <summary>
        /// 完全初期化
        /// </summary>
        public void Reset()
        {
            // routeTown and enemyType are left as they are; routeTownClear empties the route
            // separately.
            selectTown  = null;
            targetTown  = null;
            backupTown  = null;
            relayTown.Clear();

            // Finishes by restoring selectIndex and lastId to -1 through ResetUnit, which also
            // writes a log line.
            ResetUnit();
        }
        /// <summary>
        /// Appends without checking for duplicates or null, so the route keeps towns in the order
        /// they were added.
        /// </summary>
        public void routeTownAdd(MapData m)
        {
            routeTown.Add(m);
        }

        public void routeTownClear()
        {
            routeTown.Clear();
        }

    }
}
