/*
 * Runs item and active-skill effects in battle and keeps item counts in the user save. ExecItem
 * checks usability with CheckUseItem and computes the action through the battle calculator. It
 * then marks consumption, and ExecItemProc applies the damage entries found on the command of
 * atk's first unit. ExecSkill follows the same path through ExecItemProc2 and pays MP. Pending use
 * is tracked in each item's cost field: SubNumber lowers number and cost together, ResetCost
 * lowers cost alone, and UsingItems settles remaining cost on flag-2 items, while the shop, sale
 * and count helpers edit number directly.
 */
using System;
using System.Collections.Generic;

using DataSet;

using UnityEngine;

namespace FunctionDataSets
{
	public class ItemDataFunction : FunctionDataSetBase
	{
		public ItemDataFunction()
		{
		}

		//=============================================
		// アクティブスキルを実行
		//=============================================
		public void ExecSkill(string activeSkillId, DivisionData atk, DivisionData def)
		{
			var skill = _user.activeSkill.skills.Find((a) =>
			{
				return (a.datas.id == activeSkillId);
			});

			// The skill runs only if the user has it, it is of type 1, the attacker's current MP
			// covers its cost, and the target is below max HP. MP is spent only if ExecItemProc2
			// applied at least one damage entry. Example: mp.now 10, skill.mp 4 and def HP 50/80
			// runs the skill and leaves mp at 6.
			if (skill != null &&
				skill.datas.type == 1 &&
				atk.mp.now >= skill.mp &&
				def.hp.max > def.hp.now
			)
			{
				var ini = _funcDS.battleCalcF.AddInitiative(atk, def, def, skill, skill.level);
				_funcDS.battleCalcF.BTLSetEffectAll(ini);

				if (ExecItemProc2(skill, atk, def, def))
				{
					atk.mp.now -= skill.mp;
				}
			}
		}

		//=============================================
		// アイテムを実行
		//=============================================
		public ItemData ExecItem(string itemId, DivisionData atk, DivisionData def, bool subFlg = true)
		{
			ItemData retData = null;

			// Returns the item only when CheckUseItem passes and the inner ExecItem finds stock
			// (or subFlg is false). The inner call gets cost 1, so one unit is deducted per use,
			// and def serves as both the answering and the final target.
			if (CheckUseItem(itemId, def))
			{
				atk.work.com = new BattleSkillWork.BTLCommand();
				retData = ExecItem(itemId, atk, def, def, 1, subFlg);
				if (retData != null)
				{
					ExecItemProc(retData, atk, def, def);
				}
			}

			if (retData != null)
			{
				CDebug.Logx(CDEnum.DATASET, "アイテムを使用した");
			}
			else
			{
				CDebug.Logx(CDEnum.DATASET, "アイテムは使用できません");
			}

			return retData;
		}
       
		//=============================================
		// アイテムを実行
		//=============================================
		public ItemData ExecItem(string itemId, DivisionData atk, DivisionData ansatkdef, DivisionData def, int cost = -1, bool subFlg = true)
		{
			ItemData retItem = null;

			var it = _user.itemData.GetItem(itemId);
			// With subFlg false the stock check is skipped and nothing is deducted; with subFlg
			// true and COUNT 0 or less, the method returns null without running the skill.
			if ((subFlg && it.COUNT > 0) || !subFlg)
			{
				var skill = _user.activeSkill.skills.Find((a) =>
				{
					return (a.datas.id == it.datas.active.id);
				});

				CDebug.Logx(CDEnum.DATASET, it.datas.active.id + "(" + it.datas.active.name + ")  Level = " + it.datas.active.level);

				// The level comes from the item's own active data, not from the matched user
				// skill.
				var ini = _funcDS.battleCalcF.AddInitiative(atk, ansatkdef, def, skill, it.datas.active.level);
				_funcDS.battleCalcF.BTLSetEffectAll(ini);

				if (subFlg)
				{
					// An explicit cost of 0 or more takes priority over the pending it.cost.
					// SubNumber lowers both number and cost, and then cost is zeroed. Example:
					// cost 1, number 5 and pending 0 give number 4 and cost 0.
					SubNumber(itemId, cost > -1 ? cost : it.cost);
					it.cost = 0;
				}
			}
			else
			{
				it = null;
			}

			return it;
		}

