/*
 * Reaches the town from a new game and checks its menus: the order board's quest and its berserk
 * level, the restore dialog, the bag-capacity box, each menu entry's scene, the mission scene
 * started from a saved slot, and a cleared mission's records. NewGameToTown does the whole
 * boot-to-town path and is shared with SystemTests. Click, Load and ReachNode pad each step with
 * frame runs and wait for the scene or node that the step should reach, so the tests don't act
 * before a scene is ready.
 */
using System.IO;
using CoreSystem;
using FrontScene;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using Xunit;

namespace Program.Tests
{
	public class TownTests
	{
		/// <summary>
		/// Path prefix of the order scene's main canvas, used for the board's buttons.
		/// </summary>
		internal const string Board = "OrderCanvas/MainCanvas/";

		/// A new game from the title (at a difficulty; above 2 by a player who has cleared the game) and the
		/// walk to its Town node: the prologue's ADV scene ends as AdventureControl ends it; from the next one
		/// (whose end is the ADV part's) the walk jumps to the Town node, with the bag filled to a count.
		internal static void NewGameToTown(int difficulty = 1, int bag = 0)
		{
			Game.Boot();
			Assert.True(Engine.RunUntil(() => Host.Player.Find("SettingCanvas/Setting/GameStart/Start") != null, 2000));
			// Set on every call, both ways: true only for difficulties above 2, e.g. false for 1
			// and true for 4, before the title's buttons are clicked.
			SystemDataSet.Save.Flg["sysClearTrue"] = difficulty > 2;
			// Mode 0 is picked before the difficulty, so the requested level is chosen under that
			// mode.
			Click("SettingCanvas/Setting/modeChoice/mode0");
			Click("SettingCanvas/Setting/difficulty/diff" + difficulty);
			Click("SettingCanvas/Setting/GameStart/Start");
			Click("CoreSystem/Dialog/Panel/Yes");
			Assert.True(Engine.RunUntil(() => Scene() == "AdvViews", 2000));
			Engine.Run(120);
			// Ends the prologue's ADV scene; the walk then goes on to s0001_1.
			CoreModalControl.Instance.RestorModalGoNode("next");
			ReachNode("s0001_1");
			Engine.Run(120);
			// Creates one w4001 at a time until the bag's count reaches the requested number; with
			// bag 0 nothing is created.
			while (FunctionSets.ItemsJunctionFunction.Instance.GetItemCount(0)[0] < bag)
			{
				FunctionDataSet.Instance.unitDataF.GSECreateUnitDataEquip("w4001", 0, null, 1, 0);
			}
			// Jumps from s0001_1 to the Town node of the root file; Load then waits for
			// FrontScene.
			CoreModalControl.Instance.RestorModalGoToNodeName("Town", CoreSystem.RootManager.RootManager.rootFile);
			Load("FrontScene");
		}

		static string Scene() { return SceneManager.GetActiveScene().name; }

		static string Node() { return CoreSystem.RootManager.RootManager.Instance.GetCurrentNode().Name; }

		static string Quest() { return UserDataSet.Save.gameData.quest; }

		internal static void Load(string scene)
		{
			// The message is the active scene, so a timeout shows where the walk stopped.
			Assert.True(Engine.RunUntil(() => Scene() == scene, 2000), Scene());
			Engine.Run(120);
		}

		internal static void Click(string path)
		{
			// Thirty frames on each side of the click; the command must print nothing, so a
			// missing path fails here.
			Engine.Run(30);
			var w = new StringWriter();
			Host.Player.Command("click " + path, w);
			Assert.Equal("", w.ToString());
			Engine.Run(30);
		}

		internal static void ReachNode(string node)
		{
			Assert.True(Engine.RunUntil(() => Node() == node, 2000), Node());
		}

		/// On the board: the first quest selected, its berserk raised twice and lowered once, and taken; not a
		/// "quest" connection, so back to the town.
		static void TakeFirstQuest()
		{
			Click("FrontCanvas/ToOrder");
			Load("OrderScene");
			// Taking with no quest selected leaves the quest empty.
			Click(Board + "orderInfo/panel/Apley");
			Assert.Equal("", Quest());
			Click(Board + "orderList/List/block0");
			// Up, up, down gives difficulty2 1 when the game is at difficulty 4, but 0 at
			// difficulty 1, as the next two tests assert.
			Click(Board + "berserk/OnBerserkUp");
			Click(Board + "berserk/OnBerserkUp");
			Click(Board + "berserk/OnBerserkDown");
			Click(Board + "orderInfo/panel/Apley");
			Load("FrontScene");
		}

		[Fact]
		public void OrderBoardTakesTheSelectedQuestThenTheTownLeadsToItsNode()
		{
			// Difficulty 4 also marks the game as cleared, through NewGameToTown.
			NewGameToTown(4);
			Assert.Contains("FrontCanvas/_synopsisText  \"序章\"", Host.Player.Show());
			Assert.Equal("", Quest());

			TakeFirstQuest();
			Assert.Equal("q0101", Quest());
			Assert.Equal(1, UserDataSet.Save.gameData.difficulty2);
			Assert.Equal(101, UserDataSet.Save.mapData.headData.id);
			Assert.Contains("森の魔物を討伐する", Host.Player.Show());

			// With q0101 taken, the town's dungeon button leads to node s0101.
			Click("FrontCanvas/dungeon");
			ReachNode("s0101");
			Assert.Empty(Engine.Exceptions);
		}

