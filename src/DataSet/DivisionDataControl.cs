/*
 * Keeps army formation data for a player side and an enemy side. It holds the division lists, a
 * four-level table of slot indexes laid out as side, page, division and slot position, and the
 * page each side currently uses. GetDivs and SetDivs check side, page and division before they
 * touch the table, and GetDivsUnitData turns a stored index into a UnitData from the shared unit
 * lists. Backup and restore copy a division's slots between the now and back pages, and
 * RestoreDivsSetToUnitData writes division and slot positions back onto equipment units. Enemy
 * divisions are created in bulk, appended to the enemy list, and looked up by index, by first unit
 * id, or in the order of a requested index array.
 */
using System;
using System.Collections.Generic;

using System.Runtime.Serialization;
using UnityEngine;


namespace DataSet
{
    /// <summary>
    /// Only members marked DataMember are written by the data-contract serializer: the player and
    /// enemy lists, the slot table, the page selection and _group. The enemy lookup dictionary, the
    /// unit cache and the obsolete members are never stored.
    /// </summary>
    [DataContract]
    public class DivisionDataControl : DataSetBase
    {

        /// <summary>
        /// Serialized backing list for the player divisions. Read it through player, which replaces
        /// a null value with a new empty list.
        /// </summary>
        [DataMember]
        private List<DivisionData> _player;

        [IgnoreDataMember]
        public List<DivisionData> player
        {
            // The null-coalescing assignment stores the new list in the field, so later reads and
            // adds all work on the same list instance.
            get { return _player = (_player ?? new List<DivisionData>()); }
            set { _player = value; }
        }

        /// <summary>
        /// One entry per side, holding the page index that side is currently using. It is sized by
        /// DIVISIONDATACONTROL_DOMINION and indexed by the ENUM_DIVISIONDATACONTROL_SIDE constants.
        /// </summary>
        [DataMember]
        private List<int> _currentDivsSet;

        [IgnoreDataMember]
        public List<int> currentDivsSet
        {
            get
            {
                // Every read first passes the stored list through DataSetDef.SetList with the side
                // count, so the list is brought to the shape the two index writes below need even
                // when it was null or came from older data.
                _currentDivsSet = (List<int>)DataSetDef.SetList<int>(_currentDivsSet, DataSetDef.DIVISIONDATACONTROL_DOMINION);
                // A player page outside [MIN_DIVISIONDATA_DIVSSET, DIVISIONDATA_DIVSSET) is reset
                // to the minimum. For example, a stored page equal to DIVISIONDATA_DIVSSET reads
                // back as MIN_DIVISIONDATA_DIVSSET, and the reset is also written into the field.
                _currentDivsSet[DataSetDef.ENUM_DIVISIONDATACONTROL_SIDE_PLAYER] = (_currentDivsSet[DataSetDef.ENUM_DIVISIONDATACONTROL_SIDE_PLAYER] >= DataSetDef.MIN_DIVISIONDATA_DIVSSET) && (_currentDivsSet[DataSetDef.ENUM_DIVISIONDATACONTROL_SIDE_PLAYER] < DataSetDef.DIVISIONDATA_DIVSSET) ? _currentDivsSet[DataSetDef.ENUM_DIVISIONDATACONTROL_SIDE_PLAYER] : DataSetDef.MIN_DIVISIONDATA_DIVSSET;
                // The enemy entry is overwritten with 0 on every read. A page stored for the enemy
                // through SetCurrentDivsSet therefore always reads back as 0.
                _currentDivsSet[DataSetDef.ENUM_DIVISIONDATACONTROL_SIDE_ENEMY] = 0;
                return _currentDivsSet;
            }
            set { _currentDivsSet = value; }
        }

        /// <summary>
        /// Slot table indexed as [side][page][division][position]. Each int is an index into a unit
        /// list, and NONINDEX marks an empty slot.
        /// </summary>
        [DataMember]
        private List<List<List<List<int>>>> _divsSet;

        [IgnoreDataMember]
        public List<List<List<List<int>>>> divsSet
        {
            get { return _divsSet; }
            set { _divsSet = value; }
        }

        /// <summary>
        /// InitDivsSet must run before anything reads divsSet, because the indexers below assume
        /// every level of the table already exists.
        /// </summary>
        public DivisionDataControl()
        {
            //初期化
            InitDivsSet();

            // The page selection is built with one entry per side through
            // DataSetDef.SetInitialize, using 0 as the value.
            _currentDivsSet = (List<int>)DataSetDef.SetInitialize(DataSetDef.DIVISIONDATACONTROL_DOMINION, 0);

        }
        /// <summary>
        /// Rebuilds the whole table: the side level is created fresh, and then each side is filled
        /// by the overload below.
        /// </summary>
        public void InitDivsSet()
        {
            _divsSet = new List<List<List<List<int>>>>();
            // SetList sizes the outer list to the side count, so the per-side indexing in the loop
            // has slots to assign into.
            _divsSet = (List<List<List<List<int>>>>)DataSetDef.SetList<List<List<List<int>>>>(_divsSet, DataSetDef.DIVISIONDATACONTROL_DOMINION);
            for (int i = 0; i < DataSetDef.DIVISIONDATACONTROL_DOMINION; i++)
            {
                InitDivsSet(i);
            }
        }
        /// <summary>
        /// Fills the table for one side. The sizes are DIVISIONDATA_DIVSSET pages, then
        /// PARTYDATA_DIVISION divisions per page, then DIVISIONDATA_UNIT slots per division. The no
        /// argument must already be a valid index into _divsSet.
        /// </summary>
        public void InitDivsSet(int no)
        {
            _divsSet[no] = (List<List<List<int>>>)DataSetDef.SetList<List<List<int>>>(_divsSet[no], DataSetDef.DIVISIONDATA_DIVSSET);
            for (int i = 0; i < DataSetDef.DIVISIONDATA_DIVSSET; i++)
            {
                _divsSet[no][i] = (List<List<int>>)DataSetDef.SetList<List<int>>(_divsSet[no][i], DataSetDef.PARTYDATA_DIVISION);
                for (int j = 0; j < DataSetDef.PARTYDATA_DIVISION; j++)
                {
                    // The leaf lists are given NONINDEX, the value GetDivsUnitData treats as an
                    // empty slot.
                    _divsSet[no][i][j] = (List<int>)DataSetDef.SetList<int>(_divsSet[no][i][j], DataSetDef.DIVISIONDATA_UNIT, DataSetDef.NONINDEX);
                }
            }
        }