		//=============================================
		// アイテムを実行
		//=============================================
		public void ExecItemProc(ItemData it, DivisionData atk, DivisionData atkdef, DivisionData def)
		{
			// Walks every non-null damage entry on the command of atk's first unit; atkdef and def
			// are only logged here.
			var uni = atk.units[0];

			var cmd = uni.work.com.defDataList;

			var ad = _user.activeSkill.GetActiveSkill(it.datas.active.id);

			CDebug.Logx(CDEnum.DATASET, "ExecItemProc  " + it.datas.id + "(" + it.name + ")  atk = " + atk.unique + "  atkdef = " + atkdef.unique + "  def = " + def.unique);

			for (int i = 0; i < cmd.Count; i++)
			{
				if (cmd[i] != null && cmd[i].defData != null)
				{
					for (int c = 0; c < cmd[i].defData.Count; c++)
					{
						if (cmd[i].defData[c] != null && cmd[i].defData[c].def != null)
						{
							// Party-wide entries pass the negated first damage value to the player
							// party's HP and MP heal calls. Single-target entries subtract it from
							// the target's hp.now and mp.now directly, so a negative damage raises
							// them.
							if (cmd[i].defData[c].tarParty != null )
							{
								//対象が見方全体の場合はこちら
								_funcDS.partyDataF.HealHP(_user.partys.player, -(cmd[i].defData[c].damageHP[0]), false);
								_funcDS.partyDataF.HealMP(_user.partys.player, -(cmd[i].defData[c].damageMP[0]), false);
							}
							else
							{
								cmd[i].defData[c].def.hp.now -= cmd[i].defData[c].damageHP[0];
								cmd[i].defData[c].def.mp.now -= cmd[i].defData[c].damageMP[0];
							}

							// Runs once per applied entry, using the effects of the item's active
							// skill.
							DelActiveSkill(ad.datas.effect, cmd[i].defData[c].def);
						}
					}
				}
			}
		}

		/// <summary>
		/// Same walk as ExecItemProc, but with the skill passed in. Returns true once any entry was
		/// applied, and ExecSkill uses that to decide whether to charge MP.
		/// </summary>
		public bool ExecItemProc2(ActiveSkillData asd, DivisionData atk, DivisionData atkdef, DivisionData def)
		{
			bool isChange = false;

			var uni = atk.units[0];

			var cmd = uni.work.com.defDataList;

			for (int i = 0; i < cmd.Count; i++)
			{
				if (cmd[i] != null && cmd[i].defData != null)
				{
					for (int c = 0; c < cmd[i].defData.Count; c++)
					{
						if (cmd[i].defData[c] != null && cmd[i].defData[c].def != null)
						{
							if (cmd[i].defData[c].tarParty != null)
							{
								//対象が見方全体の場合はこちら
								_funcDS.partyDataF.HealHP(_user.partys.player, -(cmd[i].defData[c].damageHP[0]), false);
								_funcDS.partyDataF.HealMP(_user.partys.player, -(cmd[i].defData[c].damageMP[0]), false);
								isChange = true;
							}
							else
							{
								cmd[i].defData[c].def.hp.now -= cmd[i].defData[c].damageHP[0];
								cmd[i].defData[c].def.mp.now -= cmd[i].defData[c].damageMP[0];
								isChange = true;
							}

							DelActiveSkill(asd.datas.effect, cmd[i].defData[c].def);
						}
					}
				}
			}

			return isChange;
		}

