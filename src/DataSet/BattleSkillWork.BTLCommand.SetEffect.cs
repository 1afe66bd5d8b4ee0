/*
 * Builds the skill object for one effect of an active skill inside a battle command, and stores or
 * reads the per-effect target entries it filters against. BTLSetEffect chooses a SetSkillData mode
 * from the effect id and the CheckTotalSkillId, CheckPowerCount and CheckABCount sets, then
 * attaches the parties and the effect index and applies id-specific extras such as use counts and
 * barrier values. Finally it drops targets whose entry in atkunit.work.com.defDataList[effIdx] is
 * flagged CHECKDELNegateSkill, and returns null when none remain. SetDefData fills a defDataList
 * slot, and GetDefData reads back its division targets; BTLSetEffect indexes defDataList[effIdx]
 * with no bounds check, so that slot must already exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using TMPro;

namespace DataSet
{
    public partial class BattleSkillWork : DataSetBase
    {
        public partial class BTLCommand
        {
            public SkillConfig.SkillBase BTLSetEffect(ActiveSkillData asd, System.Int32 effIdx, UnitData atkunit, DivisionData atk, List<UnitData> defunit, List<DivisionData> def, List<PartyData> par, SkillConfig.SkillDataControl sdc, System.Int32 asdLevel)
            {
                SkillConfig.SkillBase skillBase = default(SkillConfig.SkillBase);

                CDebug.Logx(CDEnum.DATASET, "BTLSetEffect  skill = " + asd.datas.id + "  atk = " + atk.units[0].unique);

                // An effect index past the end of the effect list skips all work and returns null.
                if (effIdx < asd.datas.effect.Count)
                {
                    if (asd.datas.effect[effIdx].id == "SC029")        // バリアー
                    {
                        if (def != null && def.Count > 0)                // 対象がユニットならば
                        {
                            // A barrier is only rebuilt when the first power value beats the first
                            // target's current barrier; with power 30 and barrier 40 nothing is
                            // built and null is returned.
                            if (asd.datas.effect[effIdx].GetPower(asdLevel)[0] > def[0].hp.barrier)
                            {
                                skillBase = FunctionDataSet.Instance.calcStatusF.SetSkillData(atkunit, atk, defunit, def, sdc, asd.datas.effect[effIdx], asdLevel, atk.dominion, -1, -1, 1);
                            }
                        }
                        else
                        {
                            // With no division targets the barrier skill is still built, with mode
                            // 0, but its power is forced to zero.
                            skillBase = FunctionDataSet.Instance.calcStatusF.SetSkillData(atkunit, atk, defunit, def, sdc, asd.datas.effect[effIdx], asdLevel, atk.dominion, -1, -1, 0);
                            skillBase.power = 0;
                        }
                    }
                    else if (!CheckTotalSkillId.Contains(asd.datas.effect[effIdx].id))
                    {
                        if (!CheckPowerCount.Contains(asd.datas.effect[effIdx].id))
                        {
                            skillBase = FunctionDataSet.Instance.calcStatusF.SetSkillData(atkunit, atk, defunit, def, sdc, asd.datas.effect[effIdx], asdLevel, atk.dominion, -1, -1, 1);
                        }
                        else
                        {
                            skillBase = FunctionDataSet.Instance.calcStatusF.SetSkillData(atkunit, atk, defunit, def, sdc, asd.datas.effect[effIdx], asdLevel, atk.dominion, -1, -1, 3);

                            // For ids in CheckABCount the count is tied to the attacking unit, and
                            // the flag passed is true only when atk exists and its dominion is 0.
                            if (CheckABCount.Contains(skillBase.id))
                            {
                                skillBase.SetCountProc2(atkunit, (atk == null || atk.dominion != 0) ? false : true);
                            }
                            else
                            {
                                skillBase.SetCountProc();
                            }
                        }
                    }
                    else
                    {
                        // This branch passes asd.level, not asdLevel, to SetSkillData.
                        skillBase = FunctionDataSet.Instance.calcStatusF.SetSkillData(atkunit, atk, defunit, def, sdc, asd.datas.effect[effIdx], asd.level, atk.dominion, -1, -1, 2);
                    }

                    if (skillBase != null)
                    {
                        // Parties and the effect index are attached before the id switch and
                        // before target filtering, so a skill dropped later still had them set.
                        skillBase.SetToParty(par);

                        skillBase.SetEffectIndex(effIdx);

                        switch (skillBase.id)
                        {
                            case "A0000":
                                // A0000 and the four D01/D02 ids take their use count straight
                                // from the skill data's count.
                                skillBase.useCount = asd.datas.count;
                                break;

                            case "D0101":
                            case "D0102":
                            case "D0201":
                            case "D0202":
                                skillBase.useCount = asd.datas.count;
                                break;

                            case "B0102":       // バリアー
                                for (System.Int32 i = 0; i < skillBase.unitTo.Count; i++)
                                {
                                    CDebug.Logx(CDEnum.DATASET, "バリアーターゲット    " + skillBase.unitTo[i].unique + "  hp.max = " + skillBase.unitTo[i].DIVISION.hp.max + "  sb.power = " + skillBase.power);
                                    // Each target's barrier is overwritten with the value
                                    // CalcBarrierSkillPower derives from that target's max HP and
                                    // the skill power.
                                    skillBase.unitTo[i].DIVISION.hp.barrier = FunctionDataSet.Instance.skillsControlF.CalcBarrierSkillPower(skillBase.unitTo[i].DIVISION.hp.max, skillBase.power);
                                }

                                skillBase.SetCount(skillBase.value, atkunit, (atkunit.DIVISION == null || atkunit.DIVISION.dominion != 0) ? false : true);
                                break;
                            default:
                                break;
                        }

                        if (par != null && par.Count > 0)
                        {
                            // Party targeting wins: the division target is cleared so only toParty
                            // carries targets.
                            skillBase.toDiv = null;

                            List<BTLDefData> btldefdata = atkunit.work.com.defDataList[effIdx].defData;

                            for (System.Int32 i = 0; i < btldefdata.Count; i++)
                            {
                                if (btldefdata[i].CHECKDELNegateSkill)
                                {
                                    // Parties are matched by index against flagged entries, so
                                    // every party sharing that index is removed.
                                    skillBase.toParty.RemoveAll(a => a.index == btldefdata[i].tarParty.index);
                                }
                            }

                            if (skillBase.toParty.Count == 0)
                            {
                                // A party skill whose parties were all filtered out is discarded.
                                skillBase = null;
                            }
                        }
                        else
                        {
                            // Targets come from def when it has entries, otherwise from the
                            // divisions of defunit, otherwise null. When def is used directly, the
                            // removals below change the caller's list; a list built from defunit
                            // is new.
                            List<DivisionData> tempdiv = (!((def != null) && (def.Count > 0))) ? (((defunit != null) && (defunit.Count > 0)) ? defunit.Select(a => a.DIVISION).ToList() : null) : def;

                            if (tempdiv != null)
                            {
                                CDebug.Logx(CDEnum.DATASET, "asd.datas.effect[" + effIdx + "].id = " + asd.datas.effect[effIdx].id);
                                CDebug.Logx(CDEnum.DATASET, "攻撃対象はユニット    " + string.Join(", ", tempdiv.Select((value, index) => String.Format("[{0}]{1}", index, value.unique)).ToArray()));

                                List<BTLDefData> btldefdata = atkunit.work.com.defDataList[effIdx].defData;

                                for (System.Int32 i = 0; i < btldefdata.Count; i++)
                                {
                                    CDebug.Logx(CDEnum.DATASET, "" + i + "    " + btldefdata[i].def.unique + "    defData[" + i + "].CHECKDELNegateSkill = " + btldefdata[i].CHECKDELNegateSkill);

                                    if (btldefdata[i].CHECKDELNegateSkill)
                                    {
                                        // Divisions are removed by index, so a flagged entry
                                        // removes every division with that index.
                                        tempdiv.RemoveAll(a => a.index == btldefdata[i].def.index);
                                    }
                                }

                                CDebug.Logx(CDEnum.DATASET, "予防・無敵適用後    " + string.Join(", ", tempdiv.Select((value, index) => String.Format("[{0}]{1}", index, value.unique)).ToArray()));
                            }
                    
                            if (tempdiv == null || tempdiv.Count == 0)
                            {
                                // A skill with no remaining division targets, or none to begin
                                // with, is returned as null.
                                skillBase = null;
                            }
                        }
                    }
                }

                return skillBase;
            }

            /// <summary>
            /// A non-empty party list takes precedence over the division list. When both are null
            /// or empty, the slot keeps whatever defData it held before.
            /// </summary>
            public void SetDefData(System.Int32 effidx, List<DivisionData> divlst, List<PartyData> pdlst = null)
            {
                if (pdlst != null && pdlst.Count > 0)
                {
                    // The slot's defData is replaced with a fresh list sized by SetInitialize, and
                    // each entry's target is then set from the matching list position.
                    defDataList[effidx].defData = DataSetDef.SetInitialize<BTLDefData>(pdlst.Count);
                    for (System.Int32 i = 0; i < pdlst.Count; i++)
                    {
                        defDataList[effidx].defData[i].tarParty = pdlst[i];
                    }
                }
                else if (divlst != null && divlst.Count > 0)
                {
                    defDataList[effidx].defData = DataSetDef.SetInitialize<BTLDefData>(divlst.Count);
                    for (System.Int32 i = 0; i < divlst.Count; i++)
                    {
                        defDataList[effidx].defData[i].def = divlst[i];
                        // friendlyAttack marks a target that shares its dominion with this
                        // command's atk division.
                        defDataList[effidx].defData[i].friendlyAttack = atk.dominion == divlst[i].dominion ? true : false;
                    }
                }
            }

            /// <summary>
            /// Collects the division targets of one effect slot in entry order, so a slot filled
            /// from parties yields an empty list.
            /// </summary>
            public List<DivisionData> GetDefData(System.Int32 effidx)
            {
                List<DivisionData> Divdata = new List<DivisionData>();

                for (System.Int32 i = 0; i < defDataList[effidx].defData.Count; i++)
                {
                    // Entries with no division, or whose index is not above NONINDEX, are skipped.
                    if (defDataList[effidx].defData[i].def != null && defDataList[effidx].defData[i].def.index > DataSetDef.NONINDEX)
                    {
                        Divdata.Add(defDataList[effidx].defData[i].def);
                    }
                }

                return Divdata;
            }
        }
    }
}