        //-----------------------------------------
        //敵軍リセット
        //-----------------------------------------
        public void ClearEnemyDivision()
        {
            // Only the enemy side of the table is rebuilt. The player side and the player division
            // list are left unchanged.
            InitDivsSet(DataSetDef.ENUM_DIVISIONDATACONTROL_SIDE_ENEMY);
            // The enemy division list is emptied as well. _enemyDic is not touched here.
            enemy.Clear();
        }

        //-----------------------------------------
        //出撃編成をバックアップする
        //-----------------------------------------
        //現在編成の情報を
        //バック編成にコピーする
        //-----------------------------------------
        public void BackUpDivsSetAll()
        {
            // Runs once for every division number up to PARTYDATA_DIVISION, so player must hold at
            // least that many divisions or the player[ddIndex] access throws.
            for (int i = 0; i < DataSetDef.PARTYDATA_DIVISION; i++)
            {
                this.BackUpDivsSet(i);
            }
        }
        public void BackUpDivsSet(int ddIndex)
        {
            //ステータスのバックアップ
            player[ddIndex].BackUpStatus();

            // The now-page row is passed to the list overload of SetDivs, which copies it element
            // by element. The back page keeps its own list instead of sharing the now row.
            this.SetDivs(DataSetDef.ENUM_DIVISIONDATACONTROL_SIDE_PLAYER
                       , DataSetDef.ENUM_DIVISIONDATACONTROL_PAGE_BACK
                       , ddIndex, this.divsSet[DataSetDef.ENUM_DIVISIONDATACONTROL_SIDE_PLAYER][DataSetDef.ENUM_DIVISIONDATACONTROL_PAGE_NOW][ddIndex]);
        }

        //-----------------------------------------
        //出撃編成をリストアする
        //-----------------------------------------
        //バック編成の情報を
        //現在編成にリストアする
        //-----------------------------------------
        public void RestorDivsSet(int ddIndex)
        {
            //ステータスのリストア
            player[ddIndex].RestorStatus();

            // The mirror of the backup: the back-page row is copied element by element into the
            // now page. The division's status is restored just before this.
            this.SetDivs(DataSetDef.ENUM_DIVISIONDATACONTROL_SIDE_PLAYER
                       , DataSetDef.ENUM_DIVISIONDATACONTROL_PAGE_NOW
                       , ddIndex, this.divsSet[DataSetDef.ENUM_DIVISIONDATACONTROL_SIDE_PLAYER][DataSetDef.ENUM_DIVISIONDATACONTROL_PAGE_BACK][ddIndex]);
        }


        //-----------------------------------------
        //出撃編成のアクセスディスパッチ
        //-----------------------------------------
        /// <summary>
        /// 現在の設定をセットする
        /// </summary>
        /// <param name="dom">勢力</param>
        /// <param name="page">ページ</param>
        public void SetCurrentDivsSet(int dom, int page)
        {
            // Out-of-range side or page values are ignored without any error, and the stored
            // selection stays as it was.
            if ((dom >= DataSetDef.ENUM_DIVISIONDATACONTROL_SIDE_PLAYER)
            && (dom <= DataSetDef.ENUM_DIVISIONDATACONTROL_SIDE_ENEMY)
            && (page >= DataSetDef.MIN_DIVISIONDATA_DIVSSET)
            && (page < DataSetDef.DIVISIONDATA_DIVSSET))
            {
                // Writing through the property runs the getter first, so a null or short list is
                // repaired before the index is assigned.
                this.currentDivsSet[dom] = page;
            }
        }

        /// <summary>
        /// 現在設定ページを得る
        /// </summary>
        /// <param name="dom">勢力</param>
        /// <returns>編成ページ</returns>
        public int GetCurrent(int dom)
        {
            // The value comes through the validating getter, so the enemy side always yields 0 and
            // an invalid player page yields the minimum page.
            return this.currentDivsSet[dom];
        }

        /// <summary>
        /// 出撃編成を得る
        /// </summary>
        /// <param name="dom">勢力</param>
        /// <param name="ddIndex">編成リング</param>
        /// <returns>出撃編成</returns>
        public List<int> GetDivs(int dom, int ddIndex)
        {
            // The current page is read before the checked overload runs, so dom must already be a
            // valid side index or the list indexer throws.
            return this.GetDivs(dom, this.currentDivsSet[dom], ddIndex);
        }

