using System.IO;
using System.Linq;
using BattleSystem.GEARSofDRAGOON3;
using CoreSystem;
using CoreSystem.RootManager;
using DataSet;
using FunctionSets;
using MapScene;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using Xunit;

namespace Program.Tests
{
	/// <summary>
	/// These tests drive the scenes with Host.Player commands and wait on Engine.RunUntil, whose
	/// second argument is a frame limit.
	/// </summary>
	public class MapTests
	{
		/// A new game whose quest q0101 is taken as OrderControl.OnDone takes it, then the walk's RPG node
		/// q0101_map: the dungeon map, open and waiting for the player at its start point.
		static UserDataSet TakeQuest()
		{
			UserDataSet s = GameRulesTests.NewGame();
			// The mapdatas bundle must be mounted, and the wait for it finished, before the
			// mission's map is read from it.
			GameObject.Find("AssetLoad").GetComponent<AssetLoad>().StartCoroutine(AssetLoad.AssetBundleMount("mapdatas"));
			Assert.True(Engine.RunUntil(() => AssetLoad.IsAssetDB("mapdatas"), 10));
			new MissionJunctionFunction().SetMission("q0101");
			s.mapData.SetEnemyMapBaseDataSetInit();
			RootManager.GoToNode("q0101_map", RootManager.rootFile);
			Assert.True(Engine.RunUntil(Standby, 600));
			return s;
		}

		static bool Standby()
		{
			CoreModalControl core = CoreModalControl.Instance;
			// Both the map state and the modal layer must be in standby, and MapScene2 active,
			// before the next key is sent.
			return OnMap && UserDataSet.Save.mapData.mapstate == UIMapState.standby && core.isLockInput
				&& core.ModalState == CoreModalControl.State.Standby && core.IsActive(GameObject.Find("MapScene2"));
		}

		/// A key of the keyboard (W up, D right, S down, A left), then the frames until the map waits again.
		static void Key(string key)
		{
			Host.Player.Command("key " + key, TextWriter.Null);
			// A key that opens a battle or leaves the map never reaches standby again, so the wait
			// also ends when MapScene2 is gone.
			Engine.RunUntil(() => Standby() || !OnMap, 600);
		}

		/// The keys from the start to the door opened by its switch (point 5), past trap, box and spring.
		static void WalkToTheDoor()
		{
			// Four D keys reach point 4, the box costing one key without a move. W and S press the
			// switch on 6 and come back, and the last D goes through to 5.
			foreach (string k in new[] { "D", "D", "D", "D", "W", "S", "D" }) Key(k);
			Assert.Equal(5, Stay);
		}

		/// Fights the battle with attacks to its result, then closes the result as the player does; gives the
		/// gold that the result showed (the battle's own included).
		static int WinBattle()
		{
			BattleTests.Fight();
			Engine.Run(600);
			// The gold is read before the result is closed, with the battle's gold already
			// counted.
			int gold = UserDataSet.Save.gameData.resource[0];
			Host.Player.Command("click BattleCanvas/result/close", TextWriter.Null);
			return gold;
		}

		static string Node { get { return RootManager.Instance.GetCurrentNode().Name; } }
		static string Scene { get { return SceneManager.GetActiveScene().name; } }

		static bool OnMap { get { return GameObject.Find("MapScene2") != null; } }
		static int Hp { get { return UserDataSet.Save.partys.player.division[0].hp.now; } }
		static int Stay { get { return UserDataSet.Save.mapData.StayPlyerIndex; } }

		[Fact]
		public void TheMapOfATakenQuestOpensWithItsPointsEnemiesAndMusic()
		{
			UserDataSet s = TakeQuest();

			Assert.Equal(1, Stay);	// the start point (admin 2)
			string show = Host.Player.Show();
			Assert.All(Enumerable.Range(1, 8), id => Assert.Contains("Targets/target_" + id + "/town", show));
			Assert.Contains("Enemys/enemy_1", show);	// the enemy placed on point 7
			Assert.Contains("scene DungeonGround01", show);	// the ground scene of the header
			Assert.Contains("Targets/target_5/town/door(Clone)", show);	// the structure's door on point 5
			Assert.Equal(1, s.mapData.GetMapData(7).enemys);	// enemy 1 of the table stands on point 7
			Assert.Contains("SoundManager5.PlayBgm(tn07_bgm15", Game.Log.ToString());
			Assert.Contains("voiceaudio/cv_c1000_dungeon", Game.Log.ToString());	// MapVoiceplayFunction's voice
			Assert.Empty(Engine.Exceptions);

			// a click on a point reaches its town handler
			Host.Player.Command("click Targets/target_2/town", TextWriter.Null);
			Assert.Contains("MapScene2Control.OnSelectTown= 2", Game.Log.ToString());

			// a drag over the points moves the camera, as the mouse does
			Vector3 camera = Camera.main.transform.position;
			Host.Player.Command("drag MapScene2/MapCanvas/crowd 200 100", TextWriter.Null);
			Assert.NotEqual(camera, Camera.main.transform.position);
		}

