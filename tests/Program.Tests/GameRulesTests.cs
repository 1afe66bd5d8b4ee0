// Game rules through the game's own FunctionSets, called as the screens call them: a new game from the
// new-game screen (GameSettingControl → GameStartEvents.OnGameStart), map events from the map scene
// (MapScene2Events → GameLoopEvents), an item used from the inventory (InventControl → ItemUseFunction).
using System.Linq;
using DataSet;
using FunctionSets;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Program.Tests
{
	/// <summary>
	/// Every test calls Game.Boot first, directly or through NewGame or Cleared, and then reads the
	/// save through the static UserDataSet.Save.
	/// </summary>
	public class GameRulesTests
	{
		/// Boots and starts a new game as GameSettingControl.InitStart does (its OnOpen sets difficulty 1).
		internal static UserDataSet NewGame(GameStartEvents.GameSettingData gs = null)
		{
			// Boot comes first because OnGameStart is reached through FunctionSet.Instance.
			// Without gs, difficulty 1 is passed, as the new-game screen's OnOpen sets it.
			Game.Boot();
			FunctionSet.Instance.gamestart.OnGameStart(gs ?? new GameStartEvents.GameSettingData { difficulty = 1 });
			// The save's own OnGameStart runs after the function set's, in the order this method
			// mirrors.
			UserDataSet.Save.OnGameStart();
			return UserDataSet.Save;
		}

		/// <summary>
		/// The palette holds skill indexes, not ids, so the expected values are looked up by id in
		/// the active skills.
		/// </summary>
		static int SkillIndex(string id) { return UserDataSet.Save.activeSkill.skills.Find(a => a.datas.id == id).index; }

		[Fact]
		public void NewGameSetsGoldPartyEquipmentAndSkills()
		{
			UserDataSet s = NewGame();

			Assert.Equal(500, s.gameData.resource[0]);	// GSEGoldSet(500) on a first game in standard mode
			Assert.Equal(1, s.gameData.difficulty);
			Assert.Equal(0, s.gameData.gameMode);
			DivisionData hero = s.partys.player.division[0];
			Assert.Equal("c1000", hero.units[0].unitDatas.id);	// divisions.player[0] set in the first free slot
			Assert.Equal(0, s.partys.player.leader);
			// A slot after the hero counts as empty whether it is null or carries NONINDEX.
			Assert.All(s.partys.player.division.Skip(1), d => Assert.True(d == null || d.index == DataSetDef.NONINDEX));
			Assert.Equal(1, hero.units[0].LEVEL);
			// the five starting equipments go to the slots of their categories (武器 1, 頭部 2, 腕部 4, 脚部 5, 装飾 6)
			Assert.Equal(new[] { "w4003", "w4501", null, "w4601", "w4701", "w4801" }, hero.units.Skip(1).Take(6).Select(u => u?.unitDatas.id));
			// skills: attack/defence on the normal slots 30/31, T0103/T0115/T0124 on the palette 0..2, all opened at level 1
			Assert.Equal(SkillIndex("T0101"), hero.pallet[30]);
			Assert.Equal(SkillIndex("T0102"), hero.pallet[31]);
			Assert.Equal(new[] { SkillIndex("T0103"), SkillIndex("T0115"), SkillIndex("T0124") }, hero.pallet.Take(3));
			ActiveSkillData t1546 = s.activeSkill.GetActiveSkill("T1546");
			Assert.True(t1546.open);
			Assert.Equal(1, t1546.level);
			Assert.Equal(3, s.unitData.player[0].skillPoint);	// level 1 + 2 - points used (0)
			Assert.Equal(10, s.itemData.GetItem("it0000").number);
			Assert.Equal(1, s.itemData.GetItem("it0004").number);
			Assert.Equal(1, s.itemData.GetItem("it0008").number);
			Assert.Equal("c00", s.gameData.storyLog);
			// A stage of -1 and an empty quest mean no map and no mission are chosen yet.
			Assert.Equal(-1, s.gameData.stage);
			Assert.Equal("", s.gameData.quest);
		}

		/// A boot whose save says the game was cleared once, with some gold left.
		static UserDataSet Cleared()
		{
			Game.Boot();
			// clear is set without starting a game, so each caller runs OnGameStart itself with
			// the settings it checks.
			UserDataSet.Save.gameData.clear = 1;
			// 700 is kept apart from the 500 first-game gold, so a kept balance and a fresh one
			// can be told apart.
			UserDataSet.Save.gameData.resource[0] = 700;
			return UserDataSet.Save;
		}

		[Fact]
		public void NewGameModesAndClearBonuses()
		{
			// fixed mode (mode 1): no starting gold, the party is still set
			UserDataSet s = NewGame(new GameStartEvents.GameSettingData { mode = 1, difficulty = 1 });
			Assert.Equal(1, s.gameData.gameMode);
			Assert.Equal(0, s.gameData.resource[0]);
			Assert.Equal("c1000", s.partys.player.division[0].units[0].unitDatas.id);

			// a game after a clear keeps the gold; bonus 1: guild exp +5000, bonus 2: gold +50000, bonus 0: fixed party c1000..c1009
			s = Cleared();
			var gs = new GameStartEvents.GameSettingData();
			gs.bonus[0] = gs.bonus[1] = gs.bonus[2] = true;
			FunctionSet.Instance.gamestart.OnGameStart(gs);
			// 50700 = 700 kept + 50000 from bonus 2. The first-game 500 is not added.
			Assert.Equal(50700, s.gameData.resource[0]);
			Assert.Equal(5000, s.gameData.guildExp);
			Assert.True(s.gameData.fix);
			// Range(1000, 10) gives c1000..c1009, one per division 0..9. Division 10 must stay
			// null.
			Assert.Equal(Enumerable.Range(1000, 10).Select(i => "c" + i), s.partys.player.division.Take(10).Select(d => d.units[0].unitDatas.id));
			Assert.Null(s.partys.player.division[10]);
			Assert.Equal(0, s.itemData.GetItem("it0000").number);	// the first-game items are not given again

			// without bonus 0 the party is reset to the hero alone
			s = Cleared();
			FunctionSet.Instance.gamestart.OnGameStart(new GameStartEvents.GameSettingData());
			Assert.Equal(700, s.gameData.resource[0]);
			Assert.False(s.gameData.fix);
			Assert.Equal("c1000", s.partys.player.division[0].units[0].unitDatas.id);
			Assert.Null(s.partys.player.division[1]);
			Assert.Equal(0, s.partys.player.leader);

			// take-over 1 (DEUS EX MACHINA): the 20 characters go back to level 1 with their skill points recounted
			s = Cleared();
			// Unit 5 is raised to level 30 so that the reset to level 1 can be seen. Its skill
			// points are checked on the same unit.
			FunctionDataSet.Instance.unitDataF.SetLevelPlayer(5, 30);
			FunctionSet.Instance.gamestart.OnGameStart(new GameStartEvents.GameSettingData { over = 1 });
			Assert.All(Enumerable.Range(0, 20), i => Assert.Equal(1, FunctionDataSet.Instance.unitDataF.GetLevelPlayer(i)));
			Assert.Equal(3, s.unitData.player[5].skillPoint);	// level 1 + 2 - points used (0)
		}

		[Fact]
		public void TrapsHurtThePartyAndHealPointsRestoreIt()
		{
			UserDataSet s = NewGame();
			// The null arguments mean no scene is driven. Only the rule methods of MapScene2Events
			// are called.
			var map = new MapScene.MapScene2Events(null, (LineDrawer)null);
			DivisionData hero = s.partys.player.division[0];
			Assert.Equal(600, hero.hp.max);
			Assert.Equal(120, hero.mp.max);

			// Rates are taken from the max, not from what is left. From 600 HP and 120 MP the
			// steps below take 60, 150, 24 MP and 60.
			map.OnPlayerTrap(new MapData());	// any other trap: HP -10% of max
			Assert.Equal(540, hero.hp.now);
			map.OnPlayerTrap(new MapData { option = "bomb" });	// HP -25%
			Assert.Equal(390, hero.hp.now);
			map.OnPlayerTrap(new MapData { option = "poison" });	// MP -20%
			Assert.Equal(96, hero.mp.now);
			Assert.Equal(390, hero.hp.now);
			map.OnPlayerTrapDown(new MapData { option = "bomb" });	// a pit: HP -10% whatever the option
			Assert.Equal(330, hero.hp.now);
			FunctionSet.Instance.gameloop.OnPlayerTrap(new MapData { option = "bomb" }, 0.5, -1.0);	// given rates win, a negative one counts as 0
			// 30 = 330 - 300 (50% of 600).
			Assert.Equal(30, hero.hp.now);
			Assert.Equal(96, hero.mp.now);
			// A rate of 2.0 would take 1200 from 30, so the clamp to 1 is what is checked.
			FunctionSet.Instance.gameloop.OnPlayerTrap(new MapData(), 2.0);	// a trap never kills: HP stays at 1
			Assert.Equal(1, hero.hp.now);

			FunctionSet.Instance.gameloop.PlayerHealPoint(new MapData(), 0.5);	// a given rate: +50% of max
			// 301 = 1 + 300 (50% of 600). MP is left at 96.
			Assert.Equal(301, hero.hp.now);
			Assert.Equal(96, hero.mp.now);
			map.OnPlayerHealPoint(new MapData());	// the map's heal point: full HP and MP
			Assert.Equal(600, hero.hp.now);
			Assert.Equal(120, hero.mp.now);
		}

		[Fact]
		public void TreasureBoxesGiveItemsEquipmentAndStones()
		{
			UserDataSet s = NewGame();
			// The box ids used below (tb0000..tb0002) are looked up in the table read here.
			s.ReadTreasureBoxDataSet();	// as the map's start (mapdummydata.StartCallBack0) loads the boxes
			var map = new MapScene.MapScene2Events(null, (LineDrawer)null);

			map.OnPlayerGetItem(new MapData { option = "tb0000" });	// box tb0000: 2 x it0000
			// 12 = 10 starting herbs + 2 from tb0000.
			Assert.Equal(12, s.itemData.GetItem("it0000").number);

			// The equipment count is taken before the box is opened, so exactly one new entry is
			// expected.
			int equips = s.unitData.equip.Count;
			ItemsData got = FunctionSet.Instance.gameloop.OnPlayerGetItem(new MapData { option = "tb0001" }).Single();
			Assert.Equal("w4001", got.id);	// an equipment is made and put in the bag (inbox 0)
			Assert.Equal(equips + 1, s.unitData.equip.Count);
			Assert.Equal(0, s.unitData.equip.Last().inbox);
			Assert.Equal(got.uid, s.unitData.equip.Last().uid);

			got = FunctionSet.Instance.gameloop.OnPlayerGetItem(new MapData { option = "tb0002" }).Single();
			Assert.Equal("ms0000", got.id);	// a magic stone (flags 3) goes to the stones, not to the items
			Assert.Equal(3, got.number);
			Assert.Equal(3, s.mstoneData.GetMStoneData("ms0000", 0).number[1]);
			Assert.Equal(0, s.itemData.GetItem("ms0000").number);

			Assert.Empty(FunctionSet.Instance.gameloop.OnPlayerGetItem(new MapData { option = "tb0000", admin = 22 }));	// admin 22: an opened box
			Assert.Empty(FunctionSet.Instance.gameloop.OnPlayerGetItem(new MapData { option = "nobox" }));
			// Neither the opened box nor the unknown id changed the herb count.
			Assert.Equal(12, s.itemData.GetItem("it0000").number);
		}

		[Fact]
		public void LotteryAndBattleDataFollowTheDifficultyAndTheEnemyParty()
		{
			UserDataSet s = NewGame();
			const string box = "item1=it0000:2@5;crest3=ms0001:1@5";	// one entry for difficulties 0-2 (item1/crest1), one for 4 (item3/crest3)
			Assert.Equal(new[] { "item1", "it0000", "2", null, null }, FunctionSet.Instance.gameloop.GetItemDataLottery(box));
			// Only the difficulty changes between the two lotteries, so the entry picked follows
			// the difficulty.
			s.gameData.difficulty = 4;
			Assert.Equal(new[] { "crest3", "ms0001", "1", null, null }, FunctionSet.Instance.gameloop.GetItemDataLottery(box));

			// The enemy party is passed as its index in string form. Party 1 is ep0001.
			FunctionSet.Instance.gameloop.SetEnemyData("1");	// a map encounter with enemy party 1 (ep0001)
			Assert.Equal("ep0001", s.partys.enemy.Single().EnemyPartyData.id);
			Assert.Equal(1, s.gameData.battleData.enemyData);
			Assert.Equal(LDEnemyPartyDataSet.Instance[1].stage, s.gameData.battleData.field);
			Assert.False(s.gameData.battleData.events);
		}

		[Fact]
		public void ItemUsedOnAUnitHealsItAndIsSpent()
		{
			UserDataSet s = NewGame();
			// The scene is loaded before the lookup, since inventControl is taken from its
			// InventScene object.
			Engine.LoadFirstScene("InventScene");
			FunctionSet.Instance.itemUse.inventControl = GameObject.Find("InventScene").GetComponent<InventScene.InventControl>();
			DivisionData hero = s.partys.player.division[0];
			// HP is set to 300 out of 600 so that a heal can be seen below the max.
			hero.hp.now = 300;

			// as InventControl.ItemUseEvent: it0000 (薬草) on c1000
			FunctionSet.Instance.itemUse.OnExecUsed("it0000", 1, "c1000", s.gameData.QuestTurn);
			// 9 = 10 starting herbs - 1 used.
			Assert.Equal(9, s.itemData.GetItem("it0000").number);
			Assert.InRange(hero.hp.now, 301, hero.hp.max);

			int hp = hero.hp.now;
			FunctionSet.Instance.itemUse.OnExecUsed("it0001", 1, "c1000", s.gameData.QuestTurn);	// an item not owned: nothing happens
			Assert.Equal(0, s.itemData.GetItem("it0001").number);
			Assert.Equal(hp, hero.hp.now);

			// at a map turn's end the encounter rate goes back to the map's when no E01 effect lasts
			s.mapData.encountPar = 9;
			new MapScene.MapScene2Events(null, (LineDrawer)null).OnTurnEnd();
			// QuestTurn goes from 0 to 1 with this one turn end.
			Assert.Equal(1, s.gameData.QuestTurn);
			Assert.Equal(s.mapData.headData.encount, s.mapData.encountPar);
		}

		[Fact]
		public void ASkillUsedFromTheInventoryHealsOnceForItsMP()
		{
			UserDataSet s = NewGame();
			Engine.LoadFirstScene("InventScene");
			DivisionData hero = s.partys.player.division[0];
			hero.hp.now = 100;

			// as InventControl.SkillUseEvent: T0303 (リペアー, MP 8) from c1000 on c1000
			FunctionSet.Instance.itemUse.inventControl = GameObject.Find("InventScene").GetComponent<InventScene.InventControl>();
			FunctionSet.Instance.itemUse.OnExecSkillUsed("T0303", 1, "c1000", "c1000", s.gameData.QuestTurn);
			// With a max of 120, MP ends at 112 (120 - 8), spent once.
			Assert.Equal(hero.mp.max - 8, hero.mp.now);
			Assert.InRange(hero.hp.now, 101, hero.hp.max);
		}

		[Fact]
		public void MapVoicesArePickedByMonsterAndLevel()
		{
			Game.Boot();
			var voices = new MapVoiceplayFunction();
			// m1002's row: win a/b (lv < 76), win a/b (lv >= 76), lose a/b, map a/b (lv < 76), map a/b (lv >= 76)
			Assert.Contains(voices.GetWinVoice("m1002", 10), new[] { "cv_VA8511_a", "cv_VA8511_b" });
			Assert.Contains(voices.GetWinVoice("m1002", 76), new[] { "cv_VA8512_a", "cv_VA8512_b" });
			Assert.Contains(voices.GetLoseVoice("m1002"), new[] { "cv_VA8513_a", "cv_VA8513_b" });
			Assert.Contains(voices.GetMapVoice("m1002", 10), new[] { "cv_VA8514_a", "cv_VA8514_b" });
			Assert.Contains(voices.GetMapVoice("m1002", 99), new[] { "cv_VA8515_a", "cv_VA8515_b" });
			Assert.Equal("", voices.GetWinVoice("c1000", 10));	// no voices for a unit not in the table
			Assert.Equal("", voices.GetLoseVoice("c1000"));
		}
	}
}