        /// <summary>
        /// 出撃編成を得る
        /// </summary>
        /// <param name="dom">勢力</param>
        /// <param name="ddIndex">編成リング</param>
        /// <param name="page">編成ページ</param>
        /// <returns>出撃編成</returns>
        public List<int> GetDivs(int dom, int page, int ddIndex)
        {
            // Returns null instead of throwing for any side, division or page outside its range.
            // Callers that index the result must handle null.
            if ((dom < DataSetDef.ENUM_DIVISIONDATACONTROL_SIDE_PLAYER)
             || (dom > DataSetDef.ENUM_DIVISIONDATACONTROL_SIDE_ENEMY)
             || (ddIndex < DataSetDef.MIN_DIVISIONDATACONTROL_DIVISION)
             || (ddIndex >= DataSetDef.PARTYDATA_DIVISION)
             || (page < DataSetDef.MIN_DIVISIONDATA_DIVSSET)
             || (page >= DataSetDef.DIVISIONDATA_DIVSSET))
                return null;
            // Returns the live row from the table, not a copy, so changing the returned list
            // changes the stored formation directly.
            return this.divsSet[dom][page][ddIndex];
        }

        /// <summary>
        /// 出撃編成を設定する
        /// </summary>範囲チェックして設定
        /// <param name="dom">勢力</param>
        /// <param name="ddIndex">編成リング</param>
        /// <param name="pos">座標</param>
        /// <param name="setIndex">セット</param>
        public void SetDivs(int dom, int ddIndex, int pos, int setIndex)
        {
            // Uses the side's current page. As with GetDivs, dom indexes currentDivsSet before any
            // range check happens.
            this.SetDivs(dom, this.currentDivsSet[dom], ddIndex, pos, setIndex);
        }

        /// <summary>
        /// 出撃編成を設定する　単位ごし
        /// </summary>範囲チェックして設定
        /// <param name="dom">勢力</param>
        /// <param name="page">編成ページ</param>
        /// <param name="ddIndex">編成リング</param>
        /// <param name="pos">座標</param>
        /// <param name="setIndex">セット</param>
        public void SetDivs(int dom, int page, int ddIndex, int pos, int setIndex)
        {
            // The position bound is inclusive at MAX_DIVISIONDATASET_POSITION. Any failed check
            // leaves the table unchanged without reporting an error.
            if ((dom >= DataSetDef.ENUM_DIVISIONDATACONTROL_SIDE_PLAYER)
             && (dom <= DataSetDef.ENUM_DIVISIONDATACONTROL_SIDE_ENEMY)
             && (ddIndex >= DataSetDef.MIN_DIVISIONDATACONTROL_DIVISION)
             && (ddIndex < DataSetDef.PARTYDATA_DIVISION)
             && (page >= DataSetDef.MIN_DIVISIONDATA_DIVSSET)
             && (page < DataSetDef.DIVISIONDATA_DIVSSET)
             && (pos >= DataSetDef.MIN_DIVISIONDATASET_POSITION)
             && (pos <= DataSetDef.MAX_DIVISIONDATASET_POSITION))
            {
                // The new index is stored before the lookup below, so the UnitData that gets
                // marked is the one the slot now refers to.
                this.divsSet[dom][page][ddIndex][pos] = setIndex;

                // Although named prev_ud, this is the unit for the value just written. Empty slots
                // (NONINDEX) give null and are skipped.
                UnitData prev_ud = this.GetDivsUnitData(dom, page, ddIndex, pos);
                if (prev_ud != null)
                {
                    // Every unit placed into a slot through this method gets inbox set to 8.
                    prev_ud.inbox = 8;
                }
            }
        }

        /// <summary>
        /// 出撃編成を設定する 編成ごし
        /// </summary>範囲チェックして設定
        /// <param name="dom">勢力</param>
        /// <param name="page">編成ページ</param>
        /// <param name="ddIndex">編成リング</param>
        /// <param name="setIndex">セット</param>
        public void SetDivs(int dom, int page, int ddIndex, List<int> setIndex)
        {
            // Same side, division and page checks as the single-slot overload, but without a
            // position check. The loop below covers slots 0 to DIVISIONDATASET_UNITS-1.
            if ((dom >= DataSetDef.ENUM_DIVISIONDATACONTROL_SIDE_PLAYER)
              && (dom <= DataSetDef.ENUM_DIVISIONDATACONTROL_SIDE_ENEMY)
                && (ddIndex >= DataSetDef.MIN_DIVISIONDATACONTROL_DIVISION)
                && (ddIndex < DataSetDef.PARTYDATA_DIVISION)
                && (page >= DataSetDef.MIN_DIVISIONDATA_DIVSSET)
                && (page < DataSetDef.DIVISIONDATA_DIVSSET))
            {
                // setIndex must hold at least DIVISIONDATASET_UNITS entries. Copying values one by
                // one keeps the source list separate from the stored row.
                for (int i = 0; i < DataSetDef.DIVISIONDATASET_UNITS; i++)
                {
                    this.divsSet[dom][page][ddIndex][i] = setIndex[i];

                    // Each copied slot that refers to a unit marks that unit with inbox 8, the
                    // same as the single-slot overload.
                    UnitData prev_ud = this.GetDivsUnitData(dom, page, ddIndex, i);
                    if (prev_ud != null)
                    {
                        prev_ud.inbox = 8;
                    }
                }
            }
        }
        /// <summary>
        /// Returns one entry per slot position up to DIVISIONDATASET_UNITS, with null for empty
        /// slots, so list positions line up with slot positions.
        /// </summary>
        public List<UnitData> GetDivsUnitData(int dom, int page, int ddIndex)
        {
            List<UnitData> ltgt = new List<UnitData>();
            for (int i = 0; i < DataSetDef.DIVISIONDATASET_UNITS; i++)
            {
                ltgt.Add(GetDivsUnitData(dom, page, ddIndex, i));
            }
            return ltgt;
        }
        /// <summary>
        /// No range checks are made here. An invalid side, page, division or position throws from
        /// the list indexers.
        /// </summary>
        public UnitData GetDivsUnitData(int dom, int page, int ddIndex, int pos)
        {
            UnitData tgt = null;
            int pindex = this.divsSet[dom][page][ddIndex][pos];
            // Only values greater than NONINDEX count as filled, so NONINDEX and anything below it
            // return null.
            if (pindex > DataSetDef.NONINDEX)
            {
                // The DIVISIONDATACONTROL_UNIT position holds a unit: a player unit for the player
                // side and a monster for the enemy side. Every other position holds equipment. All
                // three lookups are by list position, not by the index field.
                if (pos == DataSetDef.DIVISIONDATACONTROL_UNIT)
                {
                    tgt = (dom == DataSetDef.ENUM_DIVISIONDATACONTROL_SIDE_PLAYER) ? userData.unitData.player[pindex] : userData.unitData.monster[pindex];
                }
                else
                {
                    tgt = userData.unitData.equip[pindex];
                }
            }

            return tgt;
        }


