/*
 * Battle helpers for the partial BattleCalcFunction class fall into two groups. The first picks
 * and re-picks targets using slot scans, lowest HP or MP percentages, weighted random draws over
 * slot weights, and a pass (CheckTargetChange) that can redirect the target using per-division
 * totals from GetValueB0301 and GetValueB0302. The roll checks for hit, critical, block and resist
 * each compare a Calc* rate with DataSetDef.Rand1000 and store the outcome on the command's
 * BTLDefData. Block and resist read the critical flag, so CheckCR must run before them. The second
 * group rolls drops and equipment quality from difficulty, floor level and guild ranks, and
 * Randam2Min biases most of those rolls toward low values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataSet;
using SkillConfig;
using UnityEngine;

namespace FunctionDataSets
{
	public partial class BattleCalcFunction : FunctionDataSetBase
	{
		/// <summary>
		/// Returns false only for the two listed skill ids and true for every other id, including
		/// null.
		/// </summary>
		private bool CheckDeathProc(string skillId)
		{
			List<string> list = new List<string>();
			list.Add("B1206");
			list.Add("D0202");
			return !list.Contains(skillId);
		}

		/// <summary>
		/// Scans slots 0 to cnt-1 of pd.division and collects the occupied ones in slot order.
		/// Indices listed in startLegion are excluded, not used as a starting point, and with
		/// checkDeath dead divisions are dropped too. An empty params array excludes nothing.
		/// </summary>
		private List<DivisionData> GetTargetDivision(PartyData pd, int cnt, bool checkDeath, params int[] startLegion)
		{
			List<DivisionData> list = new List<DivisionData>();
			for (int j = 0; j < cnt; j++)
			{
				if (Enumerable.Contains(startLegion, j) || pd.division[j] == null)
				{
					continue;
				}
				if (checkDeath)
				{
					if (pd.division[j].DEATH)
					{
						continue;
					}
					list.Add(pd.division[j]);
				}
				else
				{
					list.Add(pd.division[j]);
				}
			}
			return list;
		}

		public void SetAttackTarget(List<PartyData> pd, out List<DivisionData> tardiv, bool checkDeath = true)
		{
			// tardiv is always a fresh list and stays empty when pd is null. Parties are appended
			// in list order, each scanned over PARTYDATA_BATTLEMEMBER slots with no slot excluded.
			tardiv = new List<DivisionData>();
			if (pd != null)
			{
				for (int i = 0; i < pd.Count; i++)
				{
					tardiv.AddRange(GetTargetDivision(pd[i], DataSetDef.PARTYDATA_BATTLEMEMBER, checkDeath));
				}
			}
		}

		/// <summary>
		/// Picks the battle member with the smallest HP percentage, truncated to int before
		/// comparing, and returns its legion, or NONINDEX when GetBattleMember yields nobody. The
		/// strict less-than keeps the earliest member on ties: PER values 40.7 and then 40.2 both
		/// compare as 40, so the first wins.
		/// </summary>
		public int GetMinHPDivision(PartyData pd, bool checkDeath = true)
		{
			int result = DataSetDef.NONINDEX;
			int minPer = int.MaxValue;
			List<DivisionData> battleMember = GetBattleMember(pd, checkDeath, false);
			for (int i = 0; i < battleMember.Count; i++)
			{
				if ((int)battleMember[i].hp.PER < minPer)
				{
					minPer = (int)battleMember[i].hp.PER;
					result = battleMember[i].legion;
				}
			}
			return result;
		}

		/// <summary>
		/// Same scan as GetMinHPDivision but on MP percentage, and ties again go to the earliest
		/// member.
		/// </summary>
		public int GetMinMPDivision(int myLegion, PartyData pd, bool checkDeath = true)
		{
			int result = DataSetDef.NONINDEX;
			int minPer = int.MaxValue;
			List<DivisionData> battleMember = GetBattleMember(pd, checkDeath, false);
			for (int i = 0; i < battleMember.Count; i++)
			{
				if ((int)battleMember[i].mp.PER < minPer)
				{
					minPer = (int)battleMember[i].mp.PER;
					result = battleMember[i].legion;
				}
			}
			return result;
		}

		public int GetMainTargetDivisionEnemy(string asdid, int myLegion, PartyData pdTarget, int range = 0, bool checkDeath = true)
		{
			// A nonzero range selects the far weight table and zero selects the near one. Each
			// entry weights the slot with the same index.
			List<int> rateBase = ((range != 0) ? ExtraConstants.TARGET_FAR : ExtraConstants.TARGET_NEAR);
			int target = DataSetDef.NONINDEX;
			CDebug.Logx(CDEnum.DATASET, "GetMainTargetDivisionEnemy()");
			// At difficulty 1 or above some skill ids skip the random draw. D0101 takes the living
			// lowest-HP slot, D0201 and D0202 take the lowest-HP slot even if it is dead, and
			// D0102 takes the lowest-MP slot. Other ids, including an empty one, leave target at
			// NONINDEX.
			if (_user.gameData.difficulty >= 1)
			{
				switch (asdid)
				{
				case "D0101":
					target = GetMinHPDivision(pdTarget);
					break;
				case "D0201":
				case "D0202":
					target = GetMinHPDivision(pdTarget, false);
					break;
				case "D0102":
					target = GetMinMPDivision(myLegion, pdTarget);
					break;
				}
			}
			CDebug.Logx(CDEnum.DATASET, "target = " + target);
			if (target == DataSetDef.NONINDEX)
			{
				bool found = false;
				int index = 0;
				// remaining marks slots not yet drawn. A slot is cleared the first time it is
				// drawn, whether or not it proves valid, so it is tried at most once.
				List<int> remaining = DataSetDef.SetInitialize(9, 1);
				do
				{
					// Integer Random.Range excludes its upper bound, so rnd lies in 0 to sum-1.
					// Subtracting weights until rnd <= 0 picks the first slot whose running total
					// reaches rnd: with weights 10 and 20, rnd 0 to 10 picks slot 0 and rnd 11 to
					// 29 picks slot 1.
					int rnd = UnityEngine.Random.Range(0, Enumerable.Sum(rateBase));
					CDebug.Logx(CDEnum.DATASET, "rnd = " + rnd);
					for (index = 0; index < rateBase.Count; index++)
					{
						rnd -= rateBase[index];
						CDebug.Logx(CDEnum.DATASET, "rateBase[" + index + "] = " + rateBase[index] + "    rnd = " + rnd);
						if (rnd <= 0)
						{
							// A fresh draw of an empty, unset or (with checkDeath) dead slot
							// breaks out with found still false, so the do loop draws again.
							if (remaining[index] > 0)
							{
								remaining[index] = 0;
								// The last clause, checkDeath && (!checkDeath || DEATH), reduces
								// to checkDeath && DEATH.
								if (pdTarget.division[index] == null || pdTarget.division[index].index <= DataSetDef.NONINDEX || (checkDeath && (!checkDeath || pdTarget.division[index].DEATH)))
								{
									break;
								}
								found = true;
								break;
							}
							// A slot that was already drawn does not end the scan: rnd stays at or
							// below zero, so the next slot in order is considered instead. The
							// search gives up with NONINDEX only when every remaining flag is
							// zero.
							if (Enumerable.Sum(remaining) <= 0)
							{
								index = DataSetDef.NONINDEX;
								found = true;
								break;
							}
						}
					}
				}
				while (!found);
				// If the inner loop runs past the last weight without breaking, index equals
				// rateBase.Count and found is still false, so another draw happens before this
				// line is reached.
				target = index;
			}
			CDebug.Logx(CDEnum.DATASET, "新target = " + target);
			return target;
		}

		/// <summary>
		/// An explicit selectTarget is used only when it is above NONINDEX, its slot is occupied
		/// and, with checkDeath, the division is alive. Otherwise dominion 0 takes the lowest-HP
		/// slot through GetMinHPDivision with its default death check. Any other dominion uses the
		/// weighted draw with an empty skill id, so no skill-specific rule applies. A null pdTarget
		/// yields NONINDEX.
		/// </summary>
		public int GetMainTargetDivision(int myLegion, PartyData pdTarget, int dominion = 0, int range = 0, int selectTarget = -1, bool checkDeath = true)
		{
			int result = DataSetDef.NONINDEX;
			if (pdTarget != null)
			{
				if (selectTarget <= DataSetDef.NONINDEX || pdTarget.division[selectTarget] == null || (checkDeath && pdTarget.division[selectTarget].DEATH))
				{
					if (dominion == 0)
					{
						result = GetMinHPDivision(pdTarget);
					}
					else
					{
						result = GetMainTargetDivisionEnemy("", myLegion, pdTarget, range, checkDeath);
					}
				}
				else
				{
					result = selectTarget;
				}
			}
			return result;
		}

		/// <summary>
		/// Scans every occupied division of every party, except slot nonCheckLegion of the first
		/// party, and results are flat indices i * 2 + j. changeRet is 2 when a division with a
		/// positive B0302 total takes the target, 1 when a B0301-based roll succeeds, and 0 when
		/// targetLegion stands. sc024Val holds the winning B0302 total only in case 2.
		/// </summary>
		public int CheckTargetChange(List<PartyData> pd, int targetLegion, int nonCheckLegion, out int sc024Val, out int changeRet)
		{
			int result = targetLegion;
			List<int> sc023Values = DataSetDef.SetInitialize(DataSetDef.PARTYDATA_BATTLEMEMBER * 2, 0);
			List<int> sc024Values = DataSetDef.SetInitialize(DataSetDef.PARTYDATA_BATTLEMEMBER * 2, 0);
			List<int> dataInt = DataSetDef.SetInitialize(4, 0);
			List<int> changeKinds = DataSetDef.SetInitialize(DataSetDef.PARTYDATA_BATTLEMEMBER * 2, 0);
			sc024Val = 0;
			changeRet = 0;
			for (int i = 0; i < pd.Count; i++)
			{
				for (int j = 0; j < DataSetDef.PARTYDATA_BATTLEMEMBER; j++)
				{
					if (i == 0 && j == nonCheckLegion)
					{
						continue;
					}
					if (pd[i].division[j] == null || pd[i].division[j].index <= DataSetDef.NONINDEX)
					{
						continue;
					}
					// Both work totals are zeroed for every occupied division before the death
					// check, so dead divisions end with zero totals rather than old ones.
					pd[i].division[j].units[0].work.CalcSC023PowerTotal = 0;
					pd[i].division[j].units[0].work.CalcSC024PowerTotal = 0;
					if (pd[i].division[j].DEATH)
					{
						continue;
					}
					// GetValueB0301 and GetValueB0302 fill the same four-entry dataInt. It is
					// summed and then reset before the next call, so values from one getter do not
					// carry into the next sum.
					GetValueB0301(pd[i], pd[i].division[j], dataInt);
					sc023Values[i * 2 + j] = (pd[i].division[j].units[0].work.CalcSC023PowerTotal = Enumerable.Sum(dataInt));
					DataSetDef.SetList2Val(dataInt, 4, 0, DataSetDef.ENUM_SETPOWVAL.代入, 0);
					// changeKinds becomes 1 for a positive B0301 total and is overwritten with 2
					// for a positive B0302 total, so kind 2 takes precedence.
					changeKinds[i * 2 + j] = ((sc023Values[i * 2 + j] > 0) ? 1 : 0);
					GetValueB0302(pd[i], pd[i].division[j], dataInt);
					CDebug.Logx(CDEnum.DATASET, "pd[" + i + "].division[" + j + "]   " + pd[i].division[j].units[0].unitDatas.name + "    val[0] = " + dataInt[0] + "    val[1] = " + dataInt[1] + "    val[2] = " + dataInt[2] + "    val[3] = " + dataInt[3]);
					sc024Values[i * 2 + j] = (pd[i].division[j].units[0].work.CalcSC024PowerTotal = Enumerable.Sum(dataInt));
					changeKinds[i * 2 + j] = ((sc024Values[i * 2 + j] > 0) ? 2 : changeKinds[i * 2 + j]);
					DataSetDef.SetList2Val(dataInt, 4, 0, DataSetDef.ENUM_SETPOWVAL.代入, 0);
				}
			}
			List<int> candidates = Enumerable.ToList(Enumerable.Select(Enumerable.Where(Enumerable.Select(changeKinds, (int v, int i) => new { v2 = v, i2 = i }), v => v.v2 == 2), v => v.i2));
			// Among kind-2 divisions the highest B0302 total wins and ties keep the earliest
			// index. Totals of 30 at index 1 and 50 at index 3 give result 3 with sc024Val 50.
			if (candidates.Count > 0)
			{
				int maxValue = sc024Values[candidates[0]];
				int maxIndex = candidates[0];
				for (int k = 1; k < candidates.Count; k++)
				{
					if (maxValue < sc024Values[candidates[k]])
					{
						maxValue = sc024Values[candidates[k]];
						maxIndex = candidates[k];
					}
				}
				result = maxIndex;
				sc024Val = sc024Values[maxIndex];
				changeRet = 2;
			}
			else
			{
				candidates = Enumerable.ToList(Enumerable.Select(Enumerable.Where(Enumerable.Select(changeKinds, (int v, int i) => new { v2 = v, i2 = i }), v => v.v2 == 1), v => v.i2));
				if (candidates.Count > 0)
				{
					// Kind-1 divisions get one roll each in index order, succeeding when Rand1000
					// is below their B0301 total. The first success wins and the rest are not
					// rolled.
					for (int l = 0; l < candidates.Count; l++)
					{
						if (DataSetDef.Rand1000() < sc023Values[candidates[l]])
						{
							result = candidates[l];
							changeRet = 1;
							break;
						}
					}
				}
			}
			CDebug.Logx(CDEnum.DATASET, "newLegion = " + result);
			return result;
		}

		/// <summary>
		/// Picks a uniformly random legion among the living battle members, passing false as
		/// GetBattleMember's third argument only when battleMode is 1. Returns NONINDEX when the
		/// list is null or empty.
		/// </summary>
		private int GetTargetRandom(PartyData pd)
		{
			int battleMode = _user.gameData.battleMode;
			List<DivisionData> battleMember = GetBattleMember(pd, true, (battleMode == 1) ? false : true);
			if (battleMember != null && battleMember.Count > 0)
			{
				return battleMember[UnityEngine.Random.Range(0, battleMember.Count)].legion;
			}
			return DataSetDef.NONINDEX;
		}

		/// <summary>
		/// The hit rate is scaled by 10 against the Rand1000 roll, so it acts as a percentage: rate
		/// 75 hits when the roll is below 750. The result is stored on the defData reached through
		/// the attacker's work command.
		/// </summary>
		public bool CheckHit(BattleSkillWork.BTLCommand com, int effIndex, int defIndex)
		{
			int rate = CalcHit(com, effIndex, defIndex);
			int rnd = DataSetDef.Rand1000();
			BattleSkillWork.BTLDefData defData = com.atk.units[0].work.com.defDataList[effIndex].defData[defIndex];
			bool hit = rnd < rate * 10;
			defData.hit = hit;
			return hit;
		}

		/// <summary>
		/// Runs execCalac on skills st to ed-1, clipped to the list length. If st is at or past
		/// either bound, nothing runs.
		/// </summary>
		private void ExecSkillsControl(SkillsControl sc, int st, int ed)
		{
			for (int i = st; i < sc.skill.Count && i < ed; i++)
			{
				sc.skill[i].execCalac();
			}
		}

		/// <summary>
		/// Looks the skill up by id first and falls back to its name when the id is NULL or not
		/// found, returning null if neither matches. A cnt, md or tm below zero keeps the default:
		/// MAXCOUNT for the count, and the skill's existing mode and timing.
		/// </summary>
		private SkillBase BTLCreateSkillBase(SkillData sd, UnitData ud, int dom, int md, int tm, int cnt)
		{
			SkillBase skillBase = null;
			if (sd.id != DataSetDef.NULL)
			{
				skillBase = _user.skillList.getClassFindType(sd.id);
			}
			if (skillBase == null && sd.name != DataSetDef.NULL)
			{
				skillBase = _user.skillList.getClassFindName(sd.name);
			}
			if (skillBase != null)
			{
				skillBase.setBase(ud.DIVISION, null, ud, null, (cnt > -1) ? cnt : SkillBase.MAXCOUNT, sd.power, sd.powered, sd.scope);
				skillBase.SetDominion(dom);
				if (md > -1)
				{
					skillBase.SetMode((SkillBase.SkillMode)md);
				}
				if (tm > -1)
				{
					skillBase.SetTiming((SkillBase.SkillTiming)tm);
				}
			}
			return skillBase;
		}

		public bool CheckCR(BattleSkillWork.BTLCommand com, int effIndex, int defIndex)
		{
			bool critical = false;
			// With effect E0000 no critical can occur: the roll is skipped and criValue is set to
			// 0 below. When CheckB0111 is true, a critical is forced without a roll.
			if (!com.asd.CheckEffect("E0000"))
			{
				if (!_funcDS.skillsControlF.CheckB0111(com.atk.units[0].work.com.pdatk, com.atk, com.atk.units[0].work.com.skills.skills))
				{
					int rate = CalcCritical(com, effIndex, defIndex);
					int rnd = DataSetDef.Rand1000();
					CDebug.Logx(CDEnum.DATASET, "val = " + rate + "    rnd = " + rnd + "    critical = " + (rnd < rate));
					BattleSkillWork.BTLDefData defData = com.defDataList[effIndex].defData[defIndex];
					// As in CheckHit, the percentage rate is scaled by 10 against the roll.
					critical = rnd < rate * 10;
					defData.critical = critical;
				}
				else
				{
					com.defDataList[effIndex].defData[defIndex].critical = true;
					critical = true;
				}
			}
			if (critical)
			{
				// Critical strength starts at 250 and shifts by attacker deadly power minus
				// defender deadly resist, so power 30 against resist 10 gives 270.
				com.defDataList[effIndex].defData[defIndex].criValue = 250 + (_funcDS.calcStatusF.BTLDeadlyPow(com.pdatk, com.atk) - _funcDS.calcStatusF.BTLDeadlyResist(com.pddef, com.def));
			}
			else
			{
				com.defDataList[effIndex].defData[defIndex].criValue = 0;
			}
			return critical;
		}

		/// <summary>
		/// A critical always rules out a block, so CheckCR must have set the flag first. Unlike hit
		/// and critical, this rate is compared with the Rand1000 roll unscaled.
		/// </summary>
		public bool CheckBlock(BattleSkillWork.BTLCommand com, int effIndex, int defIndex)
		{
			int rate = CalcBlock(com, effIndex, defIndex);
			int rnd = DataSetDef.Rand1000();
			BattleSkillWork.BTLDefData defData = com.defDataList[effIndex].defData[defIndex];
			bool block = !com.defDataList[effIndex].defData[defIndex].critical && rnd < rate;
			defData.block = block;
			return block;
		}

		/// <summary>
		/// Same rule as CheckBlock: a critical cancels any resist, and the rate is used unscaled.
		/// </summary>
		public bool CheckRegistry(BattleSkillWork.BTLCommand com, int effIndex, int defIndex)
		{
			int rate = CalcResist(com, effIndex, defIndex);
			BattleSkillWork.BTLDefData defData = com.defDataList[effIndex].defData[defIndex];
			bool resist = !com.defDataList[effIndex].defData[defIndex].critical && DataSetDef.Rand1000() < rate;
			defData.resist = resist;
			return resist;
		}

		/// <summary>
		/// A successful roll is cancelled when DecDecoy returns true. CheckA0903 then forces true
		/// regardless of the roll or the decoy.
		/// </summary>
		public bool CheckAntiRegistry(BTLInitiative ini, int effIndex, int defIndex)
		{
			int rate = CalcAntiRegistry(ini, effIndex, defIndex);
			bool result = DataSetDef.Rand1000() < rate;
			if (result)
			{
				result = !DecDecoy(ini, effIndex, defIndex);
			}
			if (_funcDS.skillsControlF.CheckA0903(ini.atk.units[0].work.com.pdatk, ini.atk, ini.atk.units[0].work.com.skills.skills))
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Maps the first difficulty d to 2d - 1, so difficulty 0 gives -1 and difficulty 2 gives
		/// 3.
		/// </summary>
		public int ITEMDIFF
		{
			get
			{
				CDebug.Logx(CDEnum.DATASET, "ITEMDIFF（難度補正） = 第１難易度（" + _user.gameData.difficulty + "） × 2 － 1 = " + (_user.gameData.difficulty * 2 - 1));
				return _user.gameData.difficulty * 2 - 1;
			}
		}

		/// <summary>
		/// Returns 1 from difficulty 2 upward and 0 below it. It decides whether the second
		/// difficulty adds to the ranges below.
		/// </summary>
		public int ITEMDIFFCOEF
		{
			get
			{
				CDebug.Logx(CDEnum.DATASET, "ITEMDIFFCOEF（難度係数） = " + ((_user.gameData.difficulty >= 2) ? 1 : 0));
				if (_user.gameData.difficulty < 2)
				{
					return 0;
				}
				return 1;
			}
		}

		public int ITEMFLOOR
		{
			get
			{
				CDebug.Logx(CDEnum.DATASET, "ITEMFLOOR（フロアＬＶ） = " + _user.gameData.questData.difficulty);
				return _user.gameData.questData.difficulty;
			}
		}

		/// <summary>
		/// Integer division halves floor plus guild rank 0: difficulty 2, floor 5 and rank 2 give 3
		/// + 7 / 2 = 6.
		/// </summary>
		public int ITEMFPERFRANGE
		{
			get
			{
				CDebug.Logx(CDEnum.DATASET, "ITEMFPERFRANGE（性能幅：" + (ITEMDIFF + (ITEMFLOOR + _user.gameData.guild[0]) / 2) + "） = ITEMDIFF（難度補正：" + ITEMDIFF + "）＋（ITEMFLOOR（フロアＬＶ：" + ITEMFLOOR + "）＋戦術技巧ランク：" + _user.gameData.guild[0] + "）／２");
				return ITEMDIFF + (ITEMFLOOR + _user.gameData.guild[0]) / 2;
			}
		}

		/// <summary>
		/// Draws cnt integers from minval to maxval inclusive, since Random.Range excludes its
		/// upper bound, and keeps the smallest, or the largest when sw is nonzero, so two draws
		/// favour the low end. When minval exceeds maxval, both bounds become maxval + 1 and that
		/// value is returned. A cnt of 0 leaves the list empty, and Enumerable.Min or Max then
		/// throws.
		/// </summary>
		public int Randam2Min(int minval, int maxval, int cnt = 2, int sw = 0)
		{
			int upper = maxval + 1;
			int low = ((minval <= upper) ? minval : upper);
			int high = ((upper > minval) ? upper : ((minval != upper) ? upper : (upper + 1)));
			List<int> list = new List<int>();
			for (int i = 0; i < cnt; i++)
			{
				list.Add(UnityEngine.Random.Range(low, high));
			}
			if (sw != 0)
			{
				return Enumerable.Max(list);
			}
			return Enumerable.Min(list);
		}

		/// <summary>
		/// Every read is a fresh roll from 0 to ITEMFPERFRANGE.
		/// </summary>
		public int ITEMFPERFCORRE => Randam2Min(0, ITEMFPERFRANGE);

		public int ITEMPREFIX
		{
			get
			{
				// Capped at 99 with no lower clamp, and each evaluation of ITEMFPERFCORRE draws
				// again.
				int prefix = ITEMFPERFCORRE + _user.gameData.difficulty2 * ITEMDIFFCOEF;
				prefix = ((prefix <= 99) ? prefix : 99);
				CDebug.Logx(CDEnum.DATASET, "性能修正(接尾値) の可否(" + ITEMFPERFCORRE + ") + 第２難易度(" + _user.gameData.difficulty2 + " * 難度係数(" + ITEMDIFFCOEF + ") = " + prefix);
				return prefix;
			}
		}

		public AbilityBase DropEquipStatusUp(UnitData ud)
		{
			CDebug.Logx(CDEnum.DATASET, "DropEquipStatusUp()    ud = " + ud.unique);
			// Every read of ITEMPREFIX rolls again, so the prefix stored here is the one that
			// counts. A prefix of 0 or less leaves every stat unboosted.
			ud.prefix = ITEMPREFIX;
			CDebug.Logx(CDEnum.DATASET, "ud.prefix = " + ud.prefix + "    ITEMPREFIX = " + ITEMPREFIX);
			if (ud.prefix <= 0)
			{
				return new AbilityBase();
			}
			return EquipStatusUp(ud);
		}

		public AbilityBase EquipStatusUp(UnitData ud)
		{
			// upCount is the number of base stats above zero, from 0 to 8, and each positive
			// stat's whole result is divided by it. Stats of zero stay 0, so upCount 0 never
			// reaches a division.
			AbilityBase abilityBase = new AbilityBase();
			int upCount = 0;
			if (ud.unitDatas.basic.pow > 0)
			{
				upCount++;
			}
			if (ud.unitDatas.basic.def > 0)
			{
				upCount++;
			}
			if (ud.unitDatas.basic.spd > 0)
			{
				upCount++;
			}
			if (ud.unitDatas.basic.tec > 0)
			{
				upCount++;
			}
			if (ud.unitDatas.basic.mnd > 0)
			{
				upCount++;
			}
			if (ud.unitDatas.basic.she > 0)
			{
				upCount++;
			}
			if (ud.unitDatas.basic.hp > 0)
			{
				upCount++;
			}
			if (ud.unitDatas.basic.mp > 0)
			{
				upCount++;
			}
			abilityBase.pow = DropEquipStatusUpProc(ud.unitDatas.basic.pow, ud.prefix, upCount);
			abilityBase.def = DropEquipStatusUpProc(ud.unitDatas.basic.def, ud.prefix, upCount);
			abilityBase.spd = DropEquipStatusUpProc(ud.unitDatas.basic.spd, ud.prefix, upCount);
			abilityBase.tec = DropEquipStatusUpProc(ud.unitDatas.basic.tec, ud.prefix, upCount);
			abilityBase.mnd = DropEquipStatusUpProc(ud.unitDatas.basic.mnd, ud.prefix, upCount);
			abilityBase.she = DropEquipStatusUpProc(ud.unitDatas.basic.she, ud.prefix, upCount);
			abilityBase.hp = DropEquipStatusUpProc(ud.unitDatas.basic.hp, ud.prefix, upCount);
			abilityBase.mp = DropEquipStatusUpProc(ud.unitDatas.basic.mp, ud.prefix, upCount);
			return abilityBase;
		}

		/// <summary>
		/// The result is ((0.1 * prefix + 1) * stat + 5 * prefix) / upcnt, truncated toward zero.
		/// Stat 40, prefix 5 and upcnt 2 give (60 + 25) / 2 = 42.5, returned as 42. A stat of 0 or
		/// less returns 0.
		/// </summary>
		public int DropEquipStatusUpProc(int eqstatus, int prefixx = 0, int upcnt = 1)
		{
			CDebug.Logx(CDEnum.DATASET, "DropEquipStatusUpProc    eqstatus = " + eqstatus + "    prefixx = " + prefixx + "    upcnt = " + upcnt);
			DOUBLE value = (DOUBLE)0.0;
			if (eqstatus > 0)
			{
				value = (DOUBLE)(0.1 * (double)prefixx + 1.0);
				value *= (double)eqstatus;
				value += (double)(5 * prefixx);
				value /= (double)upcnt;
			}
			CDebug.Logx(CDEnum.DATASET, "retf = " + (value?.ToString()));
			return (int)(double)value;
		}

		/// <summary>
		/// The integer divisions apply in turn: difficulty 2, floor 7 and guild rank 3 give (2 + 3
		/// + 3) / 3 = 2, plus difficulty2 when ITEMDIFFCOEF is 1.
		/// </summary>
		public int SLOTPERFRANGE => (_user.gameData.difficulty + ITEMFLOOR / 2 + _user.gameData.guild[3]) / 3 + _user.gameData.difficulty2 * ITEMDIFFCOEF;

		public int SLOTLIMIT
		{
			get
			{
				// Low-biased roll from 0 to SLOTPERFRANGE, capped at 9.
				int limit = Randam2Min(0, SLOTPERFRANGE);
				limit = ((limit <= 9) ? limit : 9);
				return limit;
			}
		}

		/// <summary>
		/// Like SLOTPERFRANGE but with the full floor level and guild rank 1. ENHANCEEXTRA rolls it
		/// the same way and caps it at 9.
		/// </summary>
		public int ENHANCEPERFRANGE => (_user.gameData.difficulty + ITEMFLOOR + _user.gameData.guild[1]) / 3 + _user.gameData.difficulty2 * ITEMDIFFCOEF;

		public int ENHANCEEXTRA
		{
			get
			{
				int extra = Randam2Min(0, ENHANCEPERFRANGE);
				extra = ((extra <= 9) ? extra : 9);
				return extra;
			}
		}

		/// <summary>
		/// With chk set the result is always 2. Otherwise a slot count outside 1 to
		/// MAX_UNITDATA_SOCKET gives 0. Each slot succeeds when 500 plus the F1404 bonus exceeds a
		/// Rand1000 roll, and the result is a low-biased roll from 0 to the number of successes.
		/// </summary>
		public int MStoneAdd(int slotcnt, bool chk = false)
		{
			if (!chk)
			{
				if (slotcnt > 0 && slotcnt <= DataSetDef.MAX_UNITDATA_SOCKET)
				{
					int bonus = _funcDS.skillsControlF.GetF1404(_user.partys.player);
					int count = 0;
					for (int i = 0; i < slotcnt; i++)
					{
						count = ((500 + bonus > DataSetDef.Rand1000()) ? (count + 1) : count);
					}
					return Randam2Min(0, count);
				}
				return 0;
			}
			return 2;
		}

		public void CheckDropItem(PartyData pdatk, PartyData pddef)
		{
			// Equipment drops are cleared and CalcDropRate runs before the drop lists and rates
			// are read from pdatk.work.com.
			_user.unitData.ClearEquipDrop();
			CalcDropRate(pdatk, pddef);
			List<int> dropFrame = pdatk.work.com.dropFrame;
			List<DropItem> dropDataItem = pdatk.work.com.dropDataItem;
			List<int> dropRateItem = pdatk.work.com.dropRateItem;
			List<DropItem> dropDataEquip = pdatk.work.com.dropDataEquip;
			List<int> dropRateEquip = pdatk.work.com.dropRateEquip;
			// drop and dropEquip are replaced with new lists on every call, so earlier results are
			// discarded.
			List<DropItem> dropList = (pdatk.work.com.drop = new List<DropItem>());
			pdatk.work.com.dropEquip = new List<UnitData>();
			CDebug.Logx(CDEnum.DATASET, "dropFrame = " + string.Join(", ", Enumerable.ToArray(Enumerable.Select(dropFrame, (int value, int index) => $"[{index}]{value})"))));
			int i;
			for (i = 0; i < dropDataItem.Count; i++)
			{
				CDebug.Logx(CDEnum.DATASET, "ddsItem[" + i + "] = " + dropDataItem[i].id);
				int rnd = DataSetDef.Rand1000();
				CDebug.Logx(CDEnum.DATASET, "dropRateItem[" + i + "] = " + dropRateItem[i]);
				CDebug.Logx(CDEnum.DATASET, "rnd = " + rnd);
				// Item rates run parallel to dropDataItem by index, and a roll equal to the rate
				// still drops.
				if (rnd > dropRateItem[i])
				{
					continue;
				}
				CDebug.Logx(CDEnum.DATASET, "Item取得へ");
				if (!CheckGetDropItem(dropDataItem[i]))
				{
					continue;
				}
				// Items with the same id merge into one entry by adding their number. A first
				// occurrence is copied into a new DropItem.
				DropItem dropItem = dropList.Find((DropItem a) => a.id == dropDataItem[i].id);
				if (dropItem != null)
				{
					CDebug.Logx(CDEnum.DATASET, dropDataItem[i].id + "はすでにあるので個数(" + dropDataItem[i].number + ")のみ増加");
					dropItem.number += dropDataItem[i].number;
				}
				else
				{
					CDebug.Logx(CDEnum.DATASET, dropDataItem[i].id + "は新規なのでpdatk.work.com.dropに追加    " + dropDataItem[i].id);
					dropList.Add(new DropItem(dropDataItem[i]));
				}
			}
			for (int j = 0; j < dropDataEquip.Count; j++)
			{
				CDebug.Logx(CDEnum.DATASET, "ddsEquip[" + j + "] = " + dropDataEquip[j].id);
				int rnd = DataSetDef.Rand1000();
				CDebug.Logx(CDEnum.DATASET, "dropRateEquip[" + j + "] = " + dropRateEquip[j]);
				CDebug.Logx(CDEnum.DATASET, "rnd = " + rnd);
				if (rnd > dropRateEquip[j])
				{
					continue;
				}
				CDebug.Logx(CDEnum.DATASET, "Equip取得へ    " + dropDataEquip[j]);
				UnitData unitData = CreateDropEquipDrop(dropDataEquip[j]);
				if (unitData != null)
				{
					CDebug.Logx(CDEnum.DATASET, "UnitDataが生成できたのでpdatk.work.com.dropEquipに追加    udEquip = " + unitData.unique);
					// F1405 gives a chance, against a Rand1000 roll, to raise the created
					// equipment's prefix by one.
					if (_funcDS.skillsControlF.GetF1405(pdatk) > DataSetDef.Rand1000())
					{
						unitData.prefix++;
					}
				}
			}
		}

		public void SetStatusUp(UnitData ud, int limitIndex = 129)
		{
			// Socket count is rolled and assigned before SetMStone runs with limitIndex, and the
			// enchant level is rolled last.
			ud.socket = SLOTLIMIT;
			SetMStone(ud, false, null, limitIndex);
			ud.enchant = ENHANCEEXTRA;
		}

		private bool CheckGetDropItem(DropItem dropItem)
		{
			return true;
		}

		private UnitData CreateDropEquipDrop(DropItem dropEquip)
		{
			return _funcDS.unitDataF.CreateUnitDataEquipDrop(dropEquip.id, true);
		}

		public void SetPrice(UnitData ud)
		{
			// Builds a price multiplier in tenths from 10 plus prefix, enchant, four per socket
			// and CalcMStonePriceRate. Prefix 3, enchant 2, one socket and a stone rate of 0 give
			// 19, so a base price of 1000 becomes 1900. With all of them zero the base price is
			// kept.
			int wk = 10 + ud.prefix;
			CDebug.Logx(CDEnum.DATASET, "SetPrice ud = " + ud.unique);
			CDebug.Logx(CDEnum.DATASET, "ud.prefix(" + ud.prefix + ") + 10 = " + wk);
			wk += ud.enchant;
			CDebug.Logx(CDEnum.DATASET, "ud.enchant(" + ud.enchant + ")  + wk = " + wk);
			wk += ud.socket * 4;
			CDebug.Logx(CDEnum.DATASET, "ud.socket(" + ud.socket + ") * 4 + wk = " + wk);
			wk += CalcMStonePriceRate(ud);
			ud.price = ud.unitDatas.price * wk / 10;
			CDebug.Logx(CDEnum.DATASET, "ud.unitDatas.price(" + ud.unitDatas.price + ") * wk(" + wk + ") / 10 = " + ud.price);
		}
	}
}
