// The shop, atelier, inventory and item box scenes of the host, opened as the town opens them
// (RestorModalGoScene) after a new game's rules (GameStartEvents.OnGameStart, as the title's start), and
// their jobs clicked and dragged through.
using System;
using System.IO;
using System.Linq;
using CoreSystem;
using DataSet;
using FunctionSets;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Program.Tests
{
	/// <summary>
	/// xUnit runs the tests of one class one after another, so the static log and the static save
	/// and host state below are never shared by two tests at once.
	/// </summary>
	public class UnitsTests
	{
		static StringWriter Log;

		/// A new game, then the scene opened as the town's menu opens it; runs until its control is open.
		static void Open(string scene, Action<UserDataSet> arrange = null)
		{
			// A fresh writer for each test, so one test's log output does not carry into the next.
			UnityEngine.Debug.Output = Log = new StringWriter();
			// Cleared before the start as well, so the host's start never sees the previous test's
			// save.
			UserDataSet.Save = null;
			// The save set's singleton is reset too; otherwise the last test's data would still be
			// in it when this test starts.
			GameDataSaveSet.SetInstance(null);
			Host.Player.Start("DataScene");
			UserDataSet.Save = null;	// a new game's save as the boot makes it, not the start's dummy data
			FunctionSet.Instance.gamestart.OnGameStart(new FunctionSets.GameStartEvents.GameSettingData { difficulty = 1 });
			UserDataSet.Save.OnGameStart();
			arrange?.Invoke(UserDataSet.Save);
			CoreModalControl.Instance.RestorModalGoScene(scene);
			// 120 frames let the scene load and its control open before the test touches it.
			Engine.Run(120);
		}

		/// A drag from one object onto another with the host's drag: begin, drop on the target, end.
		static void Drag(string from, string to)
		{
			var output = new System.IO.StringWriter();
			Host.Player.Command("drag " + from + " " + to, output);
			// The drag command writes nothing when it succeeds, so any text it writes fails the
			// test instead of being ignored.
			Assert.Equal("", output.ToString());
			Engine.Run(10);
		}

		static void Clean()
		{
			// Only the first exception goes into the failure message; the count still covers every
			// one of them.
			Assert.True(Engine.Exceptions.Count == 0, string.Join("\n", Engine.Exceptions.Take(1)));
		}

		static string Text(string path)
		{
			return GameObject.Find(path + "/m_TextTarget2").GetComponent<TMPro.TMP_Text>().text;
		}

		/// A click as the player makes it, once the screen takes input again (a notice may hold it a while).
		static string Click(string path)
		{
			GameObject go = Host.Player.Find(path);
			UnityEngine.UI.GraphicRaycaster canvas = go == null ? null : go.transform.GetComponentInParent<UnityEngine.UI.GraphicRaycaster>();
			// If the path is not found, there is no wait, and the click is still sent. Otherwise
			// the wait gives up after 1200 frames.
			if (canvas != null) Engine.RunUntil(() => canvas.enabled, 1200);
			var w = new StringWriter();
			Host.Player.Command("click " + path, w);
			Engine.Run(60);
			return w.ToString();
		}

		[Fact]
		public void ShopRefusesABuyBeyondTheGoldBuysWithEnoughAndSells()
		{
			Open("ShopScene");
			var shop = GameObject.Find("ShopCanvas").GetComponent<ShopScene.ShopControl>();
			UserDataSet s = UserDataSet.Save;
			// A new game at difficulty 1 starts with 500 gold; the sums below rest on it.
			Assert.Equal(500, s.gameData.resource[0]);
			Assert.Equal("エスケイプ・スモーク", Text("ShopCanvas/MainCanvas/Window/item0/itemList/List/Block0/panel/name"));

			// two at 500 each: the total is 1000, more than the gold, and nothing is bought
			Click("ShopCanvas/MainCanvas/Window/item0/itemList/List/Block0");
			Click("ShopCanvas/MainCanvas/Window/count/Up");
			// The count of two at 500 each gives 2 × 500 = 1000.
			Assert.Equal(1000, shop.totalcosts[0].totalprice);
			Click("ShopCanvas/MainCanvas/Window/Buy");
			Assert.Equal(500, s.gameData.resource[0]);
			Assert.Equal(0, s.itemData.GetItem("it0044").number);

			// one is paid for and goes into the box
			Click("ShopCanvas/MainCanvas/Window/count/Down");
			Assert.Equal(500, shop.totalcosts[0].totalprice);
			Click("ShopCanvas/MainCanvas/Window/Buy");
			Assert.Equal(0, s.gameData.resource[0]);
			Assert.Equal("0", GameObject.Find("ShopCanvas/MainCanvas/SceneBottom2/_gameData/_gold/m_TextTarget").GetComponent<TMPro.TMP_Text>().text);	// the status bar
			Assert.Equal(1, s.itemData.GetItem("it0044").number);

			// selling from the bag pays the item's sale price
			Click("ShopCanvas/MainCanvas/Window/item1/itemList/List/Block0");
			// Single throws unless exactly one item is chosen for sale.
			ItemsData sold = (ItemsData)shop.totalcosts[1].mates.Single();
			// The count is read before the sale so the drop by one can be checked.
			int number = s.itemData.GetItem(sold.id).number;
			Click("ShopCanvas/MainCanvas/Window/Sale");
			// The buy left 0 gold, so the gold now equals the sale price alone.
			Assert.Equal(sold.saleprice, s.gameData.resource[0]);
			Assert.Equal(number - 1, s.itemData.GetItem(sold.id).number);
			Clean();
		}

		[Fact]
		public void AtelierDisassemblesIntoMaterialsAndSpendsThemOnAPointAndASocket()
		{
			// the weapon carries three enchant points (a socket takes two)
			Open("AtelierScene", s => s.unitData.GetEquipId("w4003").enchant = 3);
			UserDataSet u = UserDataSet.Save;
			const string window = "AtelierCanvas/MainCanvas/Window/";
			Assert.Equal("<color=#FFFFFF>装備4501</color>", Text(window + "item1/itemList/List/Block1/panel/name"));

			// the equipped helmet is taken apart (asked first, as it is equipped): its recipe's three ores come back
			Click(window + "item1/itemList/List/Block1/Button");
			Click(window + "mode3");
			Click(window + "Panel/DisassemblyHandler/_done");
			Click("CoreSystem/Dialog/Panel/Yes");
			Assert.Null(u.unitData.GetEquipId("w4501"));
			Assert.Equal(3, u.itemData.GetItem("it0013").number);
			// The disassembly fee: 500 − 100 = 400.
			Assert.Equal(400, u.gameData.resource[0]);

			// a point on the weapon: gold, one ore (its recipe's) and an enchant point
			UnitData weapon = u.unitData.GetEquipId("w4003");
			Click(window + "item1/itemList/List/Block0/Button");
			Click(window + "mode1");
			Click(window + "Panel/Enchant1Handler/_done");
			Assert.Equal(1, weapon.prefix);
			Assert.Equal(2, weapon.enchant);
			Assert.Equal(2, u.itemData.GetItem("it0013").number);
			// A point costs 5 gold: 400 − 5 = 395.
			Assert.Equal(395, u.gameData.resource[0]);

			// a socket: two enchant points and twice the recipe's ores
			Click(window + "mode2");
			Click(window + "Panel/Enchant2Handler/_done");
			Assert.Equal(1, weapon.socket);
			// The socket takes two points: 2 − 2 = 0, and two ores: 2 − 2 = 0.
			Assert.Equal(0, weapon.enchant);
			Assert.Equal(0, u.itemData.GetItem("it0013").number);
			Clean();
		}

		[Fact]
		public void AtelierEnhancesAnEquipmentWithoutARecipeAndTakesTheWornWeaponOffItsUnit()
		{
			// the worn gloves have no recipe: a point costs gold and an enchant point, no material
			Open("AtelierScene", s => s.unitData.GetEquipId("w4601").enchant = 1);
			UserDataSet u = UserDataSet.Save;
			const string window = "AtelierCanvas/MainCanvas/Window/";
			UnitData gloves = u.unitData.GetEquipId("w4601");
			Assert.Equal("<color=#FFFFFF>装備4601</color>", Text(window + "item1/itemList/List/Block2/panel/name"));
			Click(window + "item1/itemList/List/Block2/Button");
			Click(window + "mode1");
			Click(window + "Panel/Enchant1Handler/_done");
			Assert.Equal(1, gloves.prefix);
			Assert.Equal(0, gloves.enchant);
			// The same 5-gold fee as a point on the weapon: 500 − 5 = 495.
			Assert.Equal(495, u.gameData.resource[0]);

			// the worn weapon taken apart leaves the hero's weapon slot
			Click(window + "item1/itemList/List/Block0/Button");
			Click(window + "mode3");
			Click(window + "Panel/DisassemblyHandler/_done");
			Click("CoreSystem/Dialog/Panel/Yes");
			Assert.Null(u.unitData.GetEquipId("w4003"));
			// units[1] is the weapon's place.
			Assert.Null(u.partys.player.division[0].units[1]);
			Clean();
		}

		[Fact]
		public void AtelierCraftsAStoneFromItsRecipeConsumingTheMaterials()
		{
			// ms0000's recipe: two iron ores, one crystal shard and 100 gold
			Open("AtelierScene", s => { s.itemData.GetItem("it0013").number = 2; s.itemData.GetItem("it0016").number = 1; });
			UserDataSet u = UserDataSet.Save;
			const string select = "AtelierCanvas/MainCanvas/Window/Panel/Magica Select/";
			Click("AtelierCanvas/MainCanvas/Window/mode5");
			Assert.Equal("炎の魔石", Text(select + "List/Block0/panel/name"));
			Click(select + "List/Block0/Button");
			Click(select + "_done");
			Assert.Equal(1, u.mstoneData.GetMStoneData("ms0000", 0).number[1]);
			Assert.Equal(0, u.itemData.GetItem("it0013").number);
			Assert.Equal(0, u.itemData.GetItem("it0016").number);
			// The recipe's 100 gold: 500 − 100 = 400.
			Assert.Equal(400, u.gameData.resource[0]);

			// without the materials a second one is refused
			Click(select + "_done");
			Assert.Equal(1, u.mstoneData.GetMStoneData("ms0000", 0).number[1]);
			Assert.Equal(400, u.gameData.resource[0]);
			Clean();
		}

		[Fact]
		public void AtelierSetsAStoneDroppedOnASocketOfTheChosenEquipment()
		{
			// the weapon with one socket, one fire stone owned
			Open("AtelierScene", s => { s.unitData.GetEquipId("w4003").socket = 1; s.mstoneData.GSEMStoneDataAddNumber("ms0000", 1); });
			UserDataSet u = UserDataSet.Save;
			const string window = "AtelierCanvas/MainCanvas/Window/";
			Click(window + "item1/itemList/List/Block0/Button");
			Click(window + "mode5");
			Drag(window + "Panel/Magica Select/List/Block0", window + "Panel/unitequips/panel/Sockets/Block0");
			Click(window + "mode4");
			Click(window + "Panel/MagicaInstallHandler/_done");

			// the socket holds the stone (by its name, which names the weapon), no fire stone is left free, the fee is paid
			UnitData weapon = u.unitData.GetEquipId("w4003");
			Assert.Equal("炎", weapon.socketInfo[0]);
			Assert.Equal("炎の", weapon.suffix);
			Assert.Equal(new[] { 1, 0 }, u.mstoneData.GetMStoneData("ms0000").number);
			Assert.Equal(400, u.gameData.resource[0]);
			Assert.Equal("炎の魔石", Text(window + "Panel/unitequips/panel/Sockets/Block0/panel/name"));
			Clean();
		}

		/// The inventory opened from the shop's bottom menu, with one heart stone in the bag.
		static InventScene.InventControl Invent()
		{
			Open("ShopScene", s => s.itemData.GetItem("it0045").number = 1);
			Click("ShopCanvas/MainCanvas/SceneBottom2/ToInvent");
			Engine.Run(60);
			return GameObject.Find("InventScene").GetComponent<InventScene.InventControl>();
		}

		[Fact]
		public void InventoryUsesABagItemDroppedOnAMember()
		{
			Invent();
			UserDataSet u = UserDataSet.Save;
			DivisionData hero = u.partys.player.division[0];
			// The HP is set to 1 first so the heal can show as a rise.
			hero.hp.now = 1;
			Assert.Equal("ハートストーン", Text("InventScene/MainCanvas/Window/item1/itemList/List/Block1/panel/name"));

			Drag("InventScene/MainCanvas/Window/item1/itemList/List/Block1", "InventScene/MainCanvas/member/Block0");
			Assert.Equal(0, u.itemData.GetItem("it0045").number);
			Assert.True(hero.hp.now > 1);
			Assert.Null(Host.Player.Find("InventScene/MainCanvas/Window/item1/itemList/List/Block1/panel"));	// the spent stone leaves the bag
			Clean();
		}

		/// The town with the bag one equipment over its capacity, which opens the item box.
		static void OverfullBox()
		{
			Open("FrontScene", s =>
			{
				// Because the test is <=, the loop stops at one equipment over the capacity
				// (MAX_ITEMS_BAG + 1), since each call adds one.
				while (ItemsJunctionFunction.Instance.GetItemCount(0)[0] <= DataSetDef.MAX_ITEMS_BAG)
				{
					FunctionDataSet.Instance.unitDataF.GSECreateUnitDataEquip("w4001", 0, null, 1, 0);
				}
			});
			// The town opens the box on its own. The wait for its apply button gives up after 600
			// frames.
			Assert.True(Engine.RunUntil(() => Host.Player.Find("InventBoxScene/MainCanvas/Window/OnApplay") != null, 600));
		}

		[Fact]
		public void TheTownsOverfullBagOpensTheBoxWhereADroppedItemIsThrownAway()
		{
			OverfullBox();
			Assert.NotEqual("", GameObject.Find("InventBoxScene/MainCanvas/Window/text").GetComponent<TMPro.TMP_Text>().text);
			// The apply button stays disabled while the bag is over its capacity.
			Assert.False(GameObject.Find("InventBoxScene/MainCanvas/Window/OnApplay").GetComponent<CoreSystem.Expander.ButtonExpander>().interactable);

			// the bag's list pages a line (5 blocks) at a time, within its pages
			const string bag = "InventBoxScene/MainCanvas/Window/item1/itemList/";
			object Shown(int block) => GameObject.Find(bag + "List/Block" + block).GetComponent<CoreSystem.Expander.ExpanderData>().Get();
			object fifth = Shown(5);
			Click(bag + "PageDown");
			// PageDown moves back, and on the first page it changes nothing.
			Assert.Same(fifth, Shown(5));	// the first page has none before it
			Click(bag + "PageUp");
			// PageUp moves forward by one line of 5 blocks, so what block 5 showed is now on block
			// 0.
			Assert.Same(fifth, Shown(0));
			// The list goes back to the first page, so block 0 is the bag's first item for the
			// drag.
			Click(bag + "PageDown");

			Drag("InventBoxScene/MainCanvas/Window/item1/itemList/List/Block0", "InventBoxScene/MainCanvas/Window/trash");
			// One item thrown away: (MAX_ITEMS_BAG + 1) − 1.
			Assert.Equal(DataSetDef.MAX_ITEMS_BAG, ItemsJunctionFunction.Instance.GetItemCount(0)[0]);
			Click("InventBoxScene/MainCanvas/Window/OnApplay");
			// Apply closes the box. The test waits up to 600 frames for its scene to unload.
			Assert.True(Engine.RunUntil(() => !UnityEngine.SceneManagement.SceneManager.GetSceneByName("InventBoxScene").isLoaded, 600));
			Clean();
		}

		[Fact]
		public void UnitScreenShiftsTheChosenCharacterThroughTheParty()
		{
			// a party of three: c1000, then c1009 and c1003 set in its next places
			Open("UnitScene", s =>
			{
				FunctionDataSet.Instance.partyDataF.SetPartyData(s.partys.player, 1, s.divisions.player[9], -1);
				FunctionDataSet.Instance.partyDataF.SetPartyData(s.partys.player, 2, s.divisions.player[3], -1);
			});
			var info = GameObject.Find("UnitCanvas/EventCanvas/chara/charaInfo").GetComponent<UnitScene.CharaInfo2Handler>();
			Assert.Equal("c1000", ((StatusData)info.Stack).id);
			// ShiftUP moves to the next place: c1000 then c1009.
			Click("UnitCanvas/EventCanvas/chara/OnShiftUP");
			Assert.Equal("c1009", ((StatusData)info.Stack).id);
			Click("UnitCanvas/EventCanvas/chara/OnShiftDown");
			Click("UnitCanvas/EventCanvas/chara/OnShiftDown");
			// Starting at c1009, the first ShiftDown gives c1000 and the second wraps round to the
			// last place.
			Assert.Equal("c1003", ((StatusData)info.Stack).id);	// from the first back round to the last
			Clean();
		}

		[Fact]
		public void SkillEditLevelsASkillUpToItsLimitAndAppliesIt()
		{
			Invent();
			UserDataSet u = UserDataSet.Save;
			Click("InventScene/MainCanvas/Window/OnSkillList");
			Engine.Run(30);
			const string list = "SkillEdit/panel/skilllist/";
			InventScene.InventControl invent = GameObject.Find("InventScene").GetComponent<InventScene.InventControl>();
			// The skill starts at level 1, so of the three clicks only two raise it (1 → 3).
			Assert.Equal(1, invent.datas.skillunitlist.Find(a => a.id == "T0124").level);

			// スキル0124 goes up to level 3: the third click does nothing
			for (int i = 0; i < 3; i++) Click(list + "Block0/buttonExpander");
			Click("SkillEdit/panel/OnApply");
			FunctionSets.StatusData hero = invent.datas;
			Assert.Equal(3, hero.skillunitlist.Find(a => a.id == "T0124").level);
			// Apply also writes the level to the save's active skills for c1000.
			Assert.Equal(3, u.activeSkill.skills.Find(a => a.datas.id == "T0124" && a.datas.character == "c1000").level);
			Clean();
		}

		/// The character on a matrix place of the unit screen.
		static string Place(int n)
		{
			StatusData sd = GameObject.Find("UnitCanvas/EventCanvas/chara/charaMatrix/List/Block" + n).GetComponent<CoreSystem.Expander.ExpanderData>().Get<StatusData>();
			// Null when the place is empty.
			return sd?.id;
		}

		[Fact]
		public void UnitScreenMovesACharacterAndAPartyByDrops()
		{
			// a party of three: c1000, then c1009 and c1003 set in its next places
			Open("UnitScene", s =>
			{
				FunctionDataSet.Instance.partyDataF.SetPartyData(s.partys.player, 1, s.divisions.player[9], -1);
				FunctionDataSet.Instance.partyDataF.SetPartyData(s.partys.player, 2, s.divisions.player[3], -1);
			});
			const string chara = "UnitCanvas/EventCanvas/chara/";
			Drag(chara + "charaMatrix/List/Block2", chara + "charaMatrix/List/Block0");
			// The drop swaps the two places: c1003 and c1000 change places.
			Assert.Equal("c1003", Place(0));
			Assert.Equal("c1000", Place(2));

			// the second party (all places empty) dropped on the first: the two change places, empty ones too
			Drag(chara + "OnPartySet/Party1", chara + "OnPartySet/Party0");
			Assert.Null(Place(0));
			// Places 5 to 7 are the second party's. They now hold the first party in the order it
			// had after the swap above.
			Assert.Equal(new[] { "c1003", "c1009", "c1000" }, new[] { Place(5), Place(6), Place(7) });
			Clean();
		}
	
		[Fact]
		public void TheBoxMovesADroppedItemFromTheBagToTheStorage()
		{
			OverfullBox();
			var apply = GameObject.Find("InventBoxScene/MainCanvas/Window/OnApplay").GetComponent<CoreSystem.Expander.ButtonExpander>();
			string uid = GameObject.Find("InventBoxScene/MainCanvas/Window/item1/itemList/List/Block0").GetComponent<CoreSystem.Expander.ExpanderData>().Get<ItemsData>().uid;

			Drag("InventBoxScene/MainCanvas/Window/item1/itemList/List/Block0", "InventBoxScene/MainCanvas/Window/OnItemMoveDrop2");
			// inbox 1 is the storage; inbox 0 is the bag.
			Assert.Equal(1, UserDataSet.Save.unitData.GetEquipUid(uid).inbox);
			Assert.Equal(new[] { DataSetDef.MAX_ITEMS_BAG, 1 }, new[] { ItemsJunctionFunction.Instance.GetItemCount(0)[0], ItemsJunctionFunction.Instance.GetItemCount(1)[0] });
			// With the bag back at its capacity, the warning text is cleared.
			Assert.True(apply.interactable);	// the warning follows: the box may be closed
			Assert.Equal("", GameObject.Find("InventBoxScene/MainCanvas/Window/text").GetComponent<TMPro.TMP_Text>().text);
			Clean();
		}

		/// The unit list's block showing a unit (by its id).
		static string UnitBlock(string id)
		{
			int n = 0;
			while (UnitAt(n)?.id != id) n++;
			return UnitList + "List/Block" + n;
		}

		const string UnitList = "UnitCanvas/EventCanvas/unit/unitList/";

		/// The unit that the unit list's n-th block shows.
		static StatusData UnitAt(int n)
		{
			return GameObject.Find(UnitList + "List/Block" + n).GetComponent<CoreSystem.Expander.ExpanderData>().Get<StatusData>();
		}

		[Fact]
		public void UnitScreenSetsUnitsOnTheirPlacesAndTakesThemOff()
		{
			Open("UnitScene");
			UserDataSet u = UserDataSet.Save;
			DivisionData hero = u.divisions.FindDivision("c1000", DataSetDef.PLYER_DOMINION);
			const string places = "UnitCanvas/EventCanvas/unit/controlpanel/chara/Block";
			Click("UnitCanvas/EventCanvas/modebutton/tab1");

			// the sword on the first place (the weapon's) takes the worn one's place, which goes back to the bag
			Drag(UnitBlock("w4001"), places + "0");
			Assert.Equal("w4001", hero.units[1].unitDatas.id);
			// The sword took the weapon place, and the worn w4003 went back to the bag (inbox 0).
			Assert.Equal(0, u.unitData.GetEquipId("w4003").inbox);
			// the armour is refused on the weapon's place, taken on its own
			Drag(UnitBlock("w4201"), places + "0");
			Assert.Equal("w4001", hero.units[1].unitDatas.id);
			Drag(UnitBlock("w4201"), places + "2");
			Assert.Equal("w4201", hero.units[3].unitDatas.id);

			// a set place clicked twice takes its unit off; the reject button takes off the rest
			Click(places + "0");
			Click(places + "0");
			Assert.Null(hero.units[1]);
			Click("UnitCanvas/EventCanvas/unit/OnUnitAllReject");
			// new string[4] is four nulls: places 1 to 4 are all empty.
			Assert.Equal(new string[4], Enumerable.Range(1, 4).Select(i => hero.units[i]?.unitDatas.id).ToArray());
			// The reject leaves units[5] alone.
			Assert.Equal("w4701", hero.units[5].unitDatas.id);	// the rest of the equipment stays
			Clean();
		}

		[Fact]
		public void UnitScreenPagesItsUnitListARowAtATime()
		{
			// more units than the list's twelve places
			Open("UnitScene", s => { for (int i = 0; i < 8; i++) FunctionDataSet.Instance.unitDataF.GSECreateUnitDataEquip("w4002", 0, null, 1, 0); });
			Click("UnitCanvas/EventCanvas/modebutton/tab1");
			StatusData first = UnitAt(0), seventh = UnitAt(6);
			Click(UnitList + "PageUp");
			// PageUp moves forward one row of six blocks, so what block 6 showed is now on block
			// 0.
			Assert.Same(seventh, UnitAt(0));
			Click(UnitList + "PageDown");
			Assert.Same(first, UnitAt(0));
			Clean();
		}

		[Fact]
		public void UnitScreenEquipsABagItemOnItsPartAndTakesTheEquipmentOff()
		{
			Open("UnitScene", s => FunctionDataSet.Instance.unitDataF.GSECreateUnitDataEquip("w4802", 0, null, 1, 0));
			UserDataSet u = UserDataSet.Save;
			DivisionData hero = u.divisions.FindDivision("c1000", DataSetDef.PLYER_DOMINION);
			Click("UnitCanvas/EventCanvas/modebutton/tab2");

			Drag("UnitCanvas/EventCanvas/item/itemList/List/Block0", "UnitCanvas/EventCanvas/item/controlpanel/_equip");
			// The new ornament replaces w4801, which goes back to the bag (inbox 0).
			Assert.Equal("w4802", hero.units[6].unitDatas.id);	// the ornament's place
			Assert.Equal(0, u.unitData.GetEquipId("w4801").inbox);

			Click("UnitCanvas/EventCanvas/item/controlpanel/OnRejectEvent");
			Assert.All(Enumerable.Range(1, 6), i => Assert.Null(hero.units[i]));
			Assert.Equal(6, ItemsJunctionFunction.Instance.GetItemCount(0)[0]);
			Clean();
		}
}
}