        //-------------------------------------------------------------------------
        /// <summary>
        /// 部隊編成の１と５を入れ替える
        /// </summary>
        /// <param name="dom">勢力</param>
        /// <param name="page">編成ページ</param>
        /// <param name="idx1">部隊番号</param>
        /// <param name="idx2">部隊番号</param>
        public void ExchangeDivs1to5(int dom, int page, int idx1, int idx2)
        {
            // Both rows are live references from the table, so the swap below edits the stored
            // data in place. An invalid side, page or division makes GetDivs return null, and the
            // loop then throws.
            List<int> setIndex1 = this.GetDivs(dom, page, idx2);
            List<int> setIndex2 = this.GetDivs(dom, page, idx1);
            //部隊装備と支援は交換
            for (int i = 1; i < DataSetDef.DIVISIONDATASET_UNITS; i++)
            {
                int work = setIndex1[i];
                setIndex1[i] = setIndex2[i];
                setIndex2[i] = work;
            }
            // Because setIndex2 is already row idx1 after the in-place swap, these calls copy each
            // row onto itself. Their effect is to re-run the checks and mark the referenced units
            // with inbox 8.
            SetDivs(dom, page, idx1, setIndex2);
            SetDivs(dom, page, idx2, setIndex1);
        }


        //-------------------------------------------------------------------------
        /// <summary>
        /// 装備チェック
        /// </summary>
        /// <param name="chkIndex">装備Index</param>
        public List<int> CheckSetUnit(int dom, int page, int type, int chkIndex)
        {

            // Stays null unless every check passes, so an out-of-range side or page, or any type
            // other than 2, yields null.
            List<int> chk = null;

            if ((dom >= DataSetDef.ENUM_DIVISIONDATACONTROL_SIDE_PLAYER)
            && (dom <= DataSetDef.ENUM_DIVISIONDATACONTROL_SIDE_ENEMY)
            && (page >= DataSetDef.MIN_DIVISIONDATA_DIVSSET)
            && (page < DataSetDef.DIVISIONDATA_DIVSSET)
            && (type == 2))
            {
                // Type 2 is the only type handled, and it is sent to the equipment slot search.
                chk = this.CheckSetUnitEquip(dom, page, chkIndex);
            }
            return chk;
        }

        //-------------------------------------------------------------------------
        /// <summary>
        /// 装備チェック
        /// </summary>
        /// <param name="chkIndex">装備Index</param>
        public List<int> CheckSetUnitEquip(int dom, int page, int chkIndex)
        {
            // The side and page are not range-checked here. Callers outside CheckSetUnit must pass
            // valid values.
            List<List<int>> dsdd = divsSet[dom][page];

            List<int> div;
            // MAX + 1 is passed because CheckSetUnitProc treats its end as exclusive, which makes
            // the equipment slot range inclusive.
            div = CheckSetUnitProc(dsdd, DataSetDef.MIN_DIVISIONDATACONTROL_EQUIP, DataSetDef.MAX_DIVISIONDATACONTROL_EQUIP + 1, chkIndex);
            return div;
        }

        /// <summary>
        /// 支援チェック
        /// </summary>
        /// <param name="chkIndex">支援Index</param>
        public List<int> CheckSetUnitSoushin(int dom, int page, int chkIndex)
        {
            // Same search as CheckSetUnitEquip, but over the MIN_DIVISIONDATACONTROL_SOUSHIN to
            // MAX_DIVISIONDATACONTROL_SOUSHIN slots, with no range checks on side or page.
            List<List<int>> dsdd = divsSet[dom][page];
            List<int> div;
            div = CheckSetUnitProc(dsdd, DataSetDef.MIN_DIVISIONDATACONTROL_SOUSHIN, DataSetDef.MAX_DIVISIONDATACONTROL_SOUSHIN + 1, chkIndex);
            return div;
        }
        /// <summary>
        /// Finds the first slot, scanning divisions in order and then positions from st up to ed-1,
        /// whose value equals chkIndex. It returns [division, position], or null if nothing
        /// matches.
        /// </summary>
        private List<int> CheckSetUnitProc(List<List<int>> dsdd, int st, int ed, int chkIndex)
        {
            List<int> div = null;
            // The div == null condition stops the outer loop once a match is found, because the
            // break only leaves the inner loop. For example, if chkIndex sits at division 1
            // position 3 and again at division 2, the result is [1,3].
            for (int i = 0; i < dsdd.Count && div == null; i++)
            {
                for (int j = st; j < ed; j++)
                {
                    if (dsdd[i][j] == chkIndex)
                    {
                        List<int> ditem = new List<int>();
                        ditem.Add(i);
                        ditem.Add(j);
                        div = ditem;
                        break;
                    }
                }
            }
            return div;
        }



