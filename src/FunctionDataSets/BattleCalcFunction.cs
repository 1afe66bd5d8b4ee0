/*
 * Works out the damage, recovery and cleanup that battle skills cause before an exchange, when a
 * division dies and at turn end. Pre-battle and on-death skill lists are gathered from the
 * attacking party and from each living battle division, filtered by check flags, then run against
 * every living defender. Damage and recovery are added into the leader unit's work buffers
 * (preDamage, postDamage1, postDamage2, postRecovery2) rather than taken off HP here. Each damage
 * path overwrites the acting unit's work.com with a fresh BTLCommand. GetBattleMember picks the
 * divisions used by almost every method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataSet;
using FunctionDataSets;
using SkillConfig;
using UnityEngine;

namespace FunctionDataSets
{
	public partial class BattleCalcFunction : FunctionDataSetBase
	{
		/// <summary>
		/// Returns the ids of skills that passed the flag filter and are not in idlist_PostSkill_1.
		/// A non-null pd sends post damage to every living battle member of pd; a null pd sends it
		/// to dd only. chkFlg needs at least six entries whenever a skill from idlist_PostSkill_1
		/// or idlist_PostSkill_2 is present. sbl must not be null: the logging allows null but the
		/// loop reads sbl.Count.
		/// </summary>
		private List<string> ExecCalcBattlePostSkillProc(PartyData pd, DivisionData dd, List<SkillBase> sbl, List<bool> chkFlg, DivisionData ddatk = null)
		{
			// Logs ids with their position, e.g. "[0]AC050, [1]B0701"; a null id still takes a
			// slot but becomes an empty entry.
			CDebug.Logx(CDEnum.DATASET, "ターン終了時スキルのexecCalac　　　　ExecCalcBattlePostSkillProc(pd = " + ((pd != null) ? pd.unique : "null") + ", dd = " + ((dd != null) ? dd.unique : "null") + ", sbl = " + (((sbl != null) && (sbl.Count > 0)) ? string.Join(", ", (from value in sbl
				select (value != null) ? value.id : null).Select(delegate(string value, int index)
			{
				string result;
				if (value == null)
				{
					result = string.Empty;
				}
				else
				{
					string arg = value;
					result = string.Format("[{0}]{1}", index, arg);
				}
				return result;
			}).ToArray()) : "null") + ", ddatk = " + ((ddatk != null) ? ddatk.unique : "null") + ",");
			// bool.ToString never returns null, so every flag is logged with its index.
			CDebug.Logx(CDEnum.DATASET, "chkFlg = " + (((chkFlg != null) && (chkFlg.Count > 0)) ? string.Join(", ", (from value in chkFlg
				select value.ToString()).Select(delegate(string value, int index)
			{
				string result;
				if (value == null)
				{
					result = string.Empty;
				}
				else
				{
					string arg = value.ToString();
					result = string.Format("[{0}]{1}", index, arg);
				}
				return result;
			}).ToArray()) : "null"));
			// A skill whose id starts with one of these prefixes is recorded in the result but not
			// executed, except AC050.
			List<string> list = new List<string>
			{
				"AC",
				"AD",
				"AG"
			};
			List<string> result2 = new List<string>();
			List<string> list2 = new List<string>();
			list2.AddRange(_funcDS.skillsControlF.idlist_PostSkill_1);
			list2.AddRange(_funcDS.skillsControlF.idlist_PostSkill_3);
			List<string> list3 = new List<string>();
			list3.AddRange(_funcDS.skillsControlF.idlist_PostSkill_2);
			// Called once, before any skill in sbl is processed.
			ClearTurnEndSkill(pd, dd);
			for (int i = 0; i < sbl.Count; i++)
			{
				bool flag = true;
				// idlist_PostSkill_2 skills are blocked by chkFlg[3], idlist_PostSkill_1 skills by
				// any of flags 0, 1, 2, 4 or 5, and all others always pass. The idlist_PostSkill_2
				// test comes first and wins for an id in both lists. With flags [F,F,T,F,F,F], a
				// PostSkill_1 skill is skipped and a PostSkill_2 skill runs.
				if (list3.Contains(sbl[i].id))
				{
					flag = !chkFlg[3];
				}
				else if (_funcDS.skillsControlF.idlist_PostSkill_1.Contains(sbl[i].id))
				{
					flag = (!chkFlg[0] && !chkFlg[1] && !chkFlg[2] && !chkFlg[4] && !chkFlg[5]);
				}
				if (flag)
				{
					// Substring(0, 2) needs ids of at least two characters. The id is added to the
					// result whether or not execCalac ran.
					if (!_funcDS.skillsControlF.idlist_PostSkill_1.Contains(sbl[i].id))
					{
						string value = sbl[i].id.Substring(0, 2);
						if (!list.Contains(value) || sbl[i].id == "AC050")
						{
							sbl[i].execCalac();
						}
						result2.Add(sbl[i].id);
					}
					else
					{
						// idlist_PostSkill_1 skills do not appear in the result. A dead dd passed
						// with a null pd is skipped inside SkillProcPostDamage.
						List<DivisionData> list4 = new List<DivisionData>();
						if (pd != null)
						{
							list4.AddRange(GetBattleMember(pd, CheckDeath: true));
						}
						else
						{
							list4.Add(dd);
						}
						for (int j = 0; j < list4.Count; j++)
						{
							SkillProcPostDamage(pd, list4[j], sbl[i], ExtraConstants.SKILL_POST_DAMAGE, ddatk);
						}
					}
				}
			}
			return result2;
		}

		/// <summary>
		/// Adds turn-end recovery and damage for dd into dd.units[0].work. postRecovery2[0] is fed
		/// from HP values and postRecovery2[1] from MP values. Ids not matched are ignored, and a
		/// repeated id adds its amount again.
		/// </summary>
		private void ExecCalcBattlePostProc(PartyData pd, DivisionData dd, List<string> idlst)
		{
			int num = 0;
			// Holds the leader, the crest units and, if present, the unit in the equip slot; only
			// B0701 and B0702 sum over it.
			List<UnitData> list = new List<UnitData>();
			list.Add(dd.units[0]);
			list.AddRange(_funcDS.divisionDataF.GetCrest(dd));
			if (dd.units[DataSetDef.MAX_DIVISIONDATACONTROL_EQUIP] != null)
			{
				list.Add(dd.units[DataSetDef.MAX_DIVISIONDATACONTROL_EQUIP]);
			}
			for (int i = 0; i < idlst.Count; i++)
			{
				CDebug.Logx(CDEnum.DATASET, "idlst[" + i + "] = " + idlst[i]);
				int num2 = 0;
				switch (idlst[i])
				{
				case "B0701":
				{
					// Example: party CalcB0701[0] = 10, leader 5 and one crest 3 gives
					// postRecovery2[0] += 18.
					dd.units[0].work.postRecovery2[0] += pd.work.CalcB0701[0] + list.Sum((UnitData a) => a.work.CalcB0701[0]);
					CDebug.Logx(CDEnum.DATASET, "B0701（ＨＰ充填） dd.units[0] = " + dd.units[0].unitDatas.name + "    postRecovery2[0] = " + dd.units[0].work.postRecovery2[0] + "    CalcB0701[0] = " + dd.units[0].work.CalcB0701[0]);
					break;
				}
				case "B0702":
				{
					dd.units[0].work.postRecovery2[1] += pd.work.CalcB0702[0] + list.Sum((UnitData a) => a.work.CalcB0702[0]);
					CDebug.Logx(CDEnum.DATASET, "B0702（ＭＰ充填） dd.units[0] = " + dd.units[0].unitDatas.name + "    postRecovery2[1] = " + dd.units[0].work.postRecovery2[1] + "    CalcB0702[0] = " + dd.units[0].work.CalcB0702[0]);
					break;
				}
				case "C0101":
				{
					// The three C01xx ids each add GetTurnEndDamage, given current and max HP,
					// into postDamage2[0].
					num = _funcDS.skillsControlF.GetTurnEndDamage(pd, dd, "C0101", dd.hp.now, dd.hp.max);
					dd.units[0].work.postDamage2[0] += num;
					break;
				}
				case "C0102":
				{
					num = _funcDS.skillsControlF.GetTurnEndDamage(pd, dd, "C0102", dd.hp.now, dd.hp.max);
					dd.units[0].work.postDamage2[0] += num;
					break;
				}
				case "C0103":
				{
					num = _funcDS.skillsControlF.GetTurnEndDamage(pd, dd, "C0103", dd.hp.now, dd.hp.max);
					dd.units[0].work.postDamage2[0] += num;
					break;
				}
				case "F0801":
				{
					num2 = _funcDS.skillsControlF.GetF0801(pd, dd);
					// The rate is per thousand and only a positive value adds anything.
					if (num2 > 0)
					{
						// Max HP 2000 at rate 50 gives 2000 * 50 / 1000 = 100; multiplying first
						// keeps integer division from dropping the rate.
						dd.units[0].work.postRecovery2[0] += dd.hp.max * num2 / 1000;
					}
					CDebug.Logx(CDEnum.DATASET, "F0801（ＨＰ自動回復） dd.units[0] = " + dd.units[0].unitDatas.name + "    postRecovery2[0] = " + dd.units[0].work.postRecovery2[0] + "    wkval = " + num2);
					break;
				}
				case "F0802":
				{
					num2 = _funcDS.skillsControlF.GetF0802(pd, dd);
					if (num2 > 0)
					{
						// Max MP 300 at rate 25 gives 7500 / 1000 = 7, since integer division
						// truncates.
						dd.units[0].work.postRecovery2[1] += dd.mp.max * num2 / 1000;
					}
					CDebug.Logx(CDEnum.DATASET, "F0802（ＭＰ自動回復） dd.units[0] = " + dd.units[0].unitDatas.name + "    postRecovery2[1] = " + dd.units[0].work.postRecovery2[1] + "    wkval = " + num2);
					break;
				}
				}
			}
		}

		/// <summary>
		/// A unit of type STR_UNITDATASET_TYPE[2] maps to the player party and to the division of
		/// player[0] if its release is 1, else of player[1]. Any other unit maps to its own
		/// division, and to the player party for dominion 0 or to enemy[partyIndex] otherwise.
		/// </summary>
		private void GetPartyDivision(UnitData ud, out PartyData pd, out DivisionData dd)
		{
			if (ud.unitDatas.type == DataSetDef.STR_UNITDATASET_TYPE[2])
			{
				pd = _user.partys.player;
				dd = ((_user.unitData.player[0].release == 1) ? _user.unitData.player[0].DIVISION : _user.unitData.player[1].DIVISION);
			}
			else
			{
				pd = ((ud.DIVISION.dominion == 0) ? _user.partys.player : _user.partys.enemy[ud.DIVISION.partyIndex]);
				dd = ud.DIVISION;
			}
		}

		/// <summary>
		/// Deals one post-damage hit to dd with the active skill sid and adds the first damage
		/// value to dd.units[0].work.postDamage1[0]; a dead dd gets nothing.
		/// _user.activeSkill.skills must hold an entry for sid, or the Find result is null and
		/// reading its datas throws.
		/// </summary>
		private void SkillProcPostDamage(PartyData pd, DivisionData dd, SkillBase sb, string sid, DivisionData ddatk = null)
		{
			CDebug.Logx(CDEnum.DATASET, "SkillProcPostDamage()    pd = " + ((pd != null) ? pd.ToString() : null) + "    dd = " + dd.unique + "    sb = " + sb.id + "(" + sb.name + ")    sid = " + sid);
			if (!dd.DEATH)
			{
				// The attacking unit is ddatk's leader when ddatk is given, otherwise the unit
				// sb.CheckFrom() reports; its party and division supply the attack parameters.
				UnitData unitData = ((ddatk == null) ? sb.CheckFrom() : ddatk.units[0]);
				PartyData pd2;
				DivisionData dd2;
				if (ddatk != null)
				{
					GetPartyDivision(ddatk.units[0], out pd2, out dd2);
				}
				else
				{
					GetPartyDivision(unitData, out pd2, out dd2);
				}
				CDebug.Logx(CDEnum.DATASET, "追討打スキル提供者（スキル提供者のパラメータで攻撃）    " + dd2.unique);
				CDebug.Logx(CDEnum.DATASET, "追討打スキルpower = " + sb.power);
				ActiveSkillData activeSkillData = _user.activeSkill.skills.Find((ActiveSkillData a) => a.datas.id == sid);
				activeSkillData.datas.effect.Find((SkillData a) => a.id == "A0000");
				unitData.work.com = new BattleSkillWork.BTLCommand(dd2, null, dd, activeSkillData, 1);
				List<DivisionData> list = new List<DivisionData>();
				list.Add(dd);
				// Sets dd as the only target, so defDataList[0].defData[0] refers to it.
				unitData.work.com.SetDefData(0, list);
				CheckResistAtrribute(unitData.work.com, 0, 0);
				// The hit is forced, so only the CheckMuteki1 result below can stop the damage.
				unitData.work.com.defDataList[0].defData[0].hit = true;
				SkillBase infoSkillBase;
				// When CheckMuteki1 reports a blocking skill, no damage is added and one use is
				// charged to that skill through SubUseCount.
				if (!_funcDS.skillsControlF.CheckMuteki1(null, unitData.work.com.defDataList[0].defData[0].def, out infoSkillBase))
				{
					CalcDamageAtk(unitData.work.com, 0, 0);
					CalcDamageDef(unitData.work.com, 0, 0);
					// Same CalcDamageAtk, CalcDamageDef, CalcDamage order as in the other damage
					// paths of this class, using sb.power as the power.
					dd.units[0].work.postDamage1[0] += CalcDamage(unitData.work.com, 0, 0, false, sb.power, 0, true)[0];
				}
				else
				{
					_funcDS.skillsControlF.SubUseCount(infoSkillBase, unitData.work.com.defDataList[0].defData[0].def, 1);
				}
				CDebug.Logx(CDEnum.DATASET, "SkillProcPostDamage()    追討打ダメージ");
				CDebug.Logx(CDEnum.DATASET, dd.unique + "    postDamage1" + string.Join(", postDamage1", (from value in dd.units[0].work.postDamage1
					select value.ToString()).Select(delegate(string value, int index)
				{
					string result;
					if (value == null)
					{
						result = string.Empty;
					}
					else
					{
						string arg2 = value.ToString();
						result = string.Format("[{0}]{1}", index, arg2);
					}
					return result;
				}).ToArray()));
			}
		}

		/// <summary>
		/// Hits each living division in dd with the active skill sid from atkdd's leader, or from
		/// sb.CheckFrom() when atkdd is null. The first damage value is added to each target
		/// leader's preDamage[0]. Nothing happens if sid has no active skill. Otherwise dd must not
		/// be empty, since dd[0] is the main target.
		/// </summary>
		private void SkillProcPreDamage(List<DivisionData> dd, SkillBase sb, string sid, DivisionData atkdd)
		{
			CDebug.Logx(CDEnum.DATASET, "SkillProcPreDamage()");
			UnitData unitData = ((atkdd != null) ? atkdd.units[0] : sb.CheckFrom());
			ActiveSkillData activeSkillData = _user.activeSkill.skills.Find((ActiveSkillData a) => a.datas.id == sid);
			if (activeSkillData != null)
			{
				unitData.work.com = new BattleSkillWork.BTLCommand(unitData.DIVISION, null, dd[0], activeSkillData, 1);
				unitData.work.com.SetDefData(0, dd);
				for (int i = 0; i < dd.Count; i++)
				{
					// Dead targets are skipped and keep hit unset.
					if (!unitData.work.com.defDataList[0].defData[i].def.DEATH)
					{
						unitData.work.com.defDataList[0].defData[i].hit = true;
						SkillBase infoSkillBase = null;
						// Category 0 skills are checked with CheckMuteki1, others with
						// CheckMuteki2. If the matching check blocks, the else branch charges one
						// use to the blocking skill it reported.
						if (activeSkillData.datas.category == 0 && !_funcDS.skillsControlF.CheckMuteki1(null, unitData.work.com.defDataList[0].defData[i].def, out infoSkillBase))
						{
							CalcDamageAtk(unitData.work.com, 0, i);
							CalcDamageDef(unitData.work.com, 0, i);
							unitData.work.com.defDataList[0].defData[i].def.units[0].work.preDamage[0] += CalcDamage(unitData.work.com, 0, i, false, sb.power, 0, true)[0];
						}
						else if (activeSkillData.datas.category != 0 && !_funcDS.skillsControlF.CheckMuteki2(null, unitData.work.com.defDataList[0].defData[i].def, out infoSkillBase))
						{
							CalcDamageAtk(unitData.work.com, 0, i);
							CalcDamageDef(unitData.work.com, 0, i);
							unitData.work.com.defDataList[0].defData[i].def.units[0].work.preDamage[0] += CalcDamage(unitData.work.com, 0, i, false, sb.power, 0, true)[0];
						}
						else
						{
							_funcDS.skillsControlF.SubUseCount(infoSkillBase, unitData.work.com.defDataList[0].defData[i].def, 1);
						}
					}
				}
			}
		}

		/// <summary>
		/// When dd dies, strikes back at atkdd with the strongest on-death skill of dd's units.
		/// Every pass of the loop ends in continue or break, so only the first unit in slot order
		/// that has such a skill fires. Damage goes into the command's damageSuicide[0], not into
		/// HP. Nothing happens when atkdd's current command has flgSB002 set.
		/// </summary>
		private void SkillProcSuicideDamage(DivisionData dd, DivisionData atkdd)
		{
			if (atkdd.units[0].work.com.flgSB002)
			{
				return;
			}
			int num = 0;
			for (int i = 0; i < DataSetDef.DIVISIONDATASET_UNITS; i++)
			{
				if (dd.units[i] == null || dd.units[i].index <= DataSetDef.NONINDEX)
				{
					continue;
				}
				List<SkillBase> suicideSkill = _funcDS.skillsControlF.GetSuicideSkill(dd.units[i].skills.skills);
				// No skill gives null, one gives it, several give the highest power.
				// OrderByDescending is stable, so for powers [30, 80, 80] the first 80 wins.
				SkillBase skillBase = ((suicideSkill.Count == 0) ? null : ((suicideSkill.Count != 1) ? suicideSkill.OrderByDescending((SkillBase a) => a.power).FirstOrDefault() : suicideSkill[0]));
				if (skillBase == null)
				{
					continue;
				}
				// The retaliation is always dealt from dd's leader unit.
				UnitData unitData = ((dd != null) ? dd.units[0] : skillBase.CheckFrom());
				// A leader without a command ends the loop, so no retaliation happens.
				if (unitData.work.com == null)
				{
					unitData.work.com = null;
					break;
				}
				// The leader's last target is saved here because the next command replaces
				// work.com.
				DivisionData def = unitData.work.com.def;
				// Uses SKILL_SUICIDE_DAMAGE, falls back to SKILL_COUNTER_DAMAGE, and stops if
				// neither exists.
				ActiveSkillData activeSkillData = _user.activeSkill.GetActiveSkill(ExtraConstants.SKILL_SUICIDE_DAMAGE) ?? _user.activeSkill.GetActiveSkill(ExtraConstants.SKILL_COUNTER_DAMAGE);
				if (activeSkillData == null)
				{
					break;
				}
				unitData.work.com = new BattleSkillWork.BTLCommand(unitData.DIVISION, null, atkdd, activeSkillData, 1);
				DivisionData divisionData = atkdd;
				// A dead attacker is replaced. A foe is replaced by the main target of its own
				// party, found from its legion. An ally attacker switches to the leader's saved
				// target instead, or that target's party main target if it is dead too.
				if (atkdd.DEATH)
				{
					if (dd.dominion != atkdd.dominion)
					{
						int mainTargetDivisionEnemy;
						if (atkdd.PLAYER)
						{
							mainTargetDivisionEnemy = GetMainTargetDivisionEnemy("", atkdd.legion, _user.partys.player);
							if (mainTargetDivisionEnemy > DataSetDef.NONINDEX)
							{
								divisionData = _user.partys.player.division[mainTargetDivisionEnemy];
							}
							else
							{
								divisionData = null;
							}
						}
						else
						{
							mainTargetDivisionEnemy = GetMainTargetDivision(atkdd.legion, _user.partys.enemy[atkdd.partyIndex]);
							if (mainTargetDivisionEnemy > DataSetDef.NONINDEX)
							{
								divisionData = _user.partys.enemy[atkdd.partyIndex].division[mainTargetDivisionEnemy];
							}
							else
							{
								divisionData = null;
							}
						}
					}
					else
					{
						// num = 1 marks the ally-attacker case in damageSuicideType; every other
						// case keeps 0.
						num = 1;
						divisionData = def;
						if (def.DEATH)
						{
							if (atkdd.PLAYER)
							{
								int mainTargetDivision = GetMainTargetDivision(def.legion, _user.partys.enemy[def.partyIndex]);
								if (mainTargetDivision > DataSetDef.NONINDEX)
								{
									divisionData = _user.partys.enemy[def.partyIndex].division[mainTargetDivision];
								}
								else
								{
									divisionData = null;
								}
							}
							else
							{
								int mainTargetDivisionEnemy = GetMainTargetDivisionEnemy("", def.legion, _user.partys.player);
								if (mainTargetDivisionEnemy > DataSetDef.NONINDEX)
								{
									divisionData = _user.partys.player.division[mainTargetDivisionEnemy];
								}
								else
								{
									divisionData = null;
								}
							}
						}
					}
				}
				if (divisionData == null)
				{
					break;
				}
				unitData.work.com.SetDefData(0, new List<DivisionData> { divisionData });
				// When dominions differ, a dead target stops the retaliation; for an ally attacker
				// a dead target is still processed.
				if (dd.dominion != atkdd.dominion && unitData.work.com.defDataList[0].defData[0].def.DEATH)
				{
					break;
				}
				unitData.work.com.defDataList[0].defData[0].hit = true;
				unitData.work.com.attackType = 2;
				unitData.work.com.defDataList[0].defData[0].damageSuicideType = num;
				SkillBase infoSkillBase = null;
				if (activeSkillData.datas.category == 0 && !_funcDS.skillsControlF.CheckMuteki1(null, unitData.work.com.defDataList[0].defData[0].def, out infoSkillBase))
				{
					CalcDamageAtk(unitData.work.com, 0, 0);
					CalcDamageDef(unitData.work.com, 0, 0);
					// The final CalcDamage argument is false here, unlike the true passed in the
					// pre and post damage paths.
					unitData.work.com.defDataList[0].defData[0].damageSuicide[0] += CalcDamage(unitData.work.com, 0, 0, false, skillBase.power, 0, false)[0];
				}
				else if (activeSkillData.datas.category != 0 && !_funcDS.skillsControlF.CheckMuteki2(null, unitData.work.com.defDataList[0].defData[0].def, out infoSkillBase))
				{
					CalcDamageAtk(unitData.work.com, 0, 0);
					CalcDamageDef(unitData.work.com, 0, 0);
					unitData.work.com.defDataList[0].defData[0].damageSuicide[0] += CalcDamage(unitData.work.com, 0, 0, false, skillBase.power, 0, false)[0];
				}
				else
				{
					// A blocked retaliation sets both flags on negateSkill[1] of the target entry
					// and charges one use to the blocking skill.
					unitData.work.com.defDataList[0].defData[0].negateSkill[1].flgEnable = true;
					unitData.work.com.defDataList[0].defData[0].negateSkill[1].CheckRun = true;
					_funcDS.skillsControlF.SubUseCount(infoSkillBase, unitData.work.com.defDataList[0].defData[0].def, 1);
				}
				break;
			}
		}

		/// <summary>
		/// Runs the attacking party's on-death skills with its first living battle division as
		/// attacker, then each living division's own on-death skills, gathered from the leader and
		/// the other valid units. Damage lands through ExecCalcBattlePreSkillProc. pdatk must have
		/// at least one living battle member, since battleMember[0] is read.
		/// </summary>
		public void ExecCalcBattleSuicideSkill(PartyData pdatk, PartyData pddef)
		{
			List<SkillBase> list = _funcDS.skillsControlF.GetSuicideSkill(pdatk.skills.skills);
			List<bool> prePostSkillCheck = _funcDS.skillsControlF.GetPrePostSkillCheck(pdatk.skills.skills);
			List<DivisionData> battleMember = GetBattleMember(pdatk, CheckDeath: true);
			List<string> collection = ExecCalcBattlePreSkillProc(pddef, list, prePostSkillCheck, battleMember[0]);
			for (int i = 0; i < battleMember.Count; i++)
			{
				list = _funcDS.skillsControlF.GetSuicideSkill(battleMember[i].units[0].skills.skills);
				List<bool> prePostSkillCheck2 = _funcDS.skillsControlF.GetPrePostSkillCheck(battleMember[i].units[0].skills.skills);
				// Starts at slot 1 because the leader's skills are already in the list.
				for (int j = 1; j < DataSetDef.DIVISIONDATASET_UNITS; j++)
				{
					if (battleMember[i].units[j] != null && battleMember[i].units[j].index != DataSetDef.NONINDEX)
					{
						list.AddRange(_funcDS.skillsControlF.GetSuicideSkill(battleMember[i].units[j].skills.skills));
					}
				}
				// The party's check flags and the leader's are merged through CalcBoolList before
				// filtering.
				List<string> list2 = ExecCalcBattlePreSkillProc(pddef, list, CalcBoolList(prePostSkillCheck, prePostSkillCheck2, CalcBoolListMode.論理和), battleMember[i]);
				List<string> list3 = DataSetDef.ListCopy<string>(collection);
				for (int k = 0; k < list2.Count; k++)
				{
					if (!collection.Contains(list2[k]))
					{
						list3.Add(list2[k]);
					}
				}
			}
		}

		/// <summary>
		/// Same flow as ExecCalcBattleSuicideSkill but with pre-battle skills; GetPreSkill for a
		/// division also receives that division.
		/// </summary>
		public void ExecCalcBattlePreSkill(PartyData pdatk, PartyData pddef)
		{
			List<SkillBase> list = _funcDS.skillsControlF.GetPreSkill(pdatk.skills.skills);
			List<bool> prePostSkillCheck = _funcDS.skillsControlF.GetPrePostSkillCheck(pdatk.skills.skills);
			List<DivisionData> battleMember = GetBattleMember(pdatk, CheckDeath: true);
			List<string> collection = ExecCalcBattlePreSkillProc(pddef, list, prePostSkillCheck, battleMember[0]);
			for (int i = 0; i < battleMember.Count; i++)
			{
				list = _funcDS.skillsControlF.GetPreSkill(battleMember[i].units[0].skills.skills, battleMember[i]);
				List<bool> prePostSkillCheck2 = _funcDS.skillsControlF.GetPrePostSkillCheck(battleMember[i].units[0].skills.skills);
				for (int j = 1; j < DataSetDef.DIVISIONDATASET_UNITS; j++)
				{
					if (battleMember[i].units[j] != null && battleMember[i].units[j].index != DataSetDef.NONINDEX)
					{
						list.AddRange(_funcDS.skillsControlF.GetPreSkill(battleMember[i].units[j].skills.skills, battleMember[i]));
					}
				}
				List<string> list2 = ExecCalcBattlePreSkillProc(pddef, list, CalcBoolList(prePostSkillCheck, prePostSkillCheck2, CalcBoolListMode.論理和), battleMember[i]);
				List<string> list3 = DataSetDef.ListCopy<string>(collection);
				for (int k = 0; k < list2.Count; k++)
				{
					if (!collection.Contains(list2[k]))
					{
						list3.Add(list2[k]);
					}
				}
			}
		}

		/// <summary>
		/// AB005 and SC020 are blocked by any of flags 0, 1, 2, 4 or 5; every other skill passes.
		/// Each passing skill hits every living battle member of pddef with SKILL_PRE_DAMAGE from
		/// atk.
		/// </summary>
		private List<string> ExecCalcBattlePreSkillProc(PartyData pddef, List<SkillBase> sbl, List<bool> chkFlg, DivisionData atk)
		{
			List<string> result = new List<string>();
			for (int i = 0; i < sbl.Count; i++)
			{
				bool flag = true;
				switch (sbl[i].id)
				{
				case "AB005":
				case "SC020":
					flag = (!chkFlg[0] && !chkFlg[1] && !chkFlg[2] && !chkFlg[4] && !chkFlg[5]);
					break;
				default:
					flag = true;
					break;
				}
				if (flag)
				{
					List<DivisionData> list = GetBattleMember(pddef, CheckDeath: true);
					SkillProcPreDamage(list, sbl[i], ExtraConstants.SKILL_PRE_DAMAGE, atk);
				}
			}
			return result;
		}

		/// <summary>
		/// Calls ClearFlgCountDec on every skill of every valid unit in every valid division of the
		/// party, dead divisions and divisions beyond the battle member limit included.
		/// </summary>
		private void CleaClearFlgCountDecrFlg(PartyData pd)
		{
			foreach (DivisionData division in pd.division)
			{
				if (division == null || division.index <= DataSetDef.NONINDEX)
				{
					continue;
				}
				DivisionData dd = division;
				foreach (UnitData unitData in dd.units)
				{
					if (unitData == null || unitData.index <= DataSetDef.NONINDEX)
					{
						continue;
					}
					List<SkillBase> skill = unitData.skills.skills.skill;
					foreach (SkillBase item in skill)
					{
						item.ClearFlgCountDec();
					}
				}
			}
		}

		/// <summary>
		/// Calls SetCountUseCountIndex on each skill of each valid unit in the living battle
		/// divisions, passing the unit's division.
		/// </summary>
		private void DebugCountList(PartyData pd)
		{
			List<DivisionData> battleMember = GetBattleMember(pd, CheckDeath: true);
			for (int i = 0; i < battleMember.Count; i++)
			{
				for (int j = 0; j < DataSetDef.DIVISIONDATASET_UNITS; j++)
				{
					if (battleMember[i].units[j] != null && battleMember[i].units[j].index > DataSetDef.NONINDEX)
					{
						for (int k = 0; k < battleMember[i].units[j].skills.skills.skill.Count; k++)
						{
							battleMember[i].units[j].skills.skills.skill[k].SetCountUseCountIndex(battleMember[i]);
						}
					}
				}
			}
		}

		/// <summary>
		/// Turn-end order: clear count flags, drop barriers whose skill is on its last count before
		/// counts fall, step the party skills, then for each living division check SE010, step each
		/// unit's skills and refresh its status.
		/// </summary>
		public void BattleSkillTurnEnd(PartyData pd)
		{
			CleaClearFlgCountDecrFlg(pd);
			CheckBarrierTurnEnd(pd);
			pd.skills.DecTurn(pd.work);
			List<DivisionData> battleMember = GetBattleMember(pd, CheckDeath: true);
			for (int i = 0; i < battleMember.Count; i++)
			{
				List<SkillBase> list = battleMember[i].units[0].skills.skills.skill.FindAll((SkillBase b) => b.id == "SE010");
				// Fires when any SE010 copy has count 1 or less; counts [3, 1] give Min 1 and
				// fire. Turn-end damage is then set to the division's full current HP.
				if (list != null && list.Count > 0 && ((list.Count == 1 && list[0].count <= 1) || list.Min((SkillBase a) => a.count) <= 1))
				{
					battleMember[i].units[0].work.postDamage2[0] = battleMember[i].hp.now;
					battleMember[i].units[0].work.flgB0106 = false;
					battleMember[i].units[0].work.switchC0117C0118 = 1;
				}
				// Runs over the whole party, before and after each division's skill countdown.
				DebugCountList(pd);
				for (int j = 0; j < DataSetDef.DIVISIONDATASET_UNITS; j++)
				{
					if (battleMember[i].units[j] != null && battleMember[i].units[j].index > DataSetDef.NONINDEX)
					{
						// Each unit's countdown also receives the division leader.
						battleMember[i].units[j].skills.DecTurn(battleMember[i].units[j].work, battleMember[i].units[0]);
					}
				}
				DebugCountList(pd);
				CalcStatusBattle(battleMember[i]);
			}
		}

		private void CalcStatusBattle(DivisionData dd)
		{
			_funcDS.calcStatusF.RefreshStatusBattle(dd);
		}

		/// <summary>
		/// Takes battle members without the death check, so dead divisions are cleared as well.
		/// </summary>
		public void ClearBattleSkillWorkS(PartyData pd)
		{
			List<DivisionData> battleMember = GetBattleMember(pd);
			for (int i = 0; i < battleMember.Count; i++)
			{
				ClearBattleSkillWorkS(battleMember[i]);
			}
		}

		/// <summary>
		/// Only the leader's work is cleared; a null or invalid division is ignored.
		/// </summary>
		public void ClearBattleSkillWorkS(DivisionData dd)
		{
			if (dd != null && dd.index > DataSetDef.NONINDEX)
			{
				dd.units[0].work.ClearSA();
				dd.units[0].work.ClearSB();
				dd.units[0].work.ClearSC();
				dd.units[0].work.ClearSE();
				dd.units[0].work.ClearSF();
				dd.units[0].work.ClearWorkFlg();
			}
		}

		/// <summary>
		/// Acts only on a valid, dead division. The retaliation runs first because it reads the
		/// leader's work.com, which ClearWorkAll then wipes. LDUnitDataSet must contain "c1000", or
		/// Find returns null and reading index throws.
		/// </summary>
		public void DeathUnitProc(DivisionData dd, DivisionData atkdd)
		{
			if (dd != null && dd.index > DataSetDef.NONINDEX && dd.DEATH)
			{
				if (atkdd != null)
				{
					SkillProcSuicideDamage(dd, atkdd);
				}
				if (dd.units[0].work.CalcB1205Befor[0] == LDUnitDataSet.Instance.Find((UnitDataSet a) => a.id == "c1000").index)
				{
					FunctionDataSet.Instance.unitDataF.EndExchangeUnitData(dd, true);
				}
				dd.units[0].work.ClearWorkAll();
				_funcDS.skillsControlF.ExecCalcBattleInitSkillCalc(dd.units[0].skills.skills, dd.units[0]);
				_funcDS.calcStatusF.CalcStatusBattle2(dd);
			}
		}

		/// <summary>
		/// Runs on the leader of every valid division, dead or beyond the battle member limit; a
		/// null or invalid party is ignored.
		/// </summary>
		public void ExecCalcPassiveSkillCalcAll(PartyData pd)
		{
			if (pd == null || pd.index <= DataSetDef.NONINDEX)
			{
				return;
			}
			for (int i = 0; i < pd.division.Count; i++)
			{
				if (pd.division[i] != null && pd.division[i].index > DataSetDef.NONINDEX)
				{
					_funcDS.skillsControlF.ExecCalcPassiveSkillCalc(pd.division[i].units[0].skills.skills, pd.division[i].units[0]);
				}
			}
		}

		/// <summary>
		/// Limits to PARTYDATA_BATTLEMEMBER divisions unless flgAll asks for all of them.
		/// </summary>
		public List<DivisionData> GetBattleMember(PartyData pd, bool CheckDeath = false, bool flgAll = false)
		{
			return GetBattleMember(pd, CheckDeath, flgAll ? pd.division.Count : DataSetDef.PARTYDATA_BATTLEMEMBER);
		}

		/// <summary>
		/// Returns divisions in slot order, skipping null, invalid and, with CheckDeath, dead ones.
		/// The count is clamped to the division count: asking for 5 of 3 slots checks 3. A null or
		/// invalid party gives an empty list, never null.
		/// </summary>
		public List<DivisionData> GetBattleMember(PartyData pd, bool CheckDeath, int memberCount)
		{
			List<DivisionData> list = new List<DivisionData>();
			if (pd != null && pd.index > DataSetDef.NONINDEX)
			{
				int num = (memberCount <= pd.division.Count) ? memberCount : pd.division.Count;
				for (int i = 0; i < num; i++)
				{
					if (pd.division[i] != null && pd.division[i].index > DataSetDef.NONINDEX && (!CheckDeath || !pd.division[i].DEATH))
					{
						list.Add(pd.division[i]);
					}
				}
			}
			return list;
		}

		/// <summary>
		/// A barrier of zero or less removes all of the division's barrier skills.
		/// </summary>
		public void CheckBarrier(DivisionData dd)
		{
			if (dd.hp.barrier <= 0)
			{
				_funcDS.skillsControlF.DelBarrierSkillAll(dd);
			}
		}

		private void CheckBarrierTurnEnd(PartyData pd)
		{
			List<DivisionData> battleMember = GetBattleMember(pd, CheckDeath: true);
			for (int i = 0; i < battleMember.Count; i++)
			{
				CheckBarrierTurnEnd(battleMember[i]);
			}
		}

		/// <summary>
		/// Zeroes the barrier HP when the barrier skill is on its last count; the skill itself is
		/// not removed here.
		/// </summary>
		private void CheckBarrierTurnEnd(DivisionData dd)
		{
			if (dd.hp.barrier > 0 && dd.barrierSB != null && dd.barrierSB.count <= 1)
			{
				dd.hp.barrier = 0;
			}
		}
	}
}