		[Fact]
		public void ThePartyMovesAlongLinksOnlyAndMeetsTrapBoxDoorSwitchAndHealPoint()
		{
			UserDataSet s = TakeQuest();
			int full = Hp;

			Key("W");	// no link upward from the start
			Assert.Equal(1, Stay);
			Key("D");	// the trap on point 2 hurts the party
			Assert.Equal(2, Stay);
			Assert.True(Hp < full);
			// The camera's x is checked after the first move to point 2.
			Assert.Equal(10f, GameObject.Find("MoveCamera").transform.position.x);	// the camera follows
			int herbs = s.itemData.GetItem("it0000").number;
			Key("D");	// the box on point 3 is opened from beside it, then the way is free
			Assert.Equal(2, Stay);
			Assert.Equal(herbs + 2, s.itemData.GetItem("it0000").number);
			// Opening the box sets admin 1 on point 3 and leaves the party on point 2.
			Assert.Equal(1, s.mapData.GetMapData(3).admin);
			Key("D");
			Assert.Equal(3, Stay);
			Key("D");	// the spring heals
			Assert.Equal(4, Stay);
			Assert.Equal(full, Hp);
			Key("D");	// the door is locked
			Assert.Equal(4, Stay);
			Key("W");	// its switch opens it
			Assert.Equal(6, Stay);
			Assert.Equal(1, s.mapData.GetMapData(5).admin);
			Key("S");
			Key("D");
			Assert.Equal(5, Stay);
			Assert.Empty(Engine.Exceptions);
		}
	

		[Fact]
		public void AnEnemyMetOpensTheBattleAndAfterTheWinTheGoalWinsTheMap()
		{
			UserDataSet s = TakeQuest();
			WalkToTheDoor();

			Key("D");	// the enemy on point 7
			Assert.True(Engine.RunUntil(() => Scene == "BattleScene", 300));
			Assert.Equal(1, s.gameData.battleData.enemyData);	// ep0001's index
			Assert.Equal("btl_bg_d13_15_00", s.gameData.battleData.field);
			Assert.False(s.gameData.battleData.events);
			Assert.Equal(UIMapState.battle, s.mapData.mapstate);

			WinBattle();	// the map goes on where it was, the enemy gone
			Assert.True(Engine.RunUntil(Standby, 1200));
			Assert.Equal(5, Stay);
			// An enemy field of -1 means no enemy is left on point 7.
			Assert.Equal(-1, s.mapData.GetMapData(7).enemys);
			Key("D");
			Assert.Equal(7, Stay);
			Key("D");	// the goal
			// The node changes only after the goal's banner is clicked.
			Host.Player.Command("click CoreSystem/InformationCutin/Stage/cutfix", TextWriter.Null);	// the goal's banner
			Assert.True(Engine.RunUntil(() => Node != "q0101_map", 600));
			Assert.Equal("q0101_boss", Node);	// node q0101_map's branch "win"
			Assert.Equal(UIMapState.end, s.mapData.mapstate);
			Assert.True(Engine.RunUntil(() => Scene == "BattleScene", 600));	// the boss: an event battle (enemy party 0)
			Assert.True(s.gameData.battleData.events);
			int gold = WinBattle();
			Assert.True(Engine.RunUntil(() => Node == "MissionResult", 600));	// node q0101_boss's branch "win": MissionClear
			Assert.Equal("", s.gameData.quest);	// the mission released, its reward paid
			// The 500 is q0101's reward, paid on top of the gold after the boss battle.
			Assert.Equal(gold + 500, s.gameData.resource[0]);
			Assert.Empty(Engine.Exceptions);
		}