		//アイテムが使用できるかどうかのチェック
		public bool CheckUseItem(string itemId, DivisionData targetdd)
		{
			bool justChkFlag = false;

			var it = _user.itemData.GetItem(itemId);

			var ad = _user.activeSkill.GetActiveSkill(it.datas.active.id);

			List<SkillData> dataList = ad.datas.effect.FindAll(delegate (SkillData a)
			{
				return ExtraConstants.ITEM_USESKILL_HP.Contains(a.id);
			});

			// The flag records the recovery checks. 10 means an HP effect on full HP and 1 an HP
			// effect with room. 2 means an MP effect with room and overrides an earlier 10. 3
			// means HP room but full MP, and 11 means full MP otherwise. Values of 10 and up
			// reject the item.
			int hpChkFlag = 0;

			if (dataList != null && dataList.Count > 0)
			{
				if (targetdd.hp.PER == 100f)
					hpChkFlag = 10;
				else
					hpChkFlag = 1;
			}

			dataList = ad.datas.effect.FindAll(delegate (SkillData a)
			{
				return ExtraConstants.ITEM_USESKILL_MP.Contains(a.id);
			});

			if (dataList != null && dataList.Count > 0)
			{
				if (targetdd.mp.PER == 100f)
				{
					if (hpChkFlag == 1)
					{
						hpChkFlag = 3;
					}
					else
					{
						hpChkFlag = 11;
					}
				}
				else
					hpChkFlag = 2;
			}

			// Example: HP at 100% and MP at 60% give 10 then 2, so the item is usable; both full
			// give 10 then 11 and return false. With no recovery effects the flag stays 0 and the
			// item passes.
			if (hpChkFlag < 10)
			{
				justChkFlag = true;

				dataList = ad.datas.effect.FindAll(delegate (SkillData a)
				{
					return ExtraConstants.ITEM_USESKILL.Contains(a.id);
				});

				if (dataList != null && dataList.Count > 0)
				{
					SkillData isChk = ad.datas.effect.Find(delegate (SkillData a)
					{
						return ExtraConstants.ITEM_CHECKSKILL.Contains(a.id);
					});

					// When the item has an ITEM_USESKILL effect but no ITEM_CHECKSKILL effect, it
					// is usable only on a target that is not dead; otherwise the earlier true
					// stands.
					if (isChk == null)
					{
						List<DivisionData> tarList = new List<DivisionData>();

						tarList.Add(targetdd);

						bool chkFlag = false;

						foreach (var val in tarList)
						{
							if (val != null && !val.hp.Death)
							{
								chkFlag = true;
								break;
							}
						}

						justChkFlag = chkFlag;
					}
				}
			}

			return justChkFlag;
		}

		private void DelActiveSkill(List<SkillData> effect, DivisionData dd)
		{
			// For each effect id, one of the paired ids clears the other. E0101 clears E0102 and
			// E0102 clears E0101, each through the partyDataF clear routine and by deletion from
			// the player's skill list. Other ids are ignored.
			for (int x = 0; x < effect.Count; x++)
			{
				if (effect[x] != null && !String.IsNullOrEmpty(effect[x].id))
				{
					switch (effect[x].id)
					{
						case "E0101":
							_funcDS.partyDataF.ClearSkillE0102(null);
							_user.partys.player.skills.skills.Del("E0102");
							break;

						case "E0102":
							_funcDS.partyDataF.ClearSkillE0101(null);
							_user.partys.player.skills.skills.Del("E0101");
							break;
					}
				}
			}
		}

		public List<ItemData> GetBuyItemData()
		{
			// Shop list of items whose flags equal 4 and that are open and buyable;
			// GetSaleItemData uses the sale flag instead of buy.
			var its = _user.itemData.FindAll(delegate (ItemData a)
			{
				return a.datas.flags == 4 && a.datas.open && a.datas.buy;
			});

			return its;
		}

