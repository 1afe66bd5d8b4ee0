/*
 * Answers battle-time skill questions by searching a party, a division's leader (units[0]) and its
 * other units for given skill ids, then summing, capping or testing the matching SkillBase
 * entries. Every lookup goes through CheckSkillId, which filters on execActive and count and, when
 * given a division, on CheckCount. CheckSkillPartyDivision, CheckSkillPartyDivisionRetSB and
 * CheckSkillPartyDivisionRetSBAll add three different party, leader and member search orders on
 * top of it. The Exec methods copy a filtered subset of a SkillsControl's skills and run
 * BattleSkillExecCalc on it, while the Del, Sub and Proc methods change counters or remove skills,
 * clearing the owner's work selection. The remaining helpers build SkillData lists from passives
 * and M-stone sockets and reset or decrement active-skill recast and charge through _user.
 */
using SkillConfig;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace FunctionDataSets
{
    // スキルコントロールクラス
    public class SkillsControlFunction : FunctionDataSetBase
    {
        // スキルが変身先コストをチャージさせるスキル
        List<int> transformActiveSkillIndex = new List<int> { 101, 102 };

        /// <summary>
        /// Ids that SetSkillFDictionary turns into dictionary keys. Every equipped M-stone effect
        /// id read by GetSkillFPowerNowMax must be among them. No id may appear twice, because
        /// Dictionary.Add throws on a repeated key.
        /// </summary>
        private List<string> MSCheckIdList = new List<string>
        {
            "F0001",
            "F0011",
            "F0101",
            "F0102",
            "F0103",
            "F0104",
            "F0105",
            "F0106",
            "F0107",
            "F0108",
            "F0109",
            "F0201",
            "F0301",
            "F0601",
            "F0602",
            "F0701",
            "F0702",
            "F0703",
            "F0704",
            "F0705",
            "F0801",
            "F0802",
            "F0901",
            "F0902",
            "F0903",
            "F0904",
            "F0905",
            "F1001",
            "F1002",
            "F1003",
            "F1004",
            "F1005",
            "F1101",
            "F1102",
            "F1201",
            "F1202",
            "F1203",
            "F1301",
            "F1302",
            "F1401",
            "F1402",
            "F1403",
            "F1404",
            "F1405",
            "F1501",
            "F1502",
            "F1601",
            "F1602",
            "F1603",
            "F1604",
            "F1605",
            "F1606",
            "F1607",
            "F1608",
            "F1609",
            "F1610",
            "F1611",
            "F1612",
            "F1701",
            "F1702",
            "F1703",
            "F1704",
            "F1705",
            "F1706",
            "F1707",
            "F1801",
            "F1802",
            "F1803",
            "F1804",
            "F1805",
            "F1806",
            "F1807",
            "F1901",
            "F1902",
            "F2001",
            "F2002",
            "F2003",
            "F2004",
            "F2005",
            "F2006",
            "F2007",
            "F2008",
            "F2009",
            "F2010",
            "F2011",
            "F2012",
            "F2013",
            "F2101",
            "F2102",
            "F2103",
            "F2104",
            "F2105",
            "F2106",
            "F2107"
        };

        /// <summary>
        /// Barrier ids. CheckBarrierSkill looks for the first of these on each unit, and
        /// DelBarrierSkillAll removes all of them from a leader.
        /// </summary>
        public List<string> idlist_Barrier = new List<string>()
        {
            "AB013",
            "SC029",
        };
        /// <summary>
        /// Ids queried by GetPostSkillSC021.
        /// </summary>
        public List<string> idlist_PostSkill_1 = new List<string>()
        {
            "AB006",
            "SC021",
        };
        /// <summary>
        /// Ids queried by GetPostSkill, together with idlist_PostSkill_3.
        /// </summary>
        public List<string> idlist_PostSkill_2 = new List<string>()
        {
            "B0701",
            "B0702"
        };
        /// <summary>
        /// Also used by GetMapMoveDamage, where each id's position in this list is its slot in the
        /// damage table.
        /// </summary>
        public List<string> idlist_PostSkill_3 = new List<string>()
        {
            "C0101",
            "C0102",
            "C0103",
        };


        /// <summary>
        /// Skills that ProcA0904 zeroes and removes when it reaches them within its budget.
        /// </summary>
        private List<string> A0904DELSKILLA = new List<string>()
        {
            "B0000",
            "B0102",
            "B0103",
            "B0104",
            "B0105",
            "B0106",
            "B0107",
            "B0111",
            "B0201",
            "B0202",
            "B0203",
            "B0204",
            "B0205",
            "B0206",
            "B0207",
            "B0301",
            "B0302",
            "B0401",
            "B0402",
            "B0403",
            "B0404",
            "B0501",
            "B0502",
            "B0601",
            "B0602",
            "B0603",
            "B0701",
            "B0702",
            "B0801",
            "B0802",
            "B0803",
            "B0804",
            "B0805",
            "B0806",
            "B0807",
            "B0808",
            "B0901",
            "B0902",
            "B0903",
            "B0904",
            "B0905",
            "B0906",
            "B0907",
            "B1001",
            "B1002",
            "B1003",
            "B1004",
            "B1005",
            "B1006",
            "B1007",
            "B1101",
            "B1102",
            "B1201",
            "B1202",
            "B1204",
            "B1206"
        };

        /// <summary>
        /// Skills that ProcA0904 steps over without removing them or spending budget.
        /// </summary>
        private List<string> A0904UNDEL = new List<string>()
        {
            "B0108",
            "B0109",
            "B0110",
            "B1205",
        };

        private List<string> SC025DEL = new List<string>()
        {
            "SC025"
        };

        // ステータス係数スキル実行処理
        public void ExecCalcStatusCoeffSkillCalc(SkillConfig.SkillsControl sctrl, DataSet.UnitData ud = null)
        {
            // Copies out the skills timed exactly 計算 or 開幕計算, in Status mode, with a hierarchy
            // from Passive0 to Passive9. They go into a new SkillsControl, leaving sctrl's list
            // unchanged. Timing is compared for equality here, so a timing value that combines
            // flags would not match, unlike the bitwise tests in the battle-phase methods below.
            SkillConfig.SkillsControl tmpsc = new SkillConfig.SkillsControl()
            {
                skill = sctrl.skill.FindAll(a =>
            {
                if(a.timing == SkillConfig.SkillBase.SkillTiming.計算 ||
                    a.timing == SkillConfig.SkillBase.SkillTiming.開幕計算)
                {
                    if (a.mode == SkillConfig.SkillBase.SkillMode.Status)
                        return a.hierarchy == SkillConfig.SkillBase.SkillHierarchy.Passive0 ||
                            a.hierarchy == SkillConfig.SkillBase.SkillHierarchy.Passive1 ||
                            a.hierarchy == SkillConfig.SkillBase.SkillHierarchy.Passive2 ||
                            a.hierarchy == SkillConfig.SkillBase.SkillHierarchy.Passive3 ||
                            a.hierarchy == SkillConfig.SkillBase.SkillHierarchy.Passive4 ||
                            a.hierarchy == SkillConfig.SkillBase.SkillHierarchy.Passive5 ||
                            a.hierarchy == SkillConfig.SkillBase.SkillHierarchy.Passive6 ||
                            a.hierarchy == SkillConfig.SkillBase.SkillHierarchy.Passive7 ||
                            a.hierarchy == SkillConfig.SkillBase.SkillHierarchy.Passive8 ||
                            a.hierarchy == SkillConfig.SkillBase.SkillHierarchy.Passive9;
                }
                return false;
            })
            };
            // A given unit is passed both as the fourth argument and as a one-element list; with
            // no unit both are null.
            tmpsc.BattleSkillExecCalc(tmpsc, null, null, ud, ud == null ? null : new List<DataSet.UnitData>() { ud });
        }

        // 状態付与スキル実行処理
        public void ExecCalcStatusBuffSkillCalc(SkillConfig.SkillsControl sctrl, DataSet.UnitData ud = null)
        {
            // Selects Enhance-mode skills timed exactly 計算 whose hierarchy is Active0 to Active4
            // or Last.
            SkillConfig.SkillsControl tmpsc = new SkillConfig.SkillsControl()
            {
                skill = sctrl.skill.FindAll(a =>
                {
                    if (a.timing == SkillConfig.SkillBase.SkillTiming.計算 &&
                        a.mode == SkillConfig.SkillBase.SkillMode.Enhance)
                        return a.hierarchy == SkillConfig.SkillBase.SkillHierarchy.Active0 ||
                            a.hierarchy == SkillConfig.SkillBase.SkillHierarchy.Active1 ||
                            a.hierarchy == SkillConfig.SkillBase.SkillHierarchy.Active2 ||
                            a.hierarchy == SkillConfig.SkillBase.SkillHierarchy.Active3 ||
                            a.hierarchy == SkillConfig.SkillBase.SkillHierarchy.Active4 ||
                            a.hierarchy == SkillConfig.SkillBase.SkillHierarchy.Last;
                    return false;
                })
            };
            // Unlike the status-coefficient and passive variants, the fourth argument is always
            // null; the unit goes only into the list.
            tmpsc.BattleSkillExecCalc(tmpsc, null, null, null, ud == null ? null : new List<DataSet.UnitData>() { ud });
        }

        // 状態異常スキル実行処理
        public void ExecCalcStatusDebuffSkillCalc(SkillConfig.SkillsControl sctrl, DataSet.UnitData ud = null)
        {
            // Same selection as the buff variant, but for skills in Abnormal mode.
            SkillConfig.SkillsControl tmpsc = new SkillConfig.SkillsControl()
            {
                skill = sctrl.skill.FindAll(a =>
                {
                    if (a.timing == SkillConfig.SkillBase.SkillTiming.計算 &&
                        a.mode == SkillConfig.SkillBase.SkillMode.Abnormal)
                        return a.hierarchy == SkillConfig.SkillBase.SkillHierarchy.Active0 ||
                            a.hierarchy == SkillConfig.SkillBase.SkillHierarchy.Active1 ||
                            a.hierarchy == SkillConfig.SkillBase.SkillHierarchy.Active2 ||
                            a.hierarchy == SkillConfig.SkillBase.SkillHierarchy.Active3 ||
                            a.hierarchy == SkillConfig.SkillBase.SkillHierarchy.Active4 ||
                            a.hierarchy == SkillConfig.SkillBase.SkillHierarchy.Last;
                    return false;
                })
            };
            // Same argument layout as ExecCalcStatusBuffSkillCalc: a null fourth argument and the
            // unit only inside the list.
            tmpsc.BattleSkillExecCalc(tmpsc, null, null, null, ud != null ? new List<DataSet.UnitData>() { ud } : null);
        }

        // パッシブスキル実行処理
        public void ExecCalcPassiveSkillCalc(SkillConfig.SkillsControl sctrl, DataSet.UnitData ud = null)
        {
            // Resets the unit's statusCoeff before the passive skills run, so the run starts from
            // initialized coefficients.
            if (ud != null) ud.work.statusCoeff.Init();
            SkillConfig.SkillsControl tmpsc = new SkillConfig.SkillsControl()
            {
                skill = sctrl.skill.FindAll(a =>
            {
                // Takes the Passive0 to Passive9 skills timed 計算 in every mode except Status.
                // Those Status ones are handled by ExecCalcStatusCoeffSkillCalc, so the two
                // methods divide the 計算-timed passives by mode.
                if(a.timing == SkillConfig.SkillBase.SkillTiming.計算 &&
                    a.mode != SkillConfig.SkillBase.SkillMode.Status)
                {
                    return a.hierarchy == SkillConfig.SkillBase.SkillHierarchy.Passive0 ||
                            a.hierarchy == SkillConfig.SkillBase.SkillHierarchy.Passive1 ||
                            a.hierarchy == SkillConfig.SkillBase.SkillHierarchy.Passive2 ||
                            a.hierarchy == SkillConfig.SkillBase.SkillHierarchy.Passive3 ||
                            a.hierarchy == SkillConfig.SkillBase.SkillHierarchy.Passive4 ||
                            a.hierarchy == SkillConfig.SkillBase.SkillHierarchy.Passive5 ||
                            a.hierarchy == SkillConfig.SkillBase.SkillHierarchy.Passive6 ||
                            a.hierarchy == SkillConfig.SkillBase.SkillHierarchy.Passive7 ||
                            a.hierarchy == SkillConfig.SkillBase.SkillHierarchy.Passive8 ||
                            a.hierarchy == SkillConfig.SkillBase.SkillHierarchy.Passive9;
                }
                return false;
            })
            };
            tmpsc.BattleSkillExecCalc(tmpsc, null, null, ud, ud != null ? new List<DataSet.UnitData>() { ud } : null);
        }

        // 戦闘開始時スキル実行処理
        public void ExecCalcBattleInitSkillCalc(SkillConfig.SkillsControl sctrl, DataSet.UnitData ud = null)
        {
            // Clears the unit's battle-start work before the opening skills run.
            if(ud != null) ud.work.ClearBattleInit();
            SkillConfig.SkillsControl tmpsc = new SkillConfig.SkillsControl();
            // Timing is tested as a bit flag: any skill whose timing shares the 開幕 bit is taken,
            // even when other bits are set as well.
            tmpsc.skill = sctrl.skill.FindAll(a => ((int)a.timing & (int)SkillConfig.SkillBase.SkillTiming.開幕) > 0);
            // Logs each skill of sctrl as accepted (ＯＫ) or rejected (ＮＧ) by the same bit test.
            for (int cnt = 0; cnt < sctrl.skill.Count; cnt++)
            {
                if (((int)sctrl.skill[cnt].timing & (int)SkillConfig.SkillBase.SkillTiming.開幕) > 0)
                    CDebug.Logx(CDEnum.SKILL, "開幕ＯＫ    " + $"[{cnt}]{sctrl.skill[cnt].id}({sctrl.skill[cnt].name})");
                else
                    CDebug.Logx(CDEnum.SKILL, "開幕ＮＧ    " + $"[{cnt}]{sctrl.skill[cnt].id}({sctrl.skill[cnt].name})");
            }
            tmpsc.BattleSkillExecCalc(tmpsc, null, null, null, ud == null ? null : new List<DataSet.UnitData>() { ud });
        }

        // 戦闘継続時スキル実行処理
        public void ExecCalcBattleContinueSkillCalc(DataSet.PartyData pd, DataSet.UnitData ud)
        {
            // Party-held continuation skills run first, then the unit's own. The same tmpsc object
            // is reused for both passes.
            SkillConfig.SkillsControl tmpsc = new SkillConfig.SkillsControl();
            // pd.skills is read before the pd null test below, so pd must not be null.
            tmpsc.skill = pd.skills.skills.skill.FindAll(a => ((int)a.timing & (int)SkillConfig.SkillBase.SkillTiming.継続) > 0);
            // lstcheck makes ClearSelect run once per distinct id, even when a skill is held more
            // than once.
            List<string> lstcheck = new List<string>();
            if(pd != null)
            {
                for (int cnt = 0; cnt < tmpsc.skill.Count; cnt++)
                {
                    if (!lstcheck.Contains(tmpsc.skill[cnt].id))
                    {
                        pd.work.ClearSelect(tmpsc.skill[cnt].id);
                        lstcheck.Add(tmpsc.skill[cnt].id);
                    }
                }
            }
            // The party pass runs with every target argument null.
            tmpsc.BattleSkillExecCalc(tmpsc, null, null, null, null);
            // ud's skills are read here, so ud must be non-null as well.
            tmpsc.skill = ud.skills.skills.skill.FindAll(a => ((int)a.timing & (int)SkillConfig.SkillBase.SkillTiming.継続) > 0);
            lstcheck = new List<string>();
            if(ud != null)
            {
                for (int cnt = 0; cnt < tmpsc.skill.Count; cnt++)
                {
                    if (!lstcheck.Contains(tmpsc.skill[cnt].id))
                    {
                        ud.work.ClearSelect(tmpsc.skill[cnt].id);
                        lstcheck.Add(tmpsc.skill[cnt].id);
                    }
                }
            }
            // The unit pass sends the unit only inside the list.
            tmpsc.BattleSkillExecCalc(tmpsc, null, null, null, ud == null ? null : new List<DataSet.UnitData>() { ud });
        }

        // 戦闘ターン時スキル実行処理
        public void ExecCalcBattleRoundSkillCalc(SkillConfig.SkillsControl sctrl, DataSet.UnitData ud = null)
        {
            SkillConfig.SkillsControl tmpsc = new SkillConfig.SkillsControl();
            // Round skills use the same bit-flag test with the ラウンド bit. Selections are cleared
            // once per distinct id, and only when a unit is supplied.
            tmpsc.skill = sctrl.skill.FindAll(a => ((int)a.timing & (int)SkillConfig.SkillBase.SkillTiming.ラウンド) > 0);
            List<string> lstcheck = new List<string>();
            if (ud != null)
            {
                for (int cnt = 0; cnt < tmpsc.skill.Count; cnt++)
                {
                    if (!lstcheck.Contains(tmpsc.skill[cnt].id))
                    {
                        ud.work.ClearSelect(tmpsc.skill[cnt].id);
                        lstcheck.Add(tmpsc.skill[cnt].id);
                    }
                }
            }
            tmpsc.BattleSkillExecCalc(tmpsc, null, null, null, ud == null ? null : new List<DataSet.UnitData>() { ud });
        }

        // 行動順決定用の初期化するスキルの消費補填など
        // 戦闘ターンの前のアクティブスキルのリキャスト・チャージ残量の減少処理をする処理
        public void InitActiveSkillRecastChargeEnemy()
        {
            // Resets only the entries from _user.initialActiveSkillDataCount to the end; earlier
            // entries keep their recast and charge. For example, with a count of 3 and five
            // entries, indices 3 and 4 are reset.
            List<DataSet.ActiveSkillData> cd_asd = _user.activeSkill.skills;
            for (int cnt = _user.initialActiveSkillDataCount; cnt < cd_asd.Count; cnt++)
            {
                // Recast and charge are reset by two separate calls here, whereas
                // InitActiveSkillRecastChargeAll uses the combined InitRecastCharge.
                cd_asd[cnt].InitRecast();
                cd_asd[cnt].InitCharge();
            }
        }
        // スキル「変身」による参照先ｘスキルに渡す関数：スキルの初期化
        public void InitActiveSkillRecastChargeTransform()
        {
            DataSet.ActiveSkillData asd = null;
            // Resets the skills whose index is 101 or 102, from transformActiveSkillIndex. An
            // index with no matching active skill is skipped.
            foreach (int idx in transformActiveSkillIndex)
            {
                // Find returns the first active skill carrying that index.
                asd = _user.activeSkill.skills.Find(a => a.index == idx);
                if (asd != null)
                {
                    asd.InitRecast();
                    asd.InitCharge();
                }
            }
        }
        // 全アクティブスキルのリキャスト・チャージの初期化
        public void InitActiveSkillRecastChargeAll()
        {
            // Calls InitRecastCharge on every active skill of _user, from index 0.
            List<DataSet.ActiveSkillData> cd_asd = _user.activeSkill.skills;
            for (int cnt = 0; cnt < _user.activeSkill.skills.Count; cnt++)
            {
                _user.activeSkill.skills[cnt].InitRecastCharge();
            }
        }
        // スキル「変身」による参照先xスキルに渡す関数：スキルの残量減少
        public void DecActiveSkillRecastChargeTransform()
        {
            // For indices 101 and 102, lowers recast and charge by one each without going below
            // zero. Recast 2 becomes 1, 0 stays 0, and a negative value is set to 0.
            DataSet.ActiveSkillData asd = null;
            foreach (int idx in transformActiveSkillIndex)
            {
                asd = _user.activeSkill.skills.Find(a => a.index == idx);
                if (asd != null)
                {
                    if (asd.recast > 0) asd.recast--;
                    else asd.recast = 0;
                    if (asd.charge > 0) asd.charge--;
                    else asd.charge = 0;
                }
            }
        }

        // スキルIDのチェック
        // チェック対象、使用制限をチェック、所属部隊データ、スキルＩＤ
        public List<SkillConfig.SkillBase> CheckSkillId(SkillConfig.SkillsControl sc, bool checkActive, bool checkCount, params string[] ids)
        {
            // Overload with no division. It skips the CheckCount pass and the AB exception in the
            // count filter.
            return CheckSkillId(sc, checkActive, checkCount, null, ids);
        }
        // スキルIDのチェック
        // チェック対象、使用制限をチェック、所属部隊データ、スキルＩＤ
        public List<SkillConfig.SkillBase> CheckSkillId(SkillConfig.SkillsControl sc, bool checkActive, bool checkCount, DataSet.DivisionData dd, params string[] ids)
        {
            // Returns an empty list, never null, when sc or ids is null.
            if (sc != null && ids != null)
            {
                List<SkillConfig.SkillBase> lstsf_sc = sc.GetSkillId(ids);
                if (dd != null)
                {
                    // Walks backwards so RemoveAt does not shift entries still to be visited.
                    // SetCountUseCountIndex binds each skill's counters to this division before
                    // CheckCount, which treats the division as player-side when dd.dominion is 味方.
                    for (int idx = lstsf_sc.Count - 1; idx >= 0; idx--)
                    {
                        lstsf_sc[idx].SetCountUseCountIndex(dd);
                        // A skill that CheckCount rejects is removed here, before the active and
                        // count filter below.
                        if (!CheckCount(lstsf_sc[idx], dd.units[0], dd.dominion == (int)DataSetDef.DOMINION.味方 ? true : false))
                            lstsf_sc.RemoveAt(idx);
                    }
                    // Final filter. With checkActive, execActive must be set; with checkCount,
                    // count must be above 0, except for ids containing AB, which rely on
                    // CheckCount above. For example, an AB skill left with count 0 and useCount 2
                    // survives, while a non-AB skill with count 0 is dropped.
                    return lstsf_sc.FindAll(a => ((checkActive && a.execActive) || !checkActive) &&
                        ((checkCount && (a.id.Contains("AB") || a.count > 0)) || !checkCount));
                }
                else
                {
                    // Without a division there is no AB exception: whenever checkCount is set,
                    // count must be above 0.
                    return lstsf_sc.FindAll(a => ((checkActive && a.execActive) || !checkActive) &&
                        ((checkCount && a.count > 0) || !checkCount));
                }
            }
            return new List<SkillConfig.SkillBase>();
        }

        // スキル情報
        // パーティ情報、文字列配列２、３、それぞれ合致するか
        public bool CheckSkillPartyDivision(DataSet.PartyData pd, DataSet.DivisionData dd, string[] chkstr0, string[] chkstr1, string[] chkstr2, bool checkActive = true, bool checkCount = true)
        {
            // Search order is party skills with chkstr0, then the leader units[0] with chkstr1,
            // then units 1 and up with chkstr2; the first hit ends the search. Party hits use the
            // overload without a division, so CheckCount does not apply to them.
            bool flg = false;
            if (pd != null && chkstr0 != null && chkstr0.Length > 0)
                flg = CheckSkillId(pd.skills.skills, checkActive, checkCount, chkstr0).Count > 0 ? true : false;
            // Member units are examined only inside this branch, so when dd is null or chkstr1 is
            // null or empty, chkstr2 is never consulted.
            if (!flg && dd != null && chkstr1 != null && chkstr1.Length > 0)
            {
                // The leader search passes dd, so counters are bound to the division and
                // CheckCount applies.
                flg = CheckSkillId(dd.units[0].skills.skills, checkActive, checkCount, dd, chkstr1).Count > 0 ? true : false;
                if (!flg && chkstr2 != null && chkstr2.Length > 0)
                {
                    for (int cnt = 1; cnt < DataSetDef.DIVISIONDATASET_UNITS; cnt++)
                    {
                        // Slots that are null or whose index is not above NONINDEX are skipped.
                        if (dd.units[cnt] != null && dd.units[cnt].index > DataSetDef.NONINDEX)
                        {
                            // Member skills are checked against dd too, so their counters are
                            // bound to the division rather than to the member.
                            if (CheckSkillId(dd.units[cnt].skills.skills, checkActive, checkCount, dd, chkstr2).Count > 0)
                            {
                                flg = true;
                                break;
                            }
                        }
                    }
                }
            }
            return flg;
        }

        // スキル情報
        // パーティ情報、文字列配列２、３、それぞれ合致するか
        public SkillBase CheckSkillPartyDivisionRetSB(DataSet.PartyData pd, DataSet.DivisionData dd, string[] chkstr0, string[] chkstr1, string[] chkstr2, out DataSet.PartyData retpd, out DataSet.DivisionData retdd, bool checkActive = true, bool checkCount = true)
        {
            // Returns the first matching SkillBase and reports where it came from. retdd is set to
            // dd on a division hit and retpd to pd on a party hit; both stay null when nothing
            // matches. Unlike CheckSkillPartyDivision, the division is searched before the party.
            List<SkillConfig.SkillBase> lstsf_sc = null;
            retpd = null;
            retdd = null;

            if (dd != null && chkstr1 != null && chkstr1.Length > 0)
            {
                lstsf_sc = CheckSkillId(dd.units[0].skills.skills, checkActive, checkCount, dd, chkstr1);
                // Members are tried only when the leader yields nothing. The loop stops at the
                // first member with a match, so lstsf_sc then holds that member's matches.
                if (lstsf_sc == null || lstsf_sc.Count == 0)
                {
                    if (chkstr2 != null && chkstr2.Length > 0)
                    {
                        for (int cnt = 1; cnt < DataSetDef.DIVISIONDATASET_UNITS; cnt++)
                        {
                            if (dd.units[cnt] != null && dd.units[cnt].index > DataSetDef.NONINDEX)
                            {
                                lstsf_sc = CheckSkillId(dd.units[cnt].skills.skills, checkActive, checkCount, dd, chkstr2);
                                if (lstsf_sc != null && lstsf_sc.Count > 0)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            // The party is searched only when the division produced nothing, so a division hit
            // always takes precedence.
            if (lstsf_sc == null || lstsf_sc.Count == 0)
            {
                if (pd != null && chkstr0 != null && chkstr0.Length > 0)
                {
                    lstsf_sc = CheckSkillId(pd.skills.skills, checkActive, checkCount, chkstr0);
                    if (lstsf_sc != null && lstsf_sc.Count > 0)
                    {
                        retpd = pd;
                    }
                }
            }
            else
            {
                retdd = dd;
            }

            // Only element 0 of the winning list is returned; which skill that is depends on the
            // order GetSkillId returns.
            return lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc[0] : null;
        }

        // スキル情報
        // パーティ情報、文字列配列２、３、それぞれ合致するか
        public List<SkillConfig.SkillBase> CheckSkillPartyDivisionRetSBAll(DataSet.PartyData pd, DataSet.DivisionData dd, string[] chkstr0, string[] chkstr1, string[] chkstr2, bool checkActive = true, bool checkCount = true)
        {
            // Collects every match instead of the first: leader with chkstr1, each occupied member
            // with chkstr2, then the party with chkstr0. Returns null, not an empty list, when
            // nothing matches, which is why every caller tests for null before summing.
            List<SkillConfig.SkillBase> lstret = null;
            List<SkillConfig.SkillBase> tmplst;

            if (dd != null && chkstr1 != null && chkstr1.Length > 0)
            {
                // Leader matches come first in the result, then members in slot order, then party
                // matches.
                tmplst = CheckSkillId(dd.units[0].skills.skills, checkActive, checkCount, dd, chkstr1);
                if (tmplst != null && tmplst.Count > 0)
                {
                    lstret = lstret == null ? new List<SkillConfig.SkillBase>() : lstret;
                    lstret.AddRange(tmplst);
                }
                // The member loop sits inside the chkstr1 test, so members are searched only when
                // chkstr1 is non-empty. A null chkstr2 simply yields empty results from
                // CheckSkillId.
                for (int cnt = 1; cnt < DataSetDef.DIVISIONDATASET_UNITS; cnt++)
                {
                    if (dd.units[cnt] != null && dd.units[cnt].index > DataSetDef.NONINDEX)
                    {
                        tmplst = CheckSkillId(dd.units[cnt].skills.skills, checkActive, checkCount, dd, chkstr2);
                        if (tmplst != null && tmplst.Count > 0)
                        {
                            lstret = lstret == null ? new List<SkillConfig.SkillBase>() : lstret;
                            lstret.AddRange(tmplst);
                        }
                    }
                }
            }
            // The party is searched whether or not dd is given, so a null division still collects
            // party skills.
            if (pd != null && chkstr0 != null && chkstr0.Length > 0)
            {
                tmplst = CheckSkillId(pd.skills.skills, checkActive, checkCount, chkstr0); ;
                if (tmplst != null && tmplst.Count > 0)
                {
                    lstret = lstret == null ? new List<SkillConfig.SkillBase>() : lstret;
                    lstret.AddRange(tmplst);
                }
            }

            return lstret;
        }

        // スキル情報取得処理、クリティカル出現率
        public int GetCriticalRate(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // Looks for AC001, A0101, B0202 and F0904 in the party, the leader and the members
            // alike.
            string[] pdc = new string[] { "AC001", "A0101", "B0202", "F0904" };
            string[] ddb = new string[] { "AC001", "A0101", "B0202", "F0904" };
            string[] ddc = new string[] { "AC001", "A0101", "B0202", "F0904" };
            // Sums power over all matches. For example, party AC001 at 30, leader A0101 at 20 and
            // a member B0202 at 10 give 60. A skill found in two places is counted twice, and
            // there is no cap.
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            return lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0;
        }

        // スキル情報取得処理、ＨＰの減少値の計算
        public int GetValueA0102(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // Returns the summed A0102 power, or 0 when no holder is found.
            string[] pdc = new string[] { "A0102" };
            string[] ddb = new string[] { "A0102" };
            string[] ddc = new string[] { "A0102" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            return lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0;
        }

        // スキル情報取得処理、ＨＰの減少値の計算
        public int GetValueF0905(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // Uncapped sum of F0905 power, unlike GetF0905 below, which clamps the same total.
            string[] pdc = new string[] { "F0905" };
            string[] ddb = new string[] { "F0905" };
            string[] ddc = new string[] { "F0905" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            return lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0;
        }

        // スキル情報取得処理、クリティカル耐性
        public int GetCriticalResist(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // Adds the capped F1001 value from GetF1001 to the uncapped B0103 total.
            string[] pdc = new string[] { "B0103" };
            string[] ddb = new string[] { "B0103" };
            string[] ddc = new string[] { "B0103" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            return (lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0) +
                GetF1001(pd, dd);
        }
        
        // 属性攻撃力
        public int GetAttributePow(DataSet.PartyData pd, DataSet.DivisionData dd, int attri)
        {
            // Dispatches on attri to the matching element sum. Any value other than the six named
            // elements falls through to GetAttributePow6.
            int pow = 0;
            switch (attri)
            {
                case (int)DataSetDef.ATTRI.火:
                    pow = GetAttributePow0(pd, dd);
                    break;
                case (int)DataSetDef.ATTRI.氷:
                    pow = GetAttributePow1(pd, dd);
                    break;
                case (int)DataSetDef.ATTRI.地:
                    pow = GetAttributePow2(pd, dd);
                    break;
                case (int)DataSetDef.ATTRI.雷:
                    pow = GetAttributePow3(pd, dd);
                    break;
                case (int)DataSetDef.ATTRI.風:
                    pow = GetAttributePow4(pd, dd);
                    break;
                case (int)DataSetDef.ATTRI.光:
                    pow = GetAttributePow5(pd, dd);
                    break;
                default:
                    pow = GetAttributePow6(pd, dd);
                    break;
            }
            return pow;
        }
        
        // スキル情報取得処理、属性攻撃力上昇量の総量獲得
        // スキル情報取得処理、属性攻撃力上昇量の獲得処理
        public int GetAttributePow0(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // Each element variant sums its own AC03x and B090x ids plus the shared AC038 and
            // B1101, so a shared skill raises every element. Here AC031 and B0901 are the
            // element-specific ids.
            string[] pdc = new string[] { "AC031", "AC038", "B0901", "B1101" };
            string[] ddb = new string[] { "AC031", "AC038", "B0901", "B1101" };
            string[] ddc = new string[] { "AC031", "AC038", "B0901", "B1101" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            return lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0;
        }
        // スキル情報取得処理、属性攻撃力上昇量の総量獲得
        public int GetAttributePow1(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // Element-specific AC032 and B0902 plus the shared AC038 and B1101.
            string[] pdc = new string[] { "AC032", "AC038", "B0902", "B1101" };
            string[] ddb = new string[] { "AC032", "AC038", "B0902", "B1101" };
            string[] ddc = new string[] { "AC032", "AC038", "B0902", "B1101" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            return lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0;
        }
        // スキル情報取得処理、属性攻撃力上昇量の総量獲得
        public int GetAttributePow2(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // Element-specific AC033 and B0903 plus the shared AC038 and B1101.
            string[] pdc = new string[] { "AC033", "AC038", "B0903", "B1101" };
            string[] ddb = new string[] { "AC033", "AC038", "B0903", "B1101" };
            string[] ddc = new string[] { "AC033", "AC038", "B0903", "B1101" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            return lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0;
        }
        // スキル情報取得処理、属性攻撃力上昇量の総量獲得
        public int GetAttributePow3(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // Element-specific AC034 and B0904 plus the shared AC038 and B1101.
            string[] pdc = new string[] { "AC034", "AC038", "B0904", "B1101" };
            string[] ddb = new string[] { "AC034", "AC038", "B0904", "B1101" };
            string[] ddc = new string[] { "AC034", "AC038", "B0904", "B1101" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            return lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0;
        }
        // スキル情報取得処理、属性攻撃力上昇量の総量獲得
        public int GetAttributePow4(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // Element-specific AC035 and B0905 plus the shared AC038 and B1101.
            string[] pdc = new string[] { "AC035", "AC038", "B0905", "B1101" };
            string[] ddb = new string[] { "AC035", "AC038", "B0905", "B1101" };
            string[] ddc = new string[] { "AC035", "AC038", "B0905", "B1101" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            return lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0;
        }
        // スキル情報取得処理、属性攻撃力上昇量の総量獲得
        public int GetAttributePow5(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // Element-specific AC036 and B0906 plus the shared AC038 and B1101.
            string[] pdc = new string[] { "AC036", "AC038", "B0906", "B1101" };
            string[] ddb = new string[] { "AC036", "AC038", "B0906", "B1101" };
            string[] ddc = new string[] { "AC036", "AC038", "B0906", "B1101" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            return lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0;
        }
        // スキル情報取得処理、属性攻撃力上昇量の総量獲得
        public int GetAttributePow6(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // Reached by the default case of GetAttributePow. Sums AC037 and B0907 plus the shared
            // AC038 and B1101.
            string[] pdc = new string[] { "AC037", "AC038", "B0907", "B1101" };
            string[] ddb = new string[] { "AC037", "AC038", "B0907", "B1101" };
            string[] ddc = new string[] { "AC037", "AC038", "B0907", "B1101" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            return lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0;
        }
        
        // スキル情報取得処理、属性防御力上昇量の総量獲得
        public int GetAttributeDef(DataSet.PartyData pd, DataSet.DivisionData dd, int attri)
        {
            // Same dispatch as GetAttributePow, with unlisted values going to GetAttributeDef6.
            int def = 0;
            switch (attri)
            {
                case (int)DataSetDef.ATTRI.火:
                    def = GetAttributeDef0(pd, dd);
                    break;
                case (int)DataSetDef.ATTRI.氷:
                    def = GetAttributeDef1(pd, dd);
                    break;
                case (int)DataSetDef.ATTRI.地:
                    def = GetAttributeDef2(pd, dd);
                    break;
                case (int)DataSetDef.ATTRI.雷:
                    def = GetAttributeDef3(pd, dd);
                    break;
                case (int)DataSetDef.ATTRI.風:
                    def = GetAttributeDef4(pd, dd);
                    break;
                case (int)DataSetDef.ATTRI.光:
                    def = GetAttributeDef5(pd, dd);
                    break;
                default:
                    def = GetAttributeDef6(pd, dd);
                    break;
            }
            return def;
        }
        // スキル情報取得処理、属性防御力上昇量の獲得処理
        public int GetAttributeDef0(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // Defence counterpart of the attack sums: element ids AC041 and B1001 plus the shared
            // AC048 and B1102.
            string[] pdc = new string[] { "AC041", "AC048", "B1001", "B1102" };
            string[] ddb = new string[] { "AC041", "AC048", "B1001", "B1102" };
            string[] ddc = new string[] { "AC041", "AC048", "B1001", "B1102" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            return lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0;
        }
        // スキル情報取得処理、属性防御力上昇量の総量獲得
        public int GetAttributeDef1(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // Element-specific AC042 and B1002 plus the shared AC048 and B1102.
            string[] pdc = new string[] { "AC042", "AC048", "B1002", "B1102" };
            string[] ddb = new string[] { "AC042", "AC048", "B1002", "B1102" };
            string[] ddc = new string[] { "AC042", "AC048", "B1002", "B1102" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            return lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0;
        }
        // スキル情報取得処理、属性防御力上昇量の総量獲得
        public int GetAttributeDef2(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // Element-specific AC043 and B1003 plus the shared AC048 and B1102.
            string[] pdc = new string[] { "AC043", "AC048", "B1003", "B1102" };
            string[] ddb = new string[] { "AC043", "AC048", "B1003", "B1102" };
            string[] ddc = new string[] { "AC043", "AC048", "B1003", "B1102" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            return lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0;
        }
        // スキル情報取得処理、属性防御力上昇量の総量獲得
        public int GetAttributeDef3(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // Element-specific AC044 and B1004 plus the shared AC048 and B1102.
            string[] pdc = new string[] { "AC044", "AC048", "B1004", "B1102" };
            string[] ddb = new string[] { "AC044", "AC048", "B1004", "B1102" };
            string[] ddc = new string[] { "AC044", "AC048", "B1004", "B1102" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            return lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0;
        }
        // スキル情報取得処理、属性防御力上昇量の総量獲得
        public int GetAttributeDef4(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // Element-specific AC045 and B1005 plus the shared AC048 and B1102.
            string[] pdc = new string[] { "AC045", "AC048", "B1005", "B1102" };
            string[] ddb = new string[] { "AC045", "AC048", "B1005", "B1102" };
            string[] ddc = new string[] { "AC045", "AC048", "B1005", "B1102" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            return lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0;
        }
        // スキル情報取得処理、属性防御力上昇量の総量獲得
        public int GetAttributeDef5(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // Element-specific AC046 and B1006 plus the shared AC048 and B1102.
            string[] pdc = new string[] { "AC046", "AC048", "B1006", "B1102" };
            string[] ddb = new string[] { "AC046", "AC048", "B1006", "B1102" };
            string[] ddc = new string[] { "AC046", "AC048", "B1006", "B1102" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            return lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0;
        }
        // スキル情報取得処理、属性防御力上昇量の総量獲得
        public int GetAttributeDef6(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // Default-case defence sum: AC047 and B1007 plus the shared AC048 and B1102.
            string[] pdc = new string[] { "AC047", "AC048", "B1007", "B1102" };
            string[] ddb = new string[] { "AC047", "AC048", "B1007", "B1102" };
            string[] ddc = new string[] { "AC047", "AC048", "B1007", "B1102" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            return lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0;
        }
        
        // スキル属性によるダメージの軽減
        // スキル情報取得処理、属性防御力上昇量の獲得処理
        public int GetResistDef0(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // Each GetResistDefN sums one element-specific id, AD001 to AD012 for N from 0 to 11,
            // plus the shared AD013 and B0104. A holder of AD013 or B0104 therefore adds to all
            // twelve results.
            string[] pdc = new string[] { "AD001", "AD013", "B0104" };
            string[] ddb = new string[] { "AD001", "AD013", "B0104" };
            string[] ddc = new string[] { "AD001", "AD013", "B0104" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            return lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0;
        }

        // スキル情報取得処理、属性防御力上昇量の獲得処理
        // スキル属性によるダメージの軽減
        public int GetResistDef1(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // AD002 with the shared AD013 and B0104.
            string[] pdc = new string[] { "AD002", "AD013", "B0104" };
            string[] ddb = new string[] { "AD002", "AD013", "B0104" };
            string[] ddc = new string[] { "AD002", "AD013", "B0104" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            return lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0;
        }
        // スキル情報取得処理、属性防御力上昇量の獲得処理
        // スキル属性によるダメージの軽減
        public int GetResistDef2(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // AD003 with the shared AD013 and B0104.
            string[] pdc = new string[] { "AD003", "AD013", "B0104" };
            string[] ddb = new string[] { "AD003", "AD013", "B0104" };
            string[] ddc = new string[] { "AD003", "AD013", "B0104" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            return lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0;
        }
        // スキル情報取得処理、属性防御力上昇量の獲得処理
        // スキル属性によるダメージの軽減
        public int GetResistDef3(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // AD004 with the shared AD013 and B0104.
            string[] pdc = new string[] { "AD004", "AD013", "B0104" };
            string[] ddb = new string[] { "AD004", "AD013", "B0104" };
            string[] ddc = new string[] { "AD004", "AD013", "B0104" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            return lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0;
        }
        // スキル情報取得処理、属性防御力上昇量の獲得処理
        // スキル属性によるダメージの軽減
        public int GetResistDef4(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // AD005 with the shared AD013 and B0104.
            string[] pdc = new string[] { "AD005", "AD013", "B0104" };
            string[] ddb = new string[] { "AD005", "AD013", "B0104" };
            string[] ddc = new string[] { "AD005", "AD013", "B0104" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            return lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0;
        }
        // スキル情報取得処理、属性防御力上昇量の獲得処理
        // スキル属性によるダメージの軽減
        public int GetResistDef5(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // AD006 with the shared AD013 and B0104.
            string[] pdc = new string[] { "AD006", "AD013", "B0104" };
            string[] ddb = new string[] { "AD006", "AD013", "B0104" };
            string[] ddc = new string[] { "AD006", "AD013", "B0104" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            return lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0;
        }
        // スキル情報取得処理、属性防御力上昇量の獲得処理
        // スキル属性によるダメージの軽減
        public int GetResistDef6(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // AD007 with the shared AD013 and B0104.
            string[] pdc = new string[] { "AD007", "AD013", "B0104" };
            string[] ddb = new string[] { "AD007", "AD013", "B0104" };
            string[] ddc = new string[] { "AD007", "AD013", "B0104" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            return lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0;
        }
        // スキル情報取得処理、属性防御力上昇量の獲得処理
        // スキル属性によるダメージの軽減
        public int GetResistDef7(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // AD008 with the shared AD013 and B0104.
            string[] pdc = new string[] { "AD008", "AD013", "B0104" };
            string[] ddb = new string[] { "AD008", "AD013", "B0104" };
            string[] ddc = new string[] { "AD008", "AD013", "B0104" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            return lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0;
        }
        // スキル情報取得処理、属性防御力上昇量の獲得処理
        public int GetResistDef8(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // AD009 with the shared AD013 and B0104.
            string[] pdc = new string[] { "AD009", "AD013", "B0104" };
            string[] ddb = new string[] { "AD009", "AD013", "B0104" };
            string[] ddc = new string[] { "AD009", "AD013", "B0104" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            return lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0;
        }
        // スキル情報取得処理、属性防御力上昇量の獲得処理
        public int GetResistDef9(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // AD010 with the shared AD013 and B0104.
            string[] pdc = new string[] { "AD010", "AD013", "B0104" };
            string[] ddb = new string[] { "AD010", "AD013", "B0104" };
            string[] ddc = new string[] { "AD010", "AD013", "B0104" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            return lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0;
        }
        // スキル情報取得処理、属性防御力上昇量の獲得処理
        public int GetResistDef10(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // AD011 with the shared AD013 and B0104.
            string[] pdc = new string[] { "AD011", "AD013", "B0104" };
            string[] ddb = new string[] { "AD011", "AD013", "B0104" };
            string[] ddc = new string[] { "AD011", "AD013", "B0104" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            return lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0;
        }
        // スキル情報取得処理、属性防御力上昇量の獲得処理
        public int GetResistDef11(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // AD012 with the shared AD013 and B0104.
            string[] pdc = new string[] { "AD012", "AD013", "B0104" };
            string[] ddb = new string[] { "AD012", "AD013", "B0104" };
            string[] ddc = new string[] { "AD012", "AD013", "B0104" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            return lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0;
        }

        // ターン終了時のパッシブ回復を返す処理
        public int GetHeelPassiveRecovery(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            int recov = 0;
            string[] pdc = new string[] { "F0201" };
            string[] ddb = new string[] { "F0201" };
            string[] ddc = new string[] { "F0201" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            recov = (lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0);
            // Clamps the total to the range from 0 to the F0201 cap. With a cap of 300, totals of
            // -20, 120 and 450 become 0, 120 and 300.
            recov = Math.Min(ExtraConstants.SKILL_F020[(int)SkillDef.NUMBER_F.F0201回復割合], Math.Max(0, recov));
            return recov;
        }
        // ターン終了時のアクティブ回復を返す処理
        public int GetHeelActiveRecovery(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            string[] pdc = new string[] { "" };
            string[] ddb = new string[] { "" };
            string[] ddc = new string[] { "" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            return lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0;
        }
        
        // 合体後すぐのターンの行動不能を返す処理
        public int GetA0701(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // Summed A0701 power, 0 when nobody holds it.
            string[] pdc = new string[] { "A0701" };
            string[] ddb = new string[] { "A0701" };
            string[] ddc = new string[] { "A0701" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            return lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0;
        }
        // 味方全体が物理無効の場合自己も物理無効にする？
        public int GetB1201(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // Summed B1201 power, 0 when nobody holds it.
            string[] pdc = new string[] { "B1201" };
            string[] ddb = new string[] { "B1201" };
            string[] ddc = new string[] { "B1201" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            return lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0;
        }
        // 全体効果
        public int GetC0701(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // Summed C0701 power over party, leader and members.
            string[] pdc = new string[] { "C0701" };
            string[] ddb = new string[] { "C0701" };
            string[] ddc = new string[] { "C0701" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            return lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0;
        }
        // 全体攻撃
        public int GetC0702C1001(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // C0702 and C1001 are added into one total.
            string[] pdc = new string[] { "C0702", "C1001" };
            string[] ddb = new string[] { "C0702", "C1001" };
            string[] ddc = new string[] { "C0702", "C1001" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            return lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0;
        }
        // 味方全体が切断無効の場合自己も切断無効にする？
        public int GetB1202(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // Summed B1202 power, 0 when nobody holds it.
            string[] pdc = new string[] { "B1202" };
            string[] ddb = new string[] { "B1202" };
            string[] ddc = new string[] { "B1202" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            return lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0;
        }
        // 味方全体対象の光のカーテンスキル
        public List<SkillConfig.SkillBase> GetB0107(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // Returns the raw match list, which may be null, instead of a sum, so the caller can
            // inspect each B0107 skill.
            string[] pdc = new string[] { "B0107" };
            string[] ddb = new string[] { "B0107" };
            string[] ddc = new string[] { "B0107" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            return lstsf_sc;
        }
        // 身代わり体力消費確率上昇計算
        public int GetB0401(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            string[] pdc = new string[] { "B0401" };
            string[] ddb = new string[] { "B0401" };
            string[] ddc = new string[] { "B0401" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            // Adds the capped F0601 value to the uncapped B0401 total.
            return (lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0) +
                GetF0601(pd, dd);
        }
        // 身代わり全体対象の行動順操作確率上昇計算
        public int GetB0402(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            string[] pdc = new string[] { "B0402" };
            string[] ddb = new string[] { "B0402" };
            string[] ddc = new string[] { "B0402" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            // Adds the capped F0602 value to the uncapped B0402 total.
            return (lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0) +
                GetF0602(pd, dd);
        }
        // 劣化攻撃計算
        public int GetB0403(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            string[] pdc = new string[] { "B0403" };
            string[] ddb = new string[] { "B0403" };
            string[] ddc = new string[] { "B0403" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            // Summed B0403 power, 0 when absent.
            return lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0;
        }
        // 呪い攻撃計算
        public int GetC0703(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            string[] pdc = new string[] { "C0703" };
            string[] ddb = new string[] { "C0703" };
            string[] ddc = new string[] { "C0703" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            // Summed C0703 power, 0 when absent.
            return lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0;
        }
        // ガード増減攻撃計算
        public int GetC0704(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            string[] pdc = new string[] { "C0704" };
            string[] ddb = new string[] { "C0704" };
            string[] ddc = new string[] { "C0704" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            // Adds the capped F1202 value to the uncapped C0704 total.
            return (lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0) +
                GetF1202(pd, dd);
        }
        // 毒こる確率計算
        public int GetE0101(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            string[] pdc = new string[] { "E0101" };
            string[] ddb = new string[] { "E0101" };
            string[] ddc = new string[] { "E0101" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            // Summed E0101 power with no cap.
            return lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0;
        }
        // 激しい毒こる確率計算
        public int GetE0102(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            string[] pdc = new string[] { "E0102" };
            string[] ddb = new string[] { "E0102" };
            string[] ddc = new string[] { "E0102" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            // Summed E0102 power with no cap.
            return lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0;
        }
        // そうび禁止
        public bool CheckE0201(DataSet.DivisionData dd)
        {
            // True when element 1 of the leader's CalcE0201 work is non-zero; no skill search is
            // made.
            return dd.units[0].work.CalcE0201[1] != 0 ? true : false;
        }
        // 楽しいこる
        public int GetE0203(DataSet.DivisionData dd)
        {
            // Reads the stored E0203 value and then clears that work, so this call consumes the
            // value.
            int pow = dd.units[0].work.CalcE0203[(int)DataSetDef.ENUM_CALC.数値];
            dd.units[0].work.ClearE0203();
            return pow;
        }
        // かなしいこる
        public int GetE0204(DataSet.DivisionData dd)
        {
            // Same read-then-clear pattern for E0204.
            int pow = dd.units[0].work.CalcE0204[(int)DataSetDef.ENUM_CALC.数値];
            dd.units[0].work.ClearE0204();
            return pow;
        }
        
        // （スキル情報取得処理）ターン終始に自身か味方のHPの1%を回復するスキルの最大回復割合の取得
        public int GetF0301(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            int recov = 0;
            string[] pdc = new string[] { "F0301" };
            string[] ddb = new string[] { "F0301" };
            string[] ddc = new string[] { "F0301" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            recov = (lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0);
            // Clamped between 0 and the F0301 cap.
            recov = Math.Min(ExtraConstants.SKILL_F030[(int)SkillDef.NUMBER_F.F0301回復割合], Math.Max(0, recov));
            return recov;
        }
        // 身代わり攻撃確率増加計算
        public int GetF0601(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            int pow = 0;
            string[] pdc = new string[] { "F0601" };
            string[] ddb = new string[] { "F0601" };
            string[] ddc = new string[] { "F0601" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            pow = (lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0);
            // Clamped between 0 and the F0601 cap; GetB0401 adds this result.
            pow = Math.Min(ExtraConstants.SKILL_F060[(int)SkillDef.NUMBER_F.F0601身代わり最大確率], Math.Max(0, pow));
            return pow;
        }
        // 身代わりのHP減少確率減少計算
        public int GetF0602(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            int rat = 0;
            string[] pdc = new string[] { "F0602" };
            string[] ddb = new string[] { "F0602" };
            string[] ddc = new string[] { "F0602" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            rat = (lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0);
            // Clamped between 0 and the F0602 cap; GetB0402 adds this result.
            rat = Math.Min(ExtraConstants.SKILL_F060[(int)SkillDef.NUMBER_F.F0602身代わりHP減少確率], Math.Max(0, rat));
            return rat;
        }
        // 先制率UP計算
        public int GetF0701(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            int pow = 0;
            string[] pdc = new string[] { "F0701" };
            string[] ddb = new string[] { "F0701" };
            string[] ddc = new string[] { "F0701" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            pow = (lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0);
            // Clamped between 0 and the F0701 entry of SKILL_F070.
            pow = Math.Min(ExtraConstants.SKILL_F070[(int)SkillDef.NUMBER_F.F0701先制率最大値], Math.Max(0, pow));
            return pow;
        }
        // 先制率DOWN計算
        public int GetF0702(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            int pow = 0;
            string[] pdc = new string[] { "F0702" };
            string[] ddb = new string[] { "F0702" };
            string[] ddc = new string[] { "F0702" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            pow = (lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0);
            // The entry named as a minimum still serves as the upper bound of the clamp.
            pow = Math.Min(ExtraConstants.SKILL_F070[(int)SkillDef.NUMBER_F.F0702先制率最小値], Math.Max(0, pow));
            return pow;
        }
        // 完全先制率UP計算
        public int GetF0703(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            int pow = 0;
            string[] pdc = new string[] { "F0703" };
            string[] ddb = new string[] { "F0703" };
            string[] ddc = new string[] { "F0703" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            pow = (lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0);
            // Clamped between 0 and the F0703 entry of SKILL_F070.
            pow = Math.Min(ExtraConstants.SKILL_F070[(int)SkillDef.NUMBER_F.F0703完全先制最大確率], Math.Max(0, pow));
            return pow;
        }
        // 完全先制率DOWN計算
        public int GetF0704(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            int dwn = 0;
            string[] pdc = new string[] { "F0704" };
            string[] ddb = new string[] { "F0704" };
            string[] ddc = new string[] { "F0704" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            dwn = (lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0);
            // Clamped between 0 and the F0704 entry of SKILL_F070.
            dwn = Math.Min(ExtraConstants.SKILL_F070[(int)SkillDef.NUMBER_F.F0704完全先制最小値], Math.Max(0, dwn));
            return dwn;
        }
        // HP50%高い計算
        public int GetF0705(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            int pow = 0;
            // Only divisions at 50 or more in dd.hp.PER get F0705. Below that the result is 0 and
            // no search is made.
            if (dd.hp.PER >= 50)
            {
                string[] pdc = new string[] { "F0705" };
                string[] ddb = new string[] { "F0705" };
                string[] ddc = new string[] { "F0705" };
                List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
                pow = (lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0);
                pow = Math.Min(ExtraConstants.SKILL_F070[(int)SkillDef.NUMBER_F.F0705HP50以上], Math.Max(0, pow));
            }
            return pow;
        }
        // 反撃率UP計算
        public int GetF0801(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            int pow = 0;
            string[] sidpd = new string[] { "F0801" };
            string[] sidunit1 = new string[] { "F0801" };
            string[] sidunit2 = new string[] { "F0801" };
            List<SkillConfig.SkillBase> sblst = CheckSkillPartyDivisionRetSBAll(pd, dd, sidpd, sidunit1, sidunit2, true, true);
            // When F0801 is held, the clamped total is used, and a clamped result of 0 is replaced
            // by the MIN_F080 entry for the same slot. With no holder the method returns 0. For
            // example, powers summing to -10 clamp to 0 and then become the MIN_F080 value.
            if (sblst != null && sblst.Count > 0)
            {
                pow = sblst.Select(a => a.power).Sum();
                pow = Math.Min(ExtraConstants.SKILL_F080[(int)SkillDef.NUMBER_F.F0801反撃率最大値], Math.Max(0, pow));
                pow = pow == 0 ? ExtraConstants.MIN_F080[(int)SkillDef.NUMBER_F.F0801反撃率最大値] : pow;
            }
            return pow;
        }
        // 反撃率DOWN計算
        public int GetF0802(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            int pow = 0;
            string[] sidpd = new string[] { "F0802" };
            string[] sidunit1 = new string[] { "F0802" };
            string[] sidunit2 = new string[] { "F0802" };
            List<SkillConfig.SkillBase> sblst = CheckSkillPartyDivisionRetSBAll(pd, dd, sidpd, sidunit1, sidunit2, true, true);
            // Same fallback rule as GetF0801, using the F0802 slot of both tables.
            if (sblst != null && sblst.Count > 0)
            {
                pow = sblst.Select(a => a.power).Sum();
                pow = Math.Min(ExtraConstants.SKILL_F080[(int)SkillDef.NUMBER_F.F0802反撃率最小値], Math.Max(0, pow));
                pow = pow == 0 ? ExtraConstants.MIN_F080[(int)SkillDef.NUMBER_F.F0802反撃率最小値] : pow;
            }
            return pow;
        }
        // 反撃発動率の計算
        public int GetF1102(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            int rat = 0;
            string[] pdc = new string[] { "F1102" };
            string[] ddb = new string[] { "F1102" };
            string[] ddc = new string[] { "F1102" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            rat = (lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0);
            // Clamped between 0 and the F1102 entry of SKILL_F110.
            rat = Math.Min(ExtraConstants.SKILL_F110[(int)SkillDef.NUMBER_F.F1102反撃無効最大], Math.Max(0, rat));
            return rat;
        }
        // やられ無効確率計算
        public int GetF0901(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            int rat = 0;
            string[] pdc = new string[] { "F0901" };
            string[] ddb = new string[] { "F0901" };
            string[] ddc = new string[] { "F0901" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            rat = (lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0);
            // Clamped between 0 and the F0901 entry of SKILL_F090.
            rat = Math.Min(ExtraConstants.SKILL_F090[(int)SkillDef.NUMBER_F.F0901やられ無効確率], Math.Max(0, rat));
            return rat;
        }
        // やられ無効確率DOWN計算
        public int GetF0902(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            int rat = 0;
            string[] pdc = new string[] { "F0902" };
            string[] ddb = new string[] { "F0902" };
            string[] ddc = new string[] { "F0902" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            rat = (lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0);
            // Clamped between 0 and the F0902 entry of SKILL_F090.
            rat = Math.Min(ExtraConstants.SKILL_F090[(int)SkillDef.NUMBER_F.F0902やられ無効確率減少率], Math.Max(0, rat));
            return rat;
        }
        // やられ無効確率UP計算
        public int GetF0903(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            int rat = 0;
            string[] pdc = new string[] { "F0903" };
            string[] ddb = new string[] { "F0903" };
            string[] ddc = new string[] { "F0903" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            rat = (lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0);
            // Clamped between 0 and the F0903 entry of SKILL_F090.
            rat = Math.Min(ExtraConstants.SKILL_F090[(int)SkillDef.NUMBER_F.F0903やられ無効確率増加率], Math.Max(0, rat));
            return rat;
        }
        // 粘着①影響度DOWN計算
        public int GetF0904(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            int pow = 0;
            string[] pdc = new string[] { "F0904" };
            string[] ddb = new string[] { "F0904" };
            string[] ddc = new string[] { "F0904" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            pow = (lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0);
            // F0904 is also one of the ids GetCriticalRate sums, without a cap there.
            pow = Math.Min(ExtraConstants.SKILL_F090[(int)SkillDef.NUMBER_F.F0904粘着1影響度], Math.Max(0, pow));
            return pow;
        }
        // 粘着②影響度DOWN計算
        public int GetF0905(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            int pow = 0;
            string[] pdc = new string[] { "F0905" };
            string[] ddb = new string[] { "F0905" };
            string[] ddc = new string[] { "F0905" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            pow = (lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0);
            // Capped version of the total that GetValueF0905 returns uncapped.
            pow = Math.Min(ExtraConstants.SKILL_F090[(int)SkillDef.NUMBER_F.F0905粘着2影響度], Math.Max(0, pow));
            return pow;
        }
        // 物耐性計算
        public int GetF1001(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            int dwn = 0;
            string[] pdc = new string[] { "F1001" };
            string[] ddb = new string[] { "F1001" };
            string[] ddc = new string[] { "F1001" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            dwn = (lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0);
            // Capped F1001 total; GetCriticalResist adds this value.
            dwn = Math.Min(ExtraConstants.SKILL_F100[(int)SkillDef.NUMBER_F.F1001物理貫通耐性最小], Math.Max(0, dwn));
            return dwn;
        }
        // 物攻減衰計算
        public int GetF1002(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            int dwn = 0;
            string[] pdc = new string[] { "F1002" };
            string[] ddb = new string[] { "F1002" };
            string[] ddc = new string[] { "F1002" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            dwn = (lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0);
            // Clamped between 0 and the F1002 entry of SKILL_F100.
            dwn = Math.Min(ExtraConstants.SKILL_F100[(int)SkillDef.NUMBER_F.F1002物攻減衰確率減少], Math.Max(0, dwn));
            return dwn;
        }
        // 物攻耐性計算
        public int GetF1003(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            int dwn = 0;
            string[] pdc = new string[] { "F1003" };
            string[] ddb = new string[] { "F1003" };
            string[] ddc = new string[] { "F1003" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            dwn = (lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0);
            // Clamped between 0 and the F1003 entry of SKILL_F100.
            dwn = Math.Min(ExtraConstants.SKILL_F100[(int)SkillDef.NUMBER_F.F1003物理攻撃耐性最小], Math.Max(0, dwn));
            return dwn;
        }
        // 毒こる耐性計算
        public int GetF1004(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            int dwn = 0;
            string[] pdc = new string[] { "F1004" };
            string[] ddb = new string[] { "F1004" };
            string[] ddc = new string[] { "F1004" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            dwn = (lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0);
            // Clamped between 0 and the F1004 entry of SKILL_F100.
            dwn = Math.Min(ExtraConstants.SKILL_F100[(int)SkillDef.NUMBER_F.F1004毒確率減少], Math.Max(0, dwn));
            return dwn;
        }
        // 楽しいこる耐性計算
        public int GetF1005(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            int dwn = 0;
            string[] pdc = new string[] { "F1005" };
            string[] ddb = new string[] { "F1005" };
            string[] ddc = new string[] { "F1005" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            dwn = (lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0);
            // CheckMuteki1 and CheckMuteki2 roll against this value before searching for their own
            // skills.
            dwn = Math.Min(ExtraConstants.SKILL_F100[(int)SkillDef.NUMBER_F.F1005こる確率減少], Math.Max(0, dwn));
            return dwn;
        }
        // ◇番　汎用身代わり発生率
        public int GetF1101(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            int rat = 0;
            string[] pdc = new string[] { "F1101" };
            string[] ddb = new string[] { "F1101" };
            string[] ddc = new string[] { "F1101" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            rat = (lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0);
            rat = Math.Min(ExtraConstants.SKILL_F110[(int)SkillDef.NUMBER_F.F1101汎用身代わり発生率上限], Math.Max(0, rat));
            // After clamping, the rate is kept only if it beats a Rand1000 draw, and is 0
            // otherwise. For example, a rate of 250 returns 250 when the draw is below 250, so
            // each call makes a fresh roll.
            rat = rat > DataSetDef.Rand1000() ? rat : 0;
            return rat;
        }
        // 身代わり身代わり時生存率増減計算
        public int GetF1201(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            int rat = 0;
            string[] pdc = new string[] { "F1201" };
            string[] ddb = new string[] { "F1201" };
            string[] ddc = new string[] { "F1201" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            rat = (lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0);
            // Clamped between 0 and the F1201 entry of SKILL_F120.
            rat = Math.Min(ExtraConstants.SKILL_F120[(int)SkillDef.NUMBER_F.F1201ディフェンス率増減], Math.Max(0, rat));
            return rat;
        }
        // 身代わり身代わり時の生存率増減計算
        public int GetF1202(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            int rat = 0;
            string[] pdc = new string[] { "F1202" };
            string[] ddb = new string[] { "F1202" };
            string[] ddc = new string[] { "F1202" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            rat = (lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0);
            // Capped F1202 total; GetC0704 adds it.
            rat = Math.Min(ExtraConstants.SKILL_F120[(int)SkillDef.NUMBER_F.F1202ディフェンスバニッシュ率増減], Math.Max(0, rat));
            return rat;
        }
        // 貫通1解除率計算
        public int GetF1203(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            int rat = 0;
            string[] pdc = new string[] { "F1203" };
            string[] ddb = new string[] { "F1203" };
            string[] ddc = new string[] { "F1203" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            rat = (lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0);
            // Clamped between 0 and the F1203 entry of SKILL_F120.
            rat = Math.Min(ExtraConstants.SKILL_F120[(int)SkillDef.NUMBER_F.F1203貫通1解除確率], Math.Max(0, rat));
            return rat;
        }
        // 切断無効貫通はずれチェック
        public bool CheckF1301(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // The party and member arrays are not searched; only a stored awakening base unit is
            // checked for F1301.
            string[] pdc = new string[] { "" };
            string[] ddb = new string[] { "F1301" };
            string[] ddc = new string[] { "" };
            List<SkillConfig.SkillBase> lstsf_sc = null;
            // When the leader's CalcB1205Befor entry for 覚醒 holds an index above NONINDEX, the
            // player unit with that base index is fetched. Its skills are then checked for F1301
            // against dd's counters.
            if (dd.units[0].work.CalcB1205Befor[(int)DataSetDef.ENUM_SETINTIME.覚醒] > DataSetDef.NONINDEX)
            {
                DataSet.UnitData bfud = UserDataSet.Save.unitData.GetPlayerBaseIndex(dd.units[0].work.CalcB1205Befor[(int)DataSetDef.ENUM_SETINTIME.覚醒]);
                if (bfud != null) lstsf_sc = CheckSkillId(bfud.skills.skills, true, true, dd, ddb);
            }
            return lstsf_sc != null && lstsf_sc.Count > 0 ? true : false;
        }
        // 停止可動計算量
        // 0:確率 1:ターン 差し引きの 0:停止 1:進行
        public List<int> GetF1302(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // Both entries default to NONINDEX. When F1302 matches, entry 0 takes the first
            // match's power and entry 1 its value.
            List<int> ret = DataSetDef.SetInitialize(2, DataSetDef.NONINDEX);
            string[] pdc = new string[] { "" };
            string[] ddb = new string[] { "F1302" };
            string[] ddc = new string[] { "F1302" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            if (lstsf_sc != null && lstsf_sc.Count > 0)
            {
                ret[0] = lstsf_sc[0].power;
                ret[1] = lstsf_sc[0].value;
            }
            return ret;
        }
        // 行動順↑
        public int GetF1401(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            int rat = 0;
            // Unlike F1402 to F1405, F1401 is summed for a single division.
            string[] pdc = new string[] { "F1401" };
            string[] ddb = new string[] { "F1401" };
            string[] ddc = new string[] { "F1401" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            rat = (lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0);
            rat = Math.Min(ExtraConstants.SKILL_F140[(int)SkillDef.NUMBER_F.F1401全体行動順操作最小], Math.Max(0, rat));
            return rat;
        }
        // 行動順↓
        public int GetF1402(DataSet.PartyData pd)
        {
            int rat = 0;
            string[] pdc = new string[] { "F1402" };
            string[] ddb = new string[] { "F1402" };
            string[] ddc = new string[] { "F1402" };
            // Party-wide variant: the search runs once per battle member slot with the same party
            // each time. A party-held F1402 is therefore added once per pass before the shared
            // cap. pd must not be null.
            for (int cnt = 0; cnt < DataSetDef.PARTYDATA_BATTLEMEMBER; cnt++)
            {
                List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, pd.division[cnt], pdc, ddb, ddc, true, true);
                rat += lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0;
            }
            rat = Math.Min(ExtraConstants.SKILL_F140[(int)SkillDef.NUMBER_F.F1402全体行動順操作最大], Math.Max(0, rat));
            return rat;
        }
        // 停止可動解除割合
        public int GetF1403(DataSet.PartyData pd)
        {
            int pow = 0;
            string[] pdc = new string[] { "F1403" };
            string[] ddb = new string[] { "F1403" };
            string[] ddc = new string[] { "F1403" };
            for (int cnt = 0; cnt < DataSetDef.PARTYDATA_BATTLEMEMBER; cnt++)
            {
                // Same per-slot accumulation for F1403, capped afterwards by the F1403 entry.
                List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, pd.division[cnt], pdc, ddb, ddc, true, true);
                pow += lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0;
            }
            pow = Math.Min(ExtraConstants.SKILL_F140[(int)SkillDef.NUMBER_F.F1403停止可動解除割合], Math.Max(0, pow));
            return pow;
        }
        // パッシブ行動順変化量
        public int GetF1404(DataSet.PartyData pd)
        {
            int pow = 0;
            string[] pdc = new string[] { "F1404" };
            string[] ddb = new string[] { "F1404" };
            string[] ddc = new string[] { "F1404" };
            for (int cnt = 0; cnt < DataSetDef.PARTYDATA_BATTLEMEMBER; cnt++)
            {
                // Same per-slot accumulation for F1404.
                List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, pd.division[cnt], pdc, ddb, ddc, true, true);
                pow += lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0;
            }
            pow = Math.Min(ExtraConstants.SKILL_F140[(int)SkillDef.NUMBER_F.F1404全体行動順操作最大], Math.Max(0, pow));
            return pow;
        }
        // パッシブ行動順変化率
        public int GetF1405(DataSet.PartyData pd)
        {
            int pow = 0;
            string[] pdc = new string[] { "F1405" };
            string[] ddb = new string[] { "F1405" };
            string[] ddc = new string[] { "F1405" };
            for (int cnt = 0; cnt < DataSetDef.PARTYDATA_BATTLEMEMBER; cnt++)
            {
                // Same per-slot accumulation for F1405, capped by the F1405 entry.
                List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, pd.division[cnt], pdc, ddb, ddc, true, true);
                pow += lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0;
            }
            pow = Math.Min(ExtraConstants.SKILL_F140[(int)SkillDef.NUMBER_F.F1405行動順の変化率], Math.Max(0, pow));
            return pow;
        }
        // 行動順ABILITY
        public int GetF1501(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            int pow = 0;
            string[] pdc = new string[] { "F1501" };
            string[] ddb = new string[] { "F1501" };
            string[] ddc = new string[] { "F1501" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            pow = (lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0);
            // Clamped between 0 and the F1501 entry of SKILL_F150.
            pow = Math.Min(ExtraConstants.SKILL_F150[(int)SkillDef.NUMBER_F.F1501全体行動順操作増加], Math.Max(0, pow));
            return pow;
        }
        // 行動順ABILITYUP
        public int GetF1502(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            int pow = 0;
            string[] pdc = new string[] { "F1502" };
            string[] ddb = new string[] { "F1502" };
            string[] ddc = new string[] { "F1502" };
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, pdc, ddb, ddc, true, true);
            pow = (lstsf_sc != null && lstsf_sc.Count > 0 ? lstsf_sc.Select(a => a.power).Sum() : 0);
            // Clamped between 0 and the F1502 entry of SKILL_F150.
            pow = Math.Min(ExtraConstants.SKILL_F150[(int)SkillDef.NUMBER_F.F1502の全体行動順操作倍率増加], Math.Max(0, pow));
            return pow;
        }
        // 吸収魔法魔法のダメージ数値可変増減
        public int GetF2001(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            int pow = 0;
            // F2013 is added to every F2001 to F2012 query, so holding it raises all twelve
            // totals.
            string[] sidpd = new string[] { "F2001", "F2013" };
            string[] sidunit1 = new string[] { "F2001", "F2013" };
            string[] sidunit2 = new string[] { "F2001", "F2013" };
            List<SkillConfig.SkillBase> sblst = CheckSkillPartyDivisionRetSBAll(pd, dd, sidpd, sidunit1, sidunit2, true, true);
            pow = (sblst != null && sblst.Count > 0 ? sblst.Select(a => a.power).Sum() : 0);
            // Clamped between 0 and the F2001 entry of SKILL_F200.
            pow = Math.Min(ExtraConstants.SKILL_F200[(int)SkillDef.NUMBER_F.F2001魔法ダメージの増減], Math.Max(0, pow));
            return pow;
        }
        // 吸収魔法魔法のダメージ比率可変増減
        public int GetF2002(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            int pow = 0;
            // F2002 plus the shared F2013.
            string[] sidpd = new string[] { "F2002", "F2013" };
            string[] sidunit1 = new string[] { "F2002", "F2013" };
            string[] sidunit2 = new string[] { "F2002", "F2013" };
            List<SkillConfig.SkillBase> sblst = CheckSkillPartyDivisionRetSBAll(pd, dd, sidpd, sidunit1, sidunit2, true, true);
            pow = (sblst != null && sblst.Count > 0 ? sblst.Select(a => a.power).Sum() : 0);
            pow = Math.Min(ExtraConstants.SKILL_F200[(int)SkillDef.NUMBER_F.F2002魔法ダメージ比率の増減], Math.Max(0, pow));
            return pow;
        }
        // 吸収魔法魔法の発動確率
        public int GetF2003(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            int rat = 0;
            // F2003 plus the shared F2013, capped by its own entry.
            string[] sidpd = new string[] { "F2003", "F2013" };
            string[] sidunit1 = new string[] { "F2003", "F2013" };
            string[] sidunit2 = new string[] { "F2003", "F2013" };
            List<SkillConfig.SkillBase> sblst = CheckSkillPartyDivisionRetSBAll(pd, dd, sidpd, sidunit1, sidunit2, true, true);
            rat = (sblst != null && sblst.Count > 0 ? sblst.Select(a => a.power).Sum() : 0);
            rat = Math.Min(ExtraConstants.SKILL_F200[(int)SkillDef.NUMBER_F.F2003魔法発動の確率発動], Math.Max(0, rat));
            return rat;
        }
        // 吸収魔法魔法の吸収回復数値可変増減
        public int GetF2004(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            int pow = 0;
            // F2004 plus the shared F2013.
            string[] sidpd = new string[] { "F2004", "F2013" };
            string[] sidunit1 = new string[] { "F2004", "F2013" };
            string[] sidunit2 = new string[] { "F2004", "F2013" };
            List<SkillConfig.SkillBase> sblst = CheckSkillPartyDivisionRetSBAll(pd, dd, sidpd, sidunit1, sidunit2, true, true);
            pow = (sblst != null && sblst.Count > 0 ? sblst.Select(a => a.power).Sum() : 0);
            pow = Math.Min(ExtraConstants.SKILL_F200[(int)SkillDef.NUMBER_F.F2004魔法回復の数値可変増減], Math.Max(0, pow));
            return pow;
        }
        // 吸収魔法魔法の吸収回復率可変増減
        public int GetF2005(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            int pow = 0;
            // F2005 plus the shared F2013.
            string[] sidpd = new string[] { "F2005", "F2013" };
            string[] sidunit1 = new string[] { "F2005", "F2013" };
            string[] sidunit2 = new string[] { "F2005", "F2013" };
            List<SkillConfig.SkillBase> sblst = CheckSkillPartyDivisionRetSBAll(pd, dd, sidpd, sidunit1, sidunit2, true, true);
            pow = (sblst != null && sblst.Count > 0 ? sblst.Select(a => a.power).Sum() : 0);
            pow = Math.Min(ExtraConstants.SKILL_F200[(int)SkillDef.NUMBER_F.F2005魔法回復比率の可変増減], Math.Max(0, pow));
            return pow;
        }
        // 吸収魔法の異常効果のかかりやすさ
        public int GetF2006(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            int pow = 0;
            // F2006 plus the shared F2013.
            string[] sidpd = new string[] { "F2006", "F2013" };
            string[] sidunit1 = new string[] { "F2006", "F2013" };
            string[] sidunit2 = new string[] { "F2006", "F2013" };
            List<SkillConfig.SkillBase> sblst = CheckSkillPartyDivisionRetSBAll(pd, dd, sidpd, sidunit1, sidunit2, true, true);
            pow = (sblst != null && sblst.Count > 0 ? sblst.Select(a => a.power).Sum() : 0);
            pow = Math.Min(ExtraConstants.SKILL_F200[(int)SkillDef.NUMBER_F.F2006アビリティ効果のかかりやすさ], Math.Max(0, pow));
            return pow;
        }
        // 吸収魔法魔法の毒かかりやすさ
        public int GetF2007(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            int pow = 0;
            // F2007 plus the shared F2013.
            string[] sidpd = new string[] { "F2007", "F2013" };
            string[] sidunit1 = new string[] { "F2007", "F2013" };
            string[] sidunit2 = new string[] { "F2007", "F2013" };
            List<SkillConfig.SkillBase> sblst = CheckSkillPartyDivisionRetSBAll(pd, dd, sidpd, sidunit1, sidunit2, true, true);
            pow = (sblst != null && sblst.Count > 0 ? sblst.Select(a => a.power).Sum() : 0);
            pow = Math.Min(ExtraConstants.SKILL_F200[(int)SkillDef.NUMBER_F.F2007毒症状のかかりやすさ], Math.Max(0, pow));
            return pow;
        }
        // 吸収魔法魔法の楽しいこるかかりやすさ
        public int GetF2008(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            int pow = 0;
            // F2008 plus the shared F2013.
            string[] sidpd = new string[] { "F2008", "F2013" };
            string[] sidunit1 = new string[] { "F2008", "F2013" };
            string[] sidunit2 = new string[] { "F2008", "F2013" };
            List<SkillConfig.SkillBase> sblst = CheckSkillPartyDivisionRetSBAll(pd, dd, sidpd, sidunit1, sidunit2, true, true);
            pow = (sblst != null && sblst.Count > 0 ? sblst.Select(a => a.power).Sum() : 0);
            pow = Math.Min(ExtraConstants.SKILL_F200[(int)SkillDef.NUMBER_F.F2008こるかかりやすさ], Math.Max(0, pow));
            return pow;
        }
        // 吸収魔法魔法の行動順かかりやすさ
        public int GetF2009(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            int pow = 0;
            // F2009 plus the shared F2013.
            string[] sidpd = new string[] { "F2009", "F2013" };
            string[] sidunit1 = new string[] { "F2009", "F2013" };
            string[] sidunit2 = new string[] { "F2009", "F2013" };
            List<SkillConfig.SkillBase> sblst = CheckSkillPartyDivisionRetSBAll(pd, dd, sidpd, sidunit1, sidunit2, true, true);
            pow = (sblst != null && sblst.Count > 0 ? sblst.Select(a => a.power).Sum() : 0);
            pow = Math.Min(ExtraConstants.SKILL_F200[(int)SkillDef.NUMBER_F.F2009行動順かかりやすさ], Math.Max(0, pow));
            return pow;
        }
        // 吸収魔法魔法の停止かかりやすさ
        public int GetF2010(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            int pow = 0;
            // F2010 plus the shared F2013.
            string[] sidpd = new string[] { "F2010", "F2013" };
            string[] sidunit1 = new string[] { "F2010", "F2013" };
            string[] sidunit2 = new string[] { "F2010", "F2013" };
            List<SkillConfig.SkillBase> sblst = CheckSkillPartyDivisionRetSBAll(pd, dd, sidpd, sidunit1, sidunit2, true, true);
            pow = (sblst != null && sblst.Count > 0 ? sblst.Select(a => a.power).Sum() : 0);
            pow = Math.Min(ExtraConstants.SKILL_F200[(int)SkillDef.NUMBER_F.F2010停止かかりやすさ], Math.Max(0, pow));
            return pow;
        }
        // 吸収魔法魔法の行動不能かかりやすさ
        public int GetF2011(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            int pow = 0;
            // F2011 plus the shared F2013.
            string[] sidpd = new string[] { "F2011", "F2013" };
            string[] sidunit1 = new string[] { "F2011", "F2013" };
            string[] sidunit2 = new string[] { "F2011", "F2013" };
            List<SkillConfig.SkillBase> sblst = CheckSkillPartyDivisionRetSBAll(pd, dd, sidpd, sidunit1, sidunit2, true, true);
            pow = (sblst != null && sblst.Count > 0 ? sblst.Select(a => a.power).Sum() : 0);
            pow = Math.Min(ExtraConstants.SKILL_F200[(int)SkillDef.NUMBER_F.F2011行動不能かかりやすさ], Math.Max(0, pow));
            return pow;
        }
        // 吸収魔法魔法のガード減少かかりやすさ
        public int GetF2012(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            int pow = 0;
            // F2012 plus the shared F2013, capped by the F2012 entry.
            string[] sidpd = new string[] { "F2012", "F2013" };
            string[] sidunit1 = new string[] { "F2012", "F2013" };
            string[] sidunit2 = new string[] { "F2012", "F2013" };
            List<SkillConfig.SkillBase> sblst = CheckSkillPartyDivisionRetSBAll(pd, dd, sidpd, sidunit1, sidunit2, true, true);
            pow = (sblst != null && sblst.Count > 0 ? sblst.Select(a => a.power).Sum() : 0);
            pow = Math.Min(ExtraConstants.SKILL_F200[(int)SkillDef.NUMBER_F.F2012ガード減少かかりやすさ], Math.Max(0, pow));
            return pow;
        }
        
        // スキル情報取得予備処理　エムストーン設定値の参照にセット
        // 形式 index:スキルのID id:スキルの名前
        public List<SkillConfig.SkillBase> MStoneGetPassiveSkillAll(DataSet.UnitData ud)
        {
            List<SkillConfig.SkillBase> lstret = new List<SkillBase>();
            // Returns every skill on the unit whose hierarchy is Passive0 to Passive9, regardless
            // of timing or mode.
            return ud.skills.skills.skill.FindAll(a => a.hierarchy == SkillBase.SkillHierarchy.Passive0 ||
                a.hierarchy == SkillBase.SkillHierarchy.Passive1 ||
                a.hierarchy == SkillBase.SkillHierarchy.Passive2 ||
                a.hierarchy == SkillBase.SkillHierarchy.Passive3 ||
                a.hierarchy == SkillBase.SkillHierarchy.Passive4 ||
                a.hierarchy == SkillBase.SkillHierarchy.Passive5 ||
                a.hierarchy == SkillBase.SkillHierarchy.Passive6 ||
                a.hierarchy == SkillBase.SkillHierarchy.Passive7 ||
                a.hierarchy == SkillBase.SkillHierarchy.Passive8 ||
                a.hierarchy == SkillBase.SkillHierarchy.Passive9);
        }

        // スキル情報取得予備処理　エムストーン設定値の参照にセット
        public List<SkillConfig.SkillBase> MStoneSkillBaseOrganize(List<SkillConfig.SkillBase> lstsb)
        {
            List<SkillConfig.SkillBase> retlstsb = new List<SkillConfig.SkillBase>();
            // Merges by id. The first skill with a given id is added as is, and later ones add
            // their power and value onto it. Because the stored element is the input object
            // itself, the caller's first occurrence is changed. For example, A(10,1), B(5,0),
            // A(3,2) becomes A(13,3), B(5,0).
            foreach (SkillConfig.SkillBase sb in lstsb)
            {
                if (retlstsb != null && retlstsb.Count > 0)
                {
                    var temp = retlstsb.Find(a => a.id == sb.id);
                    if (temp == null)
                    {
                        retlstsb.Add(sb);
                    }
                    else
                    {
                        temp.power += sb.power;
                        temp.value += sb.value;
                    }
                }
                else
                {
                    retlstsb.Add(sb);
                }
            }
            return retlstsb;
        }

        // スキル情報取得処理　最大値取得辞書初期化
        public Dictionary<string, List<int>> SetSkillFDictionary()
        {
            // Each entry starts as {0, cap}, with the cap from GetSkillFPowerMax.
            Dictionary<string, List<int>> ddret = new Dictionary<string, List<int>>();
            foreach (string str in MSCheckIdList)
            {
                ddret.Add(str, new List<int>() { 0, GetSkillFPowerMax(str) });
            }
            return ddret;
        }
        // スキル情報取得処理　最大値設定
        public Dictionary<string, List<int>> GetSkillFPowerNowMax(DataSet.UnitData ud)
        {
            Dictionary<string, List<int>> retdic = SetSkillFDictionary();
            // Adds the power of every equipped M-stone effect of the unit's division slot into the
            // 代入 slot of that id's entry. Every effect id other than NULL must be a key from
            // MSCheckIdList for the indexer to find it.
            List<DataSet.MStoneEffect> lstmse = _funcDS.divisionDataF.GetMStoneEquip(ud.DIVISION, ud.divisionLocate, true);
            foreach (DataSet.MStoneEffect mse in lstmse)
            {
                if (mse != null && mse.id != DataSetDef.NULL)
                {
                    retdic[mse.id][(int)DataSetDef.ENUM_SETPOWVAL.代入] += mse.power;
                }
            }
            return retdic;
        }
        // スキル情報取得処理　最大値設定
        public int GetSkillFPowerMax(string sid)
        {
            // Derives the cap table from the id: characters 1 and 2 plus a trailing 0 name the
            // table, and characters 3 and 4 index into it. For example, F0701 reads SKILL_F070[1].
            // An index past the table's end, or a table not listed such as SKILL_F040, keeps the
            // default of 1000. The id needs five characters with digits at positions 3 and 4 for
            // Substring and int.Parse to succeed.
            string prefix = "SKILL_F";
            prefix += sid.Substring(1, 2) + "0";
            int idx = int.Parse(sid.Substring(3, 2));
            int max = 1000;
            if (idx > DataSetDef.NONINDEX)
            {
                switch (prefix)
                {
                    case "SKILL_F010":
                        max = idx >= ExtraConstants.SKILL_F010.Count ? max : ExtraConstants.SKILL_F010[idx];
                        break;
                    case "SKILL_F020":
                        max = idx >= ExtraConstants.SKILL_F020.Count ? max : ExtraConstants.SKILL_F020[idx];
                        break;
                    case "SKILL_F030":
                        max = idx >= ExtraConstants.SKILL_F030.Count ? max : ExtraConstants.SKILL_F030[idx];
                        break;
                    case "SKILL_F060":
                        max = idx >= ExtraConstants.SKILL_F060.Count ? max : ExtraConstants.SKILL_F060[idx];
                        break;
                    case "SKILL_F070":
                        max = idx >= ExtraConstants.SKILL_F070.Count ? max : ExtraConstants.SKILL_F070[idx];
                        break;
                    case "SKILL_F080":
                        max = idx >= ExtraConstants.SKILL_F080.Count ? max : ExtraConstants.SKILL_F080[idx];
                        break;
                    case "SKILL_F090":
                        max = idx >= ExtraConstants.SKILL_F090.Count ? max : ExtraConstants.SKILL_F090[idx];
                        break;
                    case "SKILL_F100":
                        max = idx >= ExtraConstants.SKILL_F100.Count ? max : ExtraConstants.SKILL_F100[idx];
                        break;
                    case "SKILL_F110":
                        max = idx >= ExtraConstants.SKILL_F110.Count ? max : ExtraConstants.SKILL_F110[idx];
                        break;
                    case "SKILL_F120":
                        max = idx >= ExtraConstants.SKILL_F120.Count ? max : ExtraConstants.SKILL_F120[idx];
                        break;
                    case "SKILL_F140":
                        max = idx >= ExtraConstants.SKILL_F140.Count ? max : ExtraConstants.SKILL_F140[idx];
                        break;
                    case "SKILL_F150":
                        max = idx >= ExtraConstants.SKILL_F150.Count ? max : ExtraConstants.SKILL_F150[idx];
                        break;
                    case "SKILL_F160":
                        max = idx >= ExtraConstants.SKILL_F160.Count ? max : ExtraConstants.SKILL_F160[idx];
                        break;
                    case "SKILL_F170":
                        max = idx >= ExtraConstants.SKILL_F170.Count ? max : ExtraConstants.SKILL_F170[idx];
                        break;
                    case "SKILL_F180":
                        max = idx >= ExtraConstants.SKILL_F180.Count ? max : ExtraConstants.SKILL_F180[idx];
                        break;
                    case "SKILL_F190":
                        max = idx >= ExtraConstants.SKILL_F190.Count ? max : ExtraConstants.SKILL_F190[idx];
                        break;
                    case "SKILL_F200":
                        max = idx >= ExtraConstants.SKILL_F200.Count ? max : ExtraConstants.SKILL_F200[idx];
                        break;
                    case "SKILL_F210":
                        max = idx >= ExtraConstants.SKILL_F210.Count ? max : ExtraConstants.SKILL_F210[idx];
                        break;
                    default:
                        break;
                }
            }
            return max;
        }

        #region 

        // スキルの干渉　予防先取
        // パーティ情報、大部隊情報、スキル情報取得用（支配領域誌と備考）
        public bool CheckYobou(DataSet.PartyData pd, DataSet.DivisionData dd, out SkillBase sb)
        {
            // SC027 is looked for on the party and the leader, and AB011 on the leader and the
            // members.
            string[] sidpdb = new string[] { "SC027" };  // 主人公のみ
            string[] sidunit1 = new string[] { "SC027", "AB011" };// 主人公のみ
            string[] sidunit2 = new string[] { "AB011" };// 仲間も取る

            DataSet.PartyData retpd;
            DataSet.DivisionData retdd;
            bool flg = false;

            // sb is handed back through the out parameter even when the result is false.
            sb = CheckSkillPartyDivisionRetSB(pd, dd, sidpdb, sidunit1, sidunit2, out retpd, out retdd);
            if (sb != null)
            {
                sb.SetCountUseCountIndex(dd);
                // Both counters must be positive after SetCountUseCountIndex binds them to dd.
                // Whenever sb is non-null, CheckSkillPartyDivisionRetSB has set retdd or retpd, so
                // the source test then passes.
                if (sb.useCount > 0 && sb.count > 0)
                {
                    if (retdd != null) flg = true;
                    else if (retpd != null) flg = true;
                }
            }

            return flg;
        }

        // B0109　無敵の陣を持っているかのチェックと対象制(不死身持ってるかどうか)
        public bool CheckMuteki1(DataSet.PartyData pd, DataSet.DivisionData dd, out SkillBase sb)
        {
            // A successful F1005 roll returns true with sb null, before any B0109 or B0110 search,
            // so callers must accept true without a skill. Otherwise the lookup runs with
            // checkCount false, and the counters are tested after SetCountUseCountIndex.
            bool flg = false;
            // F1005　楽しいこる耐性処理
            if (GetF1005(pd, dd) > DataSetDef.Rand1000())
            {
                sb = null;
                flg = true;
            }
            else
            {
                string[] sidpdb = new string[] { "B0109", "B0110" };
                string[] sidunit1 = new string[] { "B0109", "B0110" };
                string[] sidunit2 = new string[] { "B0109", "B0110" };

                DataSet.PartyData retpd;
                DataSet.DivisionData retdd;

                sb = CheckSkillPartyDivisionRetSB(pd, dd, sidpdb, sidunit1, sidunit2, out retpd, out retdd, true, false);
                if (sb != null)
                {
                    sb.SetCountUseCountIndex(dd);
                    CDebug.Logx(CDEnum.SKILL, "sb.useCount = " + sb.useCount + "  sb.count = " + sb.count);
                    if (sb.useCount > 0 && sb.count > 0)
                    {
                        if (retdd != null) flg = true;
                        else if (retpd != null) flg = true;
                    }
                }
            }
            return flg;
        }
        // B0110　無敵の陣を持っているかのチェックと対象制(不死身所持、反不死身有無の２択)
        public bool CheckMuteki2(DataSet.PartyData pd, DataSet.DivisionData dd, out SkillBase sb)
        {
            // Same structure as CheckMuteki1, but searching for B0108 and B0110.
            bool flg = false;
            // F1005　楽しいこる耐性処理
            if (GetF1005(pd, dd) > DataSetDef.Rand1000())
            {
                sb = null;
                flg = true;
            }
            else
            {
                string[] sidpdb = new string[] { "B0108", "B0110" };
                string[] sidunit1 = new string[] { "B0108", "B0110" };
                string[] sidunit2 = new string[] { "B0108", "B0110" };

                DataSet.PartyData retpd;
                DataSet.DivisionData retdd;


                sb = CheckSkillPartyDivisionRetSB(pd, dd, sidpdb, sidunit1, sidunit2, out retpd, out retdd, true, false);
                if (sb != null)
                {
                    sb.SetCountUseCountIndex(dd);
                    CDebug.Logx(CDEnum.SKILL, "sb.useCount = " + sb.useCount + "  sb.count = " + sb.count);
                    if (sb.useCount > 0 && sb.count > 0)
                    {
                        if (retdd != null) flg = true;
                        else if (retpd != null) flg = true;
                    }
                }
            }
            return flg;
        }

        // スキルの干渉　必中
        // パーティ情報、大部隊情報、索敵対象化スキル
        public bool CheckAntiYobou(DataSet.PartyData pd, DataSet.DivisionData dd, SkillConfig.SkillsControl sc)
        {
            string[] sidsc = new string[] { "A0302" };
            string[] sidpdb = new string[] { "A0302" };
            string[] sidunit1 = new string[] { "A0302" };
            DataSet.PartyData retpd;
            DataSet.DivisionData retdd;

            bool flg = false;

            // An A0302 on the passed SkillsControl decides first. Otherwise the division search
            // runs with a null party array, so only the leader and members can match and retpd
            // stays null.
            List<SkillConfig.SkillBase> lsb = CheckSkillId(sc, true, true, sidsc);
            if (lsb != null && lsb.Count > 0)
            {
                flg = true;
            }
            else
            {
                var temp = CheckSkillPartyDivisionRetSB(pd, dd, null, sidpdb, sidunit1, out retpd, out retdd);
                if (retdd != null) flg = true;
                else if (retpd != null) flg = true;
            }

            return flg;
        }

        // キューブ化チェック処理
        public bool CheckB0206(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            string[] sidk = new string[] { "B0206" };
            bool flg = false;
            List<SkillConfig.SkillBase> sblst;
            // Party B0206 is checked first, then every occupied unit slot including the leader.
            // Only execActive is required: counts are ignored, and CheckCount never runs because
            // no division is passed.
            if (pd != null && CheckSkillId(pd.skills.skills, true, false, sidk).Count > 0)
            {
                flg = true;
            }
            else if (dd != null)
            {
                for (int cnt = 0; cnt < DataSetDef.DIVISIONDATASET_UNITS; cnt++)
                {
                    if (dd.units[cnt] != null && dd.units[cnt].index > DataSetDef.NONINDEX)
                    {
                        sblst = CheckSkillId(dd.units[cnt].skills.skills, true, false, sidk);
                        if (sblst.Count > 0)
                        {
                            flg = true;
                            break;
                        }
                    }
                }
            }
            return flg;
        }

        // SC062持ってるかどうかのチェック処理
        public bool CheckSC062(DataSet.PartyData pd, int subVal = -1)
        {
            bool flg = false;
            // A null party returns false without searching.
            if (pd != null)
            {
                flg = CheckSC062(pd.skills.skills, subVal);
            }
            return flg;
        }

        // SC062持ってるかどうかのチェック処理
        public bool CheckSC062(DataSet.UnitData ud, int subVal = -1)
        {
            bool flg = false;
            if (ud != null)
            {
                flg = CheckSC062(ud.skills.skills, subVal);
            }
            return flg;
        }
        // SC062持ってるかどうかのチェック処理
        public bool CheckSC062(SkillsControl sc, int subVal = -1)
        {
            string[] sids = new string[] { "AC049", "SC062" };
            bool flg = false;
            // AC049 and SC062 are both fetched, but only an SC062 with a positive value counts, so
            // AC049 alone gives false. A successful check zeroes SC062's power and value, so the
            // next call on the same skill returns false.
            List<SkillConfig.SkillBase> lstsb = CheckSkillId(sc, true, false, sids);
            if (lstsb.Count > 0)
            {
                SkillConfig.SkillBase sb = lstsb.Find(a => a.id == "SC062");
                if (sb != null)
                {
                    if (sb.value > 0)
                    {
                        sb.power = sb.value = 0;    // サブ必須の場合使用後に消费
                        flg = true;
                    }
                }
            }
            return flg;
        }

        // CheckInfallible　完全攻略　3.1スキル 3.2スキル CheckSkillPartyDivisionParty
        // 1:パーティ情報 2:各ユニット情報 3:スキルのチェック先情報
        public bool CheckInfallible(DataSet.PartyData pd, DataSet.DivisionData dd, SkillsControl asdsc)
        {
            string[] sid0_1u = new string[] { "A0201", "B0111", "B0203", "F0011" };
            string[] sid0 = new string[] { "A0201", "B0111", "B0203", "F0011" };
            string[] sid1 = new string[] { "A0201", "B0111", "B0203", "F0011" };
            string[] sid2 = new string[] { "A0201", "B0111", "B0203", "F0011" };

            bool flg = false;
            // The active-skill control is checked with sid2 first; the party and division search
            // runs only when that finds nothing.
            if (asdsc != null)
            {
                flg = CheckSkillId(asdsc, true, true, sid2).Count > 0 ? true : false;
            }
            if (!flg)
                flg = CheckSkillPartyDivision(pd, dd, sid0, sid1, sid2);
            return flg;
        }

        // 反射チェック処理
        public bool CheckB0111(DataSet.PartyData pd, DataSet.DivisionData dd, SkillsControl asdsc)
        {
            string[] sid0_1u = new string[] { "B0111" };
            string[] sid0 = new string[] { "B0111" };
            string[] sid1 = new string[] { "B0111" };
            string[] sid2 = new string[] { "B0111" };

            bool flg = false;
            // Same two-stage check for B0111 alone.
            if (asdsc != null)
            {
                flg = CheckSkillId(asdsc, true, true, sid2).Count > 0 ? true : false;
            }
            if (!flg)
                flg = CheckSkillPartyDivision(pd, dd, sid0, sid1, sid2);
            return flg;
        }

        #endregion

        // スキルの干渉　１ターン速行動させる
        // パーティ情報、大部隊情報、スキルＩＤ
        public bool CheckC0101(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // With sidunit2 null, only the party and the leader are searched and members never
            // match. The C01xx, C05xx, C070x, C1111 and SE008 checks below follow this pattern
            // with their own id.
            string[] sidpdb = new string[] { "C0101" };
            string[] sidunit1 = new string[] { "C0101" };
            string[] sidunit2 = null;

            return CheckSkillPartyDivision(pd, dd, sidpdb, sidunit1, sidunit2);
        }
        // スキルの干渉　１ターン遅行動させる
        // パーティ情報、大部隊情報、スキルＩＤ
        public bool CheckC0102(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // Party-then-leader test for C0102.
            string[] sidpdb = new string[] { "C0102" };
            string[] sidunit1 = new string[] { "C0102" };
            string[] sidunit2 = null;

            return CheckSkillPartyDivision(pd, dd, sidpdb, sidunit1, sidunit2);
        }
        // スキルの干渉　１ターン速行動させる（ＢＢ）
        // パーティ情報、大部隊情報、スキルＩＤ
        public bool CheckC0103(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // Party-then-leader test for C0103.
            string[] sidpdb = new string[] { "C0103" };
            string[] sidunit1 = new string[] { "C0103" };
            string[] sidunit2 = null;

            return CheckSkillPartyDivision(pd, dd, sidpdb, sidunit1, sidunit2);
        }
        // スキルの干渉　対象のゲージが０なら回復処理
        // パーティ情報、大部隊情報、スキルＩＤ
        public bool CheckC0104(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // Party-then-leader test for C0104, which is also position 0 of GetPrePostSkillCheck.
            string[] sidpdb = new string[] { "C0104" };
            string[] sidunit1 = new string[] { "C0104" };
            string[] sidunit2 = null;

            return CheckSkillPartyDivision(pd, dd, sidpdb, sidunit1, sidunit2);
        }
        // スキルの干渉　特殊効果解除
        // パーティ情報、大部隊情報、スキルＩＤ
        public bool CheckC0105(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // Party-then-leader test for C0105.
            string[] sidpdb = new string[] { "C0105" };
            string[] sidunit1 = new string[] { "C0105" };
            string[] sidunit2 = null;

            return CheckSkillPartyDivision(pd, dd, sidpdb, sidunit1, sidunit2);
        }
        // スキルの干渉　死たくない
        // パーティ情報、大部隊情報、スキルＩＤ
        public bool CheckC0106(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // Party-then-leader test for C0106; CheckC0106Del removes the skill.
            string[] sidpdb = new string[] { "C0106" };
            string[] sidunit1 = new string[] { "C0106" };
            string[] sidunit2 = null;

            return CheckSkillPartyDivision(pd, dd, sidpdb, sidunit1, sidunit2);
        }
        // スキルの干渉　死たくない
        // パーティ情報、大部隊情報、スキルＩＤ
        public void CheckC0106Del(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // Deletes C0106 from the leader first, and tries the party only when the leader's Del
            // returns false. The work selection is cleared on the side whose Del returned true. dd
            // must not be null, and pd must not be null whenever the leader's Del returns false.
            string[] sidpdb = new string[] { "C0106" };
            string[] sidunit1 = new string[] { "C0106" };

            if (!dd.units[0].skills.skills.Del(sidunit1))
            {
                if (pd.skills.skills.Del(sidpdb))
                {
                    foreach (string skill in sidunit1)
                    {
                        pd.work.ClearSelect(skill);
                    }
                }
            }
            else
            {
                foreach (string skill in sidunit1)
                {
                    dd.units[0].work.ClearSelect(skill);
                }
            }
        }
        // スキルの干渉　一時スキル除外
        // パーティ情報、大部隊情報、スキルＩＤ
        public bool CheckC0107(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // Party-then-leader test for C0107.
            string[] sidpdb = new string[] { "C0107" };
            string[] sidunit1 = new string[] { "C0107" };
            string[] sidunit2 = null;

            return CheckSkillPartyDivision(pd, dd, sidpdb, sidunit1, sidunit2);
        }
        // スキルの干渉　属性改変
        // パーティ情報、大部隊情報、スキルＩＤ
        public bool CheckC0108(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // Party-then-leader test for C0108.
            string[] sidpdb = new string[] { "C0108" };
            string[] sidunit1 = new string[] { "C0108" };
            string[] sidunit2 = null;

            return CheckSkillPartyDivision(pd, dd, sidpdb, sidunit1, sidunit2);
        }
        // スキルの干渉　属性剣
        // パーティ情報、大部隊情報、スキルＩＤ
        public bool CheckC0109(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // Party-then-leader test for C0109.
            string[] sidpdb = new string[] { "C0109" };
            string[] sidunit1 = new string[] { "C0109" };
            string[] sidunit2 = null;

            return CheckSkillPartyDivision(pd, dd, sidpdb, sidunit1, sidunit2);
        }
        // スキルの干渉　3分の2
        // パーティ情報、大部隊情報、スキルＩＤ
        public bool CheckC0110(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // Party-then-leader test for C0110.
            string[] sidpdb = new string[] { "C0110" };
            string[] sidunit1 = new string[] { "C0110" };
            string[] sidunit2 = null;

            return CheckSkillPartyDivision(pd, dd, sidpdb, sidunit1, sidunit2);
        }
        // スキルの干渉　絶対転生
        // パーティ情報、大部隊情報、スキルＩＤ
        public bool CheckC0111(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // Party-then-leader test for C0111.
            string[] sidpdb = new string[] { "C0111" };
            string[] sidunit1 = new string[] { "C0111" };
            string[] sidunit2 = null;

            return CheckSkillPartyDivision(pd, dd, sidpdb, sidunit1, sidunit2);
        }
        // スキルの干渉　暴食
        // パーティ情報、大部隊情報、スキルＩＤ
        public bool CheckC0112(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // Party-then-leader test for C0112.
            string[] sidpdb = new string[] { "C0112" };
            string[] sidunit1 = new string[] { "C0112" };
            string[] sidunit2 = null;

            return CheckSkillPartyDivision(pd, dd, sidpdb, sidunit1, sidunit2);
        }
        // スキルの干渉　通常行動
        // パーティ情報、大部隊情報、スキルＩＤ
        public bool CheckC0113(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // Party-then-leader test for C0113.
            string[] sidpdb = new string[] { "C0113" };
            string[] sidunit1 = new string[] { "C0113" };
            string[] sidunit2 = null;

            return CheckSkillPartyDivision(pd, dd, sidpdb, sidunit1, sidunit2);
        }
        // スキルの干渉　そこにはないけど
        // パーティ情報、大部隊情報、スキルＩＤ
        public bool CheckC0114(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // Party-then-leader test for C0114.
            string[] sidpdb = new string[] { "C0114" };
            string[] sidunit1 = new string[] { "C0114" };
            string[] sidunit2 = null;

            return CheckSkillPartyDivision(pd, dd, sidpdb, sidunit1, sidunit2);
        }
        // スキルの干渉　みんなでだよ
        // パーティ情報、大部隊情報、スキルＩＤ
        public bool CheckC0115(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // Party-then-leader test for C0115.
            string[] sidpdb = new string[] { "C0115" };
            string[] sidunit1 = new string[] { "C0115" };
            string[] sidunit2 = null;

            return CheckSkillPartyDivision(pd, dd, sidpdb, sidunit1, sidunit2);
        }
        // スキルの干渉　ぜったいに
        // パーティ情報、大部隊情報、スキルＩＤ
        public bool CheckC0116(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // Party-then-leader test for C0116.
            string[] sidpdb = new string[] { "C0116" };
            string[] sidunit1 = new string[] { "C0116" };
            string[] sidunit2 = null;

            return CheckSkillPartyDivision(pd, dd, sidpdb, sidunit1, sidunit2);
        }
        // スキルの干渉　適応覚醒
        // パーティ情報、大部隊情報、スキルＩＤ
        public bool CheckC0501(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // Party-then-leader test for C0501.
            string[] sidpdb = new string[] { "C0501" };
            string[] sidunit1 = new string[] { "C0501" };
            string[] sidunit2 = null;

            return CheckSkillPartyDivision(pd, dd, sidpdb, sidunit1, sidunit2);
        }

        // スキルの干渉　ショターン
        // パーティ情報、大部隊情報、スキルＩＤ
        public bool CheckC0502(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // Party-then-leader test for C0502.
            string[] sidpdb = new string[] { "C0502" };
            string[] sidunit1 = new string[] { "C0502" };
            string[] sidunit2 = null;

            return CheckSkillPartyDivision(pd, dd, sidpdb, sidunit1, sidunit2);
        }
        // スキルの干渉　退却無効
        // パーティ情報、大部隊情報、スキルＩＤ
        public bool CheckC0503(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // Party-then-leader test for C0503.
            string[] sidpdb = new string[] { "C0503" };
            string[] sidunit1 = new string[] { "C0503" };
            string[] sidunit2 = null;

            return CheckSkillPartyDivision(pd, dd, sidpdb, sidunit1, sidunit2);
        }
        // スキルの干渉　野分床
        // パーティ情報、大部隊情報、スキルＩＤ
        public bool CheckC0705(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // Party-then-leader test for C0705.
            string[] sidpdb = new string[] { "C0705" };
            string[] sidunit1 = new string[] { "C0705" };
            string[] sidunit2 = null;

            return CheckSkillPartyDivision(pd, dd, sidpdb, sidunit1, sidunit2);
        }
        // スキルの干渉　エフ係
        // パーティ情報、大部隊情報、スキルＩＤ
        public bool CheckC0706(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // Party-then-leader test for C0706.
            string[] sidpdb = new string[] { "C0706" };
            string[] sidunit1 = new string[] { "C0706" };
            string[] sidunit2 = null;

            return CheckSkillPartyDivision(pd, dd, sidpdb, sidunit1, sidunit2);
        }
        // スキルの干渉　自爆エフ係
        // パーティ情報、大部隊情報、スキルＩＤ
        public bool CheckC0707(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // Party-then-leader test for C0707.
            string[] sidpdb = new string[] { "C0707" };
            string[] sidunit1 = new string[] { "C0707" };
            string[] sidunit2 = null;

            return CheckSkillPartyDivision(pd, dd, sidpdb, sidunit1, sidunit2);
        }
        // スキルの干渉　暗抹殺
        // パーティ情報、大部隊情報、スキル情報取得用（支配領域誌と備考）
        public bool CheckA0401(DataSet.PartyData pd, DataSet.DivisionData dd, SkillConfig.SkillsControl asdsc)
        {
            string[] sidpdb = new string[] { "A0401" };
            string[] sidunit1 = new string[] { "A0401" };
            string[] sidunit2 = new string[] { "A0401" };
            string[] sidASPD = new string[] { "A0401" };

            // True when asdsc holds an active, counted A0401, or when the party, leader or members
            // hold one. A null asdsc just gives no match at that step.
            return CheckSkillId(asdsc, true, true, sidASPD).Count > 0 ||
                CheckSkillPartyDivision(pd, dd, sidpdb, sidunit1, sidunit2) ? true : false;
        }
        // スキルの干渉　光抹殺
        // パーティ情報、大部隊情報、スキル情報取得用（支配領域誌と備考）
        public bool CheckA0402(DataSet.PartyData pd, DataSet.DivisionData dd, SkillConfig.SkillsControl asdsc)
        {
            string[] sidpdb = new string[] { "A0402" };
            string[] sidunit1 = new string[] { "A0402" };
            string[] sidunit2 = new string[] { "A0402" };
            string[] sidASPD = new string[] { "A0402" };

            // Same two-stage test for A0402.
            return CheckSkillId(asdsc, true, true, sidASPD).Count > 0 ||
                CheckSkillPartyDivision(pd, dd, sidpdb, sidunit1, sidunit2) ? true : false;
        }
        // スキルの干渉　再生無効
        // パーティ情報、大部隊情報、スキル情報取得用（支配領域誌と備考）
        public bool CheckA0403(DataSet.PartyData pd, DataSet.DivisionData dd, SkillConfig.SkillsControl asdsc)
        {
            // A0403 is matched on asdsc and on the party; the leader also matches AC011, and
            // members match AC011 only.
            string[] sidpdb = new string[] { "A0403" };
            string[] sidunit1 = new string[] { "AC011", "A0403" };
            string[] sidunit2 = new string[] { "AC011" };
            string[] sidASPD = new string[] { "A0403" };

            return CheckSkillId(asdsc, true, true, sidASPD).Count > 0 ||
                CheckSkillPartyDivision(pd, dd, sidpdb, sidunit1, sidunit2) ? true : false;
        }
        // スキルの干渉　浄火
        // パーティ情報、大部隊情報、スキル情報取得用（支配領域誌と備考）
        public bool CheckA0404(DataSet.PartyData pd, DataSet.DivisionData dd, SkillConfig.SkillsControl asdsc)
        {
            string[] sidpdb = new string[] { "A0404" };
            string[] sidunit1 = new string[] { "A0404" };
            string[] sidunit2 = new string[] { "A0404" };
            string[] sidASPD = new string[] { "A0404" };

            // Same two-stage test for A0404 in every position.
            return CheckSkillId(asdsc, true, true, sidASPD).Count > 0 ||
                CheckSkillPartyDivision(pd, dd, sidpdb, sidunit1, sidunit2) ? true : false;
        }
        // スキルの干渉　妨害許さず殺す
        // パーティ情報、大部隊情報、スキル情報取得用（支配領域誌と備考）
        public bool CheckA0903(DataSet.PartyData pd, DataSet.DivisionData dd, SkillConfig.SkillsControl asdsc)
        {
            string[] sidpdb = new string[] { "A0903" };
            string[] sidunit1 = new string[] { "A0903" };
            string[] sidunit2 = new string[] { "A0903" };
            string[] sidASPD = new string[] { "A0903" };

            // Same two-stage test for A0903 in every position.
            return CheckSkillId(asdsc, true, true, sidASPD).Count > 0 ||
                CheckSkillPartyDivision(pd, dd, sidpdb, sidunit1, sidunit2) ? true : false;
        }
        // スキルの干渉　再共有する速度
        // パーティ情報、大部隊情報、スキルＩＤ
        public bool CheckC1111(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // Party-then-leader test for C1111.
            string[] sidpdb = new string[] { "C1111" };
            string[] sidunit1 = new string[] { "C1111" };
            string[] sidunit2 = null;

            return CheckSkillPartyDivision(pd, dd, sidpdb, sidunit1, sidunit2);
        }

        // スキルの干渉　受け入れ拒否する
        // パーティ情報、大部隊情報、スキルＩＤ
        public bool CheckSE008(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // Party-then-leader test for SE008.
            string[] sidpdb = new string[] { "SE008" };
            string[] sidunit1 = new string[] { "SE008" };
            string[] sidunit2 = null;

            return CheckSkillPartyDivision(pd, dd, sidpdb, sidunit1, sidunit2);
        }
        // スキルの干渉　受け入れ拒否の削除
        // パーティ情報、大部隊情報、スキルＩＤ
        public void CheckSE008Del(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            string[] sidpdb = new string[] { "SE008" };
            string[] sidunit1 = new string[] { "SE008" };

            // Leader first, then party, with the selection cleared on the side whose Del returned
            // true. Same preconditions as CheckC0106Del.
            if (!dd.units[0].skills.skills.Del(sidunit1))
            {
                if (pd.skills.skills.Del(sidpdb))
                {
                    foreach (string skill in sidunit1)
                    {
                        pd.work.ClearSelect(skill);
                    }
                }
            }
            else
            {
                foreach (string skill in sidunit1)
                {
                    dd.units[0].work.ClearSelect(skill);
                }
            }
        }
        // スキルの干渉　内方爆発チェック処理
        //                               パーティ情報、大部隊情報、スキル情報取得用（支配領域誌と備考）、スキル使用成功制御（死亡守護）
        public SkillConfig.SkillBase CheckB0105(DataSet.PartyData pd, DataSet.DivisionData dd, int scope = 0)
        {
            CDebug.Logx(CDEnum.SKILL, "CheckSC025()");
            // Searches for B0105 in the party, the leader and the members.
            string[] sidpdb = new string[] { "B0105" };
            string[] sidunit1 = new string[] { "B0105" };
            string[] sidunit2 = new string[] { "B0105" };
            DataSet.PartyData retpd;
            DataSet.DivisionData retdd;

            SkillConfig.SkillBase retSB = null;

            SkillConfig.SkillBase sb = CheckSkillPartyDivisionRetSB(pd, dd, sidpdb, sidunit1, sidunit2, out retpd, out retdd);
            if (sb != null)
            {
                // Outside scope 3, the skill is returned only if useCount stays positive after
                // SetCountUseCountIndex. With scope 3 no counter test is made: B0105 is deleted
                // from the party and all units and null is returned.
                if (scope != 3)     // 死神殺しの計算時はここの処理は無し
                {
                    sb.SetCountUseCountIndex(dd);
                    if (sb.useCount > 0)
                    {
                        retSB = sb;
                    }
                }
                else
                {
                    // Passing B0105 twice collects the same indices, which Distinct then merges. A
                    // count of -1 removes every copy once the roll in the party-and-division
                    // overload passes.
                    DelSkillsRate(pd, dd, 1000, -1, "B0105", "B0105");
                }
            }

            return retSB;
        }
        // スキルの干渉　
        // パーティ情報、大部隊情報、スキル情報取得用（支配領域誌と備考）
        public SkillConfig.SkillBase CheckB0106(DataSet.PartyData pd, DataSet.DivisionData dd, out DataSet.PartyData retpd, out DataSet.DivisionData retdd)
        {
            string[] sidpdb = new string[] { "B0106" };
            string[] sidunit1 = new string[] { "B0106" };
            string[] sidunit2 = new string[] { "B0106" };

            // Returns the first B0106 match with its source in retpd or retdd.
            return CheckSkillPartyDivisionRetSB(pd, dd, sidpdb, sidunit1, sidunit2, out retpd, out retdd);
        }

        // スキルの干渉　反撃時回復量UP
        // パーティ情報、大部隊情報、スキル情報取得用（支配領域誌と備考）
        public SkillConfig.SkillBase CheckB0601(DataSet.PartyData pd, DataSet.DivisionData dd, out DataSet.PartyData retpd, out DataSet.DivisionData retdd)
        {
            string[] sidpdb = new string[] { "B0601" };
            string[] sidunit1 = new string[] { "B0601" };
            string[] sidunit2 = new string[] { "B0601" };

            // First B0601 match, with its source in retpd or retdd.
            return CheckSkillPartyDivisionRetSB(pd, dd, sidpdb, sidunit1, sidunit2, out retpd, out retdd);
        }
        // スキルの干渉　反撃時貫通
        // パーティ情報、大部隊情報、スキル情報取得用（支配領域誌と備考）
        public SkillConfig.SkillBase CheckB0602(DataSet.PartyData pd, DataSet.DivisionData dd, out DataSet.PartyData retpd, out DataSet.DivisionData retdd)
        {
            string[] sidpdb = new string[] { "B0602" };
            string[] sidunit1 = new string[] { "B0602" };
            string[] sidunit2 = new string[] { "B0602" };

            // First B0602 match, with its source in retpd or retdd.
            return CheckSkillPartyDivisionRetSB(pd, dd, sidpdb, sidunit1, sidunit2, out retpd, out retdd);
        }

        // スキルの干渉　
        // パーティ情報、大部隊情報、スキル情報取得用（支配領域誌と備考）
        public List<SkillConfig.SkillBase> CheckB1206(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            string[] sidpdb = new string[] { "B1206" };
            string[] sidunit1 = new string[] { "B1206" };
            string[] sidunit2 = new string[] { "B1206" };
            // All B1206 matches, or null when none.
            return CheckSkillPartyDivisionRetSBAll(pd, dd, sidpdb, sidunit1, sidunit2);
        }
        // パーティ情報、大部隊情報、
        public void CheckB1206Del(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            string[] sidpdb = new string[] { "B1206" };
            string[] sidunit1 = new string[] { "B1206" };

            // Nothing happens for a null division, and the party fallback is skipped when pd is
            // null.
            if (dd != null)
            {
                if (!dd.units[0].skills.skills.Del(sidunit1))
                {
                    if (pd != null && pd.skills.skills.Del(sidpdb))
                    {
                        foreach (string skill in sidunit1)
                        {
                            pd.work.ClearSelect(skill);
                        }
                    }
                }
                else
                {
                    foreach (string skill in sidunit1)
                    {
                        dd.units[0].work.ClearSelect(skill);
                    }
                }
            }
        }

        // スキルの干渉　身代わり
        // パーティ情報、大部隊情報、スキル情報取得用（支配領域誌と備考）
        public bool CheckB0401(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // Also true when only F0601 is held.
            string[] sidpdb = new string[] { "B0401", "F0601" };
            string[] sidunit1 = new string[] { "B0401", "F0601" };
            string[] sidunit2 = new string[] { "B0401", "F0601" };

            return CheckSkillPartyDivision(pd, dd, sidpdb, sidunit1, sidunit2);
        }
        // スキルの干渉　庇う
        // パーティ情報、大部隊情報、スキル情報取得用（支配領域誌と備考）
        public bool CheckB0402(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // Also true when only F0602 is held.
            string[] sidpdb = new string[] { "B0402", "F0602" };
            string[] sidunit1 = new string[] { "B0402", "F0602" };
            string[] sidunit2 = new string[] { "B0402", "F0602" };

            return CheckSkillPartyDivision(pd, dd, sidpdb, sidunit1, sidunit2);
        }
        // スキルの干渉　貫通0解除
        // パーティ情報、大部隊情報、スキル情報取得用（支配領域誌と備考）
        public int CheckB1204(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            int pow = 0;
            string[] sidpdb = new string[] { "B1204" };
            string[] sidunit1 = new string[] { "B1204" };
            string[] sidunit2 = new string[] { "B1204" };

            // Returns the largest value among the B1204 matches; the result is 0 when there are
            // none or all values are 0 or below.
            List<SkillBase> lsksb = CheckSkillPartyDivisionRetSBAll(pd, dd, sidpdb, sidunit1, sidunit2);
            if (lsksb != null && lsksb.Count > 0)
            {
                foreach (SkillBase skill in lsksb)
                {
                    if (skill.value > pow) pow = skill.value;
                }
            }
            return pow;
        }
        // スキルの干渉　攻撃力３倍
        // パーティ情報、大部隊情報、スキル情報取得用（支配領域誌と備考）
        public bool CheckSC032(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // Searches for B0501 in every position.
            string[] sidpdb = new string[] { "B0501" };
            string[] sidunit1 = new string[] { "B0501" };
            string[] sidunit2 = new string[] { "B0501" };

            return CheckSkillPartyDivision(pd, dd, sidpdb, sidunit1, sidunit2);
        }
        // スキルの干渉　特効３倍
        // パーティ情報、大部隊情報、スキル情報取得用（支配領域誌と備考）
        public bool CheckSC033(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            // Searches for B0502 in every position.
            string[] sidpdb = new string[] { "B0502" };
            string[] sidunit1 = new string[] { "B0502" };
            string[] sidunit2 = new string[] { "B0502" };

            return CheckSkillPartyDivision(pd, dd, sidpdb, sidunit1, sidunit2);
        }
        // スキルの干渉　エンジョイ1号
        // パーティの有無チェック
        public bool CheckB0601(DataSet.PartyData pd)
        {
            string[] sidpdb = new string[] { "B0601" };
            string[] sidunit1 = new string[] { "B0601" };
            string[] sidunit2 = new string[] { "B0601" };
            bool flg = false;

            // One pass per battle member slot with the same party, stopping at the first hit. A
            // party-held B0601 therefore makes the first pass succeed. pd must not be null.
            for (int cnt = 0; cnt < DataSetDef.PARTYDATA_BATTLEMEMBER; cnt++)
            {
                List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, pd.division[cnt], sidpdb, sidunit1, sidunit2);
                flg = (lstsf_sc != null && lstsf_sc.Count > 0) ? true : false;
                if (flg) break;
            }

            return flg;
        }
        // スキルの干渉　エンジョイ2号
        // パーティの有無チェック
        public bool CheckB0602(DataSet.PartyData pd)
        {
            string[] sidpdb = new string[] { "B0602" };
            string[] sidunit1 = new string[] { "B0602" };
            string[] sidunit2 = new string[] { "B0602" };
            bool flg = false;

            // Same per-slot search for B0602.
            for (int cnt = 0; cnt < DataSetDef.PARTYDATA_BATTLEMEMBER; cnt++)
            {
                List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, pd.division[cnt], sidpdb, sidunit1, sidunit2);
                flg = (lstsf_sc != null && lstsf_sc.Count > 0) ? true : false;
                if (flg) break;
            }

            return flg;
        }
        // スキルの干渉　エンジョイ1号とエンジョイ2号の格納順序取得
        public int CheckB06010602Order(DataSet.PartyData pd)
        {
            // B0601 takes precedence: its 尻尾エンジョイ1 index is returned when present, else 尻尾エンジョイ2
            // for B0602, else NONINDEX.
            int retidx = DataSetDef.NONINDEX;
            if (CheckB0601(pd)) retidx = (int)DataSetDef.ENUM_PARTY.尻尾エンジョイ1;
            else if (CheckB0602(pd)) retidx = (int)DataSetDef.ENUM_PARTY.尻尾エンジョイ2;
            return retidx;
        }
        // スキルの干渉　みんなで仲良し
        // パーティの有無チェック
        public int CheckB0603(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            string[] sidpdb = new string[] { "B0603" };
            string[] sidunit1 = new string[] { "B0603" };
            string[] sidunit2 = new string[] { "B0603" };
            DataSet.PartyData retpd;
            DataSet.DivisionData retdd;

            int retidx = DataSetDef.NONINDEX;

            // Party skills are not searched because the party argument is null, and neither
            // execActive nor counts are required.
            SkillConfig.SkillBase temp = CheckSkillPartyDivisionRetSB(null, dd, sidpdb, sidunit1, sidunit2,
                 out retpd, out retdd, false, false);

            if (temp != null)
            {
                for (int cnt = 0; cnt < DataSetDef.PARTYDATA_BATTLEMEMBER; cnt++)
                {
                    // Finds the slot whose division index equals the skill's divFrom index. The
                    // slot is offset by PARTYDATA_BATTLEMEMBER when pd has an EnemyPartyData, so
                    // slot 2 becomes 2 + PARTYDATA_BATTLEMEMBER. The result stays NONINDEX when no
                    // slot matches.
                    if (pd.division[cnt].index == temp.divFrom.index)
                    {
                        retidx = pd.EnemyPartyData == null ? cnt : cnt + DataSetDef.PARTYDATA_BATTLEMEMBER;
                        break;
                    }
                }
            }
            return retidx;
        }
        // スキルの干渉　アビリティ効果
        // パーティ情報、大部隊情報、スキル情報取得用（支配領域誌と備考）
        public SkillConfig.SkillBase CheckE0000(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            string[] sidpdb = new string[] { "E0000" };
            string[] sidunit1 = new string[] { "E0000" };
            string[] sidunit2 = new string[] { "E0000" };
            DataSet.PartyData retpd;
            DataSet.DivisionData retdd;

            // No active or count filtering is applied. The log line reads pd.unique and dd.unique,
            // so both must not be null.
            SkillConfig.SkillBase sb = CheckSkillPartyDivisionRetSB(pd, dd, sidpdb, sidunit1, sidunit2, out retpd, out retdd, false, false);
            CDebug.Logx(CDEnum.SKILL, "CheckE0000()    " + pd.unique + "    " + dd.unique);
            CDebug.Logx(CDEnum.SKILL, sb != null ? "E0000あり" : "E0000なし");
            return sb;
        }
        // スキルの干渉　アビリティ効果
        // パーティ情報、大部隊情報、スキル情報取得用（支配領域誌と備考）
        public void CheckE0000Del(DataSet.PartyData pd, DataSet.DivisionData dd)
        {
            string[] sidpdb = new string[] { "E0000" };
            string[] sidunit1 = new string[] { "E0000" };

            // Leader first, then party, clearing the selection on the side whose Del returned
            // true.
            if (!dd.units[0].skills.skills.Del(sidunit1))
            {
                if (pd.skills.skills.Del(sidpdb))
                {
                    foreach (string skill in sidunit1)
                    {
                        pd.work.ClearSelect(skill);
                    }
                }
            }
            else
            {
                foreach (string skill in sidunit1)
                {
                    dd.units[0].work.ClearSelect(skill);
                }
            }
        }
        // スキルの干渉　アビリティ効果
        // パーティ情報、大部隊情報、スキル情報取得用（支配領域誌と備考）
        public bool CheckE0000(DataSet.PartyData pd, DataSet.DivisionData dd, SkillConfig.SkillsControl asdsc)
        {
            string[] sidpdb = new string[] { "E0000" };
            string[] sidunit1 = new string[] { "E0000" };
            string[] sidunit2 = new string[] { "E0000" };
            string[] sidASPD = new string[] { "E0000" };

            // True on an active, counted E0000 in asdsc, or on any E0000 found by the party,
            // leader and member search.
            return CheckSkillId(asdsc, true, true, sidASPD).Count > 0 ||
                CheckSkillPartyDivision(pd, dd, sidpdb, sidunit1, sidunit2) ? true : false;
        }

        #region 
        // スキルの情報取得予備処理　使用回数の消化
        public void SubUseCount(SkillConfig.SkillBase sb, DataSet.DivisionData dd, int subcount = 1)
        {
            if (sb != null)
            {
                // Binds the counters to dd, then lowers useCount by subcount with a floor of 0.
                // useCount 3 with subcount 1 gives 2; useCount 1 gives 0.
                sb.SetCountUseCountIndex(dd);
                sb.useCount = sb.useCount > subcount ? sb.useCount - subcount : 0;
                // Reaching 0 also zeroes count; if CheckUseCount then fails, the skill is
                // deactivated with power, value, count and useCount set to 0.
                if (sb.useCount == 0) sb.count = 0;
                if (!sb.CheckUseCount())
                {
                    InactiveSkillBase(sb, 0, 0, 0, 0);
                }
            }
        }
        private void InactiveSkillBase(SkillBase sb, int pow, int val, int cnt, int useCnt)
        {
            // Clears execActive. Each other field is overwritten by its argument unless that
            // argument is below 0, in which case the field keeps its value.
            sb.execActive = false;
            sb.power = pow > -1 ? pow : sb.power;
            sb.value = val > -1 ? val : sb.value;
            sb.count = cnt > -1 ? cnt : sb.count;
            sb.useCount = useCnt > -1 ? useCnt : sb.useCount;
        }
        // スキルの情報取得予備処理　使用回数の消化
        // 乱数の回し忘れを防ぐため戻り値有りのIF形式
        public bool DeCSkillValueCount(SkillConfig.SkillBase sb, int scope)
        {
            bool flg = false;
            // Scopes 0 and 4 lower value by one, never below 0, and deactivate the skill once it
            // reaches 0. Value 2 becomes 1 and stays active; value 1 becomes 0 and is deactivated.
            // Both branches return false.
            if (scope == 0 || scope == 4)   // パッシブ対応　or 通常
            {
                if (sb != null)
                {
                    sb.value = sb.value <= 0 ? 0 : --sb.value;
                    CheckEndSkillValueCount(sb);
                }
            }
            else    // アクティブ対応
            {
                // Every other scope zeroes value and count and clears execActive at once; sb must
                // not be null here.
                sb.value = 0;
                sb.execActive = false;
                sb.count = 0;
                flg = false;
            }
            return flg;
        }
        // バリアースキルの使用可能チェック
        public void CheckEndSkillValueCount(SkillConfig.SkillBase sb)
        {
            // A value of 0 or less is clamped to 0, clears execActive and zeroes count.
            if (sb.value <= 0)
            {
                sb.value = 0;
                sb.execActive = false;
                sb.count = 0;
            }
        }
        // バリア系のスキルの値の計算
        public int CalcBarrierSkillPower(int hpMax, int skillPower)
        {
            // Takes the given per-mille of maximum HP with integer division. Power 250 with hpMax
            // 4000 gives 1000, while power 3 with hpMax 100 gives 0.
            return skillPower * hpMax / 1000;       // 最大 1024 * 1000 < 0x7fffffff
        }

        // 指定されたスキルを所持しているかのチェック
        public void CheckBarrierSkill(List<DataSet.UnitData> toUnit, List<DataSet.DivisionData> toDiv,
            out List<DataSet.UnitData> toUnit2, out List<DataSet.DivisionData> toDiv2, string chkId = null, int pow = -1)
        {
            int recur = 0;
            List<DataSet.UnitData> checkUnit = null;
            toUnit2 = new List<DataSet.UnitData>();
            toDiv2 = new List<DataSet.DivisionData>();

            // The unit list takes priority; only when it is null or empty are the leaders of the
            // given divisions used.
            if (toUnit != null && toUnit.Count > 0) checkUnit = toUnit;
            else if (toDiv != null && toDiv.Count > 0)
            {
                checkUnit = new List<DataSet.UnitData>();
                for (int cnt = 0; cnt < toDiv.Count; cnt++)
                    checkUnit.Add(toDiv[cnt].units[0]);
            }

            if (checkUnit != null && checkUnit.Count > 0)
            {
                // Mode 2 applies when chkId is itself a barrier id. In mode 1 every unit is passed
                // through unchanged.
                if (!StringExtensions.IsEmpty(chkId) && idlist_Barrier.Contains(chkId)) recur = 2;
                else recur = 1;
                for (int cnt = 0; cnt < checkUnit.Count; cnt++)
                {
                    // Only the first barrier skill found on the unit is considered.
                    SkillConfig.SkillBase sb = checkUnit[cnt].skills.skills.skill.Find(a =>
                    idlist_Barrier.Contains(a.id));
                    // 再帰の場合挙動の切替
                    if (recur == 2)
                    {
                        // In mode 2, a unit without a barrier is passed through. A unit that
                        // already has one is passed through, after DelBarrierSkillAll on its
                        // division, when pow is not -1 or is greater than the existing barrier's
                        // power. Otherwise it is left out of both outputs.
                        if (sb != null)
                        {
                            if (pow != -1 || pow > sb.power)
                            {
                                // 上書きスキルある場合のみ削除
                                DelBarrierSkillAll(checkUnit[cnt].DIVISION);
                                // toUnit2 and toDiv2 are filled together, so index i in both lists
                                // refers to the same unit.
                                toUnit2.Add(checkUnit[cnt]);
                                toDiv2.Add(checkUnit[cnt].DIVISION);
                            }
                        }
                        else
                        {
                            toUnit2.Add(checkUnit[cnt]);
                            toDiv2.Add(checkUnit[cnt].DIVISION);
                        }
                    }
                    else
                    {
                        toUnit2.Add(checkUnit[cnt]);
                        toDiv2.Add(checkUnit[cnt].DIVISION);
                    }
                }
            }
        }

        // バリアースキルを削除する関数	削除
        public void DelBarrierSkillAll(DataSet.DivisionData dd)
        {
            // Removes both barrier ids from the leader only when the division's barrier value is 0
            // or below; otherwise the call changes nothing.
            if (dd != null && dd.hp.barrier <= 0)
            {
                dd.units[0].skills.skills.Del(idlist_Barrier.ToArray());
            }
        }

        // 使用後スキル取得処理　アクティブ
        public List<SkillConfig.SkillBase> GetPostSkillSC021(SkillConfig.SkillsControl sc, DataSet.DivisionData dd = null)
        {
            List<string> strIds = new List<string>();
            strIds.AddRange(idlist_PostSkill_1);
            // The lookup is given dd, and the loop below filters the result through CheckCount,
            // using the side taken from dd.dominion.
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillId(sc, true, true, dd, strIds.ToArray());
            if (dd != null)
            {
                for (int cnt = lstsf_sc.Count - 1; cnt >= 0; cnt--)
                {
                    if (!CheckCount(lstsf_sc[cnt], dd.units[0], dd.dominion == (int)DataSetDef.DOMINION.味方 ? true : false))
                        lstsf_sc.RemoveAt(cnt);
                }
            }
            return lstsf_sc;
        }
        // 使用後スキル取得処理　パッシブ
        public List<SkillConfig.SkillBase> GetPostSkill(SkillConfig.SkillsControl sc)
        {
            List<string> lst = new List<string>();
            lst.AddRange(idlist_PostSkill_2);
            lst.AddRange(idlist_PostSkill_3);
            // Returns active, counted B0701, B0702 and C0101 to C0103 skills, with no
            // division-based count check.
            return CheckSkillId(sc, true, true, lst.ToArray());
        }

        // 移動時のダメージスキルの処理
        public int GetMapMoveDamage(SkillConfig.SkillsControl sc, int hpNow, int hpMax)
        {
            int damage = 0;
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillId(sc, true, true, idlist_PostSkill_3.ToArray());
            if (lstsf_sc != null && lstsf_sc.Count > 0)
            {
                // One slot per idlist_PostSkill_3 id, in list order. A later match with the same
                // id overwrites the earlier power.
                List<int> mlst = DataSetDef.SetInitialize<int>(idlist_PostSkill_3.Count, 0);
                foreach (SkillConfig.SkillBase sb in lstsf_sc)
                {
                    mlst[idlist_PostSkill_3.FindIndex(a => a == sb.id)] = sb.power;
                }
                for (int cnt = 0; cnt < idlist_PostSkill_3.Count; cnt++)
                {
                    // Each id with positive power adds its own HP term. For example, powers 10 and
                    // 5 on 500 max HP give (20+10)+(10+10)=50.
                    if (mlst[cnt] > 0) damage += (mlst[cnt] * 2) + (hpMax * 2 / 100);    // 移動時ダメージ ((ダメージ値 * 2) + (最大HP * 2 / 100))でやっていく
                }
                // Capped at hpNow-1, so with hpNow 40 the 50 above becomes 39.
                damage = damage >= hpNow ? hpNow - 1 : damage;                              // 移動時ダメージはHPが0にならないので、１残す
            }
            return damage;
        }

        // ターン終了時のダメージスキルの処理
        public int GetTurnEndDamage(DataSet.PartyData pd, DataSet.DivisionData dd, string sid, int hpNow, int hpMax)
        {
            int damage = 0;
            string[] str = new string[] { sid };
            // Adds every matched power and then a single 2%-of-hpMax term, with no cap against
            // current HP. Powers 20 and 15 on 1000 max HP give 55.
            List<SkillConfig.SkillBase> lstsf_sc = CheckSkillPartyDivisionRetSBAll(pd, dd, str, str, str);
            if (lstsf_sc != null && lstsf_sc.Count > 0)
            {
                foreach (SkillConfig.SkillBase skill in lstsf_sc)
                {
                    damage += skill.power;                                                  // ダメージ値を参照
                }
                damage += hpMax * 2 / 100;                                                  //  * 2 / 100 の追加ダメージ
            }
            return damage;
        }
        #endregion

        // スキル事前事後関連しているかのチェック
        // スキル情報、チェックId
        public List<bool> GetPrePostSkillCheck(SkillConfig.SkillsControl sc)
        {
            // Twenty flags, of which only positions 0 to 5 are set. Each id sets the flag at its
            // index in lst; for example, an active C0106 sets ret[2].
            List<bool> ret = DataSetDef.SetInitialize(20, false);
            List<string> lst = new List<string>() { "C0104", "C0113", "C0106", "C0116", "C0105", "C0110" };
            List<SkillConfig.SkillBase> sbl = CheckSkillId(sc, true, true, lst.ToArray());
            if (sbl != null && sbl.Count > 0)
            {
                for (int cnt = 0; cnt < sbl.Count; cnt++)
                {
                    int cntret = lst.FindIndex(a => a == sbl[cnt].id);
                    if (cntret > -1) ret[cntret] = true;
                }
            }
            return ret;
        }

        // スキル事前事後関連しているかのチェック
        // スキル情報、チェックId
        public List<SkillConfig.SkillBase> GetPreSkill(SkillConfig.SkillsControl sc, DataSet.DivisionData dd = null)
        {
            List<string> lst = new List<string>() { "F0401" };
            // Division-aware lookup for F0401, so CheckCount and the AB exception apply when dd is
            // given.
            return CheckSkillId(sc, true, true, dd, lst.ToArray());
        }

        // 死亡前スキル取得処理　アクティブ
        public List<SkillConfig.SkillBase> GetSuicideSkill(SkillConfig.SkillsControl sc)
        {
            List<string> lst = new List<string>() { "B0404" };
            // Active, counted B0404 skills from the given SkillsControl.
            return CheckSkillId(sc, true, true, lst.ToArray());
        }

        #region 　スキルを消す

        public void DelSkillsRate(DataSet.PartyData pd, DataSet.DivisionData dd, int rate, int cnt, params string[] delId)
        {
            // One Rand1000 roll against rate decides for the whole party and division. After that,
            // every SkillsControl goes to the inner overload with rate 1000 and count -1. All
            // occupied unit slots are processed, not just the leader.
            if (DataSetDef.Rand1000() < rate && delId != null)
            {
                if (pd != null)
                {
                    DelSkillsRate(pd.skills.skills, 1000, -1, pd.work, delId);
                }
                if (dd != null)
                {
                    for (int cnt2 = 0; cnt2 < dd.units.Count; cnt2++)
                    {
                        if (dd.units[cnt2] != null && dd.units[cnt2].index > DataSetDef.NONINDEX)
                        {
                            DelSkillsRate(dd.units[cnt2].skills.skills, 1000, -1, dd.units[cnt2].work, delId);
                        }
                    }
                }
            }
        }

        // スキルコントロール
        // スキルコントロール、確率、削除数、スキル制御用、スキルIDズ
        public void DelSkillsRate(SkillConfig.SkillsControl sc, int rate, int cnt, DataSet.BattleSkillWork work, params string[] delId)
        {
            if (sc != null && sc.skill != null && sc.skill.Count > 0 && delId != null && delId.Length > 0)
            {
                // A rate at or above RATE1000 skips the roll.
                if (rate >= DataSetDef.RATE1000 || DataSetDef.Rand1000() < rate)
                {
                    // delint counts matches across all ids. Once it reaches cnt, each later id
                    // stops at its first match, so with cnt 1 and ids X, Y over skills [X, X, Y],
                    // indices 0 and 2 are collected. A cnt of -1 collects every match.
                    int delint = 0;
                    List<int> lstdel = new List<int>();
                    // スキル対象をそれぞれ見つける
                    for (int cnt2 = 0; cnt2 < delId.Length; cnt2++)
                    {
                        for (int cnt3 = 0; cnt3 < sc.skill.Count; cnt3++)
                        {
                            if (sc.skill[cnt3].id == delId[cnt2])
                            {
                                lstdel.Add(cnt3);
                                if (cnt > -1)
                                {
                                    if (++delint >= cnt) break;
                                }
                            }
                        }
                    }
                    // Sorted ascending and de-duplicated, so the reverse loop removes each index
                    // once, highest first, keeping lower indices valid.
                    lstdel = lstdel.Distinct().OrderBy(a => a).ToList();
                    // スキルの削除（この時に選択される事が無いようにスペシャル統御の選択情報削除）
                    for (int cnt4 = lstdel.Count - 1; cnt4 >= 0; cnt4--)
                    {
                        // The selection is cleared before removal, while the index still points at
                        // the skill.
                        work.ClearSelect(sc.skill[lstdel[cnt4]].id);
                        sc.Del(lstdel[cnt4]);
                    }
                }
            }
        }
        #endregion

        // スキル計算、慣習処理、大部隊情報
        public void CheckSkillB0205(DataSet.DivisionData dd)
        {
            string[] sidunit1 = new string[] { "B0205" };
            // The leader's B0205 takes precedence: the work is cleared, only the first match is
            // executed and its count set, and the party is not consulted.
            List<SkillConfig.SkillBase> lsksb = CheckSkillId(dd.units[0].skills.skills, true, true, sidunit1);
            if (lsksb.Count > 0)
            {
                _funcDS.battleCalcF.ClearWorkB0205(dd);
                lsksb[0].execCalac();   // スキル計算
                lsksb[0].SetCount(0, null, true);   // 発動したら回数を減らす
                return;
            }
            // The party comes from dd.dominion: the player party for 味方, otherwise
            // enemy[dd.partyIndex]. Its CalcB0205 work is reset before the first party B0205
            // executes.
            DataSet.PartyData pd = dd.dominion == (int)DataSetDef.DOMINION.味方 ? UserDataSet.Save.partys.player : UserDataSet.Save.partys.enemy[dd.partyIndex];
            lsksb = CheckSkillId(pd.skills.skills, true, true, sidunit1);
            if (lsksb.Count > 0)
            {
                DataSetDef.SetList2Val(pd.work.CalcB0205, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, new int[2]);
                lsksb[0].execCalac();   // スキル計算
                lsksb[0].SetCount(0, null, true);   // 発動したら回数を減らす
            }
        }

        // 回数チェック、スキル情報、ユニット情報
        public bool CheckCount(SkillConfig.SkillBase sb, DataSet.UnitData ud, bool flgPlayer = true)
        {
            // Only ids containing AB are examined. Player-side skills have their counters bound to
            // the unit's division, while others get countIndex -1. A skill fails only when both
            // count and useCount are 0 or below; every non-AB skill passes.
            if (sb.id.Contains("AB"))
            {
                if (flgPlayer)
                {
                    sb.SetCountUseCountIndex(ud.DIVISION);
                }
                else
                {
                    sb.countIndex = -1;
                }
                if (sb.count <= 0 && sb.useCount <= 0)
                {
                    return false;
                }
                return true;
            }
            return true;
        }

        // 使用回数制限スキルの回数制限値をクリアする関数
        public void ClearBCount(DataSet.DivisionData dd)
        {
            foreach (DataSet.UnitData ud in dd.units)
            {
                if (ud != null && ud.index > DataSetDef.NONINDEX)
                {
                    // Every skill whose id starts with B has count and useCount zeroed after being
                    // bound to dd. Ids must be non-empty for Substring.
                    List<SkillConfig.SkillBase> lstsb = ud.skills.skills.skill.FindAll(a => a.id.Substring(0, 1) == "B");
                    if (lstsb != null && lstsb.Count > 0)
                    {
                        foreach (SkillConfig.SkillBase sb in lstsb)
                        {
                            sb.SetCountUseCountIndex(dd);
                            sb.count = 0;
                            sb.useCount = 0;
                        }
                    }
                }
            }
        }

        // 浄化処理
        public void ProcA0904(DataSet.UnitData atk, List<SkillConfig.SkillsControl> sc, int pow)
        {
            for (int cnt1 = 0; cnt1 < sc.Count; cnt1++)
            {
                if (sc != null)
                {
                    // tmp is a budget of pow per SkillsControl. Walking from the end, ids in
                    // A0904UNDEL are passed over at no cost; any other skill costs 1, and those in
                    // A0904DELSKILLA are zeroed and removed. For example, pow 2 over [B0102,
                    // B0108, X, B0201] removes B0201, spends the rest on X and stops, leaving
                    // B0102. A pow of 0 or less still handles one skill.
                    int tmp = pow;
                    for (int cnt2 = sc[cnt1].skill.Count - 1; cnt2 >= 0; cnt2--)
                    {
                        if (sc[cnt1].skill[cnt2] != null && !A0904UNDEL.Contains(sc[cnt1].skill[cnt2].id))
                        {
                            // 削除対象の場合
                            if (A0904DELSKILLA.Contains(sc[cnt1].skill[cnt2].id))
                            {
                                // Counters are bound to the attacker's division before zeroing,
                                // and the attacker's flgDelSkill is set.
                                sc[cnt1].skill[cnt2].SetCountUseCountIndex(atk.DIVISION);
                                sc[cnt1].skill[cnt2].value = 0;
                                sc[cnt1].skill[cnt2].count = 0;
                                sc[cnt1].skill[cnt2].useCount = 0;
                                atk.work.flgDelSkill = true;
                                sc[cnt1].skill.RemoveAt(cnt2);
                            }
                            if (--tmp <= 0) break;
                        }
                    }
                }
            }
        }

        public void DelWholeAttack()
        {
        }

        // 開幕計算のスキルを処理させる用
        public List<string> InternalSkillExecCalc(SkillConfig.SkillsControl scSource, DataSet.DivisionData fromDiv, DataSet.UnitData fromUnit)
        {
            List<string> lstret = new List<string>();
            return lstret;
        }

        // ユニットのMストーンからスキル情報を作成
        public List<DataSet.SkillData> CreatSkillDataMStone(DataSet.UnitData ud)
        {
            List<DataSet.SkillData> lstret = new List<DataSet.SkillData>();
            // typeIdx is the position of the unit's stoneType in STR_UNITDATASET_STONETYPE and
            // picks the stone's type-specific effect; effect 3 is added as well. Sockets with an
            // empty name, stones not found by name, and an unknown stone type add nothing.
            int typeIdx = DataSetDef.STR_UNITDATASET_STONETYPE.FindIndex(a => a == ud.unitDatas.stoneType);
            int commonIdx = 3;
            for (int cnt = 0; cnt < ud.socket; cnt++)
            {
                if (!StringExtensions.IsEmpty(ud.socketInfo[cnt]))
                {
                    DataSet.MStoneDataSet msds = GetMStoneDataSet(ud.socketInfo[cnt]);
                    if (msds != null && typeIdx > DataSetDef.NONINDEX)
                    {
                        if (!StringExtensions.IsEmpty(msds.effect[typeIdx].id))
                        {
                            lstret.Add(new DataSet.SkillData() { id = msds.effect[typeIdx].id, name = msds.effect[typeIdx].name, power = msds.effect[typeIdx].power });
                        }
                        if (!StringExtensions.IsEmpty(msds.effect[commonIdx].id))
                        {
                            lstret.Add(new DataSet.SkillData() { id = msds.effect[commonIdx].id, name = msds.effect[commonIdx].name, power = msds.effect[commonIdx].power });
                        }
                    }
                }
            }
            return lstret;
        }

        // 部隊のパッシブとMストーンのスキル情報をまとめる
        public List<DataSet.SkillData> SortingSkillDataMStone(DataSet.DivisionData dd)
        {
            List<DataSet.SkillData> lstsddd = new List<DataSet.SkillData>();
            // Starts at unit 1, so the leader's passives and stones are left out. Only null slots
            // are skipped.
            for (int cnt = 1; cnt < DataSetDef.DIVISIONDATASET_UNITS; cnt++)
            {
                if (dd.units[cnt] == null) continue;
                List<DataSet.SkillData> lstpassive = new List<DataSet.SkillData>();
                for (int cnt2 = 0; cnt2 < DataSetDef.UNITDATASET_PASSIVE; cnt2++)
                {
                    if (!StringExtensions.IsEmpty(dd.units[cnt].unitDatas.passive[cnt2].id))
                    {
                        lstpassive.Add(dd.units[cnt].unitDatas.passive[cnt2]);
                    }
                }
                if (lstpassive != null && lstpassive.Count > 0)
                {
                    lstsddd.AddRange(lstpassive);
                }
                List<DataSet.SkillData> lstmstone = CreatSkillDataMStone(dd.units[cnt]);
                if (lstmstone != null && lstmstone.Count != 0)
                {
                    lstsddd.AddRange(lstmstone);
                }
            }
            List<DataSet.SkillData> lstret = new List<DataSet.SkillData>();
            // Merges by id: the first occurrence is added through the SkillData(SkillData)
            // constructor and later ones add their power to it. For example, powers 5 and 7 for
            // one id give a single entry of 12.
            for (int cnt = 0; cnt < lstsddd.Count; cnt++)
            {
                DataSet.SkillData temp = lstret.Find(a => a.id == lstsddd[cnt].id);
                if (temp != null)
                {
                    temp.power += lstsddd[cnt].power;
                }
                else
                {
                    lstret.Add(new DataSet.SkillData(lstsddd[cnt]));
                }
            }
            return lstret;
        }

        // 指定ソケットのMストーンからスキル情報を作成
        public List<DataSet.SkillData> CreatSkillDataMStone(DataSet.UnitData ud, int socketIndex)
        {
            List<DataSet.SkillData> lstret = new List<DataSet.SkillData>();
            // Single-socket form of CreatSkillDataMStone; an empty socket name returns an empty
            // list.
            if (!StringExtensions.IsEmpty(ud.socketInfo[socketIndex]))
            {
                int typeIdx = DataSetDef.STR_UNITDATASET_STONETYPE.FindIndex(a => a == ud.unitDatas.stoneType);
                int commonIdx = 3;
                DataSet.MStoneDataSet msds = GetMStoneDataSet(ud.socketInfo[socketIndex]);
                if (msds != null && typeIdx > DataSetDef.NONINDEX)
                {
                    if (!StringExtensions.IsEmpty(msds.effect[typeIdx].id))
                    {
                        lstret.Add(new DataSet.SkillData() { id = msds.effect[typeIdx].id, name = msds.effect[typeIdx].name, power = msds.effect[typeIdx].power });
                    }
                    if (!StringExtensions.IsEmpty(msds.effect[commonIdx].id))
                    {
                        lstret.Add(new DataSet.SkillData() { id = msds.effect[commonIdx].id, name = msds.effect[commonIdx].name, power = msds.effect[commonIdx].power });
                    }
                }
            }
            return lstret;
        }

        // Mストーン情報の取得（名前）
        public DataSet.MStoneDataSet GetMStoneDataSet(string msname)
        {
            // Matches on the stone's name, which is what the socket lists hold.
            return DataSet.LDDataSetBase<DataSet.LDMStoneDataSet, DataSet.MStoneDataSet>.Instance.Find(a => a.name == msname);
        }

        // Mストーン情報の取得（ID）
        public DataSet.MStoneDataSet GetMStoneDataSetId(string msid)
        {
            // Matches on the stone's id instead of its name.
            return DataSet.LDDataSetBase<DataSet.LDMStoneDataSet, DataSet.MStoneDataSet>.Instance.Find(a => a.id == msid);
        }

        // Mストーンの効果をスキル情報として取得
        public List<DataSet.SkillData> GetSkillDataMStone(DataSet.MStoneDataSet msds)
        {
            // One slot per effect position. Positions with an id get its id, name and power; empty
            // ones and positions past msds.effect.Count become null. A null msds returns the list
            // as SetInitialize built it.
            List<DataSet.SkillData> lstret = DataSetDef.SetInitialize<DataSet.SkillData>(DataSetDef.MSTONEDATASET_EFFECT);
            if (msds != null)
            {
                for (int cnt = 0; cnt < DataSetDef.MSTONEDATASET_EFFECT; cnt++)
                {
                    if (cnt < msds.effect.Count && !StringExtensions.IsEmpty(msds.effect[cnt].id))
                    {
                        lstret[cnt].id = msds.effect[cnt].id;
                        lstret[cnt].name = msds.effect[cnt].name;
                        lstret[cnt].power = msds.effect[cnt].power;
                    }
                    else
                    {
                        lstret[cnt] = null;
                    }
                }
            }
            return lstret;
        }

        // ユニットのアクティブスキル情報の取得
        public List<DataSet.ActiveSkillData> GetActiveSkillData(DataSet.UnitData ud)
        {
            List<DataSet.ActiveSkillData> lstret = new List<DataSet.ActiveSkillData>();
            // Units whose type equals STR_UNITDATASET_TYPE[2] get an empty list. Otherwise each
            // active slot with an id other than NULL is resolved through
            // _user.activeSkill.GetActiveSkill, and empty slots are skipped.
            if (ud.unitDatas.type != DataSetDef.STR_UNITDATASET_TYPE[2])
            {
                for (int cnt = 0; cnt < DataSetDef.UNITDATASET_ACTIVE; cnt++)
                {
                    if (ud.unitDatas.active[cnt] != null && ud.unitDatas.active[cnt].id != DataSetDef.NULL)
                    {
                        lstret.Add(_user.activeSkill.GetActiveSkill(ud.unitDatas.active[cnt].id));
                    }
                }
            }
            return lstret;
        }

        // ユニットのアクティブスキル情報の取得（空き枠含む）
        public List<DataSet.ActiveSkillData> GetActiveSkillDataFull(DataSet.UnitData ud)
        {
            // Fixed-length variant that keeps slot positions, with null for empty slots. For type
            // [2] the list from SetInitialize is returned untouched.
            List<DataSet.ActiveSkillData> lstret = DataSetDef.SetInitialize<DataSet.ActiveSkillData>(DataSetDef.UNITDATASET_ACTIVE);
            if (ud.unitDatas.type != DataSetDef.STR_UNITDATASET_TYPE[2])
            {
                for (int cnt = 0; cnt < DataSetDef.UNITDATASET_ACTIVE; cnt++)
                {
                    if (ud.unitDatas.active[cnt] != null && ud.unitDatas.active[cnt].id != DataSetDef.NULL)
                    {
                        lstret[cnt] = _user.activeSkill.GetActiveSkill(ud.unitDatas.active[cnt].id);
                    }
                    else
                    {
                        lstret[cnt] = null;
                    }
                }
            }
            return lstret;
        }

        // キャラのアクティブスキル情報の取得
        public List<DataSet.ActiveSkillData> GetActiveSkillDataChara(DataSet.UnitData ud)
        {
            return _user.activeSkill.GetActiveSkillData(ud);
        }

        // キャラのアクティブスキル情報の取得
        public List<DataSet.ActiveSkillData> GetActiveSkillDataChara(string uid)
        {
            return _user.activeSkill.GetActiveSkillData(uid);
        }

        // パッシブとMストーンのスキル情報の取得
        public List<DataSet.SkillData> GetSkillDataPassiveAll(DataSet.UnitData ud)
        {
            List<DataSet.SkillData> lstret = new List<DataSet.SkillData>();
            // Passives come first, then M-stone effects in socket order.
            lstret.AddRange(GetSkillDataPassive(ud));
            lstret.AddRange(GetSkillDataMStone(ud));
            return lstret;
        }

        // パッシブとMストーンのスキル情報の取得（空き枠含む）
        public List<DataSet.SkillData> GetSkillDataPassiveAllFull(DataSet.UnitData ud)
        {
            List<DataSet.SkillData> lstret = new List<DataSet.SkillData>();
            lstret.AddRange(GetSkillDataPassiveFull(ud));
            lstret.AddRange(GetSkillDataMStoneFull(ud));
            return lstret;
        }

        // パッシブのスキル情報の取得
        public List<DataSet.SkillData> GetSkillDataPassive(DataSet.UnitData ud)
        {
            List<DataSet.SkillData> lstret = new List<DataSet.SkillData>();
            for (int cnt = 0; cnt < ud.unitDatas.passive.Count; cnt++)
            {
                if (ud.unitDatas.passive[cnt] != null && ud.unitDatas.passive[cnt].id != DataSetDef.NULL)
                {
                    lstret.Add(new DataSet.SkillData(ud.unitDatas.passive[cnt]));
                }
            }
            return lstret;
        }

        // パッシブのスキル情報の取得（空き枠含む）
        public List<DataSet.SkillData> GetSkillDataPassiveFull(DataSet.UnitData ud)
        {
            // Position cnt in the result mirrors passive slot cnt, so unitDatas.passive must not
            // have more entries than UNITDATASET_PASSIVE.
            List<DataSet.SkillData> lstret = DataSetDef.SetInitialize<DataSet.SkillData>(DataSetDef.UNITDATASET_PASSIVE);
            for (int cnt = 0; cnt < ud.unitDatas.passive.Count; cnt++)
            {
                if (ud.unitDatas.passive[cnt] != null && ud.unitDatas.passive[cnt].id != DataSetDef.NULL)
                {
                    lstret[cnt] = new DataSet.SkillData(ud.unitDatas.passive[cnt]);
                }
                else
                {
                    lstret[cnt] = null;
                }
            }
            return lstret;
        }

        // Mストーンのスキル情報の取得
        public List<DataSet.SkillData> GetSkillDataMStone(DataSet.UnitData ud)
        {
            List<DataSet.SkillData> lstret = new List<DataSet.SkillData>();
            int typeIdx = DataSetDef.STR_UNITDATASET_STONETYPE.FindIndex(a => a == ud.unitDatas.stoneType);
            int commonIdx = 3;
            for (int cnt = 0; cnt < ud.socket; cnt++)
            {
                if (!StringExtensions.IsEmpty(ud.socketInfo[cnt]))
                {
                    DataSet.MStoneDataSet msds = GetMStoneDataSet(ud.socketInfo[cnt]);
                    if (msds != null)
                    {
                        // For each stone found, adds the type-specific effect and effect 3.
                        // Because of the else-if, a stone type that maps to index 3 contributes
                        // that effect only once.
                        for (int cnt2 = 0; cnt2 < DataSetDef.MSTONEDATASET_EFFECT; cnt2++)
                        {
                            if (cnt2 == typeIdx && !StringExtensions.IsEmpty(msds.effect[typeIdx].id))
                            {
                                lstret.Add(new DataSet.SkillData() { id = msds.effect[typeIdx].id, name = msds.effect[typeIdx].name, power = msds.effect[typeIdx].power });
                            }
                            else if (cnt2 == commonIdx && !StringExtensions.IsEmpty(msds.effect[commonIdx].id))
                            {
                                lstret.Add(new DataSet.SkillData() { id = msds.effect[commonIdx].id, name = msds.effect[commonIdx].name, power = msds.effect[commonIdx].power });
                            }
                        }
                    }
                }
            }
            return lstret;
        }

        // Mストーンのスキル情報の取得（空き枠含む）
        public List<DataSet.SkillData> GetSkillDataMStoneFull(DataSet.UnitData ud)
        {
            List<DataSet.SkillData> lstret = new List<DataSet.SkillData>();
            // Pre-fills MSTONEDATASET_EFFECT * MAX_UNITDATA_SOCKET nulls so each effect has a
            // fixed position: socket s and effect slot e land at s * MSTONEDATASET_EFFECT + e.
            // ud.socket must not exceed MAX_UNITDATA_SOCKET.
            for (int cnt = 0; cnt < DataSetDef.MSTONEDATASET_EFFECT * DataSetDef.MAX_UNITDATA_SOCKET; cnt++)
            {
                lstret.Add(null);
            }
            int typeIdx = DataSetDef.STR_UNITDATASET_STONETYPE.FindIndex(a => a == ud.unitDatas.stoneType);
            int commonIdx = 3;
            for (int cnt = 0; cnt < ud.socket; cnt++)
            {
                if (!StringExtensions.IsEmpty(ud.socketInfo[cnt]))
                {
                    DataSet.MStoneDataSet msds = GetMStoneDataSet(ud.socketInfo[cnt]);
                    if (msds != null)
                    {
                        for (int cnt2 = 0; cnt2 < DataSetDef.MSTONEDATASET_EFFECT; cnt2++)
                        {
                            if (cnt2 == typeIdx && !StringExtensions.IsEmpty(msds.effect[typeIdx].id))
                            {
                                lstret[cnt * DataSetDef.MSTONEDATASET_EFFECT + cnt2] = new DataSet.SkillData() { id = msds.effect[typeIdx].id, name = msds.effect[typeIdx].name, power = msds.effect[typeIdx].power };
                            }
                            else if (cnt2 == commonIdx && !StringExtensions.IsEmpty(msds.effect[commonIdx].id))
                            {
                                lstret[cnt * DataSetDef.MSTONEDATASET_EFFECT + cnt2] = new DataSet.SkillData() { id = msds.effect[commonIdx].id, name = msds.effect[commonIdx].name, power = msds.effect[commonIdx].power };
                            }
                        }
                    }
                }
            }
            return lstret;
        }

        // かなしいこる　Cスキルの削除処理
        public void ProcE0204(DataSet.UnitData ud)
        {
            SkillConfig.SkillsControl sc = ud.skills.skills;
            // Removes every skill whose id starts with C, walking backwards so RemoveAt keeps
            // unvisited indices valid. Each skill's counters are bound to the unit's division and
            // zeroed first, and flgDelSkill is set.
            for (int cnt = sc.skill.Count - 1; cnt >= 0; cnt--)
            {
                if (sc.skill[cnt] != null && sc.skill[cnt].id.Substring(0, 1) == "C")
                {
                    sc.skill[cnt].SetCountUseCountIndex(ud.DIVISION);
                    sc.skill[cnt].value = 0;
                    sc.skill[cnt].count = 0;
                    sc.skill[cnt].useCount = 0;
                    ud.work.flgDelSkill = true;
                    sc.skill.RemoveAt(cnt);
                }
            }
        }
    }
}