        /* ------------------------ ----------------------------------------------
		 * 部隊編成をユニットに戻す
		 * -------------------- ----------------------------------------------*/
        public void RestoreDivsSetToUnitData()
        {
            // Only equipment slots are written back. The work is done by
            // RestoreDivsSetToUnitDataEquip.
            this.RestoreDivsSetToUnitDataEquip();
        }

        /// <summary>
        /// Writes onto each unit in udlst the division number and slot position where the table on
        /// side dom refers to it. Slots st to st+udCount-1 are scanned, and page NONINDEX means
        /// every page.
        /// </summary>
        private void RestoreDivsSetToUnitData(int dom, int page, List<DivisionData> ddLst, List<UnitData> udlst, int st, int udCount)
        {
            int s, e;
            // A valid page narrows the loop to that single page. NONINDEX, or any other
            // out-of-range value, scans all pages from MIN_DIVISIONDATA_DIVSSET.
            if (page > DataSetDef.NONINDEX && page < DataSetDef.DIVISIONDATA_DIVSSET)
            {
                s = page;
                e = page + 1;
            }
            else
            {
                s = DataSetDef.MIN_DIVISIONDATA_DIVSSET;
                e = DataSetDef.DIVISIONDATA_DIVSSET;
            }
            // Pages are visited in ascending order, so a unit that appears on several pages ends
            // up with the location from the last of them.
            for (int i = s; i < e; i++)
            {
                // Division positions in ddLst are used directly as table indexes, so ddLst must
                // not hold more entries than the table has divisions.
                for (int j = 0; j < ddLst.Count; j++)
                {
                    // Null entries and divisions whose index is NONINDEX are skipped, and their
                    // slots leave units unchanged.
                    if ((ddLst[j] != null) && ddLst[j].index != DataSetDef.NONINDEX)
                    {
                        for (int k = 0; k < udCount; k++)
                        {
                            // Units are matched by their index field, not by list position. An
                            // empty slot holding NONINDEX can only match a unit whose index is
                            // NONINDEX, which the check below rejects.
                            UnitData ud = udlst.Find(a => a.index == this.divsSet[dom][i][j][(st + k)]);
                            if ((ud != null) && (ud.index != DataSetDef.NONINDEX))
                            {
                                ud.divisionIndex = j;
                                ud.divisionLocate = st + k;
                            }
                        }
                    }
                }
            }
        }

        public void RestoreDivsSetToUnitDataEquip()
        {
            // Covers the player side over every page, using the player divisions from userData and
            // the equipment list. It starts at MIN_DIVISIONDATACONTROL_EQUIP and spans
            // DIVISIONDATACONTROL_EQUIP slots.
            RestoreDivsSetToUnitData(DataSetDef.ENUM_DIVISIONDATACONTROL_SIDE_PLAYER
                , DataSetDef.NONINDEX
                , userData.divisions.player
                , userData.unitData.equip
                , DataSetDef.MIN_DIVISIONDATACONTROL_EQUIP
                , DataSetDef.DIVISIONDATACONTROL_EQUIP);
        }