		public List<ItemData> GetSaleItemData()
		{
			var its = _user.itemData.FindAll(delegate (ItemData a)
			{
				return a.datas.flags == 4 && a.datas.open && a.datas.sale;
			});

			return its;
		}

		public int BuyItemData(string id, int cnt)
		{
			int buy = 0;

			var it = _user.itemData.GetItem(id);

			// Returns how many were added, which equals cnt; no limit is applied here, and
			// clamping is left to CheckCountMax.
			if (it != null && it.datas.buy)
			{
				int num = it.number;
				it.number += cnt;
				buy = it.number - num;
			}

			return buy;
		}

		public int SaleItemData(string id, int cnt)
		{
			int sale = 0;

			var it = _user.itemData.GetItem(id);

			if (it != null && it.datas.sale)
			{
				// Sells at most what is owned: holding 3 and asking for 5 sells 3 and leaves 0.
				if (it.number >= cnt)
				{
					it.number -= cnt;
					sale = cnt;
				}
				else
				{
					sale = it.number;
					it.number = 0;
				}
			}

			return sale;
		}

		public int SaleStoneData(string id, int cnt)
		{
			int sale = 0;

			var it = _user.itemData.GetItem(id);
			var st = _user.mstoneData.GetMStoneData(id, 0);

			// The sale flag is read from the item entry, but the amount sold comes from the
			// stone's number[1] and is removed through AddNumber with a negative value.
			if (it != null && it.datas.sale)
			{
				//所持していれば売却
				if (st.number[1] >= cnt)
				{
					sale = cnt;
				}
				else
				{
					sale = st.number[1];
				}

				st.AddNumber(-sale);
			}

			return sale;
		}

		public ItemData AddNumber(string id, int num = 0)
		{
			var it = _user.itemData.GetItem(id);
			if (it != null)
			{
				// Adding also marks the item open, which CheckOpen then keeps returning.
				it.number += num;
				CDebug.Logx(CDEnum.DATASET, "アイテム数増加[" + it.datas.name + ":" + it.number + "]");
				it.open = true;
			}
			return it;
		}

		//cost管理の使用アイテム個数の減少(どのメソッドでも使うメソッド)
		public ItemData SubNumber(string id,int num)
        {
			//減らす前のアイテムIDと個数をログに入れる
			CDebug.Logx(CDEnum.DATASET, "id=" + id + " num=" + num);

			// Expects the id to exist. Lowers number and the pending cost by the same amount, so
			// cost goes below zero when nothing was pending.
			var it = _user.itemData.GetItem(id);
			it.number -= num;
			it.cost -= num;
			CDebug.Logx(CDEnum.DATASET, "アイテム数減少[" + it.datas.id + " " + it.datas.name + ":" + it.number + "(" + it.cost + ")]");
			return it;
		}

		//消費無しの使用アイテム個数の減少
		public ItemData ResetCost(string id, int num)
		{
			var it = _user.itemData.GetItem(id);

			if (it == null) return null;

			// Cancels pending use: cost drops while number stays unchanged.
			it.cost -= num;
			CDebug.Logx(CDEnum.DATASET, "アイテム非消費[" + it.datas.name + ":" + it.number + "(" + it.cost + ")]");
			return it;
		}

		public int GetItemCount(string id)
		{
			ItemData it;
			// Called for its clamping side effect; a missing item yields -1.
			CheckCountMax(id, out it);

			if (it == null) return -1;

			return it.number;
		}

		public List<ItemDataCount> GetItemDataCount(int sw)
		{
			List<ItemData> its = _user.itemData.GetItem(sw);
			List<ItemDataCount> cnts = new List<ItemDataCount>();
			if (its != null)
			{
				foreach (var i in its)
				{
					if (i != null)
					{
						// The result is discarded; the call clamps number to the limits before it
						// is copied.
						GetItemCount(i.datas.id);
						ItemDataCount cnt = new ItemDataCount();
						cnt.id = i.datas.id;
						cnt.count = i.number;
						cnts.Add(cnt);
					}
				}
			}

			return cnts;
		}