		[Fact]
		public void WithoutBerserkTheQuestTakesNoneAndNoKeepsTheTakenQuest()
		{
			NewGameToTown();
			TakeFirstQuest();
			Assert.Equal(0, UserDataSet.Save.gameData.difficulty2);

			// The restore button asks first: No keeps q0101, Yes clears the quest and its info
			// panel.
			Click("FrontCanvas/OnUserRestor");
			Click("CoreSystem/Dialog/Panel/No");
			Assert.Equal("q0101", Quest());
			Click("FrontCanvas/OnUserRestor");
			Click("CoreSystem/Dialog/Panel/Yes");
			Assert.Equal("", Quest());
			Assert.Null(Host.Player.Find("FrontCanvas/orderInfo"));
			Assert.Empty(Engine.Exceptions);
		}

		[Fact]
		public void TheTownWarnsOnlyWhenTheBagIsOverCapacity()
		{
			// A bag exactly at MAX_ITEMS_BAG opens no box; one more item opens InventBoxScene. The
			// second call boots a fresh game.
			NewGameToTown(1, DataSetDef.MAX_ITEMS_BAG);
			Assert.False(SceneManager.GetSceneByName("InventBoxScene").isLoaded);
			NewGameToTown(1, DataSetDef.MAX_ITEMS_BAG + 1);
			Assert.True(SceneManager.GetSceneByName("InventBoxScene").isLoaded);
		}

		[Fact]
		public void EachTownMenuEntryLoadsItsScene()
		{
			NewGameToTown();
			string[,] entries =
			{
				{ "FrontCanvas/ToShop", "ShopScene" }, { "FrontCanvas/ToSurvive", "SurviveScene" },
				{ "FrontCanvas/ToAtelier", "AtelierScene" }, { "FrontCanvas/ToRest", "RestScene" },
				{ "FrontCanvas/SceneBottomCanvas/menu/order", "OrderScene" },
				{ "FrontCanvas/SceneBottomMenu2/menu/unit", "UnitScene" },
				{ "FrontCanvas/SceneBottomMenu2/menu/stone", "StoneScene" },
				{ "FrontCanvas/SceneBottomMenu2/menu/data", "DataScene" },
				{ "FrontCanvas/SceneBottomMenu2/menu/itemuse", "ItemUseScene" },
			};
			// Each entry goes back home and waits for FrontScene before the next, so every entry
			// is clicked from the town.
			for (int i = 0; i < entries.GetLength(0); i++)
			{
				Click(entries[i, 0]);
				Load(entries[i, 1]);
				FrontControl.ReturnHome();
				Load("FrontScene");
			}
		}

		/// The mission select started from its scene, as the editor starts it: the dummy data loads the
		/// developer's slot 98 (a game in the town), whose node the chosen mission leaves by its branch.
		[Fact]
		public void MissionScreenStartedOnAPlayedSaveListsOnlyOpenMissionsAndPlaysTheChosenOne()
		{
			NewGameToTown();
			// Saves the town game to slot 98, which the mission scene's start loads; the file is
			// deleted once it has loaded.
			GameDatas.Instance.SaveUserDatasCall(98, "");
			ExtraTests.StartAt("MissionScene");
			Load("MissionScene");
			File.Delete(BinaryLoad.GetSaveUserPath(98));
			Assert.Equal("Town", Node());
			const string list = "MissionCanvas/EventCanvas/eventlist/plate_list/List/";
			Assert.Contains(list + "block0/Panel/name  \"はじまりの森\"", Host.Player.Show());
			// Only one open mission, so there is no second block.
			Assert.Null(Host.Player.Find(list + "block1/Panel"));
			// With no mission selected, the info button takes no quest.
			Click("MissionCanvas/EventCanvas/info/platetop/Button");
			Assert.Equal("", Quest());

			Click("MissionCanvas/LoveCanvas/lovers/bottom/Button1");
			Assert.NotNull(Host.Player.Find("MissionCanvas/LoveCanvas/lovers/List"));
			Assert.Null(Host.Player.Find("MissionCanvas/LoveCanvas/lovers/storyImage"));
			// After selecting block 0, the same button takes q0101 and the walk reaches s0101.
			Click(list + "block0");
			Click("MissionCanvas/EventCanvas/info/platetop/Button");
			Assert.Equal("q0101", Quest());
			ReachNode("s0101");
			Assert.Empty(Engine.Exceptions);
		}

		[Fact]
		public void AClearedMissionReachesTheRecords()
		{
			NewGameToTown();
			TakeFirstQuest();
			Click("FrontCanvas/dungeon");
			ReachNode("s0101");
			// the scenario ends as AdventureControl ends it; its map and battle (other parts') are won
			GameDataSaveSet.Instance.advDataControlUser.SetSceneLog("S_s0101;saveTagControl;");
			// The MissionClear node opens the result scene; closing it returns to the town.
			CoreModalControl.Instance.RestorModalGoToNodeName("MissionClear", CoreSystem.RootManager.RootManager.rootFile);
			Load("MissionResultScene");
			Click("FinalResultCanvas/Window/close");
			Load("FrontScene");
			Assert.Contains("GameDatas.SaveUserDatasCall(109)", Game.Log.ToString());

			// The "mission" link opens the mission scene, whose Infomation button opens the
			// records: one cleared mission and a ranking entry.
			CoreModalControl.Instance.RestorModalGoNode("mission");
			Load("MissionScene");
			Click("MissionCanvas/BottomCanvas/menu/Infomation");
			Load("InfomationScene");
			const string records = "Infomation/InfomationCanvas/";
			Assert.NotNull(Host.Player.Find(records + "missionclear/List/block0/panel"));
			Assert.Null(Host.Player.Find(records + "missionclear/List/block1/panel"));
			Assert.NotNull(Host.Player.Find(records + "ranking/attack/block0/panel"));
			Assert.Empty(Engine.Exceptions);
		}
	}
}
