/*
 * Battle calculations that read and rewrite shared state on this class: the turn-order list
 * initiativeData and the assault-chain fields flgAssaultchain, assaultChainMember and
 * RATE_ASSAULTCHAIN. CheckReplace reorders initiativeData in four fixed passes. Every reorder goes
 * through MoveInitiative, which inserts a new entry built from the source and then either removes
 * the source (a move) or keeps it (an extra turn). The sw marker it writes stops an entry from
 * being moved twice. CalcAssaultAddDamage adds chain bonus damage. GetTarget and ProcASDTarget
 * build target lists, and CalcCostMp sets a skill's MP rate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace FunctionDataSets
{
	public partial class BattleCalcFunction : FunctionDataSetBase
	{
		/// <summary>
		/// Adds assault-chain bonus damage in place. dam[0] is HP damage and dam[1] is MP damage;
		/// dam[2] and dam[3] receive the bonus parts so callers can read them afterwards.
		/// </summary>
		private void CalcAssaultAddDamage(DataSet.BattleSkillWork.BTLCommand com, ref List<int> dam)
		{
			// The bonus slots are cleared on every call, so they read zero whenever no chain bonus
			// applies.
			dam[2] = 0;
			dam[3] = 0;
			// Creates the member list on first use so that the Contains check below cannot meet a
			// null list.
			if (this.assaultChainMember == null)
			{
				this.assaultChainMember = new List<int>();
			}
			// A bonus applies only while the chain flag is set and the attacker's legion is in the
			// chain member list.
			if (this.flgAssaultchain && this.assaultChainMember.Contains(com.atk.legion))
			{
				CDebug.Logx(CDEnum.DATASET, "CalcAssaultAddDamage()   atk = " + com.atk.index.ToString() + "(" + com.atk.unique + ")    dam[0] = " + dam[0].ToString() + "   dam[1] = " + dam[1].ToString(), Array.Empty<object>());
				CDebug.Logx(CDEnum.DATASET, "flgAssaultchain = " + this.flgAssaultchain.ToString() + "    assaultChainMember.Count = " + this.assaultChainMember.Count.ToString() + (this.flgAssaultchain ? "    発動" : "    なし"), Array.Empty<object>());
				CDebug.Logx(CDEnum.DATASET, "assaultChainMember    index  " + string.Join(", ", this.assaultChainMember.Select((int value, int index) => string.Format("[{0}]{1}", index, value)).ToArray<string>()), Array.Empty<object>());
				CDebug.Logx(CDEnum.DATASET, "RATE_ASSAULTCHAIN = " + this.RATE_ASSAULTCHAIN.ToString(), Array.Empty<object>());
				CDebug.Logx(CDEnum.DATASET, "アサルトチェイン対象者", Array.Empty<object>());
				if (dam[0] > 0)
				{
					// Integer arithmetic: if RATE_ASSAULTCHAIN is one fifth of RATE1000, then 500
					// HP damage gives a bonus of 100. Results below one round down to zero and add
					// nothing.
					dam[2] = dam[0] * this.RATE_ASSAULTCHAIN / DataSetDef.RATE1000;
					CDebug.Logx(CDEnum.DATASET, "アサルトチェイン  HPダメージ = " + dam[2].ToString(), Array.Empty<object>());
					if (dam[2] > 0)
					{
						dam[0] += dam[2];
						// The total is clamped to MIN_DAMAGE..MAX_DAMAGE, so a large bonus cannot
						// push the damage beyond the cap.
						dam[0] = Math.Min(ExtraConstants.MAX_DAMAGE, Math.Max(ExtraConstants.MIN_DAMAGE, dam[0]));
					}
				}
				// MP damage gets the same rate, the same rounding and the same clamp, with its
				// bonus kept in dam[3].
				if (dam[1] > 0)
				{
					dam[3] = dam[1] * this.RATE_ASSAULTCHAIN / DataSetDef.RATE1000;
					CDebug.Logx(CDEnum.DATASET, "アサルトチェイン  MPダメージ = " + dam[3].ToString(), Array.Empty<object>());
					if (dam[3] > 0)
					{
						dam[1] += dam[3];
						dam[1] = Math.Min(ExtraConstants.MAX_DAMAGE, Math.Max(ExtraConstants.MIN_DAMAGE, dam[1]));
					}
				}
			}
			CDebug.Logx(CDEnum.DATASET, "アサルトチェイン後最終ダメージ    HPダメージ = " + dam[0].ToString() + "    MPダメージ = " + dam[1].ToString(), Array.Empty<object>());
		}

		/// <summary>
		/// Returns true when the division has more than one entry in initiativeData, matched on
		/// dominion and index. Extra entries appear when MoveInitiative runs with sw 1 or 3, which
		/// keeps the source entry.
		/// </summary>
		public bool CheckExecSC032033(DataSet.DivisionData dd)
		{
			bool result = false;
			if (this.initiativeData != null && this.initiativeData.Count > 0)
			{
				List<BattleCalcFunction.BTLInitiative> list = this.initiativeData.FindAll((BattleCalcFunction.BTLInitiative a) => a.atk.dominion == dd.dominion && a.atk.index == dd.index);
				if (list != null && list.Count > 1)
				{
					result = true;
				}
			}
			return result;
		}

		/// <summary>
		/// Reorders initiativeData for the given parties. Each entry's index is legion +
		/// partyPosition * PARTYDATA_BATTLEMEMBER; for example, legion 2 in the second party has
		/// index 2 + PARTYDATA_BATTLEMEMBER. The passes run in order: adjacency moves, then B0603
		/// moves, then SC032 extra turns, then SC033 extra turns.
		/// </summary>
		private void CheckReplace(List<DataSet.PartyData> pdlst)
		{
			CDebug.Logx(CDEnum.DATASET, "CheckReplace\u3000\u3000\u3000処理前 \u3000\u3000\u3000\u3000" + string.Join(", ", this.initiativeData.Select((BattleCalcFunction.BTLInitiative value, int index) => string.Format("[{0}]{1}", index, value.atk.unique)).ToArray<string>()), Array.Empty<object>());
			for (int i = 0; i < pdlst.Count; i++)
			{
				if (pdlst[i] != null)
				{
					// The party's order result picks the pass: 0 pulls each member in behind its
					// lower neighbour, and 1 pulls each member in behind its higher neighbour. Any
					// other value leaves the party as it is.
					int order = this._funcDS.skillsControlF.CheckB06010602Order(pdlst[i]);
					if (order == 0)
					{
						// Members are walked upward, so each member lands after a predecessor that
						// may already have been placed in this same pass.
						for (int j = 0; j < DataSetDef.PARTYDATA_BATTLEMEMBER; j++)
						{
							if (pdlst[i].division[j] != null)
							{
								if (pdlst[i].division[j].index > DataSetDef.NONINDEX)
								{
									int idx = this.initiativeData.FindIndex((BattleCalcFunction.BTLInitiative a) => a.index == pdlst[i].division[j].legion + i * DataSetDef.PARTYDATA_BATTLEMEMBER);
									if (idx > DataSetDef.NONINDEX)
									{
										this.CheckB0601(idx);
									}
								}
							}
						}
					}
					else if (order == 1)
					{
						// Members are walked downward from the second-to-last slot, because the
						// last slot has no higher neighbour for CheckB0602 to follow.
						for (int k = DataSetDef.PARTYDATA_BATTLEMEMBER - 2; k >= 0; k--)
						{
							if (pdlst[i].division[k] != null)
							{
								if (pdlst[i].division[k].index > DataSetDef.NONINDEX)
								{
									int idx2 = this.initiativeData.FindIndex((BattleCalcFunction.BTLInitiative a) => a.index == pdlst[i].division[k].legion + i * DataSetDef.PARTYDATA_BATTLEMEMBER);
									if (idx2 > DataSetDef.NONINDEX)
									{
										this.CheckB0602(idx2);
									}
								}
							}
						}
					}
				}
			}
			// Only entries whose first effect is A0000 are handled. CheckB0603 returns an index to
			// follow, which is matched directly against entry indices with no party offset added.
			for (int l = 0; l < pdlst.Count; l++)
			{
				if (pdlst[l] != null)
				{
					for (int m = 0; m < DataSetDef.PARTYDATA_BATTLEMEMBER; m++)
					{
						if (pdlst[l].division[m] != null)
						{
							if (pdlst[l].division[m].index > DataSetDef.NONINDEX)
							{
								int idx3 = this.initiativeData.FindIndex((BattleCalcFunction.BTLInitiative a) => a.index == pdlst[l].division[m].legion + l * DataSetDef.PARTYDATA_BATTLEMEMBER);
								if (idx3 > DataSetDef.NONINDEX)
								{
									if (this.initiativeData[idx3].asd.datas.effect[0].id == "A0000")
									{
										int legFrom = this._funcDS.skillsControlF.CheckB0603(pdlst[l], pdlst[l].division[m]);
										int indexFrom = this.initiativeData.FindIndex((BattleCalcFunction.BTLInitiative a) => a.index == legFrom);
										this.MoveB0603(idx3, indexFrom);
									}
								}
							}
						}
					}
				}
			}
			// For A0000 entries that pass the SC032 check, a duplicate is inserted right after the
			// entry, giving it a second turn.
			for (int n = 0; n < pdlst.Count; n++)
			{
				if (pdlst[n] != null)
				{
					for (int q = 0; q < DataSetDef.PARTYDATA_BATTLEMEMBER; q++)
					{
						if (pdlst[n].division[q] != null)
						{
							if (pdlst[n].division[q].index > DataSetDef.NONINDEX)
							{
								int idx4 = this.initiativeData.FindIndex((BattleCalcFunction.BTLInitiative a) => a.index == pdlst[n].division[q].legion + n * DataSetDef.PARTYDATA_BATTLEMEMBER);
								if (idx4 > DataSetDef.NONINDEX)
								{
									if (this.initiativeData[idx4].asd.datas.effect[0].id == "A0000")
									{
										this.CheckSC032(idx4);
									}
								}
							}
						}
					}
				}
			}
			// The index t is used because SC033 insertions grow the list during the loop.
			for (int r = 0; r < pdlst.Count; r++)
			{
				if (pdlst[r] != null)
				{
					for (int s = 0; s < DataSetDef.PARTYDATA_BATTLEMEMBER; s++)
					{
						if (pdlst[r].division[s] != null)
						{
							if (pdlst[r].division[s].index > DataSetDef.NONINDEX)
							{
								for (int t = 0; t < this.initiativeData.Count; t++)
								{
									if (this.initiativeData[t].index == pdlst[r].division[s].legion + r * DataSetDef.PARTYDATA_BATTLEMEMBER && this.initiativeData[t].asd.datas.effect[0].id == "A0000" && this.CheckSC033(t))
									{
										// Skips the copy that was just inserted at t+1. The copy
										// has the same index and the same effect, and SC033 moves
										// ignore sw, so without this skip it would match again and
										// be duplicated over and over.
										t++;
									}
								}
							}
						}
					}
				}
			}
			CDebug.Logx(CDEnum.DATASET, "CheckReplace\u3000\u3000\u3000処理後 \u3000\u3000\u3000\u3000" + string.Join(", ", this.initiativeData.Select((BattleCalcFunction.BTLInitiative value, int index) => string.Format("[{0}]{1}", index, value.atk.unique)).ToArray<string>()), Array.Empty<object>());
		}

		/// <summary>
		/// Sets asd.mpRate as a side effect and returns asd.mp. The rate is 0 when the F1102 value
		/// beats a Rand1000 roll; otherwise it starts at 1.
		/// </summary>
		public int CalcCostMp(DataSet.ActiveSkillData asd, DataSet.PartyData pd, DataSet.DivisionData atk)
		{
			int f = this._funcDS.skillsControlF.GetF1102(pd, atk);
			asd.mpRate = ((f > DataSetDef.Rand1000()) ? 0 : 1);
			// A rate of 0 skips the multipliers. Both checks below match the ones CheckSC032 and
			// CheckSC033 use when they add extra initiative entries.
			if (asd.mpRate > 0 && asd.datas.effect[0].id == "A0000")
			{
				if (this._funcDS.skillsControlF.CheckSC032(pd, atk))
				{
					asd.mpRate = 3;
				}
				if (this._funcDS.skillsControlF.CheckSC033(pd, atk) && asd.datas.category == 1)
				{
					// The multipliers stack. SC032 alone gives 3, SC033 alone gives 3 (category 1
					// only), and both together give 6.
					asd.mpRate = ((asd.mpRate == 3) ? 6 : 3);
				}
			}
			return asd.mp;
		}

		/// <summary>
		/// Inserts a copy of the entry right after it. Because sw is 1, an entry that is already a
		/// copy (sw 2) is not duplicated. The method still returns true whenever the skill check
		/// passes, even if MoveInitiative declined.
		/// </summary>
		private bool CheckSC032(int idx)
		{
			if (idx > DataSetDef.NONINDEX && idx < this.initiativeData.Count)
			{
				if (this._funcDS.skillsControlF.CheckSC032(null, this.initiativeData[idx].atk))
				{
					this.MoveInitiative(idx, idx + 1, 1, true);
					return true;
				}
			}
			return false;
		}

		private bool CheckSC033(int idx)
		{
			if (idx > DataSetDef.NONINDEX && idx < this.initiativeData.Count && this._funcDS.skillsControlF.CheckSC033(null, this.initiativeData[idx].atk) && this.initiativeData[idx].asd.datas.category == 1)
			{
				// sw 3 bypasses the sw guard, so this can duplicate even entries that were moved
				// or copied before. The copy gets sw 2.
				this.MoveInitiative(idx, idx + 1, 3, true);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Moves the entry so it sits just after the live entry whose index is one lower, that is,
		/// the previous slot in the same party.
		/// </summary>
		private void CheckB0601(int idx)
		{
			CDebug.Logx(CDEnum.DATASET, "CheckB0601    idx = " + idx.ToString(), Array.Empty<object>());
			if (idx > DataSetDef.NONINDEX && idx < this.initiativeData.Count)
			{
				// Legion 0 has no predecessor, so the search uses NONINDEX. Example: an entry with
				// index 7 and legion 2 looks for index 6.
				int tmpLegion = (this.initiativeData[idx].atk.legion <= 0) ? DataSetDef.NONINDEX : (this.initiativeData[idx].index - 1);
				int targetIdx = this.initiativeData.FindIndex((BattleCalcFunction.BTLInitiative a) => (a.index == tmpLegion && !a.atk.DEATH));
				if (targetIdx > -1)
				{
					this.MoveInitiative(idx, targetIdx + 1, 0, true);
				}
			}
		}

		/// <summary>
		/// Mirror of CheckB0601. It follows the live entry whose index is one higher, unless the
		/// legion is the last battle slot.
		/// </summary>
		private void CheckB0602(int idx)
		{
			CDebug.Logx(CDEnum.DATASET, "CheckB0602    idx = " + idx.ToString(), Array.Empty<object>());
			if (idx > DataSetDef.NONINDEX && idx < this.initiativeData.Count)
			{
				int tmpLegion = (this.initiativeData[idx].atk.legion >= DataSetDef.PARTYDATA_BATTLEMEMBER - 1) ? DataSetDef.NONINDEX : (this.initiativeData[idx].index + 1);
				int targetIdx = this.initiativeData.FindIndex((BattleCalcFunction.BTLInitiative a) => a.index == tmpLegion && !a.atk.DEATH);
				if (targetIdx > -1)
				{
					this.MoveInitiative(idx, targetIdx + 1, 0, true);
				}
			}
		}

		/// <summary>
		/// Moves the entry at idx to just after the entry at idxFrom, as a plain move (sw 0).
		/// </summary>
		private void MoveB0603(int idx, int idxFrom)
		{
			CDebug.Logx(CDEnum.DATASET, string.Concat(new string[]
			{
				"MoveB0603    idx = ",
				idx.ToString(),
				"    idxFrom = ",
				idxFrom.ToString()
			}), Array.Empty<object>());
			if (idx > DataSetDef.NONINDEX && idx < this.initiativeData.Count && idxFrom > DataSetDef.NONINDEX && idx < this.initiativeData.Count)
			{
				this.MoveInitiative(idx, idxFrom + 1, 0, true);
			}
		}

		/// <summary>
		/// Inserts a new entry built from initiativeData[sidx] at position didx; didx may equal
		/// Count to append. sw controls what happens next. 0 removes the source and marks the new
		/// entry 1. 1 and 3 keep the source and mark the new entry 2. 2 removes the source and
		/// leaves the mark alone.
		/// </summary>
		private void MoveInitiative(int sidx, int didx, int sw, bool checkSw = true)
		{
			CDebug.Logx(CDEnum.DATASET, string.Concat(new string[]
			{
				"MoveInitiative(sidx(",
				sidx.ToString(),
				"), didx(",
				didx.ToString(),
				"), sw(",
				sw.ToString(),
				"), checkSw(",
				checkSw.ToString(),
				")"
			}), Array.Empty<object>());
			// Out-of-range positions or sidx == didx leave the list unchanged apart from logging.
			if (sidx > DataSetDef.NONINDEX && sidx < this.initiativeData.Count && didx > DataSetDef.NONINDEX && didx <= this.initiativeData.Count && sidx != didx)
			{
				CDebug.Logx(CDEnum.DATASET, "initiativeData[sidx].sw = " + this.initiativeData[sidx].sw.ToString(), Array.Empty<object>());
				// When checkSw is true: sw 0 moves only entries that have never been touched (mark
				// 0), sw 1 skips entries already marked 2, and sw 2 or 3 always run.
				if (!checkSw || (sw == 0 && this.initiativeData[sidx].sw == 0) || (sw == 1 && this.initiativeData[sidx].sw <= 1) || sw > 1)
				{
					CDebug.Logx(CDEnum.DATASET, "処理前" + string.Join(", ", this.initiativeData.Select((BattleCalcFunction.BTLInitiative value, int index) => string.Format("[{0}]{1}", index, value.atk.unique)).ToArray<string>()), Array.Empty<object>());
					BattleCalcFunction.BTLInitiative item = new BattleCalcFunction.BTLInitiative(this.initiativeData[sidx]);
					this.initiativeData.Insert(didx, item);
					CDebug.Logx(CDEnum.DATASET, "追加後" + string.Join(", ", this.initiativeData.Select((BattleCalcFunction.BTLInitiative value, int index) => string.Format("[{0}]{1}", index, value.atk.unique)).ToArray<string>()), Array.Empty<object>());
					switch (sw)
					{
					case 0:
						// Inserting at or before sidx shifts the source one place right. Example:
						// [A,B,C] moving 2 to 1 becomes [A,C',B,C], then index 3 is removed,
						// giving [A,C',B]. Moving 0 to 2 becomes [A,B,A',C], then index 0 is
						// removed, giving [B,A',C].
						this.initiativeData.RemoveAt((sidx >= didx) ? (sidx + 1) : sidx);
						item.sw = 1;
						break;
					case 1:
						item.sw = 2;
						break;
					case 2:
						this.initiativeData.RemoveAt((sidx >= didx) ? (sidx + 1) : sidx);
						break;
					case 3:
						item.sw = 2;
						break;
					}
				}
			}
			CDebug.Logx(CDEnum.DATASET, "処理後" + string.Join(", ", this.initiativeData.Select((BattleCalcFunction.BTLInitiative value, int index) => string.Format("[{0}]{1}", index, value.atk.unique)).ToArray<string>()), Array.Empty<object>());
		}

		/// <summary>
		/// Returns false if any recorded defence result for the target has a negative first HP
		/// damage value. It returns true when nothing matches, or when the target or the list is
		/// null.
		/// </summary>
		public bool CheckDeathProc(DataSet.DivisionData atk, DataSet.PartyData atkpd, DataSet.DivisionData atkdef, DataSet.DivisionData def, DataSet.PartyData defpd, DataSet.ActiveSkillData asd, int effIndex)
		{
			bool result = true;
			List<string> idPrefixes = new List<string>();
			idPrefixes.Add("SB");
			idPrefixes.Add("SC");
			// Effects whose id starts with SB or SC check atkdef; every other effect checks def.
			// The id must be at least two characters long for Substring.
			DataSet.DivisionData target = idPrefixes.Contains(asd.datas.effect[effIndex].id.Substring(0, 2)) ? atkdef : def;
			List<DataSet.BattleSkillWork.BTLDefData> defDatas = new List<DataSet.BattleSkillWork.BTLDefData>();
			if (atk.work.com.defDataList != null && target != null)
			{
				for (int i = 0; i < atk.work.com.defDataList.Count; i++)
				{
					if (atk.work.com.defDataList[i].defData != null)
					{
						for (int j = 0; j < atk.work.com.defDataList[i].defData.Count; j++)
						{
							// Results are matched on division index alone, across every
							// defDataList group of the attacker's current command.
							if (atk.work.com.defDataList[i].defData[j] != null && atk.work.com.defDataList[i].defData[j].def != null && atk.work.com.defDataList[i].defData[j].def.index == target.index)
							{
								defDatas.Add(atk.work.com.defDataList[i].defData[j]);
							}
						}
					}
				}
				for (int k = 0; k < defDatas.Count; k++)
				{
					if (defDatas[k].damageHP[0] < 0)
					{
						result = false;
						break;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Fills tardiv with targets for one effect. The bool result is false on every path and
		/// tarpar comes back empty, so callers read tardiv. powered 0 aims at defpd, while any
		/// other value aims at atkpd.
		/// </summary>
		public bool GetTarget(DataSet.DivisionData atk, DataSet.PartyData atkpd, DataSet.DivisionData atkdef, DataSet.DivisionData def, DataSet.PartyData defpd, DataSet.ActiveSkillData asd, int effIndex, bool checkChange, ref List<DataSet.DivisionData> tardiv, ref List<DataSet.PartyData> tarpar, ref int sc024Val)
		{
			tardiv.Clear();
			tarpar.Clear();
			List<DataSet.PartyData> parties = new List<DataSet.PartyData>();
			DataSet.DivisionData target = null;
			// From here, targetAtkDef holds the caller's atkdef (used for atkpd targets) and
			// atkdef holds def (used for defpd targets).
			DataSet.DivisionData targetAtkDef = atkdef;
			atkdef = def;
			DataSet.SkillData skillData = asd.datas.effect[effIndex];
			int powered = skillData.powered;
			int scope = skillData.scope;
			List<DataSet.PartyData> changeParties = new List<DataSet.PartyData>();
			int startIdx = 0;
			int endIdx = 0;
			int range = asd.datas.range;
			bool checkDeath = this.CheckDeathProc(skillData.id);
			CDebug.Logx(CDEnum.DATASET, "checkDeath = " + checkDeath.ToString(), Array.Empty<object>());
			// Dead divisions are filtered out only when both the effect-id check and the
			// defence-result check agree.
			checkDeath = (checkDeath && this.CheckDeathProc(atk, atkpd, targetAtkDef, atkdef, defpd, asd, effIndex));
			CDebug.Logx(CDEnum.DATASET, "CheckDeathProc()後  checkDeath = " + checkDeath.ToString(), Array.Empty<object>());
			int mainIdx = DataSetDef.NONINDEX;
			bool result = false;
			int changeRet = 0;
			if (checkChange)
			{
				sc024Val = 0;
			}
			int randomIdx = DataSetDef.NONINDEX;
			int randomSide = -1;
			// With C1111 active, a coin flip picks a side: Random.Range(0, 2) yields 0 or 1, and
			// the result 1 maps to the attacker's own party. Scopes 0, 1 and 2 need a def target,
			// and scope 4 needs targetAtkDef.
			if (this._funcDS.skillsControlF.CheckC1111(atkpd, atk))
			{
				if (UnityEngine.Random.Range(0, 2) == 1)
				{
					randomSide = 0;
				}
				else
				{
					randomSide = 1;
				}
				if (scope == 0 || scope == 1 || scope == 2 || scope == 4)
				{
					// A random hit yields a single target, even for the group scopes 1 and 2. If
					// GetTargetRandom finds nothing, randomIdx stays NONINDEX and normal selection
					// runs.
					if (scope <= 2)
					{
						if (atkdef != null)
						{
							if (randomSide == 0)
							{
								randomIdx = this.GetTargetRandom(atkpd);
								if (randomIdx > DataSetDef.NONINDEX)
								{
									target = (atkdef = atkpd.division[randomIdx]);
									tardiv.Add(target);
								}
							}
							else
							{
								randomIdx = this.GetTargetRandom(defpd);
								if (randomIdx > DataSetDef.NONINDEX)
								{
									target = (atkdef = defpd.division[randomIdx]);
									tardiv.Add(target);
								}
							}
						}
					}
					else if (scope == 4 && targetAtkDef != null)
					{
						if (randomSide == 0)
						{
							randomIdx = this.GetTargetRandom(atkpd);
							if (randomIdx > DataSetDef.NONINDEX)
							{
								target = (targetAtkDef = atkpd.division[randomIdx]);
								tardiv.Add(target);
							}
						}
						else
						{
							randomIdx = this.GetTargetRandom(defpd);
							if (randomIdx > DataSetDef.NONINDEX)
							{
								target = (targetAtkDef = defpd.division[randomIdx]);
								tardiv.Add(target);
							}
						}
					}
				}
			}
			if (randomIdx == DataSetDef.NONINDEX)
			{
				// Scope 0 is a single target. The preset target is replaced when it is null, dead
				// (when deaths count) or has legion NONINDEX.
				if (scope == 0)
				{
					if (powered == 0)
					{
						parties.Add(defpd);
						changeParties.Add(defpd);
						if (atkdef == null || (atkdef.DEATH && checkDeath) || atkdef.legion == DataSetDef.NONINDEX)
						{
							// Player attackers choose enemy-side targets through
							// GetMainTargetDivisionEnemy; other attackers use
							// GetMainTargetDivision. The powered branch below swaps the two.
							mainIdx = (atk.PLAYER ? this.GetMainTargetDivisionEnemy(asd.datas.effect[effIndex].id, -1, defpd, range, checkDeath) : this.GetMainTargetDivision(-1, defpd, 0, range, DataSetDef.NONINDEX, checkDeath));
							target = ((mainIdx > DataSetDef.NONINDEX && mainIdx < defpd.division.Count) ? defpd.division[mainIdx] : null);
						}
						else
						{
							target = atkdef;
						}
					}
					else
					{
						parties.Add(atkpd);
						changeParties.Add(atkpd);
						if (targetAtkDef == null || (targetAtkDef.DEATH && checkDeath) || targetAtkDef.legion == DataSetDef.NONINDEX)
						{
							mainIdx = (atk.PLAYER ? this.GetMainTargetDivision(-1, atkpd, 0, range, DataSetDef.NONINDEX, checkDeath) : this.GetMainTargetDivisionEnemy(asd.datas.effect[effIndex].id, -1, atkpd, range, checkDeath));
							target = ((mainIdx > DataSetDef.NONINDEX && mainIdx < atkpd.division.Count) ? atkpd.division[mainIdx] : null);
						}
						else
						{
							target = targetAtkDef;
						}
					}
					// If no main target was found, a null entry is still added here.
					tardiv.Add(target);
				}
				else if (scope == 4)
				{
					// Scope 4 is the attacker itself, added without any death check.
					parties.Add(atkpd);
					changeParties.Add(atkpd);
					target = atk;
					tardiv.Add(target);
				}
				else if (scope == 1)
				{
					DataSet.PartyData party = null;
					DataSet.DivisionData mainTarget = null;
					if (powered == 0)
					{
						if (atkdef == null || (atkdef.DEATH && checkDeath) || atkdef.legion == DataSetDef.NONINDEX)
						{
							mainIdx = (atk.PLAYER ? this.GetMainTargetDivisionEnemy(asd.datas.effect[effIndex].id, -1, defpd, range, checkDeath) : this.GetMainTargetDivision(-1, defpd, 0, range, DataSetDef.NONINDEX, checkDeath));
							target = ((mainIdx > DataSetDef.NONINDEX && mainIdx < defpd.division.Count) ? defpd.division[mainIdx] : null);
						}
						else
						{
							target = atkdef;
						}
						party = defpd;
						mainTarget = target;
					}
					else
					{
						if (targetAtkDef == null || (targetAtkDef.DEATH && checkDeath) || targetAtkDef.legion == DataSetDef.NONINDEX)
						{
							mainIdx = (atk.PLAYER ? this.GetMainTargetDivision(-1, atkpd, 0, range, DataSetDef.NONINDEX, checkDeath) : this.GetMainTargetDivisionEnemy(asd.datas.effect[effIndex].id, -1, atkpd, range, checkDeath));
							target = ((mainIdx > DataSetDef.NONINDEX && mainIdx < atkpd.division.Count) ? atkpd.division[mainIdx] : null);
						}
						else
						{
							target = targetAtkDef;
						}
						party = atkpd;
						mainTarget = target;
					}
					parties.Add(party);
					changeParties.Add(party);
					if (mainTarget != null) tardiv.Add(mainTarget);
					int subIdx = DataSetDef.NONINDEX;
					List<int> candidates = new List<int>();
					// Neighbour map by main legion: 1 gives 3, 2 gives 4, 3 gives 0 or 1, 4 gives
					// 0 or 2, and anything else gives 3 or 4. When several neighbours qualify, one
					// is picked at random.
					switch (mainTarget?.legion)
					{
					case 1:
						if (parties[0].division[3] != null && !parties[0].division[3].DEATH)
						{
							subIdx = 3;
						}
						break;
					case 2:
						if (parties[0].division[4] != null && !parties[0].division[4].DEATH)
						{
							subIdx = 4;
						}
						break;
					case 3:
						if (parties[0].division[0] != null && !parties[0].division[0].DEATH)
						{
							candidates.Add(0);
						}
						if (parties[0].division[1] != null && !parties[0].division[1].DEATH)
						{
							candidates.Add(1);
						}
						if (candidates.Count > 0)
						{
							subIdx = candidates[UnityEngine.Random.Range(0, candidates.Count)];
						}
						break;
					case 4:
						if (parties[0].division[0] != null && !parties[0].division[0].DEATH)
						{
							candidates.Add(0);
						}
						if (parties[0].division[2] != null && !parties[0].division[2].DEATH)
						{
							candidates.Add(2);
						}
						if (candidates.Count > 0)
						{
							subIdx = candidates[UnityEngine.Random.Range(0, candidates.Count)];
						}
						break;
					default:
						if (parties[0].division[3] != null && !parties[0].division[3].DEATH)
						{
							candidates.Add(3);
						}
						if (parties[0].division[4] != null && !parties[0].division[4].DEATH)
						{
							candidates.Add(4);
						}
						if (candidates.Count > 0)
						{
							subIdx = candidates[UnityEngine.Random.Range(0, candidates.Count)];
						}
						break;
					}
					// A null main target adds no neighbour; its switch value is null, which falls
					// into the default case.
					if (subIdx > DataSetDef.NONINDEX && mainTarget != null)
					{
						tardiv.Add(parties[0].division[subIdx]);
					}
				}
				else if (scope == 2)
				{
					if (powered == 0)
					{
						parties.Add(defpd);
						changeParties.Add(defpd);
						if (atkdef == null || (atkdef.DEATH && checkDeath) || atkdef.legion == DataSetDef.NONINDEX)
						{
							mainIdx = (atk.PLAYER ? this.GetMainTargetDivisionEnemy(asd.datas.effect[effIndex].id, -1, defpd, range, checkDeath) : this.GetMainTargetDivision(-1, defpd, 0, range, DataSetDef.NONINDEX, checkDeath));
						}
						else
						{
							mainIdx = atkdef.legion;
						}
					}
					else
					{
						parties.Add(atkpd);
						changeParties.Add(atkpd);
						if (targetAtkDef == null || (targetAtkDef.DEATH && checkDeath) || targetAtkDef.legion == DataSetDef.NONINDEX)
						{
							mainIdx = (atk.PLAYER ? this.GetMainTargetDivision(-1, atkpd, 0, range, DataSetDef.NONINDEX, checkDeath) : this.GetMainTargetDivisionEnemy(asd.datas.effect[effIndex].id, -1, atkpd, range, checkDeath));
						}
						else
						{
							mainIdx = targetAtkDef.legion;
						}
					}
					// Scope 2 takes the whole group that holds the main slot. Example: main legion
					// 1 gives slots 0 to 2. Legion 3, 4 or NONINDEX gives slots 3 and 4.
					if (mainIdx >= 0 && mainIdx <= 2)
					{
						startIdx = 0;
						endIdx = 2;
					}
					else
					{
						startIdx = 3;
						endIdx = 4;
					}
					for (int i = startIdx; i <= endIdx; i++)
					{
						if (parties[0].division[i] != null)
						{
							if (!checkDeath || !parties[0].division[i].DEATH)
							{
								tardiv.Add(parties[0].division[i]);
							}
						}
					}
				}
				else if (scope == 3)
				{
					if (powered == 0)
					{
						parties.Add(defpd);
						changeParties.Add(defpd);
						for (int j = 0; j < DataSetDef.PARTYDATA_BATTLEMEMBER; j++)
						{
							if (parties[0].division[j] != null)
							{
								if (!checkDeath || !parties[0].division[j].DEATH)
								{
									tardiv.Add(parties[0].division[j]);
								}
							}
						}
					}
					else
					{
						parties.Add(atkpd);
						changeParties.Add(atkpd);
						// All-ally targeting reaches PARTYDATA_DIVISION slots except in battleMode
						// 1, where it stops at the battle members.
						int memberCount = (_user.gameData.battleMode != 1) ? DataSetDef.PARTYDATA_DIVISION : DataSetDef.PARTYDATA_BATTLEMEMBER;
						for (int k = 0; k < memberCount; k++)
						{
							if (parties[0].division[k] != null)
							{
								if (!checkDeath || !parties[0].division[k].DEATH)
								{
									tardiv.Add(parties[0].division[k]);
								}
							}
						}
					}
				}
			}
			List<DataSet.DivisionData> targets = new List<DataSet.DivisionData>();
			foreach (DataSet.DivisionData item in tardiv)
			{
				targets.Add(item);
			}
			int selfLegion = DataSetDef.NONINDEX;
			// Only scope 100 passes the attacker's legion to the target-change check.
			if (scope == 100)
			{
				selfLegion = atk.legion;
			}
			int changeIdx = DataSetDef.NONINDEX;
			string idHead = asd.datas.effect[effIndex].id.Substring(0, 1);
			// A target change is considered only for scope 0 A0000 effects and for effects whose
			// id starts with C. When it runs, it overwrites sc024Val.
			if (scope == 0 && (asd.datas.effect[effIndex].id == "A0000" || idHead == "C"))
			{
				changeIdx = FunctionDataSet.Instance.battleCalcF.CheckTargetChange(changeParties, DataSetDef.NONINDEX, selfLegion, out sc024Val, out changeRet);
			}
			CDebug.Logx(CDEnum.DATASET, "changeRet = " + changeRet.ToString(), Array.Empty<object>());
			if (changeRet > 0)
			{
				// A change index at or beyond PARTYDATA_BATTLEMEMBER addresses the second list in
				// changeParties. Every target becomes def2, and def3 keeps that same replaced
				// list.
				atk.work.com.def2 = ((changeIdx >= DataSetDef.PARTYDATA_BATTLEMEMBER) ? changeParties[1].division[changeIdx - DataSetDef.PARTYDATA_BATTLEMEMBER] : changeParties[0].division[changeIdx]);
				for (int l = 0; l < targets.Count; l++)
				{
					targets[l] = atk.work.com.def2;
				}
				atk.work.com.def3 = targets;
			}
			tarpar.Clear();
			tardiv.Clear();
			// tardiv is refilled from the copy, so the caller sees the changed targets.
			tardiv.AddRange(targets);
			return result;
		}

		/// <summary>
		/// Picks selectCount targets at random from the live battle members of the given parties
		/// plus the extra divisions. The draw is with replacement, so a division can appear more
		/// than once.
		/// </summary>
		public List<DataSet.DivisionData> ProcASDTarget(List<DataSet.PartyData> pdlst, List<DataSet.DivisionData> ddlst, int selectCount)
		{
			CDebug.Logx(CDEnum.DATASET, "ProcASDTarget()    selectCount = " + selectCount.ToString(), Array.Empty<object>());
			List<DataSet.DivisionData> candidates = new List<DataSet.DivisionData>();
			List<DataSet.DivisionData> selected = null;
			if (pdlst != null && pdlst.Count > 0)
			{
				for (int i = 0; i < pdlst.Count; i++)
				{
					List<DataSet.DivisionData> battleMember = this.GetBattleMember(pdlst[i], true, false);
					candidates.AddRange(battleMember);
				}
			}
			if (ddlst != null && ddlst.Count > 0)
			{
				candidates.AddRange(ddlst);
			}
			// Dead divisions are dropped before the draw, so only living ones can be picked.
			candidates = candidates.FindAll((DataSet.DivisionData a) => !a.DEATH);
			CDebug.Logx(CDEnum.DATASET, "無作為にselect  " + string.Join(", ", candidates.Select((DataSet.DivisionData value, int index) => string.Format("[{0}({1})]{2}(Death={3}/hp={4})", new object[]
			{
				index,
				value.unique,
				value.legion,
				value.DEATH,
				value.hp.now
			})).ToArray<string>()), Array.Empty<object>());
			if (candidates.Count > 0)
			{
				selected = new List<DataSet.DivisionData>();
				// If selectCount is zero or negative, an empty list comes back as long as live
				// candidates exist.
				for (int j = 0; j < selectCount; j++)
				{
					int rnd = UnityEngine.Random.Range(0, candidates.Count);
					selected.Add(candidates[rnd]);
					CDebug.Logx(CDEnum.DATASET, string.Concat(new string[]
					{
						"rnd = ",
						rnd.ToString(),
						"    wkddlst[",
						rnd.ToString(),
						"] = ",
						candidates[rnd].unique,
						"    dd[",
						j.ToString(),
						"] = ",
						selected[j].unique
					}), Array.Empty<object>());
				}
			}
			// The result is null when no living candidate exists.
			return selected;
		}
	}
}