		public bool CheckCountMax(string id, out ItemData item)
		{
			bool flag = true;
			item = _user.itemData.GetItem(id);

			if (item != null)
			{
				// Caps number to the item's own limit first, then to MAX_ITEM_COUNT. Returns true
				// when number reached a cap or the item is missing. Example: limit 99 and number
				// 120 set 99 and return true.
				if (item.number >= item.datas.limit)
				{
					item.number = item.datas.limit;
				}
				else if (item.number >= ExtraConstants.MAX_ITEM_COUNT)
				{
					item.number = ExtraConstants.MAX_ITEM_COUNT;
				}
				else
				{
					flag = false;
				}
			}

			return flag;
		}

		public void UsingItems()
		{
			CDebug.Logx(CDEnum.DATASET, "仮消費したアイテムを本消費");

			foreach (var it in _user.itemData)
			{
				CDebug.Logx(CDEnum.DATASET, "id=" + it.datas.id + "(" + it.datas.id + ")  name=" + it.name + " cost=" + it.cost);
				// Turns pending use into real consumption for flag-2 items only: SubNumber lowers
				// number by cost and brings cost to 0. Example: number 5 and cost 2 become 3 and
				// 0.
				if (it.datas.flags == 2 && it.cost > 0)
				{
					this.SubNumber(it.datas.id, it.cost);
				}
			}
		}

		public void ResetUseItemCost(params int[] clearFlags)
		{
			foreach (var it in _user.itemData)
			{
				// Costs are cleared only when no flags are passed; with any argument every cost is
				// left unchanged.
				if (clearFlags.Length == 0)
				{
					it.cost = 0;
				}
			}

		}

		public bool CheckOpen(string itemId)
		{
			bool ret = false;

			var id = this._user.itemData.GetItem(itemId);

			if (id != null)
			{
				// Open status sticks: if the item is open by its data, or number is above 0 at the
				// time of the check, true is written back to id.open.
				ret = id.open;
				if (!ret)
				{
					ret = id.datas.open;
					if (!ret)
					{
						ret = id.number > 0 ? true : false;
					}

					id.open = ret;
				}
			}

			return ret;
		}

		public bool CheckNumber(string itemId)
		{
			bool ret = false;
			var id = this._user.itemData.GetItem(itemId);
			if (id != null)
			{
				// Returns false both for a missing item and for a count of zero or less.
				if (id.number > 0)
				{
					ret = true;
				}
				else
				{
					ret = false;
				}
			}

			return ret;
		}


		/// <summary>
		/// アイテムの所持数を加算する
		/// </summary>
		public int GSEItemDataAdd(string itemId,int addNumber)
		{
            //何も設定されていなかったら打ち切る
            if (String.IsNullOrEmpty(itemId))
            {
                return -1;
            }

			int ret = -1;

			var id = this._user.itemData.GetItem(itemId);
			if (id != null)
			{
				// Returns the new count, or -1 for an empty id or unknown item; no cap is applied.
				id.number = id.number + addNumber;
				ret = id.number;
			}

			return ret;
		}

		/// <summary>
		/// アイテムの所持数を設定する
		/// </summary>
		public int GSEItemDataSet(string itemId, int addNumber)
		{
			//何も設定されていなかったら打ち切る
			if (String.IsNullOrEmpty(itemId))
			{
				return -1;
			}

			int ret = -1;

			var id = this._user.itemData.GetItem(itemId);
			if (id != null)
			{
				// addNumber is taken as the absolute new count, not as an increment.
				id.number = addNumber;
				ret = id.number;
			}

			return ret;
		}

		/// <summary>
		/// Copy of an item's id and number, as built by GetItemDataCount.
		/// </summary>
		public class ItemDataCount
		{
			public string id;
			public int count;
		}

		public class AddValueItem
		{
			public string itmeId;
			public int addValue;
		}
	}
}