        /// <summary>
        /// Returns the division that ud's divisionIndex points to, but only if that division
        /// actually lists a unit with the same index. A stale or out-of-range divisionIndex gives
        /// null.
        /// </summary>
        public DivisionData GetDivisionData(UnitData ud)
        {
            DivisionData ret = null;
            // The PLAYER flag decides whether player or enemy is searched. Both branches check
            // divisionIndex against the list count before indexing.
            if (ud.PLAYER)
            {
                if (ud.divisionIndex > DataSetDef.NONINDEX && ud.divisionIndex < player.Count)
                {
                    for (int i = 0; i < DataSetDef.DIVISIONDATASET_UNITS; i++)
                    {
                        // Empty unit entries are skipped. The first match breaks out of the loop.
                        if (player[ud.divisionIndex].units[i] != null && player[ud.divisionIndex].units[i].index == ud.index)
                        {
                            ret = player[ud.divisionIndex];
                            break;
                        }
                    }
                }
            }
            else
            {
                if (ud.divisionIndex > DataSetDef.NONINDEX && ud.divisionIndex < enemy.Count)
                {
                    for (int i = 0; i < DataSetDef.DIVISIONDATASET_UNITS; i++)
                    {
                        if (enemy[ud.divisionIndex].units[i] != null && enemy[ud.divisionIndex].units[i].index == ud.index)
                        {
                            ret = enemy[ud.divisionIndex];
                            break;
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// 戦力差を得る
        /// </summary>
        /// <returns>戦力差.</returns>
        /// <param name="pd">Pd.</param>
        /// <param name="ed">Ed.</param>
        public double GetDifference(List<DivisionData> pd, List<DivisionData> ed)
        {
            int playerPower = 0;
            int enemyPower = 0;
            int sum = playerPower + enemyPower;
            if (sum != 0)
            {
                return (float)playerPower / (float)sum;
            }

            return -1;
        }

        /// <summary>
        /// 部隊データを得る
        /// </summary>
        /// <returns>部隊データ.</returns>
        /// <param name="n">部隊インデックス.</param>
        /// <param name="side">プレイヤー部隊/敵部隊.</param>
        public List<DivisionData> GetDivision(int[] n, DataSetDef.ENUM_DIVISIONDATACONTROL_SIDE side)
        {
            List<DivisionData> divDat = new List<DivisionData>();
            // The side value that the code names for the player selects player. Any other value
            // selects enemy.
            List<DivisionData> divs = (side == DataSetDef.ENUM_DIVISIONDATACONTROL_SIDE.自軍) ? this.player : this.enemy;

            // The results follow the order of n, not the order of the list. Indexes with no
            // matching division are left out, so the result can be shorter than n.
            foreach (int ix in n)
            {
                DivisionData dd = divs.Find(a => a.index == ix);
                if (dd != null)
                {
                    divDat.Add(dd);
                }
            }
            return divDat;
        }

        /// <summary>
        /// A negative dm returns null. PLYER_DOMINION selects player, and any other non-negative
        /// value selects enemy.
        /// </summary>
        public DivisionData FindDivision(int ix, int dm)
        {
            if (dm > -1)
            {
                List<DivisionData> lst = (dm == DataSetDef.PLYER_DOMINION) ? this.player : this.enemy;
                // Returns the first division whose index field equals ix, or null.
                return lst.Find(a => a.index == ix);
            }
            return null;
        }
        public DivisionData FindDivision(string id, int dm)
        {
            if (dm > -1)
            {
                List<DivisionData> lst = (dm == DataSetDef.PLYER_DOMINION) ? this.player : this.enemy;
                // Matches on the id of the first unit's unitDatas, and skips divisions with no
                // first unit. If several divisions match, the first one wins.
                return lst.Find(a => (a.units[0] != null && a.units[0].unitDatas.id == id));
            }
            return null;
        }

        /// <summary>
        /// 味方部隊データを得る
        /// </summary>
        /// <returns>部隊データ.</returns>
        /// <param name="n">部隊</param>
        public DivisionData GetPlayer(int n)
        {
            // A position at or beyond the count returns null. A negative n still reaches the
            // indexer and throws.
            if (player.Count <= n)
            {
                return null;
            }
            return player[n];
        }


        /// <summary>
        /// Serialized backing list for the enemy divisions. Read it through enemy, which replaces
        /// null with an empty list.
        /// </summary>
        [DataMember]
        private List<DivisionData> _enemy;
        [IgnoreDataMember]
        public List<DivisionData> enemy
        {
            get { return _enemy = (_enemy ?? new List<DivisionData>()); }
            set { _enemy = value; }
        }

        /// <summary>
        /// Maps division index to enemy division. It is built only by UpdateEnemyDic and is never
        /// serialized.
        /// </summary>
        [IgnoreDataMember]
        private Dictionary<int, DivisionData> _enemyDic = null;

        public void UpdateEnemyDic()
        {
            // The dictionary is built only while it is null, so later changes to the enemy list do
            // not reach it through this method.
            if (_enemyDic is null)
            {
                _enemyDic = new Dictionary<int, DivisionData>();
                // Iterates the raw field, not the enemy property, so the enemy list must already
                // exist. If two divisions share an index, the later one replaces the earlier.
                foreach (var vv in _enemy)
                {
                    _enemyDic[vv.index] = vv;
                }
            }
        }
        public DivisionData GetEnemy(int n)
        {
            // A linear search over the enemy list by index field. It does not use _enemyDic.
            return enemy.Find(a => a.index == n);
        }

        /// <summary>
        /// 敵部隊データを部隊インデックス順に得る
        /// </summary>
        /// <returns>部隊データ.</returns>
        /// <param name="n">部隊インデックス.</param>
        public List<DivisionData> GetEnemys(int[] n)
        {
            List<DivisionData> divDat = new List<DivisionData>();
            CDebug.Logx(CDEnum.DATASET, "**********  _enemy");
            foreach (int ix in n)
            {
                CDebug.Logx(CDEnum.DATASET, "index = " + ix);
            }
            // Reading the enemy property here also turns a null _enemy into an empty list, which
            // the raw-field Find below depends on.
            foreach (DivisionData dd in enemy)
            {
                CDebug.Logx(CDEnum.DATASET, "index = " + dd.index + "    " + dd.unique);
            }

            // The results keep the order of n, and indexes with no matching enemy are skipped.
            foreach (int ix in n)
            {

                DivisionData dd = _enemy.Find(a => a.index == ix);
                if (dd != null)
                {
                    divDat.Add(dd);
                    CDebug.Logx(CDEnum.DATASET, "DivisionData index = " + dd.index);
                }
            }

            return divDat;
        }



        /// <summary>
        /// 部隊編成によるステージ敵部隊データ作成
        /// </summary>
        public void CreateDivisionData(int pos, List<int> legion, int enemyAddLevel = 0)
        {

            List<DivisionData> ldsd = new List<DivisionData>();

            // Builds one division for each legion entry, in the same order.
            for (int ix = 0; ix < legion.Count; ix++)
            {
                ldsd.Add(this.CreateDivisionData(pos, legion[ix], enemyAddLevel));
            }

            // Units are created for the whole new batch before it is appended, so the enemy list
            // only receives divisions that have been through CreateEnemyUnits.
            this.CreateEnemyUnits(ldsd, enemyAddLevel);
            this.enemy.AddRange(ldsd);

        }

        /// <summary>
        /// 部隊編成によるステージ敵部隊データ作成
        /// </summary>
        public DivisionData CreateDivisionData(int pos, int legion, int enemyAddLevel = 0, bool createUnitFlag = false)
        {
            DivisionData div;
            div = new DivisionData();

            // Units are created only when createUnitFlag is true. By default the returned division
            // is bare.
            if (createUnitFlag)
            {
                this.CreateEnemyUnits(div, enemyAddLevel);
            }
            return div;

        }

        #region ID指定ルーチン 人
        /// <summary>
        /// 部隊編成によるステージ敵部隊データ作成
        /// </summary>
        public DivisionData CreateDivisionData(int pos, string legion, int enemyAddLevel = 0, bool createUnitFlag = false)
        {
            DivisionData div;
            div = new DivisionData();

            // Unit creation follows the same flag rule as the int overload.
            if (createUnitFlag)
            {
                this.CreateEnemyUnits(div, enemyAddLevel);
            }
            return div;

        }
        #endregion

        #region 敵ユニットのデータ作成ルーチン
        /// <summary>
        /// キャッシュ作成
        /// </summary>
        private void CreateCash()
        {

            // Rebuilds the cache from scratch, keyed by id. If unitDS holds two entries with the
            // same id, the later one replaces the earlier.
            sc = new Dictionary<string, UnitDataSet>();
            foreach (UnitDataSet uds in unitDS)
            {

                sc[uds.id] = uds;
            }
        }

        /// <summary>
        /// 敵ユニットを作成。
        /// </summary>
        public void CreateEnemyUnits(List<DivisionData> div, int adds = 0)
        {

            // A null or empty list only logs an error and does not return, so execution carries on
            // to the cache rebuild and the loop.
            if (div == null || div.Count == 0)
            {
                Debug.LogError("Enemy division not found.");
            }
            // The cache is rebuilt on every batch call, unlike the single-division overload, which
            // builds it only when it is missing or empty.
            this.CreateCash();

    
            CDebug.Logx(CDEnum.DATASET, "敵ユニット作成＋＋＋　Unit:" + this.unitDS.Count + " Cache:" + sc.Count);
            for (int i = 0; i < div.Count; i++)
            {
                this.CreateEnemyUnits(div[i], adds);
            }
            CDebug.Logx(CDEnum.DATASET, "敵ユニットデータ：" + unitD.monster.Count);

        }



        /// <summary>
        /// Unit cache filled by CreateCash. It is not serialized, and it starts out empty.
        /// </summary>
        Dictionary<string, UnitDataSet> sc = new Dictionary<string, UnitDataSet>();

        /// <summary>
        /// 敵ユニットを作成。
        /// </summary>
        public void CreateEnemyUnits(DivisionData div, int adds = 0)
        {

            // Checks for null as well as empty, so the cache is built whenever it has no content.
            if (sc is null || sc.Count == 0)
            {
                this.CreateCash();
            }
            this.setFreeBattle();

        }

        /// <summary>
        /// 敵装備をランダムに選択する
        /// </summary>
        private ItemDataSet ChoicetRandomEquip(int poss)
        {
            CDebug.Logx(CDEnum.DATASET, "選択装備：無し");
            return null;
        }
        /// <summary>
        /// 敵装備をランダムに選択する
        /// </summary>
        private ItemDataSet ChoicetRandomEquip(int poss, int index)
        {
            CDebug.Logx(CDEnum.DATASET, "選択装備：無し");
            return null;
        }

        /// <summary>
        /// 戦闘ステージによる敵ユニットランク作成
        /// 5ステージ単位ランク作成
        /// 10ステージ複製に保障ランク追加
        /// </summary>
        private int[] GetRandomRank(int stage)
        {

            // Maps the stage number to a bracket from 1 to 10 that indexes the rank tables below.
            // Any stage not listed, including 1 to 10 themselves, maps to 4. For example, stage 3
            // gives bracket 4 and stage 12 gives bracket 2.
            if (stage == 11) stage = 1;
            else if (stage == 12) stage = 2;
            else if (stage == 13) stage = 3;
            else if (stage == 14) stage = 3;
            else if (stage == 15) stage = 4;
            else if (stage == 16) stage = 4;
            else if (stage == 17) stage = 5;
            else if (stage == 18) stage = 3;
            else if (stage == 19) stage = 3;
            else if (stage == 20) stage = 4;
            else if (stage == 21) stage = 4;
            else if (stage == 22) stage = 5;
            else if (stage == 23) stage = 5;
            else if (stage == 24) stage = 3;
            else if (stage == 25) stage = 3;
            else if (stage == 26) stage = 4;
            else if (stage == 27) stage = 4;
            else if (stage == 28) stage = 5;
            else if (stage == 29) stage = 3;
            else if (stage == 30) stage = 3;
            else if (stage == 31) stage = 4;
            else if (stage == 32) stage = 4;
            else if (stage == 33) stage = 5;
            else if (stage == 34) stage = 6;
            else if (stage == 35) stage = 6;
            else if (stage == 36) stage = 7;
            else if (stage == 37) stage = 7;
            else if (stage == 38) stage = 8;
            else if (stage == 39) stage = 9;
            else if (stage == 40) stage = 7;
            else if (stage == 41) stage = 8;
            else if (stage == 42) stage = 9;
            else if (stage == 43) stage = 10;

            else if (stage == 76) stage = 5;

            else if (stage == 141) stage = 5;
            else if (stage == 161) stage = 5;

            else if (stage == 198) stage = 1;
            else if (stage == 199) stage = 3;
            else if (stage == 200) stage = 5;
            else if (stage == 201) stage = 2;
            else if (stage == 202) stage = 4;
            else if (stage == 203) stage = 6;

            else if (stage == 204) stage = 2;
            else if (stage == 205) stage = 4;
            else if (stage == 206) stage = 6;
            else if (stage == 207) stage = 2;
            else if (stage == 208) stage = 4;
            else if (stage == 209) stage = 6;

            else if (stage == 210) stage = 2;
            else if (stage == 211) stage = 4;
            else if (stage == 212) stage = 6;


            else if (stage == 213) stage = 5;
            else if (stage == 214) stage = 6;
            else if (stage == 215) stage = 7;
            else if (stage == 216) stage = 8;
            else if (stage == 217) stage = 9;
            else if (stage == 218) stage = 8;
            else if (stage == 219) stage = 9;
            else if (stage == 220) stage = 10;

            else stage = 4;

            int[] ranmin;
            int[] ranmax;


            // Difficulty 5 and 4 have their own tables, and every other value uses the default
            // tables. Inside each one, gameMode 0 picks the first pair and any other value picks
            // the second.
            switch (UserDataSet.Save.gameData.difficulty)
            {
                case 5:        // 16面難度 超難しい


                    // 超鬼ステージ
                    if (UserDataSet.Save.gameData.gameMode == 0)
                    {// 普通
                        ranmin = new int[] { 5, 5, 6, 6, 7, 7, 8, 8, 9, 9 };
                        ranmax = new int[] { 7, 8, 8, 9, 9, 10, 10, 11, 11, 12 };
                    }
                    else
                    {// ハード
                        ranmin = new int[] { 6, 6, 7, 7, 8, 8, 9, 9, 10, 10 };
                        ranmax = new int[] { 9, 9, 10, 11, 11, 12, 12, 13, 13, 14 };
                    }
                    break;

                case 4:        // 10面難度 難しい


                    if (UserDataSet.Save.gameData.gameMode == 0)
                    {// 普通
                        ranmin = new int[] { 3, 3, 4, 4, 5, 5, 6, 6, 7, 7 };
                        ranmax = new int[] { 5, 6, 6, 7, 7, 8, 8, 9, 9, 10 };
                    }
                    else
                    {// ハード
                        ranmin = new int[] { 4, 4, 5, 5, 6, 6, 7, 7, 8, 8 };
                        ranmax = new int[] { 6, 7, 7, 8, 8, 9, 9, 10, 10, 11 };
                    }
                    break;

                default:        // 8面難度  簡単

                    // 通常
                    if (UserDataSet.Save.gameData.gameMode == 0)
                    {
                        ranmin = new int[] { 1, 1, 2, 2, 3, 3, 4, 4, 5, 5 };
                        ranmax = new int[] { 2, 3, 3, 4, 4, 5, 5, 6, 6, 7 };
                    }
                    else
                    {// ハード
                        ranmin = new int[] { 2, 2, 3, 3, 4, 4, 5, 5, 6, 6 };
                        ranmax = new int[] { 3, 4, 4, 5, 5, 6, 6, 7, 7, 8 };
                    }
                    break;

            }
            // Returns [minimum, maximum] for the bracket. For example, stage 12 at difficulty 4
            // with gameMode 0 gives bracket 2, so ranmin[1]=3 and ranmax[1]=6 return [3,6].
            return new int[] { ranmin[stage - 1], ranmax[stage - 1] };

        }


        /// <summary>
        /// フリーバトル用編成作成
        /// </summary>
        private int setFreeBattle()
        {
           
            return 0;
        }

        #endregion



        /// <summary>
        /// ユニット番号から所属部隊を検索する
        /// </summary>
        /// <returns>-1                     :見つからない</returns>
        /// <returns>n1-DivisionDataset.CONST_DIVISIONSET   :リング</returns>
        /// <param name="fn">ユニット番号</param>
        public int[] FindUnitDivision(int fn)
        {

            // Divisions are tried in list order. The first result other than -1 is returned as
            // [division position, result].
            for (int i = 0; i < this.player.Count; i++)
            {
                int res = this.FindUnitDivision(i, fn);
                if (res != -1)
                {
                    return new int[] { i, res };
                }
            }
            // Returns null, not -1, when no division matches.
            return null;
        }

        /// <summary>
        /// ユニット番号から所属部隊を検索する
        /// </summary>
        /// <param name="fn">ユニット番号</param>
        public DivisionData FindUnitDivisionData(int fn)
        {

            return null;
        }

        /// <summary>
        /// ユニット番号から所属部隊を検索する
        /// </summary>
        /// <returns>-1                     :見つからない</returns>
        /// <param name="fn">ユニット番号</param>
        public int FindUnitDivision(int dn, int fn)
        {
            DivisionData dd = player[dn];
            return -1;
        }


        public void ClearForceAll()
        {

        }
        /// <summary>
        /// Obsolete and not a DataMember, so it is never serialized.
        /// </summary>
        [Obsolete]
        private List<DivisionData> _players;
        [Obsolete]
        public List<DivisionData> players
        {
            get { return _players; }
            set { _players = value; }
        }

        /// <summary>
        /// Obsolete sortie record: a list of division slots and a leader index.
        /// </summary>
        [Obsolete]
        public class PlayerStor
        {
            [DataMember]
            public List<int> divs;

            [DataMember]
            public int leader;

            public PlayerStor()
            {
                // Starts with six slots, all -1, and the leader is also -1.
                this.divs = new List<int>()
                { -1 ,-1 ,-1 ,-1 ,-1 ,-1 };
                this.leader = -1;
            }

        }
        /// <summary>
        /// 出陣ユニット
        /// </summary>

        [Obsolete]
        public List<PlayerStor> _playerStor = null;

        /// <summary>
        /// Not serialized, and it only wraps the obsolete _playerStor field.
        /// </summary>
        [IgnoreDataMember]
        public List<PlayerStor> playerStor
        {
            get { return _playerStor; }
            set { _playerStor = value; }
        }

        /// <summary>
        /// 選択している部隊
        /// </summary>
        [Obsolete]
        public int selectPlayers { get; set; }

        /// <summary>
        /// 配置部隊初期値
        /// </summary>
        [DataMember]
        private List<int> _group;

    }

}
