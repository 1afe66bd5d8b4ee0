// The junctions between the screens and the save data, called as the screens call them: items counted,
// moved, discarded, bought and sold (InventBoxControl, BattleResultControl, ItemBuyHandler), a character's
// status list (UnitControl, InventControl), a mission accepted and cancelled (OrderControl, FrontControl),
// and whether a mission is open (MissionConditions).
using System;
using System.Linq;
using CoreSystem;
using CoreSystem.Conditions;
using DataSet;
using FunctionSets;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Program.Tests
{
	/// <summary>
	/// These tests start from GameRulesTests.NewGame, so they share its starting gold, party and
	/// items.
	/// </summary>
	public class JunctionTests
	{
		[Fact]
		public void ItemsAreCountedMovedAndDiscardedBetweenTheBoxes()
		{
			UserDataSet s = GameRulesTests.NewGame();
			s.ReadTreasureBoxDataSet();
			var items = new ItemsJunctionFunction();
			// GetItemCount gives [count, capacity]. Box 0 is the bag, 1 the storage, 2 the shop.
			Assert.Equal(new[] { 0, DataSetDef.MAX_ITEMS_BAG }, items.GetItemCount(0));	// the hero's equipment is worn, not in the bag
			Assert.Equal(new[] { 0, DataSetDef.MAX_ITEMS_STORAGE }, items.GetItemCount(1));
			Assert.Equal(2, items.GetItemCount(2)[0]);	// the shop's stock: w4001 and w4201 (buy, no recipe)

			FunctionSet.Instance.gameloop.OnPlayerGetItem(new MapData { option = "tb0001" });	// a sword found on the map
			Assert.Equal(1, items.GetItemCount(0)[0]);
			// Single needs exactly one equipment in the bag, and the sword is the only one.
			ItemsData sword = items.GetItemDataListAll().Single(a => a.subcategory == 0 && a.inbox == 0);	// subcategory 0: an equipment
			Assert.Equal("w4001", sword.id);

			items.MoveItem(sword, 1);	// to the storage, as BattleResultControl.OnItemMoveDrop
			Assert.Equal(0, items.GetItemCount(0)[0]);
			Assert.Equal(1, items.GetItemCount(1)[0]);

			// Removing from the storage also drops the equipment entry with the same uid.
			items.RemoveItem(sword);	// thrown away, as InventBoxControl.OnItemDelete
			Assert.Equal(0, items.GetItemCount(1)[0]);
			Assert.DoesNotContain(s.unitData.equip, a => a.uid == sword.uid);

			ItemsData herb = items.GetItemDataListItemAll().Single(a => a.id == "it0000");
			Assert.Equal(1, herb.subcategory);	// a consumable: category 6 (flags 4)
			Assert.Equal(6, herb.category);
			Assert.Equal(10, herb.number);
		}

		[Fact]
		public void ItemsAreBoughtSoldAndReopened()
		{
			UserDataSet s = GameRulesTests.NewGame();
			var shop = new ItemsJunctionFunction();
			ItemsData smoke = shop.GetItemDataListShopAll().Single(a => a.id == "it0044");
			Assert.Equal(500, smoke.price);
			// 125 = 500 / 4.
			Assert.Equal(125, smoke.saleprice);	// a quarter of the price

			shop.OnBuyItemCreate(smoke, 1);	// as ItemBuyHandler.OnBuyCreate
			// The 500 starting gold buys the 500 smoke exactly, leaving 0.
			Assert.Equal(0, s.gameData.resource[0]);	// 500 - 500
			Assert.Equal(1, s.itemData.GetItem("it0044").number);

			shop.OnSaleItemCreate(smoke, 1);	// as ItemBuyHandler.OnSaleCreate
			// 125 = 0 + the sale price.
			Assert.Equal(125, s.gameData.resource[0]);
			Assert.Equal(0, s.itemData.GetItem("it0044").number);

			// the town's check opens an item again when its recipe is open (recipe it0000)
			s.itemData.GetItem("it0000").open = false;
			FunctionSet.Instance.gameloop.OnOpenCheck();
			Assert.True(s.itemData.GetItem("it0000").open);
		}

		[Fact]
		public void StatusListShowsThePartyAndItsLeader()
		{
			UserDataSet s = GameRulesTests.NewGame();
			var status = new StatusJunctionFunction();

			StatusJunction.StatusDataList list = status.GetCharaStatusList();
			// The list always has PARTYDATA_DIVISION entries, with null for empty slots.
			Assert.Equal(DataSetDef.PARTYDATA_DIVISION, list.Count);
			StatusData hero = list[0];
			Assert.Equal("c1000", hero.id);
			Assert.True(hero.leader);
			Assert.All(list.Skip(1), Assert.Null);
			Assert.Equal(1, hero.level.now);
			Assert.Equal(600, hero.hp.max);
			Assert.Equal(3, hero.skillpoint);
			Assert.Equal(new[] { "w4003", "w4501", null, "w4601", "w4701", "w4801" }, hero.equipunit.Select(e => e?.id));
			Assert.Equal("faces@bf_1000:E00", hero.subimage);	// full HP

			// the face follows the HP left: under 100% E01, under 50% E02, under 25% E03, 0 E04
			DivisionData dd = s.partys.player.division[0];
			// Each HP sits just under a border of 600: 599 < 100%, 299 < 300 (50%), 149 < 150
			// (25%), then 0.
			foreach (var (hp, face) in new[] { (599, "E01"), (299, "E02"), (149, "E03"), (0, "E04") })
			{
				dd.hp.now = hp;
				Assert.Equal("faces@bf_1000:" + face, status.GetCharaStatus(dd).subimage);
			}

			Assert.Equal(5, status.GetCharaStatusListFront().Count);
			Assert.Equal("c1000", status.GetCharaStatusListLeader().id);
			Assert.Equal("cv_c1000_change_0", new MapScene.MapScene2Events(null, (LineDrawer)null).GetPlayerVoices().leader);
			// Index 1 has no unit, so no leader's status is given.
			s.partys.player.leader = 1;	// a leader's slot with nobody in it
			Assert.Null(status.GetCharaStatusListLeader());
			// The boot's JunctionSet holds its own status junction, apart from the one built in
			// this test.
			Assert.Equal(DataSetDef.PARTYDATA_DIVISION, JunctionSet.Instance.status.GetCharaStatusList().Count);	// the boot's junction
		}

		[Fact]
		public void MissionListShowsTheMasterMissionsAndTheirRewards()
		{
			GameRulesTests.NewGame();
			MissionJunction.MissionsList list = new MissionJunctionFunction().GetItemDataList();	// as OrderListHandler.GetItemsData

			Assert.Equal(new[] { "q0101", "q0102", "q0201" }, list.Select(m => m.ident));
			Assert.Equal(new[] { 0, 1, 2 }, list.Select(m => m.listidx));
			MissionsData q0101 = list[0];
			Assert.Equal("はじまりの森", q0101.name);
			Assert.Equal(500, q0101.resource[0]);	// reward gold
			Assert.False(q0101.enableOrder);	// no main scenario played yet (MissionConditions)
			// special rewards "ID;count", with the item's image
			Assert.Equal(6, q0101.special.Count);
			Assert.All(q0101.special, sp => { Assert.Equal("it0000", sp.id); Assert.Equal(2, sp.value); Assert.Equal("item_it0000", sp.image); });
			Assert.Empty(list[2].special);	// q0201 has none

			// The flag is set, then a new function builds the list again, and q0101 can now be
			// ordered.
			GameDataSaveSet.Instance.userControlDataSet.Flg["lastMainScenario"] = "s0001";
			Assert.True(new MissionJunctionFunction().GetItemDataList()[0].enableOrder);
		}

		[Fact]
		public void MissionIsAcceptedPlayedAndCancelled()
		{
			UserDataSet s = GameRulesTests.NewGame();
			// the map data bundle, mounted as the screens mount theirs
			GameObject.Find("AssetLoad").GetComponent<AssetLoad>().StartCoroutine(AssetLoad.AssetBundleMount("mapdatas"));
			Assert.True(Engine.RunUntil(() => AssetLoad.IsAssetDB("mapdatas"), 10));
			var missions = new MissionJunctionFunction();

			missions.SetMission("q0101", 2);	// as OrderControl.OnDone with berserk 2
			// The mission's map and enemy table are read only after SetMission has set the quest.
			s.mapData.SetEnemyMapBaseDataSetInit();
			Assert.Equal("q0101", s.gameData.quest);
			Assert.Equal("q0101", s.gameData.questData.ident);
			// The save holds its own copy, so changes during play leave the master row as it is.
			Assert.NotSame(LDMissionDataSet.Instance[0], s.gameData.questData);	// a copy of the master row
			Assert.Equal(2, s.gameData.difficulty2);
			Assert.Equal(0, s.gameData.QuestTurn);
			// map_q0101.json and its enemy table map_q0101_enemy.csv (two rows: ep0001 on map 7, ep0000 met at random)
			Assert.Equal("はじまりの森", s.mapData.headData.name);
			Assert.Equal(new[] { "ep0001", "ep0000" }, s.mapData.headData.mapEnemys.Select(e => e.enemy));
			Assert.Equal(new[] { 7 }, s.mapData.headData.mapEnemys[0].maps);
			Assert.Equal("q0101", missions.GetData(new MissionsData(), s.gameData.questData, false).ident);	// as FrontControl.OnDoneCheck

			FunctionSet.Instance.gameloop.SetEventEnemyData(1);	// a story battle: the mission's evbattles[1] = ep0001
			Assert.Equal(1, s.gameData.questData.evbattlesIndex);
			Assert.Equal(1, s.gameData.battleData.enemyData);
			Assert.True(s.gameData.battleData.events);

			FunctionSet.Instance.gameloop.OnMissionEnd(1);	// the reward: 500 gold
			// 1000 = 500 starting gold + the 500 reward.
			Assert.Equal(1000, s.gameData.resource[0]);

			missions.ResetMission();	// as OrderControl.OnUserRestor
			Assert.Equal("", s.gameData.quest);
			Assert.NotEqual("q0101", s.gameData.questData.ident);

			// The unknown id leaves quest empty and keeps difficulty2 from the earlier SetMission.
			missions.SetMission("q9999", 1);	// an unknown mission is not accepted
			Assert.Equal("", s.gameData.quest);
			Assert.Equal(2, s.gameData.difficulty2);
		}

		[Fact]
		public void MissionConditionsOpenAMissionByTheStory()
		{
			GameRulesTests.NewGame();
			var open = new MissionConditions();
			MissionDataSet q0101 = LDMissionDataSet.Instance[0];	// display s0101, no previous scenario
			MissionDataSet q0102 = LDMissionDataSet.Instance[1];	// display s0102, after s0101
			DataFlagSet flags = GameDataSaveSet.Instance.userControlDataSet.Flg;

			Assert.False(open.GetConditions(q0101));	// no main scenario played yet
			flags["lastMainScenario"] = "s0001";
			Assert.True(open.GetConditions(q0101));
			Assert.False(open.GetConditions(q0102));	// its previous scenario is not the last one
			flags["lastMainScenario"] = "s0101";
			Assert.True(open.GetConditions(q0102));
			// The "S_s0101" entry marks s0101 as seen.
			GameDataSaveSet.Instance.advDataControlUser.SetSceneLog("S_s0101;saveTagControl;");	// as AdventureControl at a scenario's end
			Assert.False(open.GetConditions(q0101));	// already seen

			// A copy of q0101 that changes only display, so only the display rule decides.
			var other = new MissionDataSet(q0101) { display = "oRPG100" };	// "o": opened by a scenario seen
			Assert.False(open.GetConditions(other));
			GameDataSaveSet.Instance.advDataControlUser.SetSceneLog("S_s0105_2;saveTagControl;");
			Assert.True(open.GetConditions(other));
			Assert.False(open.GetConditions(new MissionDataSet(q0101) { display = "" }));	// no display: never open
		}
	}
}
