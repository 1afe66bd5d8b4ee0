/*
 * Manages monster stones in equipment sockets, ticks active-skill recast counters, and runs a few
 * battle helpers for negation, follow-up targeting and passive skills. Stones are identified by
 * position in STR_MSTONE_RANGE, which also indexes the parallel tables MSTONE_PRICERATE and
 * MSTONE_RANGE. Each stone placed in a socket also updates the owned and in-use counts in the
 * saved monster stone data. Recast handling has two steps: SetRunActiveSkillRecast starts a
 * cooldown on skills recorded in runActiveSkill, and SubActiveSkillRecast counts cooldowns down
 * each turn. BTLCheckYM and the CheckProc methods share per-command work state such as def2 and
 * the negation index lists.
 */
namespace FunctionDataSets
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using SkillConfig;
	using UnityEngine;
	using static DataSetDef;

	//論理計算系	
	public partial class BattleCalcFunction : FunctionDataSetBase
	{

		//ＭＳＫの抽選倍率を計算します。
		private int CalcMStonePriceRate(DataSet.UnitData ud)
		{
			// Position in this list is the stone index shared with MSTONE_PRICERATE, so one lookup
			// gives the rate for a socketed id.
			var IDList = ExtraConstants.STR_MSTONE_RANGE.ToList();
			int ret = 0;
			CDebug.Logx(CDEnum.DATASET, "CalcMStonePriceRate  ud = " + ud.unique, new object[0]);
			// Only the first ud.socket slots are summed, and empty or unknown ids add nothing. For
			// example, two known stones with rates 10 and 20 give 30.
			for (int i = 0; i < ud.socket; i++)
			{
				int index;
				CDebug.Logx(CDEnum.DATASET, "ud.socketInfo[" + i + "] = " + ud.socketInfo[i], new object[0]);
				if (ud.socketInfo[i].IsEmpty()) continue;
				index = IDList.FindIndex(a => (a == ud.socketInfo[i]));
				CDebug.Logx(CDEnum.DATASET, "PriceRate Index = " + index, new object[0]);
				if (index == NONINDEX) continue;
				ret += ExtraConstants.MSTONE_PRICERATE[index];
				CDebug.Logx(CDEnum.DATASET, "ExtraConstants.MSTONE_PRICERATE[" + index + "] + ret = " + ret, new object[0]);
			}
			CDebug.Logx(CDEnum.DATASET, "ret = " + ret, new object[0]);
			return ret;
		}

		//装備品にモンスターストーンを付けます
		public void SetMStone(DataSet.UnitData ud, bool chk = false, List<int> ix = null, int limitIndex = 129)
		{
			int count = 0;
			if (ix == null)
			{
				// With no explicit list, MStoneAdd decides how many slots to fill from the current
				// socket count and chk.
				count = MStoneAdd(ud.socket, chk);
			}
			else
			{
				// An explicit list sets the socket count to its length, even if some entries are
				// later rolled or rejected.
				ud.socket = count = ix.Count;
			}
			for (int i = 0; i < count; i++)
			{
				int MSTstr = NONINDEX;

				if (chk == false)
				{
					// Without chk, each slot gets an independent random roll capped by limitIndex.
					MSTstr = GetMStoneStr(limitIndex);
				}
				else
				{
					// An explicit index is used only if it is a valid stone position. Otherwise
					// the slot falls back to a roll over the full range.
					if (ix[i] < ExtraConstants.STR_MSTONE_RANGE.Length)
					{
						MSTstr = ix[i];
					}
					else
					{
						MSTstr = GetMStoneStr(129);
					}
				}
				// A failed roll stops filling, so the slots after it keep their previous contents.
				if (MSTstr <= NONINDEX)
				{
					break;
				}
				ud.socketInfo[i] = ExtraConstants.STR_MSTONE_RANGE[MSTstr];
				// Placing a stone increments both the owned count and the in-use count in the
				// saved stone data.
				DataSet.MStoneData md = UserDataSet.Save.mstoneData.GetMStoneData(ud.socketInfo[i], 1);
				md.IncNumber();
				md.IncUseNumber();
			}
		}

		//モンスターストーンを抽出して文字列取得
		public int GetMStoneStr(int limitIndex = 129)
		{
			int MSTstr = NONINDEX;
			if (limitIndex > NONINDEX)
			{
				// Random.Range with int bounds excludes the upper bound, so adding 1 makes the
				// roll run from 0 to limitIndex inclusive. The default 129 gives 0 to 129.
				int rand_mst = UnityEngine.Random.Range(0, limitIndex + 1);
				// The first MSTONE_RANGE row whose inclusive [low, high] contains the roll wins.
				// If no row matches, NONINDEX is returned.
				for (int i = 0; i < ExtraConstants.MSTONE_RANGE.GetLength(0); i++)
				{
					if (ExtraConstants.MSTONE_RANGE[i][0] <= rand_mst && rand_mst <= ExtraConstants.MSTONE_RANGE[i][1])
					{
						MSTstr = i;
						break;
					}
				}
			}
			return MSTstr;
		}


		//装備品にモンスターストーンを付けます
		public void SetMStone(string itemUnitDataUid, List<string> mstoneId, int socket = -1)
		{
			// The socket argument is not passed on, so GSESetMStone uses its default and sets the
			// socket count to the full slot capacity.
			GSESetMStone(UserDataSet.Save.unitData.GetEquipUid(itemUnitDataUid), mstoneId);
		}

		//装備品にモンスターストーンを付けます
		public void SetMStone(int itemUnitDataIndex, List<string> mstoneId, int socket = -1)
		{
			GSESetMStone(UserDataSet.Save.unitData.GetEquip(itemUnitDataIndex), mstoneId);
		}

		//バトルスキルからモンスターストーンを装着させる
		//Setは本来、intの配列で登録しているが、この作品は文字列しかないのでどうしようもない・・・
		public int GSESetMStone(DataSet.UnitData ud, List<string> MStone, int socket = -1)
		{
			int count = 0;
			if (ud == null) return count;
			// Every slot is cleared to NULL first, so stones from before the call never survive.
			ud.socketInfo = SetInitialize(UNITDATA_SOCKETINFO, NULL);

			if (ud != null && MStone != null && MStone.Count > 0)
			{
				var IDList = ExtraConstants.STR_MSTONE_RANGE.ToList();
				// Slot i mirrors position i in MStone. An unknown id leaves a NULL gap at that
				// slot and is not counted.
				for (int i = 0; i < MStone.Count; i++)
				{
					//所持数はソケット装着を考えて先にカウントアップ
					int index = IDList.FindIndex(a => (a == MStone[i]));
					if (index > NONINDEX)
					{
						ud.socketInfo[i] = ExtraConstants.STR_MSTONE_RANGE[index];
						// Only the owned count is raised here. Unlike the random SetMStone, the
						// in-use count is left as is.
						UserDataSet.Save.mstoneData.GetMStoneData(ud.socketInfo[i], 1).IncNumber();
						count++;
					}
				}
				if (socket == NONINDEX)
				{
					// The default gives the slot capacity, not the number of stones placed.
					ud.socket = ud.socketInfo.Count;
				}
				else
				{
					ud.socket = socket;
				}
			}
			else
			{
				// With no stones and an explicit socket value, ud.socket is left unchanged.
				if (socket == NONINDEX)
				{
					ud.socket = ud.socketInfo.Count;
				}
			}
			// Returns the number of recognised ids placed.
			return count;
		}
		
		//技を実行したときのリストを初期化します
		private void InitRunActiveSkill()
		{
			runActiveSkill = new List<BattleCalcFunction.RunActiveSkill>();
        }

		///リキャストカウント運用関数です
		public void SetRunActiveSkillRecast()
		{
			CDebug.Logx(CDEnum.DATASET, "SetRunActiveSkillRecast()", new object[0]);
			for (int i = 0; i < this.runActiveSkill.Count; i++)
			{
				CDebug.Logx(CDEnum.DATASET, string.Concat(new object[]
				{
					this.runActiveSkill[i].asd.datas.name,
					"    recast = ",
					this.runActiveSkill[i].asd.recast,
					"    処理前"
				}), new object[0]);
				// Only skills whose cooldown has finished get a new one, and skills still counting
				// down are left alone.
				if (this.runActiveSkill[i].asd.recast == 0)
				{
					this.runActiveSkill[i].asd.SetRecast();
					// A positive valF1101 halves the fresh cooldown with integer division, so 5
					// becomes 2.
					if (this.runActiveSkill[i].valF1101 > 0)
					{
						this.runActiveSkill[i].asd.recast /= 2;
					}
				}
				CDebug.Logx(CDEnum.DATASET, string.Concat(new object[]
				{
					this.runActiveSkill[i].asd.datas.name,
					"    recast = ",
					this.runActiveSkill[i].asd.recast,
					"    処理後"
				}), new object[0]);
			}
		}

		/// <summary>
		/// リキャストカウント運用関数です
		/// ・アクティブ技リキャストを減らし、リキャスト回復倍率に応じてリキャスト回復します</summary>
		/// <param name="pd"></param>	
		public void SubActiveSkillRecast(params DataSet.PartyData[] pd)
		{
			CDebug.Logx(CDEnum.DATASET, "SetRunActiveSkillRecast()", new object[0]);
			for (int i = 0; i < pd.Length; i++)
			{
				DataSet.PartyData master = pd[i];
				for (int j = 0; j < master.division.Count; j++)
				{
					DataSet.DivisionData ddmaster = master.division[j];
					// Empty division slots and divisions with index NONINDEX are skipped.
					if (ddmaster != null && ddmaster.index != NONINDEX)
					{
						// The second argument limits the list to skills whose recast is tracked.
						// Only nonzero recasts are adjusted below.
						List<DataSet.ActiveSkillData> asd = this._funcDS.divisionDataF.GetActiveSkillsRecast(ddmaster, true);
						if (asd != null && asd.Count != 0)
						{
							for (int k = 0; k < asd.Count; k++)
							{
								if (asd[k].recast != 0)
								{
									CDebug.Logx(CDEnum.DATASET, string.Concat(new object[]
									{
										asd[k].datas.name,
										"    recast = ",
										asd[k].recast,
										"    処理前"
									}), new object[0]);

									//リキャスト回復量の計算
									int subrate = this._funcDS.skillsControlF.GetC0702C1001(master, ddmaster);
									int currentrate = this._funcDS.skillsControlF.GetB1202(master, ddmaster);
									// Rates are per mille, so delta scales the remaining cooldown
									// before the usual tick of 1. With subrate 1200 and
									// currentrate 1000, delta is 200: a recast of 10 becomes 12
									// and then 11. Integer division drops small gains, so 3
									// becomes 3 and then 2.
									int delta = subrate - currentrate;

									//リキャスト残り時間を増減させてから１減らす
									asd[k].recast += asd[k].recast * delta / 1000;
									--asd[k].recast;
									CDebug.Logx(CDEnum.DATASET, string.Concat(new object[]
									{
										asd[k].datas.name,
										"    recast = ",
										asd[k].recast,
										"    処理後"
									}), new object[0]);
								}
							}
						}
					}
				}
			}
			// Runs once after every party has been processed, not once per skill.
			this._funcDS.skillsControlF.DecActiveSkillRecastChargeTransform();
		}

		//Listの設定値に指定値があるかをチェックする(return trueで存在する)
		//
		//・startWithCount = この長さの設定値はchkIdがその値で始まるかで判定し、それ以外は設定値がchkIdで始まるかで判定する
		private bool CheckIdinList(List<string> strlst, string chkId, int startWithCount)
		{
			bool result = false;
			if (strlst != null && strlst.Count > 0 && !chkId.IsEmpty())
			{
				// Entries exactly startWithCount long act as prefixes of chkId; longer entries
				// must start with chkId. With 2, "SE" matches "SE123", while "SA009" matches a
				// chkId of "SA0" or "SA009".
				var ret = strlst.Where(a => !a.IsEmpty()).Where(a => { 
					return ((a.Length == startWithCount) ? chkId.StartsWith(a) : a.StartsWith(chkId));
				}).ToArray();
			if (ret.Length > 0)
				{
					result = true;
				}
			}
			return result;
		}

		//遺跡戦にかんするカウントを出力する
		private int CheckBTLCheckYM(string skillId)
		{
			int ret = 0;
			List<string> bigWall = new List<string>();
			
			List<string> normalWall = new List<string>{
				"A0000",
				"SA009","SA010","SA011","SA012",
				"SC019","SC020","SC021","SC031",
				"SE",
                "AC009","AC010","AC011","AC012",
                "AB004","AB005","AB006","AC028"
			};
			// The two-character length marks the prefix-style entries in the lists, such as "SE".
			int startWith = 2;

			//要塞級判定
			if(CheckIdinList(bigWall, skillId, startWith)){
				// A bigWall hit adds 2 and a normalWall hit adds 1, so the result ranges from 0 to
				// 3.
				ret += 2;
			}
			
			//雑魚絞り込みに含む
			if(CheckIdinList(normalWall, skillId, startWith)){
				ret++;
			}
			
			return ret;
		}

		//防御GET実行
		private void BTLCheckYM(DataSet.BattleSkillWork.BTLCommand com, int effectIndex, int mod, ref List<int> parIndex, ref List<int> divIndex)
		{
			CDebug.Logx(CDEnum.DATASET, "BTLCheckYM()", new object[0]);
			if (com.atk != null)
			{
				CDebug.Logx(CDEnum.DATASET, "atk = " + com.atk.unique, new object[0]);
			}
			if (com.asd != null)
			{
				CDebug.Logx(CDEnum.DATASET, "asd = " + com.asd.datas.name, new object[0]);
			}
			if (com.defDataList != null)
			{
				if (com.defDataList.Count > 0)
				{
					if (com.defDataList[effectIndex].defData != null)
					{
						if (com.defDataList[effectIndex].defData.Count > 0)
						{
							if (com.defDataList[effectIndex].defData[0] != null)
							{
								CDebug.Logx(CDEnum.DATASET, "com.defDataList[effectIndex].defData[0] は設定されている", new object[0]);
							}
							else
							{
								CDebug.Logx(CDEnum.DATASET, "com.defDataList[effectIndex].defData[0] = null", new object[0]);
							}
						}
						else
						{
							CDebug.Logx(CDEnum.DATASET, "com.defDataList[effectIndex].defData.Count = 0", new object[0]);
						}
					}
					else
					{
						CDebug.Logx(CDEnum.DATASET, "com.defDataList[effectIndex].defData = null", new object[0]);
					}
				}
				else
				{
					CDebug.Logx(CDEnum.DATASET, "com.defDataList.Count = 0", new object[0]);
				}
			}
			else
			{
				CDebug.Logx(CDEnum.DATASET, "com.defDataList = null", new object[0]);
			}

			CDebug.Logx(CDEnum.DATASET, "asd = " + com.asd.datas.name, new object[0]);
			// The first defender decides whether every target in this effect is treated as a party
			// or as a division.
			bool isParty = com.defDataList[effectIndex].defData[0].tarParty != null;
			//人数分ドライブ
			for (int d = 0; d < com.defDataList[effectIndex].defData.Count; d++)
			{
				DataSet.PartyData target;
				int index;
				bool isYobou;
				if (isParty) {
					target = com.defDataList[effectIndex].defData[d].tarParty;
					// Enemy parties are offset by 1000, and non-player divisions by 10000, so
					// player and enemy keys never collide in the shared lists.
					index = target.EnemyPartyData != null ? target.index + 1000 : target.index;
					// A target counts as isYobou only until it is recorded as having used up its
					// negation.
					isYobou = ! parIndex.Contains(index);
				} else {
					// The division branch leaves target unassigned and passes def to CheckYobou
					// instead of tarParty.
					index = com.defDataList[effectIndex].defData[d].def.PLAYER ? com.defDataList[effectIndex].defData[d].def.index : com.defDataList[effectIndex].defData[d].def.index + 10000;
					isYobou = ! divIndex.Contains(index);

				}
				{
					//退避用データに入れる防御量の判定。
					FunctionDataSet.Instance.battleCalcF.CheckYobou(com.pdatk, com.atk, com.skills.skills, effectIndex, d, isParty ? com.defDataList[effectIndex].defData[d].tarParty : null, isParty ? null : com.defDataList[effectIndex].defData[d].def, mod, isYobou, com.asd.datas.category);

					//防御発生！！の処理。
					com.defDataList[effectIndex].defData[d].damageYM = !isParty ? com.defDataList[effectIndex].defData[d].RUNNegateSkill : com.defDataList[effectIndex].defData[d].RUNNegateSkill;

					//防御を累積行動で使い切った時の処理。
					if (com.defDataList[effectIndex].defData[d].negateSkill[2].flgSubUseCount || com.defDataList[effectIndex].defData[d].negateSkill[1].flgSubUseCount)
					{
						if (isParty)
						{
							parIndex.Add(index);
						}
						else
						{
							divIndex.Add(index);
						}
					}
				}
			}
		}

		public void BTLNegateInit(params DataSet.PartyData[] pdlst)
		{
		}

		/* 加護の２人目判定数が必要な時に使用する */
		private int CheckProcSC023024(BTLInitiative ini)
		{
			List<string> chkA0000 = new List<string>();
			chkA0000.Add("A0000");
			// Only the first effect with id "A0000" is considered.
			int ix = ini.asd.datas.effect.FindIndex(a => {
				return (chkA0000.Contains(a.id));
			});

			List<DataSet.DivisionData> ddlist = new List<DataSet.DivisionData>();
			List<DataSet.PartyData> pdlist = new List<DataSet.PartyData>();
			int num = 0;

			// def2 is cleared before the check so a second target from an earlier command cannot
			// carry over.
			ini.atk.units[0].work.com.def2 = null;
			// The second target is set only for a scope 0 effect when GetTarget succeeds. num
			// stays 0 if GetTarget is never called.
			if (ix > NONINDEX && ini.asd.datas.effect[ix].scope == 0)
			{
				if (FunctionDataSet.Instance.battleCalcF.GetTarget(ini.atk, ini.atk.units[0].work.com.pdatk,
					ini.atkdef, ini.def, ini.atk.units[0].work.com.pddef, ini.asd, ix, true, ref ddlist, ref pdlist, ref num))
				{
					ini.atk.units[0].work.com.def2 = ddlist[0];
				}
			}
			return num;
		}

		//A0904実装用
		private void CheckProcAC008(BTLInitiative ini)
		{
			List<string> chkA0000 = new List<string>();
			chkA0000.Add("A0000");
			int ix = ini.asd.datas.effect.FindIndex(a =>
				{ return (chkA0000.Contains(a.id)); });

			List<DataSet.DivisionData> ddlist = new List<DataSet.DivisionData>();
			List<DataSet.PartyData> pdlist = new List<DataSet.PartyData>();
			int num = 0;
			// Four zeroed slots are filled by GetValueA0904, and only their sum is used.
			List<int> Add_A0904_Value = SetInitialize<int>(4, 0);

			//加護能力A0904の計算
			GetValueA0904(null, ini.atk, Add_A0904_Value);
			var sumvalue = Add_A0904_Value.Sum();
			if (sumvalue > 0 && ix > NONINDEX)
			{
				// A second target chosen by CheckProcSC023024 takes the place of ini.def, so that
				// check must run first for it to apply.
				FunctionDataSet.Instance.battleCalcF.GetTarget(ini.atk, ini.atk.units[0].work.com.pdatk, ini.atkdef,
					ini.atk.units[0].work.com.def2 != null ? ini.atk.units[0].work.com.def2 : ini.def,
					ini.atk.units[0].work.com.pddef, ini.asd, ix, true, ref ddlist, ref pdlist, ref num);
				List<SkillConfig.SkillsControl> SkillsControls = new List<SkillConfig.SkillsControl>();
				// Party targets take priority. Division targets are used only when no party was
				// found, and each contributes its unit 0 skills.
				if (pdlist != null && pdlist.Count > 0)
				{
					for (int i = 0; i < pdlist.Count; i++)
					{
						SkillsControls.Add(pdlist[i].skills.skills);
					}
				}
				else if (ddlist != null && ddlist.Count > 0)
				{
					for (int j = 0; j < ddlist.Count; j++)
					{
						SkillsControls.Add(ddlist[j].units[0].skills.skills);
					}
				}
				_funcDS.skillsControlF.ProcA0904(ini.atk.units[0], SkillsControls, Add_A0904_Value.Sum());
			}
		}

		//KP計算
		public void CalcCostMpDivision(DataSet.PartyData pd, DataSet.DivisionData dd)
		{
			for (int i = 0; i < DIVISIONDATASET_UNITS; i++)
			{
				if (dd.units[i] != null)
				{
					int index = dd.units[i].index;
				}
			}
		}

		//パッシブスキルの取得
		public List<DataSet.ActiveSkillData> GetUnit0ActiveSkillDataPassiveSkill(DataSet.DivisionData dd)
		{
			List<DataSet.ActiveSkillData> retlist = new List<DataSet.ActiveSkillData>();
			// Only unit 0 of the division is inspected, and a missing or unindexed unit yields an
			// empty list.
			if (dd != null && dd.units[0] != null && dd.units[0].index > NONINDEX)
			{
				List<DataSet.ActiveSkillData> list2 = _user.activeSkill.GetActiveSkillData(dd.units[0]);
				if ((list2 != null) && (list2.Count > 0)){
					foreach (DataSet.ActiveSkillData i in list2)
					{
						// A skill counts as passive when the id of its first effect contains "F"
						// and it has been learned, meaning level is above 0.
						if (i.datas.effect[0].id.Contains("F") && i.level > 0)
						{
							retlist.Add(i);
						}
					}
				}
			}
			
			return retlist;
		}

		//パッシブスキルの実行
		public void ExecPassiveSkill(DataSet.DivisionData atk)
		{
			var passlist = GetUnit0ActiveSkillDataPassiveSkill(atk);
			if((passlist != null) && (passlist.Count > 0)){
				foreach (DataSet.ActiveSkillData skill in passlist)
				{
					// The bool result from each skill is ignored, so one skill failing does not
					// stop the others.
					ExecPassiveSkill(skill, atk);
				}
			}
		}

		//パッシブスキルの実行
		public bool ExecPassiveSkill(DataSet.ActiveSkillData asd, DataSet.DivisionData atk)
		{
			bool isDone = false;
			if ((asd != null) && (asd.level > 0))
			{
				// The division acts as attacker and as both defence arguments, so the passive
				// effect targets its own side at the skill's current level.
				BTLInitiative ini = AddInitiative(atk, atk, atk, asd, asd.level, false);
				isDone = BTLSetEffectAll(ini);
			}
			return isDone;
		}
		
	}

}
