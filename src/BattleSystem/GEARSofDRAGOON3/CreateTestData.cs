/*
 * Writes player and enemy parties straight into the save data so a battle can start on its own.
 * Both player builders follow the same order: regenerate unit data, fill the party slots, set
 * leader 0, then call InitHPMP. CreateEquip is a coroutine and has to be run with StartCoroutine.
 * It adds one equipment piece per equipment category to the party members and yields once for each
 * member it equips.
 */
using System.Collections;
using System.Collections.Generic;
using CoreSystem;
using DataSet;

namespace BattleSystem.GEARSofDRAGOON3
{
	/// <summary>
	/// バトルを単独で起動した時(直起動・バトルセレクタ)のテストデータ。
	/// </summary>
	public static class CreateTestData
	{
		/// 直起動 : マスターの先頭3人でパーティを組む
		public static void CreatePlayerTest()
		{
			CDebug.Logx(CDEnum.BTL, "テストデータ：プレイヤーパーティ作成");
			var funcs = FunctionDataSet.Instance;
			funcs.unitDataF.CreateUnitData();
			var party = UserDataSet.Save.partys.player;
			// Stops at three members or at the number of player divisions, whichever is smaller.
			// With no divisions the party stays empty, but the leader and HP/MP are still set.
			for (int i = 0; i < 3 && i < UserDataSet.Save.divisions.player.Count; i++)
			{
				funcs.partyDataF.SetPartyData(party, i, UserDataSet.Save.divisions.player[i], -1);
			}
			party.leader = 0;
			funcs.partyDataF.InitHPMP();
		}

		/// バトルセレクタ : 選んだメンバーを選んだ位置に置き、選んだ装備を付ける
		public static void CreatePlayerTest(List<BattleSelecter.PlayerPartyDatas> data)
		{
			CDebug.Logx(CDEnum.BTL, "テストデータ：セレクタのパーティ作成 " + data.Count);
			var funcs = FunctionDataSet.Instance;
			funcs.unitDataF.CreateUnitData();
			var party = UserDataSet.Save.partys.player;
			for (int i = 0; i < data.Count; i++)
			{
				DivisionData dd = UserDataSet.Save.divisions.FindDivision(data[i].memberID, DataSetDef.PLYER_DOMINION);
				// A negative location means no slot was chosen, so the member goes to the slot
				// matching its list index. For example, location -1 at index 2 goes to slot 2.
				funcs.partyDataF.SetPartyData(party, data[i].location < 0 ? i : data[i].location, dd, -1);
				foreach (string eq in data[i].equipsID)
				{
					// Empty IDs mark unused equipment slots and are skipped.
					if (!eq.IsEmpty())
					{
						funcs.divisionDataF.GSESetUnit(data[i].memberID, funcs.unitDataF.GSECreateUnitDataEquip(eq, 0, null, 1, 1));
					}
				}
			}
			party.leader = 0;
			funcs.partyDataF.InitHPMP();
		}

		/// パーティのメンバーに装備を付ける。all = false なら装備を持たないメンバーだけ
		public static IEnumerator CreateEquip(bool all)
		{
			var funcs = FunctionDataSet.Instance;
			foreach (DivisionData dd in UserDataSet.Save.partys.player.division)
			{
				if (dd.IsNull())
				{
					continue;
				}
				// Searches from index 1, past the first unit, for any non-null unit. If one
				// exists, the member already has equipment and is skipped when all is false.
				if (!all && dd.units.FindIndex(1, a => !a.IsNull()) >= 0)
				{
					continue;
				}
				string id = dd.units[0].unitDatas.id;
				foreach (string category in DataSetDef.STR_UNITDATASET_CATEGORY_EQUIP)
				{
					if (category.IsEmpty())
					{
						continue;
					}
					// Takes the first unit data of the third listed type whose category matches.
					// If nothing matches, that category is left empty.
					UnitDataSet eq = LDUnitDataSet.Instance.Find(a => a.type == DataSetDef.STR_UNITDATASET_TYPE[2] && a.category == category);
					if (eq != null)
					{
						funcs.divisionDataF.GSESetUnit(id, funcs.unitDataF.GSECreateUnitDataEquip(eq.id, 0, null, 1, 1));
					}
				}
				CDebug.Logx(CDEnum.BTL, "テストデータ：装備作成 " + id);
				yield return null;
			}
			// Runs only after every member has been processed.
			funcs.partyDataF.InitHPMP();
		}

		/// 直起動 : 敵パーティ 0 番
		public static void CreateEnemyTest()
		{
			CDebug.Logx(CDEnum.BTL, "テストデータ：敵パーティ作成");
			var battleData = UserDataSet.Save.gameData.battleData;
			battleData.enemyData	= 0;
			battleData.events		= false;
			battleData.field		= LDEnemyPartyDataSet.Instance[0].stage;
			FunctionDataSet.Instance.partyDataF.CreatePartyDataEnemy(0);
		}
	}
}