		[Fact]
		public void AnEscapeKeepsTheEnemyAndAFallInBattleLosesTheMap()
		{
			UserDataSet s = TakeQuest();
			WalkToTheDoor();
			Key("D");	// the enemy on point 7
			BattleControl battle = BattleTests.Ctrl;
			// Up to 3000 frames are allowed for the battle to reach command input before Escape is
			// clicked.
			Assert.True(Engine.RunUntil(() => BattleTests.Input(battle), 3000));
			Host.Player.Command("click BattleCanvas/Commands/Escape", TextWriter.Null);
			Engine.Run(30);	// the dialog opens
			Host.Player.Command("click CoreSystem/Dialog/Panel/Yes", TextWriter.Null);
			Assert.True(Engine.RunUntil(Standby, 1200));	// back where the party stood, the enemy still there
			// A result of 2 follows the escape. A result of 1 follows the fall below.
			Assert.Equal(2, s.gameData.battleData.result);
			Assert.Equal(5, Stay);
			Assert.NotEqual(-1, s.mapData.GetMapData(7).enemys);

			// HP 1 for every unit makes the next battle a loss.
			s.partys.player.division.ForEach(d => { if (d != null) d.hp.now = 1; });	// a party at the end of its strength
			Key("D");
			BattleTests.Fight();
			Assert.True(Engine.RunUntil(() => Scene == "FrontScene", 600));
			Assert.Equal(1, s.gameData.battleData.result);
			Assert.Equal("Town", Node);	// node q0101_map's branch "lose"
		}
	

		[Fact]
		public void BattlesComeFromTheEnemyMetOrAtRandomByTheEncounterRate()
		{
			UserDataSet s = TakeQuest();
			MapDataCache cache = MapDataCache.Instance;
			var enemys = s.mapData.headData.mapEnemys;

			cache.AddInnerBattleEnemyRandomEnd(enemys, 2, 0);	// no encounter at rate 0
			Assert.False(cache.IsInnerBattleEnemyMoveEnd);
			cache.AddInnerBattleEnemyRandomEnd(enemys, 2, 100);	// the unplaced enemy (mode 3) attacks
			Assert.Equal(new[] { 2, 0, 1 }, new[] { cache.battleDataList[0].id, cache.battleDataList[0].index, cache.battleDataList[0].state });
			// A second battle is not added while one is listed.
			cache.AddInnerBattleEnemyMoveEnd(enemys, 7);	// one battle at a time
			Assert.Single(cache.battleDataList);

			cache.ClearInnerBattleEnemyMoveEnd();
			cache.PlayerInnerBattleEnemyMoveEnd(enemys, s.mapData.GetMapData(7));	// the party walks into enemy 1
			Assert.Equal(new[] { 1, 1, 0 }, new[] { cache.battleDataList[0].id, cache.battleDataList[0].index, cache.battleDataList[0].state });
			cache.SetInnerEnemyMapBaseDataSetMove(enemys, 5, -1);	// a staying enemy keeps its point
			Assert.Equal(1, s.mapData.GetMapData(7).enemys);

			cache.ClearInnerBattleEnemyMoveEnd();
			// The table entry itself is changed, so the enemy on point 7 now names a party that is
			// not found.
			enemys[0].enemy = "ep9999";	// an enemy whose party isn't in the master data gives no battle
			cache.PlayerInnerBattleEnemyMoveEnd(enemys, s.mapData.GetMapData(7));
			Assert.False(cache.IsInnerBattleEnemyMoveEnd);
		}

		[Fact]
		public void TheMapsBottomMenuOpensTheInventoryAndTheSaveScreen()
		{
			TakeQuest();
			Host.Player.Command("click MapScene2/BottomMenu/menu/invent", TextWriter.Null);
			Assert.True(Engine.RunUntil(() => SceneManager.GetSceneByName("InventScene").isLoaded, 60));
			Host.Player.Command("click MapScene2/SystemMenu/system/Save", TextWriter.Null);
			Engine.Run(10);
			Assert.Contains("SaveLoadMode.OnShow(Save)", Game.Log.ToString());
			Assert.Empty(Engine.Exceptions);
		}

