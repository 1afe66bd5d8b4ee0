/*
 * Computes and edits the data of one division held in a DataSet.DivisionData: it reports stats,
 * collects passive skills, merges stone and equipment effects by id, and folds those effects into
 * attribute and resist totals. It also places units into and removes them from the division's
 * slots through _user.divisions.SetDivs. It picks a usable active skill by cycling through the
 * skill slots. It maintains the active-skill pallets, which are flat int lists of skill indices in
 * dd.pallet and dd.pallet2. GetMStoneEquip feeds TotalAttributeResist, CheckPalletSpace feeds the
 * first-free-slot SetPallet, and the GSE methods resolve string ids to objects before calling the
 * same setters.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FunctionDataSets
{
    /// <summary>
    /// Declares no fields of its own; every method works on the DivisionData it is given or on the
    /// shared user data reached through _user, _funcDS and UserDataSet.Save.
    /// </summary>
    public class DivisionDataFunction : FunctionDataSetBase
    {
        #region 部隊機能

        public DivisionDataFunction()
        {
        }

        /// <summary>
		/// 特定部隊のステータス・HP・MPを取得する
		/// </summary>
		/// <param name="dd">部隊データ</param>
		/// <returns type="List
		/// &lt;int&gt;
		/// ">パワー、ディフェンス、スピード、テクニック、マインド、シールド、現HP、最大HP、現MP、最大MP</returns>
		public List<int> GetStatus(DataSet.DivisionData dd)
        {
            // Callers read the result by position: indices 0 to 5 are the six status values in the
            // order of the summary, 6 and 7 are current and max HP, and 8 and 9 are current and
            // max MP.
            List<int> ret = new List<int>();

            ret.Add(dd.status.pow);
            ret.Add(dd.status.def);
            ret.Add(dd.status.spd);
            ret.Add(dd.status.tec);
            ret.Add(dd.status.mnd);
            ret.Add(dd.status.she);
            ret.Add(dd.hp.now);
            ret.Add(dd.hp.max);
            ret.Add(dd.mp.now);
            ret.Add(dd.mp.max);

            return ret;
        }

        /// <summary>
		/// 指揮官を除くキャラにセットしたパッシブスキル取得
		/// </summary>
		public List<SkillConfig.SkillBase> GetPassiveEquip(DataSet.DivisionData dd)
        {
            List<SkillConfig.SkillBase> ret = new List<SkillConfig.SkillBase>();
			// Starting at 1 skips slot 0, and null slots are skipped. Unlike GetMStoneEquip, the
			// upper bound here is dd.units.Count rather than a fixed 6.
			for (int i = 1; i < dd.units.Count; i++)
			{
				if (dd.units[i] != null)
				{
					ret.AddRange(_funcDS.unitDataF.GetPassiveEquip(dd.units[i]));
				}
			}
            // The raw concatenation of every unit's passives is not returned; the list returned is
            // whatever skillsControlF.MStoneSkillBaseOrganize makes of it.
            return _funcDS.skillsControlF.MStoneSkillBaseOrganize(ret);
        }

        /// <summary>
        /// A leg from 1 to 6 reads only that slot; any other value, including the default -1, walks
        /// slots 1 through 6 and also adds the active-skill passives. flgAll adds equipment effects
        /// on top of stone effects. The list is merged by id before it is returned, and a null dd
        /// gives an empty list.
        /// </summary>
        public List<DataSet.MStoneEffect> GetMStoneEquip(DataSet.DivisionData dd, int leg = -1, bool flgAll = true)
        {
            List<DataSet.MStoneEffect> ret = new List<DataSet.MStoneEffect>();
            // Acts as a multiplier, so it starts at 1; it is recomputed from each unit's own stone
            // list before use.
            int cntF0001 = 1;

            if (dd != null)
            {
				if (leg >= 1 && leg <= 6)
				{
					if (dd.units[leg] != null)
					{
						List<DataSet.MStoneEffect> mse = _funcDS.unitDataF.GetMStoneEffect(dd.units[leg]);
                        if ((mse != null) && (mse.Count > 0))
                        {
                            // Each stone effect of this unit is scaled by 1 plus the number of
                            // "F0001" entries in the same list, and the F0001 entries are scaled
                            // as well. For example, two F0001 entries give a factor of 3, so a
                            // power of 5 becomes 15. The product is written into the power field
                            // of the objects GetMStoneEffect returned.
                            cntF0001 = CheckF0001(mse);
                            for (int j = 0; j < mse.Count; j++)
                            {
                                mse[j].power = mse[j].power * cntF0001;
                            }
                            ret.AddRange(mse);
                        }
                        if (flgAll)
                        {
				            // Equipment effects are appended without the F0001 scaling.
				            mse = _funcDS.unitDataF.GetEquipEffect(dd.units[leg]);
                            if ((mse != null) && (mse.Count > 0))
                            {
                                ret.AddRange(mse);
                            }
                        }
                    }
				}
				else
				{
					// Uses a fixed range of 1 to 6 rather than dd.units.Count, so dd.units must
					// have at least seven entries here.
					for (int i = 1; i <= 6; i++)
					{
						if (dd.units[i] != null)
						{
							List<DataSet.MStoneEffect> mse = _funcDS.unitDataF.GetMStoneEffect(dd.units[i]);
                            if ((mse != null) && (mse.Count > 0))
                            {
                                cntF0001 = CheckF0001(mse);
                                for (int j = 0; j < mse.Count; j++)
                                {
                                    mse[j].power = mse[j].power * cntF0001;
                                }
                                ret.AddRange(mse);
                            }
                            if (flgAll)
                            {
				                mse = _funcDS.unitDataF.GetEquipEffect(dd.units[i]);
                                if ((mse != null) && (mse.Count > 0))
                                {
                                    ret.AddRange(mse);
                                }
                            }
						}
					}

					// Active-skill passives are added only on the all-slots path; a single-leg
					// query never includes them.
					ret.AddRange(_funcDS.unitDataF.GetActiveSkillPassive(dd));
				}

                // Merging here sums the same effect id across different units. For example, F1803
                // with power 4 from slot 1 and with power 6 from slot 2 ends up as one F1803 entry
                // with power 10.
                ret = SetGroupMStoneEffect(ret);
			}

            return ret;
        }

        /// <summary>
        /// Returns 1 plus the number of entries whose id is exactly "F0001", so an empty list gives
        /// 1. The result is used as a multiplier, not as a count.
        /// </summary>
        public int CheckF0001(List<DataSet.MStoneEffect> slst)
        {
            int r = 1;
			foreach (DataSet.MStoneEffect m in slst)
			{
                if (m.id == "F0001")
                {
					r += 1;
                }
			}

            return r;
        }

        /// <summary>
        /// Merges effects with equal ids into one entry while keeping the order in which each id
        /// first appears. For example, [A:3, B:2, A:4] becomes [A:7, B:2].
        /// </summary>
        public List<DataSet.MStoneEffect> SetGroupMStoneEffect(List<DataSet.MStoneEffect> slst)
        {
            List<DataSet.MStoneEffect> ret = new List<DataSet.MStoneEffect>();

            foreach (DataSet.MStoneEffect mse in slst)
            {
                int tmp = ret.FindIndex(a => a.id == mse.id);
                if (tmp > DataSetDef.NONINDEX)
                {
                    ret[tmp].power = ret[tmp].power + mse.power;
                }
                else
                {
                    // The first occurrence is stored as a new MStoneEffect built from mse, so the
                    // additions above are written into that new object rather than into the entry
                    // from slst.
                    ret.Add(new DataSet.MStoneEffect(mse));
                }
			}

            return ret;
        }

        /// <summary>
        /// Starts from the given attribute and resist lists and adds the power of matching effects
        /// from every slot. flgAll defaults to false here, so equipment effects are left out unless
        /// the caller asks for them. Ids containing F18 raise one attribute, F1902 raises every
        /// attribute, and ids containing F20 raise one resist or every resist.
        /// </summary>
        public void TotalAttributeResist(DataSet.DivisionData dd, List<int> atrin, List<int> resin, out List<int> atrout , out List<int> resout, bool flgAll = false)
        {
            // Reads dd.units[0] for the log, so a null slot 0 throws before any work is done.
            CDebug.Logx(CDEnum.DATASET, "TotalAttributeResist = " + dd.units[0].unitDatas.name);

            CDebug.Logx(CDEnum.DATASET, "atrin" + string.Join(", atrin", atrin.Select((value, index) => string.Format("[{0}]{1}", index, value)).ToArray()));
            CDebug.Logx(CDEnum.DATASET, "resin" + string.Join(", resin", resin.Select((value, index) => string.Format("[{0}]{1}", index, value)).ToArray()));
            // The bonuses below are added to these outputs, which start from DataSetDef.ListCopy
            // of the inputs.
            atrout = DataSetDef.ListCopy(atrin);
            resout = DataSetDef.ListCopy(resin);

            CDebug.Logx(CDEnum.DATASET, "atrout" + string.Join(", atrout", atrout.Select((value, index) => string.Format("[{0}]{1}", index, value)).ToArray()));
            CDebug.Logx(CDEnum.DATASET, "resout" + string.Join(", resout", resout.Select((value, index) => string.Format("[{0}]{1}", index, value)).ToArray()));

            List<DataSet.MStoneEffect> vs = GetMStoneEquip(dd, -1, flgAll);
 
			string strfield = DataSetDef.NULL;
            int idx = DataSetDef.NONINDEX;
			foreach (DataSet.MStoneEffect m in vs)
			{
				// Contains matches "F18" anywhere in the id, not only as a prefix. The digits at
				// positions 3 and 4 are taken as a 1-based attribute number, so "F1803" with power
				// 10 adds 10 to atrout[2]. int.Parse throws on an id shorter than five characters
				// or with non-digits there.
				if (m.id.Contains("F18"))
                {
					CDebug.Logx(CDEnum.DATASET, "F18    m.id = " + m.id + "    m.power = " + m.power.ToString());
                    idx = int.Parse(m.id.Substring(3, 2));//伸び率指定項3文字から分割する
                    idx--;//0オリジンに変更
                    // An index outside the attribute range is ignored without any log of the
                    // rejection.
                    if ((idx > DataSetDef.NONINDEX) && (idx < DataSetDef.UNITDATASET_ATTRIBUTE))
                    {
                        atrout[idx] = atrout[idx] + m.power;
						CDebug.Logx(CDEnum.DATASET, "atrout[" + idx.ToString() + "] = " + atrout[idx].ToString());
                    }
                }
				else if (m.id == "F1902")
				{
					CDebug.Logx(CDEnum.DATASET, "全属耐性強化    m.id = " + m.id + "    m.power = " + m.power.ToString());
                    for (int j = 0; j < atrout.Count; j++)
                    {
                        atrout[j] = atrout[j] + m.power;
                    }
					CDebug.Logx(CDEnum.DATASET, "atrout" + string.Join(", atrout", atrout.Select((value, index) => string.Format("[{0}]{1}", index, value)).ToArray()));
				}
				else if (m.id.Contains("F20"))
				{
					CDebug.Logx(CDEnum.DATASET, "F20    m.id = " + m.id + "    m.power = " + m.power.ToString());
                    // Decoded the same way as F18: "F2005" with power 3 adds 3 to resout[4].
                    idx = int.Parse(m.id.Substring(3, 2));//伸び率指定項3文字から分割する
                    idx--;//0オリジンに変更
                    // The upper bound is UNITDATASET_RESIST + 1, so one index past
                    // UNITDATASET_RESIST also passes this check. resout must be long enough for
                    // any index that passes.
                    if ((idx > DataSetDef.NONINDEX) && (idx < (DataSetDef.UNITDATASET_RESIST + 1)))
                    {
                        // Index 12, from id digits 13, is treated as all resists and adds the
                        // power to every resout entry. Any other index adds to that one entry.
                        if (idx != 12)
                        {
                            resout[idx] = resout[idx] + m.power;
						    CDebug.Logx(CDEnum.DATASET, "idx != 12    resout[" + idx.ToString() + "] = " + resout[idx].ToString());
                        }
                        else
                        {
						    CDebug.Logx(CDEnum.DATASET, "全異常耐性強化    m.id = " + m.id + "    m.power = " + m.power.ToString());
                            for (int j = 0; j < resout.Count; j++)
                            {
                                resout[j] = resout[j] + m.power;
                            }
						    CDebug.Logx(CDEnum.DATASET, "resout" + string.Join(", resout", resout.Select((value, index) => string.Format("[{0}]{1}", index, value)).ToArray()));
                        }
                    }
				}
            }

			CDebug.Logx(CDEnum.DATASET, "atrout" + string.Join(", atrout", atrout.Select((value, index) => string.Format("[{0}]{1}", index, value)).ToArray()));
			CDebug.Logx(CDEnum.DATASET, "resout" + string.Join(", resout", resout.Select((value, index) => string.Format("[{0}]{1}", index, value)).ToArray()));
        }

		#region 部隊メンバー配置処理
		//-------------------------------
		/// <summary>
		/// 部隊編成にユニットを配置
		/// </summary>
		/// <param name="ud">キャラ</param>
		/// <param name="pos">配置位置</param>
		public void SetUnit(DataSet.DivisionData dd, int pos, DataSet.UnitData ud)
        {
            // Places the unit on the division's current page, taken from currentDivsSet for the
            // division's dominion.
            SetUnit(dd, _user.divisions.currentDivsSet[dd.dominion], pos, ud);
        }

		/// <summary>
		/// 部隊編成にユニットを配置
		/// </summary>
		/// <param name="udLst">キャラ</param>
		/// <param name="page">配置ページ</param>
		public void SetUnit(DataSet.DivisionData dd, int page, List<DataSet.UnitData> udLst)
        {
			// List entry i goes to position i. Entry 0 therefore targets position 0, which SetUnit
			// refuses with a log, so only entries 1 onward can be placed.
			for (int i = 0; i < udLst.Count; i++)
            {
                SetUnit(dd, page, i, udLst[i]);
            }
        }

		/// <summary>
		/// Placement needs a valid page, a position from 1 up to the equip-category count, a unit
		/// found in _user.unitData.equip, a category matching that position and a release value
		/// other than -1. Passing a null ud, or a unit not found in equip, clears the slot instead.
		/// A category mismatch or a null dd does nothing and writes no log.
		/// </summary>
		public void SetUnit(DataSet.DivisionData dd, int page, int pos, DataSet.UnitData ud)
		{
			CDebug.Logx(CDEnum.DATASET, "SetUnit()");
            if ((page > DataSetDef.NONINDEX) && (page < DataSetDef.DIVISIONDATA_DIVSSET))
            {
                if (((pos > 0) && (pos < DataSetDef.STR_UNITDATASET_CATEGORY_EQUIP.Count)))
                {
                    CDebug.Logx(CDEnum.DATASET, "ud= {0}, {3} < udcList.Count({1}), index({2}) < udcList[{3}].Count({4})", ud, _user.unitData.udcList.Count, ud?.index, pos, _user.unitData.udcList[pos].Count);

					// idx is the unit's position in _user.unitData.equip, and the same number is
					// then used to index udcList[pos] and is what SetDivs stores.
					int idx = (ud != null) ? _user.unitData.equip.FindIndex(a => a.index == ud.index) : DataSetDef.NONINDEX;
				    if ((ud != null) &&
					    (idx > DataSetDef.NONINDEX) &&
					    (pos < _user.unitData.udcList.Count) &&
					    (idx < _user.unitData.udcList[pos].Count))
				    {
					    if ((dd != null) &&
						    (ud.unitDatas.category == DataSetDef.STR_UNITDATASET_CATEGORY_EQUIP[pos]))
					    {
						    if (_user.unitData.udcList[pos][idx].release != -1)
						    {
                                // An occupied slot is emptied first so the previous unit gets its
                                // release and inbox values reset before the new index is written
                                // over it.
                                if (dd.CheckUnits(pos))
                                {
                                    CDebug.Logx(CDEnum.DATASET, "pos " + pos + " にはユニット " + dd.units[pos].unique + " がセットされている");
                                    RemoveUnit(dd, page, pos);
                                }
						        CDebug.Logx(CDEnum.DATASET, "SetDivs({0}, {1}, {2}, {3}, {4})", dd.dominion, page, dd.index,pos, idx);
                                _user.divisions.SetDivs(dd.dominion, page, dd.index, pos, idx);
						    }
						    else
						    {
							    CDebug.Logx(CDEnum.DATASET, "ユニットが未開放です");
						    }
					    }
				    }
				    else
				    {
					    // This branch is how a null ud clears a slot.
					    RemoveUnit(dd, page, pos);
				    }
                }
                else
                {
                    CDebug.Logx(CDEnum.DATASET, "セット位置がキャラ位置か不正です");
                }
            }
            else
            {
                CDebug.Logx(CDEnum.DATASET, "ページ番号が不正です");
            }
		}

		public int RemoveUnit(DataSet.DivisionData dd, int pos)
		{
            // Removes from the division's current page.
            return RemoveUnit(dd, _user.divisions.currentDivsSet[dd.dominion], pos);
        }

		/// <summary>
		/// Returns the removed unit's index, or NONINDEX when the slot was empty or the position
		/// was invalid. The removed unit object gets release 1 and inbox 0, and the division entry
		/// is set to NONINDEX through the four-argument SetDivs.
		/// </summary>
		public int RemoveUnit(DataSet.DivisionData dd, int page, int pos)
		{
			int idx = DataSetDef.NONINDEX;

			// Position 0 can never be removed here, because the range starts at 1.
			if ((pos > 0)
				&& (pos < DataSetDef.DIVISIONDATASET_UNITS))
			{
				if (dd.CheckUnits(pos))
				{
					CDebug.Logx(CDEnum.DATASET, "pos " + pos + " のユニット "+ dd.units[pos].unique + " を外す");
					idx = dd.units[pos].index;
					dd.units[pos].release = 1;
					dd.units[pos].inbox = 0;
                    _user.divisions.SetDivs(dd.dominion, dd.index, pos, DataSetDef.NONINDEX);
				}
			}
			else
			{
				CDebug.Logx(CDEnum.DATASET, "リムーブ位置がキャラ位置か不正です");
			}

			return idx;
		}
		#endregion

		#region アクティブスキルの選択
		/// <summary>
		/// 部隊に設定されているアクティブスキルを調べて使用可能なスキルのIndexを返す
		/// </summary>
		public int SelectActiveSkillIndexCheck(DataSet.PartyData pd, DataSet.UnitData ud, int selectNo, out int level, int legion = -1)
		{
			CDebug.Logx(CDEnum.DATASET, "SelectActiveSkillIndexCheck()    ud = " + ud.unique + "    selectNo = " + selectNo.ToString() + "    legion = " + legion.ToString());
			level = DataSetDef.MIN_UNITDATASET_TACTICS_LEVEL;
			int ret = DataSetDef.NONINDEX;

            // Skill C0110 takes priority over C0109, and C0109 over C0108. sw 3 disables every
            // active skill, sw 1 blocks category 0 skills and sw 2 blocks category 1 skills.
            int sw = ud.skills.skills.CheckSkillId(new string[] { "C0110" }) ? 3 :
                     ud.skills.skills.CheckSkillId(new string[] { "C0109" }) ? 2 :
                     ud.skills.skills.CheckSkillId(new string[] { "C0108" }) ? 1 : 0;

            if(sw < 3)
            {
				// With legion equal to NONINDEX the unit's own active id is used directly.
				// Otherwise the id comes from GetActiveSkillIdEnemy for that legion, but only when
				// the unit's own slot id is also non-empty.
				if ((legion == DataSetDef.NONINDEX) & (!StringExtensions.IsEmpty(ud.unitDatas.active[selectNo].id)))
				{
					ret = _user.activeSkill.skills.FindIndex(a => a.datas.id == ud.unitDatas.active[selectNo].id);
					CDebug.Logx(CDEnum.DATASET, "自activeSkill    ud.unitDatas.active[" + selectNo.ToString() + "].id = " + ud.unitDatas.active[selectNo].id + "    ret(activeSkill.skills.index) = " + ret.ToString());
				}
				else if (!StringExtensions.IsEmpty(ud.unitDatas.active[selectNo].id))
				{
					string asdid = ud.unitDatas.GetActiveSkillIdEnemy(legion, selectNo);
					ret = _user.activeSkill.skills.FindIndex(a => a.datas.id == asdid);
					CDebug.Logx(CDEnum.DATASET, "敵activeSkill    asdid = " + asdid + "    ret(activeSkill.skills.index) = " + ret.ToString());
					if (ret > DataSetDef.NONINDEX)
					{
						CDebug.Logx(CDEnum.DATASET, "SelectActiveSkillIndexCheck()    charge = " + _user.activeSkill.skills[ret].charge.ToString() + "    recast = " + _user.activeSkill.skills[ret].recast.ToString() + "    ret = " + ret.ToString());
						CDebug.Logx(CDEnum.DATASET, "SelectActiveSkillIndexCheck()    category = " + _user.activeSkill.skills[ret].datas.category.ToString() + "    sw = " + sw.ToString());
					}
				}
				
				// A usable skill needs charge and recast both at 0, and a category not blocked by
				// sw. For example, with sw 1, a category 1 skill with charge and recast at 0
				// passes, while a category 0 skill fails.
				if ((ret > DataSetDef.NONINDEX) && (_user.activeSkill.skills[ret].datas.classification != 1))
				{
					if ((_user.activeSkill.skills[ret].charge == 0) &&
						(_user.activeSkill.skills[ret].recast == 0) &&
						(((_user.activeSkill.skills[ret].datas.category == 0) && (sw != 1)) ||
						((_user.activeSkill.skills[ret].datas.category == 1) && (sw != 2))))
					{
						level = _user.activeSkill.skills[ret].level;
					}
					else
					{
						ret = DataSetDef.NONINDEX;
					}
				}
				else if ((ret > DataSetDef.NONINDEX) && (_user.activeSkill.skills[ret].datas.classification == 1))
				{
					// Classification 1 skills additionally need pd.stock of at least 1; otherwise
					// the result is NONINDEX whatever the charge and recast are.
					if (!(pd.stock < 1))
                    {
					    if ((_user.activeSkill.skills[ret].charge == 0) &&
						    (_user.activeSkill.skills[ret].recast == 0) &&
						    (((_user.activeSkill.skills[ret].datas.category == 0) && (sw != 1)) ||
						    ((_user.activeSkill.skills[ret].datas.category == 1) && (sw != 2))))
					    {
						    level = _user.activeSkill.skills[ret].level;
					    }
					    else
					    {
						    ret = DataSetDef.NONINDEX;
					    }
                    }
                    else
                    {
						ret = DataSetDef.NONINDEX;
                    }
				}
			}

			return ret;
		}

		/// <summary>
		/// 部隊に設定されているアクティブスキルを調べて使用可能なスキルのIndexを返す
		/// </summary>
		public int SelectActiveSkillIndex(DataSet.PartyData pd, DataSet.DivisionData dd, int selectNo, int cntStart, int cntEnd, out int level)
		{
			int ret = DataSetDef.NONINDEX;
			level = DataSetDef.MIN_UNITDATASET_TACTICS_LEVEL;

			if (dd != null)
			{
				// Only the unit in slot MIN_DIVISIONDATACONTROL_DIVISION is examined; the other
				// slots play no part in active-skill selection.
				DataSet.UnitData ud = dd.units[DataSetDef.MIN_DIVISIONDATACONTROL_DIVISION];
				if (ud != null)
				{
					// The direct check allows selectNo equal to cntEnd, but the scans below stop
					// before cntEnd.
					if ((selectNo > DataSetDef.NONINDEX) && (selectNo <= cntEnd) && (ud.unitDatas.GetActiveSkillIdEnemy(dd.legion, selectNo) != DataSetDef.NULL))
					{
                        ret = SelectActiveSkillIndexCheck(pd, ud, selectNo, out level, dd.legion);
					}

					if (ret == DataSetDef.NONINDEX)
					{
						// The forward scan runs from selectNo+1 up to cntEnd-1. If selectNo is
						// already at cntEnd it restarts at cntStart: with cntStart 0, cntEnd 4 and
						// selectNo 4, it covers 0 to 3.
						int cnts = (selectNo + 1 > cntEnd ? cntStart : selectNo + 1);
						int cnt = cntEnd - cnts;
						for (int i = 0; i < cnt; i++)
						{
                            ret = SelectActiveSkillIndexCheck(pd, ud, cnts + i, out level, dd.legion);
                            if(ret > DataSetDef.NONINDEX)
                            {
                                break;
                            }
						}

						if (ret == DataSetDef.NONINDEX)
						{
							cnts = cntStart;
							// The wrap-around scan covers cntStart up to selectNo-1, so selectNo
							// itself is not retried here.
							cnt = selectNo - cntStart;
							for (int i = 0; i < cnt; i++)
							{
                                ret = SelectActiveSkillIndexCheck(pd, ud, cnts + i, out level, dd.legion);
                                if(ret > DataSetDef.NONINDEX)
                                {
                                    break;
                                }
							}
						}
					}
				}
			}

			return ret;
		}
		#endregion

		#region アクティブスキルパレット
		/// <summary>
		/// Concatenates every page, from 0 up to MAX_DIVISIONDATA_CURRENT inclusive, and then the
		/// two normal entries. Empty slots stay as null, so the positions in the result follow the
		/// pallet layout.
		/// </summary>
		public List<DataSet.ActiveSkillData> GetPallet(DataSet.DivisionData dd, int sw = 0)
		{
			List<DataSet.ActiveSkillData> ret = new List<DataSet.ActiveSkillData>();

            for (int i = 0; i <= DataSetDef.MAX_DIVISIONDATA_CURRENT; i++)
            {
                ret.AddRange(GetPalletPage(dd, i, sw));
            }

            ret.AddRange(GetPalletNomal(dd, sw));

			return ret;
		}

		public List<DataSet.ActiveSkillData> GetPalletPage(DataSet.DivisionData dd, int currentNo, int sw = 0)
		{
			// Pre-filled with ten nulls so empty slots keep their place in the result.
			List<DataSet.ActiveSkillData> ret = DataSetDef.SetInitialize(10, (DataSet.ActiveSkillData)null);

			for (int i = 0; i < DataSetDef.DIVISIONDATA_PALLET_PAGE; i++)
			{
				// Pallet pages are stored back to back in one flat list, so page p, slot i is at p
				// * DIVISIONDATA_PALLET_PAGE + i. The GSE methods split a flat position back with
				// / and %.
				int pasid = dd.pallet[currentNo * DataSetDef.DIVISIONDATA_PALLET_PAGE + i];
				if (pasid > DataSetDef.NONINDEX)
				{
					ret[i] = GetPalletActiveSkillData(pasid);
				}
			}

			return ret;
		}

		public List<DataSet.ActiveSkillData> GetPalletNomal(DataSet.DivisionData dd, int sw = 0)
		{
			List<DataSet.ActiveSkillData> ret = DataSetDef.SetInitialize(2, (DataSet.ActiveSkillData)null);

            // Entries 30 and 31 of dd.pallet hold the two normal skills, at fixed indices separate
            // from the paged area.
            int tmp = dd.pallet[30];
			if (tmp > DataSetDef.NONINDEX)
			{
				ret[0] = GetPalletActiveSkillData(tmp);
			}

            tmp = dd.pallet[31];
			if (tmp > DataSetDef.NONINDEX)
			{
				ret[1] = GetPalletActiveSkillData(tmp);
			}

			return ret;
		}

		public DataSet.ActiveSkillData GetPalletActiveSkillData(int sidx)
		{
			// Matches on the index field of each skill, not on its list position. The result is
			// null when no skill has that index.
			return UserDataSet.Save.activeSkill.skills.Find(a => a.index == sidx);
		}

		public void DelPallet(DataSet.DivisionData dd, int pageno, int pageidx, int sw = 0)
		{
			// Out-of-range page or slot numbers are ignored without any log.
			if ((pageno > DataSetDef.NONINDEX) && (pageno <= DataSetDef.MAX_DIVISIONDATA_CURRENT) && (pageidx > DataSetDef.NONINDEX) && (pageidx < DataSetDef.DIVISIONDATA_PALLET_PAGE))
			{
				dd.pallet[pageno * DataSetDef.DIVISIONDATA_PALLET_PAGE + pageidx] = DataSetDef.NONINDEX;
			}
		}

		public void SetPalletNomal(DataSet.DivisionData dd, DataSet.ActiveSkillData asd, int pos, int sw = 0)
		{
            SetPalletNomal(dd, asd.index, pos, sw);
        }

		public void SetPalletNomal(DataSet.DivisionData dd, int sidx, int pos, int sw = 0)
		{
			// Only accepts positions from DIVISIONDATA_PALLET_SET up to DIVISIONDATA_PALLET, the
			// area after the paged slots. sidx is stored as given, with no range check.
			if ((pos >= DataSetDef.DIVISIONDATA_PALLET_SET) && (pos < DataSetDef.DIVISIONDATA_PALLET))
			{
				dd.pallet[pos] = sidx;
			}
		}

		public void SetPallet(DataSet.DivisionData dd, DataSet.ActiveSkillData asd, int sw = 0)
        {
            SetPallet(dd, asd.index, sw);
        }

		public void SetPallet(DataSet.DivisionData dd, int sidx, int sw = 0)
		{
			// Puts the skill into the first empty slot of the paged area. When there is no empty
			// slot, nothing is written.
			int tmp = CheckPalletSpace(dd, sw);

			if (tmp > DataSetDef.NONINDEX)
			{
				SetPallet(dd, tmp / DataSetDef.DIVISIONDATA_PALLET_PAGE, tmp % DataSetDef.DIVISIONDATA_PALLET_PAGE, sidx, sw);
			}
		}

		/// <summary>
		/// asd.index is read only after the range check, so an out-of-range call never touches asd.
		/// </summary>
		public void SetPallet(DataSet.DivisionData dd, int pageno, int pageidx, DataSet.ActiveSkillData asd, int sw = 0)
        {
            if ((pageno > DataSetDef.NONINDEX) && (pageno <= DataSetDef.MAX_DIVISIONDATA_CURRENT) && (pageidx > DataSetDef.NONINDEX) && (pageidx < DataSetDef.DIVISIONDATA_PALLET_PAGE))
            {
                SetPallet(dd, pageno, pageidx, asd.index, sw);
            }
        }

		/// <summary>
		/// Writes sidx into the target slot. If the skill were reported elsewhere by CheckPallet,
		/// the two slots would swap contents, or the old slot would be cleared. With CheckPallet
		/// returning NONINDEX for every input, this reduces to overwriting the target slot. A
		/// negative sidx is rejected.
		/// </summary>
		public void SetPallet(DataSet.DivisionData dd, int pageno, int pageidx, int sidx, int sw = 0)
		{
			if ((pageno > DataSetDef.NONINDEX) && (pageno <= DataSetDef.MAX_DIVISIONDATA_CURRENT) && (pageidx > DataSetDef.NONINDEX) && (pageidx < DataSetDef.DIVISIONDATA_PALLET_PAGE) && (sidx > DataSetDef.NONINDEX))
			{
				List<int> lst = dd.pallet;

				int setidx = pageno * DataSetDef.DIVISIONDATA_PALLET_PAGE + pageidx;
				int chkidx = CheckPallet(dd, sidx, sw, pageno);
				if (setidx != chkidx)
				{
					int oldsk = lst[pageno * DataSetDef.DIVISIONDATA_PALLET_PAGE + pageidx];
					lst[setidx] = sidx;
					if(chkidx > DataSetDef.NONINDEX)
					{
						if (oldsk > DataSetDef.NONINDEX)
						{
							lst[chkidx] = oldsk;
						}
						else
						{
							lst[chkidx] = DataSetDef.NONINDEX;
						}
					}
				}
			}
		}

		public void SetPallet2(DataSet.DivisionData dd, int pageno, int pageidx, DataSet.ActiveSkillData asd)
		{
			if ((pageno > DataSetDef.NONINDEX) && (pageno <= DataSetDef.MAX_DIVISIONDATA_CURRENT) && (pageidx > DataSetDef.NONINDEX) && (pageidx < DataSetDef.DIVISIONDATA_PALLET_PAGE))
			{
				SetPallet2(dd, pageno, pageidx, asd.index);
			}
		}

		/// <summary>
		/// Does the same as SetPallet but on dd.pallet2, with a real duplicate lookup. For example,
		/// if skill 7 sits at slot 4 and target slot 1 holds skill 5, slot 1 becomes 7 and slot 4
		/// becomes 5. If slot 1 was empty, slot 4 is cleared. Setting a skill onto the slot it
		/// already occupies changes nothing.
		/// </summary>
		public void SetPallet2(DataSet.DivisionData dd, int pageno, int pageidx, int sidx)
		{
			if ((pageno > DataSetDef.NONINDEX) && (pageno <= DataSetDef.MAX_DIVISIONDATA_CURRENT) && (pageidx > DataSetDef.NONINDEX) && (pageidx < DataSetDef.DIVISIONDATA_PALLET_PAGE) && (sidx > DataSetDef.NONINDEX))
			{
				List<int> lst = dd.pallet2;

				int setidx = pageno * DataSetDef.DIVISIONDATA_PALLET_PAGE + pageidx;
				int chkidx = CheckPallet2(dd, sidx);
				if (setidx != chkidx)
				{
					int oldsk = lst[pageno * DataSetDef.DIVISIONDATA_PALLET_PAGE + pageidx];
					lst[setidx] = sidx;
					if(chkidx > DataSetDef.NONINDEX)
					{
						if (oldsk > DataSetDef.NONINDEX)
						{
							lst[chkidx] = oldsk;
						}
						else
						{
							lst[chkidx] = DataSetDef.NONINDEX;
						}
					}
				}
			}
		}

		public int CheckPallet(DataSet.DivisionData dd, int sidx, int sw = 0, int pageABC = 0)
		{
            // Returns NONINDEX for every input, so SetPallet never sees the skill as already
            // placed.
            return DataSetDef.NONINDEX;
		}

		public int CheckPallet2(DataSet.DivisionData dd, int sidx)
		{
			// Returns the first position of sidx anywhere in pallet2, including positions outside
			// the paged range, or -1 if it is absent.
			return dd.pallet2.FindIndex(a => a == sidx);
		}

		public int CheckPalletSpace(DataSet.DivisionData dd, int sw = 0)
		{
			List<int> lst = dd.pallet;

			int ret = DataSetDef.NONINDEX;
			// Only the first DIVISIONDATA_PALLET_SET entries are searched, so the normal slots at
			// 30 and 31 are never treated as free space.
			for (int i = 0; i < DataSetDef.DIVISIONDATA_PALLET_SET; i++)
			{
				if (lst[i] == DataSetDef.NONINDEX)
				{
					ret = i;
					break;
				}
			}

			return ret;
		}
		#endregion

		#region アクティブスキルパレット内の現在使用可能スキル取得
		/// <summary>
		/// 部隊に編成されている現在使用可能なアクティブスキルを取得
		/// </summary>
		public List<int> GetActiveSkillIndex(DataSet.DivisionData dd, out List<int> level, bool checkChargeRecast = false)
		{
            // Returns skill indices with a level list of the same length and order: eight slots
            // from dd.PALLETCURRENTSTART, followed by the two normal slots.
            List<int> ret = new List<int>();
            level = new List<int>();
            for (int i = 0; i < 8; i++)
            {
                int sidx = dd.pallet[dd.PALLETCURRENTSTART + i];
				CDebug.Logx(CDEnum.DATASET, "GetActiveSkillIndex  dd.pallet[" + dd.PALLETCURRENTSTART + " + " + i + "] = " + sidx);
				DataSet.ActiveSkillData asd = UserDataSet.Save.activeSkill.skills.Find(a => a.index == sidx);
				if (asd != null)
				{
					CDebug.Logx(CDEnum.DATASET, "GetActiveSkillIndex  asd.datas.id = " + asd.datas.id +"    UserDataSet.Save.activeSkill.skills[" + sidx + "].charge = " + UserDataSet.Save.activeSkill.skills[sidx].charge + "    UserDataSet.Save.activeSkill.skills[" + sidx + "].recast = " + UserDataSet.Save.activeSkill.skills[sidx].recast);
					// The lookup above matches the index field, but this charge and recast test
					// reads UserDataSet.Save.activeSkill.skills by position sidx. It relies on
					// each skill's index equalling its position in that list.
					if (!checkChargeRecast || ((UserDataSet.Save.activeSkill.skills[sidx].charge == 0) && (UserDataSet.Save.activeSkill.skills[sidx].recast == 0)))
					{
						ret.Add(sidx);
						level.Add(asd.level);
					}
				}
            }


            // The normal-slot results are appended after the current-page results, and the same
            // checkChargeRecast value is applied to them.
            List<int> retEX = GetActiveSkillIndexEX(dd, out List<int> levelEX, checkChargeRecast);
            for (int i = 0; i < retEX.Count; i++)
            {
                ret.Add(retEX[i]);
                level.Add(levelEX[i]);
            }

			return ret;
		}

		/// <summary>
		/// 部隊に編成されている現在使用可能なアクティブスキルを取得
		/// </summary>
		public List<int> GetActiveSkillIndexEX(DataSet.DivisionData dd, out List<int> level, bool checkChargeRecast = false)
		{
			List<int> ret = new List<int>();
			level = new List<int>();

            for (int i = 0; i < 2; i++)
            {
                // Reads the fixed normal entries 30 and 31, with the same position-based charge
                // and recast test as GetActiveSkillIndex.
                int sidx = dd.pallet[30 + i];
                DataSet.ActiveSkillData asd = UserDataSet.Save.activeSkill.skills.Find(a => a.index == sidx);
                if (asd != null)
                {
                    if (!checkChargeRecast ||
                        ((UserDataSet.Save.activeSkill.skills[sidx].charge == 0) &&
                        (UserDataSet.Save.activeSkill.skills[sidx].recast == 0)))
					{
                        ret.Add(sidx);
                        level.Add(asd.level);
					}
				}
            }
			return ret;
		}

		/// <summary>
		/// 部隊に編成されているアクティブスキルリキャストを取得
		/// </summary>
		public List<DataSet.ActiveSkillData> GetActiveSkillsRecast(DataSet.DivisionData dd, bool flgAll = false)
		{
			CDebug.Logx(CDEnum.DATASET, "GetActiveSkillsRecast()    " + dd.unique + "    flgAll = " + flgAll.ToString());

			List<DataSet.ActiveSkillData> ret = new List<DataSet.ActiveSkillData>();

			// The indices are collected without a charge or recast check; the recast filter below
			// decides which skills are kept.
			List<int> idxs = FunctionDataSet.Instance.divisionDataF.GetActiveSkillIndex(dd, out List<int> lvs);
			if(flgAll)
			{
				// FindAll returns skills in the order of the save list, not in pallet order, and
				// each skill appears once even if its index is set in more than one slot.
				ret = UserDataSet.Save.activeSkill.skills.FindAll(a => idxs.Contains(a.index));
			}
			else
			{
				ret = UserDataSet.Save.activeSkill.skills.FindAll(a => idxs.Contains(a.index) && a.recast > 0);
			}
			 
			CDebug.Logx(CDEnum.DATASET, "ActiveSkills  " + string.Join(", ", ret.Select((value, index) => string.Format("[{0}]{1}({2} recast({3}))", index, value.datas.id, value.datas.name, value.recast)).ToArray()));

			return ret;
		}
		#endregion

		#region チェック系
		/// <summary>
		/// 同セットアイテムの装備チェック
		/// </summary>
		/// <param name="dd">部隊データ</param>
		/// <param name="itemUnitId">調べたい部隊アイテムID</param>
		/// <returns>ユニットが1つでもセットされていたらtrue</returns>
		public bool CheckSetItem(DataSet.DivisionData dd, string itemUnitId)
		{
			bool ret = false;

			// The result depends only on whether any slot from 1 to DIVISIONDATASET_UNITS-1 holds
			// a non-null unit whose index is not NONINDEX.
			for (int i = 1; i < DataSetDef.DIVISIONDATASET_UNITS; i++)
			{
				if ((dd.units[i] != null) && (dd.units[i].index != DataSetDef.NONINDEX))
				{
					ret = true;
					break;
				}
			}

			return ret;
		}
		#endregion
		public List<DataSet.UnitData> GetCrest(DataSet.DivisionData dd)
		{
			List<DataSet.UnitData> asl = new List<DataSet.UnitData>();
			// Covers slots 1 through MAX_DIVISIONDATACONTROL_SOUSHIN inclusive, and skips null
			// slots and units whose index is not above NONINDEX.
			for (int i = 1; i <= DataSetDef.MAX_DIVISIONDATACONTROL_SOUSHIN; i++)
			{
				if ((dd.units[i] != null) && (dd.units[i].index > DataSetDef.NONINDEX))
				{
					asl.Add(dd.units[i]);
				}
			}

			return asl;
		}

		public void ClearBarrier(DataSet.DivisionData dd)
		{
			// Resetting the barrier is left entirely to the division's hp object.
			dd.hp.InitBarrier();
		}

		public void ClearThisAttackDeath(DataSet.DivisionData dd)
		{
		}
        #region GitSheetExecut
        public void GSESetUnit(string ddid, DataSet.UnitData ud)
        {
            // Only player-dominion divisions are searched, and only units whose type equals
            // STR_UNITDATASET_TYPE[2] are placed.
            DataSet.DivisionData dd = _user.divisions.FindDivision(ddid, DataSetDef.PLYER_DOMINION);
            if ((dd != null) && (ud.unitDatas.type == DataSetDef.STR_UNITDATASET_TYPE[2]))
            {
                // The slot is the position of the unit's category in
                // STR_UNITDATASET_CATEGORY_EQUIP. If the category is missing, FindIndex gives -1,
                // and SetUnit refuses that position with a log.
                int pos = DataSetDef.STR_UNITDATASET_CATEGORY_EQUIP.FindIndex(a => a == ud.unitDatas.category);

                SetUnit(dd, _user.divisions.currentDivsSet[dd.dominion], pos, ud);
            }
        }

        public int GSERemoveUnit(DataSet.DivisionData dd, int pos)
        {
            int uidx = DataSetDef.NONINDEX;
            // Position 0 is refused here as well as in RemoveUnit, and the removal always uses the
            // current page.
            if (pos > 0)
            {
                uidx = RemoveUnit(dd, pos);
            }

            return uidx;
        }

        public void GSESetActiveSkill(string ddid, string asid, int pos, int sw = 0)
        {
            if ((pos >= 0) && (pos < DataSetDef.DIVISIONDATA_PALLET))
            {
                // Any non-zero sw is collapsed to 1 before it is passed on.
                int tmp = ((sw == 0) ? 0 : 1);
                DataSet.DivisionData dd = _user.divisions.FindDivision(ddid, DataSetDef.PLYER_DOMINION);
                // asid is first checked against the loaded master list, and then the user's own
                // ActiveSkillData with the same id is found. The flat pos is split into page and
                // slot with / and %.
                DataSet.ActiveSkillDataSet asds = DataSet.LDActiveSkillDataSet.Instance.Find(a => a.id == asid);
                if ((dd != null) && (asds != null))
                {
                    int page = pos / DataSetDef.DIVISIONDATA_PALLET_PAGE;
                    int idx = pos % DataSetDef.DIVISIONDATA_PALLET_PAGE;
                    DataSet.ActiveSkillData asd = _user.activeSkill.skills.Find(a => a.datas.id == asds.id);
                    SetPallet(dd, page, idx, asd, tmp);
                }
            }
        }

        public void GSESetActiveSkill2(string ddid, string asid, int pos)
        {
            if ((pos >= 0) && (pos < DataSetDef.DIVISIONDATA_PALLET))
            {
                DataSet.DivisionData dd = _user.divisions.FindDivision(ddid, DataSetDef.PLYER_DOMINION);
                DataSet.ActiveSkillDataSet asds = DataSet.LDActiveSkillDataSet.Instance.Find(a => a.id == asid);
                if ((dd != null) && (asds != null))
                {
                    int page = pos / DataSetDef.DIVISIONDATA_PALLET_PAGE;
                    int idx = pos % DataSetDef.DIVISIONDATA_PALLET_PAGE;
                    DataSet.ActiveSkillData asd = _user.activeSkill.skills.Find(a => a.datas.id == asds.id);
                    // Uses SetPallet2, so placing a skill already present in pallet2 swaps slots
                    // instead of duplicating it.
                    SetPallet2(dd, page, idx, asd);
                }
            }
        }

        public void GSESetActiveSkillNomal(string ddid, string asid, int pos, int sw)
        {
            // No position check is done here; SetPalletNomal ignores positions outside its range.
            DataSet.DivisionData dd = _user.divisions.FindDivision(ddid, DataSetDef.PLYER_DOMINION);
            DataSet.ActiveSkillDataSet asds = DataSet.LDActiveSkillDataSet.Instance.Find(a => a.id == asid);
            if ((dd != null) && (asds != null))
            {
                DataSet.ActiveSkillData asd = _user.activeSkill.skills.Find(a => a.datas.id == asds.id);
                SetPalletNomal(dd, asd, pos, sw);
            }
        }

        public void GSEOpenActiveSkill(string ddid, string asid, bool flgpointSet = true)
        {
            DataSet.DivisionData dd = _user.divisions.FindDivision(ddid, DataSetDef.PLYER_DOMINION);
            DataSet.ActiveSkillDataSet asds = DataSet.LDActiveSkillDataSet.Instance.Find(a => a.id == asid);
            // The skill opens only when its character matches the unit id in slot 0. dd and asds
            // are not null-checked, so an unknown ddid or asid ends in a NullReferenceException.
            if(dd.units[0].unitDatas.id == asds.character)
            {
                DataSet.ActiveSkillData asd = _user.activeSkill.skills.Find(a => a.datas.id == asds.id);
                // A level of 0 is raised to 1 so that an opened skill always has a level, and a
                // points value computed from level 0 would be zero.
                asd.level = (asd.level == 0) ? 1 : asd.level;
                asd.open = true;
                if(flgpointSet)
				{
                    GSESetActiveSkillPoint(asd);
				}
            }
        }

        public int GSESetActiveSkillPoint(string ddid, string asid)
        {
            DataSet.DivisionData dd = _user.divisions.FindDivision(ddid, DataSetDef.PLYER_DOMINION);
            DataSet.ActiveSkillDataSet asds = DataSet.LDActiveSkillDataSet.Instance.Find(a => a.id == asid);
            // Returns 0 when the skill belongs to another character; otherwise it returns the
            // recomputed points.
            if(dd.units[0].unitDatas.id == asds.character)
            {
                DataSet.ActiveSkillData asd = _user.activeSkill.skills.Find(a => a.datas.id == asds.id);
                return GSESetActiveSkillPoint(asd);
            }

            return 0;
        }

		public int GSESetActiveSkillPoint(DataSet.ActiveSkillData asd)
		{
			// The assignment both stores and returns the value: level 3 with a point value of 20
			// sets points to 60.
			return asd.points = asd.level * asd.datas.point;
		}
        #endregion
	    #endregion
    }
}
