/*
 * Applies every pending effect slot of an attacker's active skill in one initiative and then books
 * the skill's run and gauge gains. It first prunes the assault chain, once per setting of
 * flgAssaultchainExec, and may cancel it. It then charges MP and walks the slots in
 * effectProcIndex order. For each slot it resolves targets into division and party lists, then
 * branches on the first letter of the skill id to build, count and execute skill objects per
 * target. It records exec ids in the attacker unit's defDataList and marks the slot in effectProc.
 * After the loop it appends a RunActiveSkill entry and converts the gauge gains into attacker and
 * defender scales.
 */
using System;
using System.Collections.Generic;
using SkillConfig;
using DataSet;

namespace FunctionDataSets
{
	public partial class BattleCalcFunction : FunctionDataSetBase
	{
		/// <summary>
		/// Returns true at its only exit, so callers learn nothing from the result beyond the call
		/// having finished.
		/// </summary>
		public bool BTLSetEffectAll(BTLInitiative ini)
		{
			DivisionData atk = ini.atk;
			// The slot loop reads effectProcIndex, so it has to be built here, before the loop
			// starts.
			atk.units[0].work.com.SetEffectProcIndex();
			ActiveSkillData asd = ini.asd;
			List<DivisionData> deflst = new List<DivisionData>();
			List<PartyData> pdlst = new List<PartyData>();
			// Pruning runs only while flgAssaultchainExec is false, the chain list is non-empty
			// and the attacker's dominion is 0; the members checked are then taken from the player
			// party.
			if (!flgAssaultchainExec && assaultChainList != null && assaultChainList.Count > 0 && atk.dominion == 0)
			{
				PartyData player = _user.partys.player;
				if (assaultChainList.Contains(atk.legion))
				{
					// num3 counts only non-null divisions with a valid index, so the scan ends
					// after PARTYDATA_BATTLEMEMBER such divisions; empty slots don't use up that
					// limit.
					int num3 = 0;
					foreach (DivisionData item3 in player.division)
					{
						if (item3 != null && item3.index > DataSetDef.NONINDEX)
						{
							// FindIndex returns the first match, so a legion listed twice loses
							// only one entry per dead division.
							int num4 = assaultChainList.FindIndex((int a) => a == item3.legion);
							if (num4 > -1 && item3.DEATH)
							{
								assaultChainList.RemoveAt(num4);
							}
							if (++num3 >= DataSetDef.PARTYDATA_BATTLEMEMBER)
							{
								break;
							}
						}
					}
					// Set before the survival check, so later calls skip pruning whether the chain
					// survives or not.
					flgAssaultchainExec = true;
					DivisionData divisionData = player.division.Find((DivisionData a) => a != null && !a.DEATH && assaultChainStarter.Contains(a.legion));
					// The chain is cancelled when fewer than 3 legions remain or no living player
					// division is a starter; e.g. 4 entries with one dead member leave 3, which
					// are kept only if a starter lives.
					if (assaultChainList.Count < 3 || divisionData == null)
					{
						flgAssaultchain = false;
						if (assaultChainMember == null)
						{
							assaultChainMember = new List<int>();
						}
						assaultChainMember.Clear();
						assaultChainList.Clear();
					}
				}
			}
			CalcCostMp(asd, atk.work.com.pdatk, atk);
			// A multiplier above 1 survives only when CheckExecSC032033 allows it; otherwise it is
			// clamped to 1.
			if (asd.mpRate > 1 && !CheckExecSC032033(atk))
			{
				asd.mpRate = 1;
			}
			int num = 0;
			List<int> recastList = ini.recastList;
			// num is filled only when def2 is null; GetTarget takes it by ref, and a positive
			// value is written as b0302Val on the first defData of each slot that has targets.
			if (ini.atk.units[0].work.com.def2 == null)
			{
				num = CheckProcSC023024(ini);
			}
			CheckProcAC008(ini);
			List<int> list2 = new List<int>();
			List<int> list = new List<int>();
			// Set when an "A" effect misses; the loop then stops right after that slot is marked,
			// so later slots keep effectProc at 0.
			bool flag = false;
			for (int l = 0; l < DataSetDef.ACTIVESKILLDATASET_EFFECT; l++)
			{
				int count = 0;
				// Skips slots whose index is NONINDEX or below, and slots already marked as
				// processed.
				if (atk.units[0].work.com.effectProcIndex[l] <= DataSetDef.NONINDEX || atk.units[0].work.com.effectProc[atk.units[0].work.com.effectProcIndex[l]] != 0)
				{
					continue;
				}
				// def2, when set, replaces ini.def as the target source; deflst and pdlst are
				// passed by ref and refilled for each slot.
				FunctionDataSet.Instance.battleCalcF.GetTarget(ini.atk, ini.atk.units[0].work.com.pdatk, ini.atkdef, ini.atk.units[0].work.com.def2 == null ? ini.def : ini.atk.units[0].work.com.def2, ini.atk.units[0].work.com.pddef, asd, atk.units[0].work.com.effectProcIndex[l], false, ref deflst, ref pdlst, ref num);
				// A slot with no targets is skipped without being marked, so its effectProc entry
				// stays 0.
				if ((deflst == null || deflst.Count == 0) && (pdlst == null || pdlst.Count == 0))
				{
					continue;
				}
				// SetDefData must run before any defDataList access for this slot in the branches
				// below.
				atk.units[0].work.com.SetDefData(atk.units[0].work.com.effectProcIndex[l], deflst, pdlst);
				if (num > 0)
				{
					atk.units[0].work.com.defDataList[atk.units[0].work.com.effectProcIndex[l]].defData[0].b0302Val = num;
				}
				SkillData skillData = asd.datas.effect[atk.units[0].work.com.effectProcIndex[l]];
				if (!skillData.id.IsEmpty())
				{
					// The id's first character picks the branch; an id starting with any other
					// letter runs no branch, but the slot is still marked processed.
					string text = skillData.id.Substring(0, 1);
					atk.units[0].work.com.DebugLogDivPar(atk.units[0].work.com.effectProcIndex[l]);
					int num2 = CheckBTLCheckYM(skillData.id);
					if (num2 > 0)
					{
						// list2 and list are shared by all slots, so BTLCheckYM sees entries added
						// by earlier slots.
						BTLCheckYM(atk.units[0].work.com, atk.units[0].work.com.effectProcIndex[l], num2, ref list2, ref list);
					}
					SkillBase skillBase;
					int i;
					string text2;
					int j;
					switch (text)
					{
					case "A":
						// An "A" effect builds a single skill object for the whole target set,
						// using the attacker's own skills.
						skillBase = atk.units[0].work.com.BTLSetEffect(asd, atk.units[0].work.com.effectProcIndex[l], atk.units[0], atk, null, deflst, pdlst, atk.units[0].work.com.skills, ini.asdLevel);
						if (skillBase == null)
						{
							break;
						}
						skillBase.execCalac();
						// A0000 only raises flgA0000 and records no exec id; every other "A" id is
						// recorded through AddExecIdAll.
						if (skillData.id == "A0000")
						{
							atk.units[0].work.com.flgA0000 = true;
						}
						else
						{
							AddExecIdAll(atk.units[0].work.com.defDataList[atk.units[0].work.com.effectProcIndex[l]], skillData.id);
						}
						if (skillData.id == "A0901")
						{
							for (i = 0; i < deflst.Count; i++)
							{
								if (deflst[i] != null && deflst[i].index != DataSetDef.NONINDEX)
								{
									FunctionDataSet.Instance.battleCalcF.AddA0901(deflst[i], skillData.power);
								}
							}
						}
						if (skillBase.flgMiss)
						{
							flag = true;
						}
						break;
					case "D":
						if (pdlst != null && pdlst.Count > 0)
						{
							// Party targets each get a separate skill object built on that party's
							// skills; for D0401 and D0402, every valid division in deflst is added
							// once per non-null party.
							for (j = 0; j < pdlst.Count; j++)
							{
								if (pdlst[j] == null)
								{
									continue;
								}
								skillBase = atk.units[0].work.com.BTLSetEffect(asd, atk.units[0].work.com.effectProcIndex[l], atk.units[0], atk, null, null, new List<PartyData> { pdlst[j] }, pdlst[j].skills, ini.asdLevel);
								if (skillBase == null)
								{
									continue;
								}
								skillBase.execCalac();
								AddExecIdAll(atk.units[0].work.com.defDataList[atk.units[0].work.com.effectProcIndex[l]], skillData.id);
								if (count > 0)
								{
									skillBase.SetCount(count, null, true);
								}
								text2 = skillData.id;
								if (!(text2 == "D0401"))
								{
									if (text2 == "D0402")
									{
										for (int num10 = 0; num10 < deflst.Count; num10++)
										{
											if (deflst[num10] != null && deflst[num10].index != DataSetDef.NONINDEX)
											{
												FunctionDataSet.Instance.battleCalcF.AddD0402(deflst[num10], skillData.power);
											}
										}
										continue;
									}
								}
								else
								{
									for (int num9 = 0; num9 < deflst.Count; num9++)
									{
										if (deflst[num9] != null && deflst[num9].index != DataSetDef.NONINDEX)
										{
											FunctionDataSet.Instance.battleCalcF.AddD0401(deflst[num9], skillData.power);
										}
									}
								}
							}
							break;
						}
						B1204DefAdd(atk.work.com.pdatk, atk, deflst, atk.units[0].work.com.effectProcIndex[l], skillData);
						List<SkillBase> list3 = new List<SkillBase>();
						for (int num4 = 0; num4 < deflst.Count; num4++)
						{
							// A dead division is only targeted when Check_D0202 allows it for this
							// skill.
							if (deflst[num4].index <= DataSetDef.NONINDEX || (deflst[num4].DEATH && !Check_D0202(asd)))
							{
								continue;
							}
							// Each eligible division gets a skill object built from the whole
							// target lists, but only list3[0] is executed, at most once.
							skillBase = atk.units[0].work.com.BTLSetEffect(asd, atk.units[0].work.com.effectProcIndex[l], atk.units[0], atk, null, deflst, pdlst, atk.units[0].work.com.skills, ini.asdLevel);
							if (skillBase != null)
							{
								list3.Add(skillBase);
								AddExecIdAll(atk.units[0].work.com.defDataList[atk.units[0].work.com.effectProcIndex[l]], skillData.id);
							}
							text2 = skillData.id;
							if (text2 == "D0401")
							{
								FunctionDataSet.Instance.battleCalcF.AddD0401(deflst[num4], skillData.power);
							}
							else if (text2 == "D0402")
							{
								FunctionDataSet.Instance.battleCalcF.AddD0402(deflst[num4], skillData.power);
							}
						}
						if (list3.Count > 0)
						{
							list3[0].execCalac();
						}
						break;
					case "B":
						if (pdlst != null && pdlst.Count > 0)
						{
							for (j = 0; j < pdlst.Count; j++)
							{
								if (pdlst[j] != null)
								{
									// In the "B" party path, exec ids go to defData[j], so the
									// defData entries must line up with the order of pdlst.
									skillBase = atk.units[0].work.com.BTLSetEffect(asd, atk.units[0].work.com.effectProcIndex[l], atk.units[0], atk, null, null, new List<PartyData> { pdlst[j] }, pdlst[j].skills, ini.asdLevel);
									if (skillBase != null)
									{
										SetSkillBaseCount(skillBase, skillData.accuracy);
										// A B0205 object is built and counted but not executed.
										if (skillBase.id != "B0205")
										{
											skillBase.execCalac();
										}
										AddExecId(atk.units[0].work.com.defDataList[atk.units[0].work.com.effectProcIndex[l]].defData[j], skillData.id);
										if (count > 0)
										{
											skillBase.SetCount(count, null, true);
										}
										string id = skillBase.id;
										if (!(id == "B0301") && !(id == "B0302"))
										{
											if (!(id == "B0601") && !(id == "B0602"))
											{
												if (id == "B1201")
												{
													DivisionData atk2 = atk;
													// asPcSkill is true when the target party has no
													// EnemyPartyData.
													bool asPcSkill = (pdlst[j].EnemyPartyData == null);
													ProcSkillSC022(atk2, asPcSkill, atk.units[0].work.com.effectProcIndex[l], j, skillBase.power, recastList);
												}
											}
											else
											{
												ProcSkillB0601B0602(skillBase, pdlst[j].skills.skills, pdlst[j].work);
											}
										}
										else
										{
											ProcSkillB0301B0302(skillBase, pdlst[j].skills.skills, pdlst[j].work);
										}
									}
								}
							}
							break;
						}
						B1204DefAdd(atk.work.com.pdatk, atk, deflst, atk.units[0].work.com.effectProcIndex[l], skillData);
						for (int num8 = 0; num8 < deflst.Count; num8++)
						{
							if (deflst[num8].index <= DataSetDef.NONINDEX || (deflst[num8].DEATH && !Check_D0202(asd)))
							{
								continue;
							}
							// Unlike the party path, each division gets an object built from just
							// its first unit and that unit's skills.
							skillBase = atk.units[0].work.com.BTLSetEffect(asd, atk.units[0].work.com.effectProcIndex[l], atk.units[0], atk, new List<UnitData> { deflst[num8].units[0] }, new List<DivisionData> { deflst[num8] }, null, deflst[num8].units[0].skills, ini.asdLevel);
							if (skillBase == null)
							{
								continue;
							}
							SetSkillBaseCount(skillBase, skillData.accuracy);
							if (skillBase.id != "B0205")
							{
								skillBase.execCalac();
								// A B1205 object is executed and then rebuilt; the rebuilt object
								// is not executed, but its id decides the follow-up below.
								if (skillBase.id == "B1205")
								{
									skillBase = atk.units[0].work.com.BTLSetEffect(asd, atk.units[0].work.com.effectProcIndex[l], atk.units[0], atk, new List<UnitData> { deflst[num8].units[0] }, new List<DivisionData> { deflst[num8] }, null, deflst[num8].units[0].skills, ini.asdLevel);
								}
							}
							AddExecId(atk.units[0].work.com.defDataList[atk.units[0].work.com.effectProcIndex[l]].defData[num8], skillData.id);
							text2 = skillBase.id;
							if (text2 == "B0301" || text2 == "B0302")
							{
								ProcSkillB0301B0302(skillBase, deflst[num8].units[0].skills.skills, deflst[num8].units[0].work);
							}
							else if (text2 == "B0601" || text2 == "B0602")
							{
								ProcSkillB0601B0602(skillBase, deflst[num8].units[0].skills.skills, deflst[num8].units[0].work);
							}
							else if (text2 == "B1202")
							{
								// B1202 also adds C0702 to the target division with the slot's
								// power and accuracy.
								FunctionDataSet.Instance.battleCalcF.AddC0702(null, deflst[num8], skillData.power, skillData.accuracy);
							}
						}
						break;
					case "C":
						if (pdlst != null && pdlst.Count > 0)
						{
							// For the listed status ids, if any live, valid target division wins
							// the GetF1004 roll (its value exceeds Rand1000), the whole
							// party-target effect is skipped.
							bool flag2 = false;
							text2 = skillData.id;
							switch (text2)
							{
							case "C0201":
							case "C0202":
							case "C0203":
							case "C0204":
							case "C0205":
							case "C0206":
							case "C0207":
							case "C0208":
							case "C0301":
							case "C0302":
							case "C0401":
							case "C0402":
								for (int num7 = 0; num7 < deflst.Count; num7++)
								{
									if (deflst[num7].index > DataSetDef.NONINDEX && !deflst[num7].DEATH && _funcDS.skillsControlF.GetF1004(ini.atk.units[0].work.com.pddef, deflst[num7]) > DataSetDef.Rand1000())
									{
										flag2 = true;
									}
									if (flag2)
									{
										break;
									}
								}
								break;
							}
							if (flag2)
							{
								break;
							}
							for (int num6 = 0; num6 < pdlst.Count; num6++)
							{
								// When flgA0000 is set and the skill's class type is above 1000,
								// only parties found in parA0000 with the same side (both enemy or
								// both not) and the same index are affected.
								if (!atk.work.com.flgA0000 || (int)_user.skillList.getClassFindId(skillData.id).type <= 1000 || atk.work.com.parA0000.Find((PartyData a) => ((a.EnemyPartyData != null && pdlst[num6].EnemyPartyData != null) || (a.EnemyPartyData == null && pdlst[num6].EnemyPartyData == null)) && a.index == pdlst[num6].index) != null)
								{
									if (pdlst[num6] != null)
									{
										skillBase = atk.units[0].work.com.BTLSetEffect(asd, atk.units[0].work.com.effectProcIndex[l], atk.units[0], atk, null, null, new List<PartyData> { pdlst[num6] }, pdlst[num6].skills, ini.asdLevel);
										if (skillBase != null)
										{
											SetSkillBaseCount(skillBase, skillData.accuracy);
											skillBase.execCalac();
											AddExecId(atk.units[0].work.com.defDataList[atk.units[0].work.com.effectProcIndex[l]].defData[num6], skillData.id);
										}
									}
								}
							}
							break;
						}
						CDebug.Logx(CDEnum.DATASET, "Cスキル  skill = " + skillData.id + "  atk = " + atk.units[0].unique);
						// flag3 never resets, so once a division resists, it and every later
						// division in deflst are skipped, while earlier ones have already been
						// affected.
						bool flag3 = false;
						for (int num5 = 0; num5 < deflst.Count; num5++)
						{
							text2 = skillData.id;
							switch (text2)
							{
							case "C0201":
							case "C0202":
							case "C0203":
							case "C0204":
							case "C0205":
							case "C0206":
							case "C0207":
							case "C0208":
							case "C0301":
							case "C0302":
							case "C0401":
							case "C0402":
								if (deflst[num5].index > DataSetDef.NONINDEX && !deflst[num5].DEATH && _funcDS.skillsControlF.GetF1004(ini.atk.units[0].work.com.pddef, deflst[num5]) > DataSetDef.Rand1000())
								{
									flag3 = true;
								}
								break;
							}
							// A target needs a valid index, must be alive or allowed by
							// Check_D0202, must match divA0000 on dominion and index under the
							// A0000 rule, and must pass CheckAntiRegistry for this slot and
							// position.
							if (!flag3 && deflst[num5].index > DataSetDef.NONINDEX && (!deflst[num5].DEATH || Check_D0202(asd)) && (!atk.work.com.flgA0000 || (int)_user.skillList.getClassFindId(skillData.id).type <= 1000 || atk.work.com.divA0000.Find((DivisionData a) => a.dominion == deflst[num5].dominion && a.index == deflst[num5].index) != null) && FunctionDataSet.Instance.battleCalcF.CheckAntiRegistry(ini, atk.units[0].work.com.effectProcIndex[l], num5))
							{
								text2 = skillData.id;
								// C0702 is applied through AddC0702 and C0118 through a switch
								// value; neither builds a skill object.
								if (!(text2 == "C0118"))
								{
									if (text2 == "C0702")
									{
										FunctionDataSet.Instance.battleCalcF.AddC0702(null, deflst[num5], skillData.power, skillData.accuracy);
										AddExecId(atk.units[0].work.com.defDataList[atk.units[0].work.com.effectProcIndex[l]].defData[num5], skillData.id);
									}
									else
									{
										CDebug.Logx(CDEnum.DATASET, "deflst[" + num5.ToString() + "] = " + deflst[num5].unique);
										skillBase = atk.units[0].work.com.BTLSetEffect(asd, atk.units[0].work.com.effectProcIndex[l], atk.units[0], atk, new List<UnitData> { deflst[num5].units[0] }, new List<DivisionData> { deflst[num5] }, null, deflst[num5].units[0].skills, ini.asdLevel);
										if (skillBase != null)
										{
											SetSkillBaseCount(skillBase, skillData.accuracy);
											// C0101, C0102 and C0103 objects are built and counted
											// but not executed here.
											if (skillBase.id != "C0101" && skillBase.id != "C0102" && skillBase.id != "C0103")
											{
												skillBase.execCalac();
											}
											AddExecId(atk.units[0].work.com.defDataList[atk.units[0].work.com.effectProcIndex[l]].defData[num5], skillData.id);
											CDebug.Logx(CDEnum.DATASET, "sb = " + skillBase.id + "    execActive = " + skillBase.execActive + "    power = " + skillBase.power + "    value = " + skillBase.value);
										}
									}
								}
								else if (!CheckSE011012(atk, deflst[num5], skillData.GetPower(asd.level)[0]))
								{
									// C0118 sets the target unit's switch to 2 unless
									// CheckSE011012 blocks it for the slot's first power value at
									// this level.
									deflst[num5].units[0].work.switchC0117C0118 = 2;
									AddExecId(atk.units[0].work.com.defDataList[atk.units[0].work.com.effectProcIndex[l]].defData[num5], skillData.id);
								}
							}
						}
						break;
					case "F":
						if (pdlst == null || pdlst.Count <= 0)
						{
							// The "F" division path neither checks entries nor calls
							// SetSkillBaseCount; only the party path applies the count.
							for (j = 0; j < deflst.Count; j++)
							{
								skillBase = atk.units[0].work.com.BTLSetEffect(asd, atk.units[0].work.com.effectProcIndex[l], atk.units[0], atk, new List<UnitData> { deflst[j].units[0] }, new List<DivisionData> { deflst[j] }, null, deflst[j].units[0].skills, ini.asdLevel);
								if (skillBase != null)
								{
									skillBase.execCalac();
									AddExecId(atk.units[0].work.com.defDataList[atk.units[0].work.com.effectProcIndex[l]].defData[j], skillData.id);
								}
							}
						}
						else
						{
							for (j = 0; j < pdlst.Count; j++)
							{
								if (pdlst[j] != null)
								{
									skillBase = atk.units[0].work.com.BTLSetEffect(asd, atk.units[0].work.com.effectProcIndex[l], atk.units[0], atk, null, null, new List<PartyData> { pdlst[j] }, pdlst[j].skills, ini.asdLevel);
									if (skillBase != null)
									{
										SetSkillBaseCount(skillBase, skillData.accuracy);
										skillBase.execCalac();
										AddExecId(atk.units[0].work.com.defDataList[atk.units[0].work.com.effectProcIndex[l]].defData[j], skillData.id);
									}
								}
							}
						}
						break;
					case "E":
						if (pdlst != null && pdlst.Count > 0)
						{
							for (j = 0; j < pdlst.Count; j++)
							{
								if (pdlst[j] != null)
								{
									skillBase = atk.units[0].work.com.BTLSetEffect(asd, atk.units[0].work.com.effectProcIndex[l], atk.units[0], atk, null, null, new List<PartyData> { pdlst[j] }, pdlst[j].skills, ini.asdLevel);
									if (skillBase != null)
									{
										SetSkillBaseCount(skillBase, skillData.accuracy);
										skillBase.execCalac();
										AddExecId(atk.units[0].work.com.defDataList[atk.units[0].work.com.effectProcIndex[l]].defData[j], skillData.id);
									}
								}
							}
						}
						else
						{
							// Same split as "F": division targets run without SetSkillBaseCount,
							// party targets with it.
							for (int k = 0; k < deflst.Count; k++)
							{
								skillBase = atk.units[0].work.com.BTLSetEffect(asd, atk.units[0].work.com.effectProcIndex[l], atk.units[0], atk, new List<UnitData> { deflst[k].units[0] }, new List<DivisionData> { deflst[k] }, null, deflst[k].units[0].skills, ini.asdLevel);
								if (skillBase != null)
								{
									skillBase.execCalac();
									AddExecId(atk.units[0].work.com.defDataList[atk.units[0].work.com.effectProcIndex[l]].defData[k], skillData.id);
								}
							}
						}
						break;
					}
					// The slot is marked processed after any branch, even when no skill object was
					// built.
					atk.units[0].work.com.effectProc[atk.units[0].work.com.effectProcIndex[l]] = 1;
					if (flag)
					{
						break;
					}
				}
			}
			// The run list is created lazily, just before the entry that records the skill
			// together with the GetF1101 value.
			if (CoreSystem.CoreExtensions.IsNull(runActiveSkill))
			{
				InitRunActiveSkill();
			}
			runActiveSkill.Add(new RunActiveSkill(asd, atk, 0, 0, _funcDS.skillsControlF.GetF1101(atk.work.com.pdatk, atk)));
			CheckSubUseCountYobouMuteki(atk, asd);
			atk.work.com.addGauge = _funcDS.partyDataF.CalcAddGauge(atk.work.com.pdatk, atk, asd, atk.units[0].work.com.hits, atk.units[0].work.com.hitMembers);
			// array[0] is the attacker's gain and array[1] the defender's; addGauge[0] and
			// addGauge[2] seed them, and addGauge[1] is routed below.
			List<int> array = DataSetDef.SetInitialize(2, 0);
			array[0] = atk.work.com.addGauge[0];
			array[1] = atk.work.com.addGauge[2];
			// For skill types 1 and 2, addGauge[1] goes to the defender unless the first defData
			// is a friendly attack; e.g. addGauge {10,5,3} with no friendly attack gives {10,8}.
			if (asd.datas.type == 1 || asd.datas.type == 2)
			{
				if (atk.work.com.defDataList != null && atk.work.com.defDataList.Count > 0 && atk.work.com.defDataList[0].defData != null && atk.work.com.defDataList[0].defData.Count > 0 && !atk.work.com.defDataList[0].defData[0].friendlyAttack)
				{
					array[1] += atk.work.com.addGauge[1];
				}
				else
				{
					array[0] += atk.work.com.addGauge[1];
				}
			}
			else if (atk.work.com.defDataList != null && atk.work.com.defDataList.Count > 0 && atk.work.com.defDataList[0].defData != null && atk.work.com.defDataList[0].defData.Count > 0 && atk.work.com.defDataList[0].defData[0].friendlyAttack)
			{
				// For other types, a friendly attack gives addGauge[1] to the attacker and cancels
				// the defender's gain, e.g. {10,5,3} gives {15,0}.
				array[0] += atk.work.com.addGauge[1];
				array[1] = 0;
			}
			// Each side's raw gain is converted through its own party's CalcGauge.
			atk.work.com.atkGaugeScale = atk.work.com.pdatk.CalcGauge(array[0]);
			atk.work.com.defGaugeScale = atk.work.com.pddef.CalcGauge(array[1]);
			CheckRefreshStatus(ini);
			DebugCountList(_user.partys.player);
			return true;
		}
	}
}