		/// The board's last mission (q0201, open once q0102's scenario s0102 has ended, as EndAdv records it)
		/// taken, its scenario s0201 played, its map won: the strategy map, whose records list it as cleared and
		/// go back to it by the right click.
		[Fact]
		public void TheBoardsLastMissionWonReachesTheStrategyMapAndItsRecords()
		{
			TownTests.NewGameToTown();
			// Setting s0102 as the last scenario opens q0201, the third block on the board.
			GameDataSaveSet.Instance.userControlDataSet.Flg["lastMainScenario"] = "s0102";
			TownTests.Click("FrontCanvas/ToOrder");
			TownTests.Load("OrderScene");
			TownTests.Click(TownTests.Board + "orderList/List/block2");
			TownTests.Click(TownTests.Board + "orderInfo/panel/Apley");
			TownTests.Load("FrontScene");
			Assert.Equal("q0201", UserDataSet.Save.gameData.quest);
			TownTests.Click("FrontCanvas/dungeon");
			TownTests.ReachNode("s0201");
			// At most 20 clicks of 60 frames each; the loop stops as soon as the node leaves
			// s0201.
			for (int i = 0; i < 20 && Node == "s0201"; i++)
			{
				Host.Player.Command("click AdvCanvas/MessageWindow", TextWriter.Null);
				Engine.Run(60);
			}
			Assert.True(Engine.RunUntil(Standby, 600));
			Assert.Equal("q0201_map", Node);
			WalkToTheDoor();
			Key("D");	// the enemy on point 7
			WinBattle();
			Assert.True(Engine.RunUntil(Standby, 1200));
			Key("D");
			Key("D");	// the goal
			Host.Player.Command("click CoreSystem/InformationCutin/Stage/cutfix", TextWriter.Null);
			Assert.True(Engine.RunUntil(() => Scene == "MapScene", 600));
			Assert.Equal("q0201_slg", Node);	// q0201_map's branch "win"

			Engine.Run(5);
			Host.Player.Command("click MapCanvas/menu/Infomation", TextWriter.Null);
			Assert.True(Engine.RunUntil(() => Scene == "InfomationScene", 300));
			Engine.Run(120);
			const string records = "Infomation/InfomationCanvas/missionclear/List/";
			Assert.NotNull(Host.Player.Find(records + "block0/panel"));	// q0201, whose scenario was played
			Assert.Null(Host.Player.Find(records + "block1/panel"));
			Host.Player.Command("rightclick", TextWriter.Null);	// as the menu's Command (InfomationControl.OnRightClick)
			Assert.True(Engine.RunUntil(() => Scene == "MapScene", 300));
			Assert.Empty(Engine.Exceptions);
		}

		/// The strategy map of the walk's SLG node q0201_slg (where q0201's win leads).
		static void Slg()
		{
			RootManager.GoToNode("q0201_slg", RootManager.rootFile);
			Assert.True(Engine.RunUntil(() => Scene == "MapScene", 300));
			Engine.Run(5);
		}

		[Fact]
		public void TheStrategyMapsMenuReachesItsScenesAndItsWinGoesOnInTheWalk()
		{
			GameRulesTests.NewGame();
			Engine.Run(5);
			// Each entry pairs a menu button with the scene it must reach. Slg is entered again
			// for every entry because each click leaves the map.
			foreach (string[] entry in new[] { new[] { "Opration", "OperationScene" }, new[] { "Division", "DivisionScene" },
				new[] { "Equipment", "EquipScene" }, new[] { "Employment", "EmployScene" }, new[] { "Infomation", "InfomationScene" },
				new[] { "Command", "MapScene" } })
			{
				Slg();
				Host.Player.Command("click MapCanvas/menu/" + entry[0], TextWriter.Null);
				Assert.True(Engine.RunUntil(() => Scene == entry[1] && Engine.Roots().Any(r => r.name == "CoreSystem"), 300), entry[0]);
			}
			Slg();
			// The turn ends before Win is clicked.
			Host.Player.Command("click MapCanvas/menu/Turn", TextWriter.Null);	// the turn ends: the menu's data drawn again
			Host.Player.Command("click MapCanvas/menu/Win", TextWriter.Null);
			Assert.True(Engine.RunUntil(() => Scene == "MissionResultScene", 300));
			Assert.Equal("MissionResult", Node);	// q0201_slg's "win": MissionClear, then its result
			Assert.Empty(Engine.Exceptions);
		}
	}
}
