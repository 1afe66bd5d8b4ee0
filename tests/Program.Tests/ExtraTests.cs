using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using CoreSystem;
using CoreSystem.AdvSystem;
using CoreSystem.RootManager;
using Host;
using TMPro;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Program.Tests
{
	public class ExtraTests
	{
		static void Click(string path)
		{
			var output = new StringWriter();
			Player.Command("click " + path, output);
			Assert.Equal("", output.ToString());
		}

		static bool Active(string path) { return Player.Find(path) != null; }

		/// Runs until the object at path is there and its canvas takes input.
		static void WaitFor(string path)
		{
			Assert.True(Engine.RunUntil(() => Active(path) && Player.Find(path).transform.GetComponentInParent<UnityEngine.UI.GraphicRaycaster>().enabled, 1000), path);
		}

		static string Node() { return RootManager.Instance.GetCurrentNode().Name; }

		/// Boots, walks to the title and opens its tool panel.
		static void ToolPanel()
		{
			Game.Boot();
			WaitFor("SettingCanvas/DammyJumpButton");
			Click("SettingCanvas/DammyJumpButton");
		}

		/// From the title's tool panel to the gallery (node "Special"), its scene list shown.
		static void Gallery()
		{
			SystemDataSet.Save.advDataControl.sceneLog.Clear();
			SystemDataSet.Save.advDataControl.imageLog.Clear();
			ToolPanel();
			Click("SettingCanvas/DammyJump/Block3");
			WaitFor("ExtraCanvas/Mode/mode2");
			Click("ExtraCanvas/Mode/mode2");
		}

		const string Item = "ExtraCanvas/H/panel/Select/item";

		[Fact]
		public void GalleryListsOnlyWhatWasUnlocked()
		{
			Gallery();
			Assert.True(Active(Item + "0/_image"));
			Assert.False(Active(Item + "0/_lock"));
			Assert.True(Active(Item + "1/_lock"));
			Assert.False(Active(Item + "2"));

			// a locked scene doesn't replay; once seen, the list opens it when it's shown again
			Click(Item + "1/Play");
			Assert.Equal("Special", Node());
			SystemDataSet.Save.advDataControl.SetSceneLog("S_s0101");
			Click("ExtraCanvas/Mode/mode0");
			Assert.False(Active(Item + "1"));
			Click("ExtraCanvas/Mode/mode2");
			Assert.False(Active(Item + "1/_lock"));
			Assert.Empty(Engine.Exceptions);
		}

		[Fact]
		public void CgViewerShowsOnlySeenImagesAndClosesAfterTheLast()
		{
			Gallery();
			SystemDataSet.Save.advDataControl.imageLog.Add("ev_s0000_02");
			Click(Item + "0/View");
			WaitFor("ViewCanvas/panel/Next");
			Assert.Contains("mainimage/ev_s0000_02", Game.Log.ToString());
			Assert.DoesNotContain("mainimage/ev_s0000_01", Game.Log.ToString());
			Assert.Equal("プロローグ", GameObject.Find("ExtraCanvas/H/panel/Title").GetComponent<CoreSystem.Expander.ValueControl>().text);

			Click("ViewCanvas/panel/Next");
			Assert.True(Engine.RunUntil(() => !Active("ViewCanvas/panel"), 100));
			WaitFor(Item + "0/View");
			Click(Item + "0/View");
			Assert.True(Engine.RunUntil(() => Active("ViewCanvas/panel"), 100));
			Assert.Empty(Engine.Exceptions);
		}

		[Fact]
		public void ReplayRunsInRecollectionModeAndReturnsToSpecial()
		{
			Gallery();
			Click(Item + "0/Play");
			Assert.True(Engine.RunUntil(() => SceneManagerName() == "AdvViews", 300));
			Assert.Equal("r_s0000", Node());
			Assert.True(GameDataSaveSet.Instance.advDataControlUser.RecollectionMode);

			// the scenario's end, as AdventureControl ends it
			Engine.RunUntil(() => CoreModalControl.Instance.IsStandby, 100);
			CoreModalControl.Instance.RestorModalGoNode("next");
			Assert.True(Engine.RunUntil(() => SceneManagerName() == "ExtraScene" && Active("ExtraCanvas/H/panel"), 300));
			Assert.Equal("Special", Node());
			Assert.False(GameDataSaveSet.Instance.advDataControlUser.RecollectionMode);
			Assert.Empty(Engine.Exceptions);
		}

		static string SceneManagerName() { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; }

		[Fact]
		public void NodeJumpShowsTheBlocksOfItsDataAndReachesTheNode()
		{
			ToolPanel();
			Assert.Equal("街", GameObject.Find("SettingCanvas/DammyJump/Block1/Text").GetComponent<UnityEngine.UI.Text>().text);
			Assert.False(Active("SettingCanvas/DammyJump/Block2"));
			Click("SettingCanvas/DammyJump/Block1");
			Assert.True(Engine.RunUntil(() => SceneManagerName() == "FrontScene", 300));
			Assert.Equal("Town", Node());
			Assert.Empty(Engine.Exceptions);
		}

		[Fact]
		public void MissionResultShowsWhatItsTagsGiveAndGoesOnToTown()
		{
			ToolPanel();
			Click("SettingCanvas/DammyJump/Block4");
			Assert.True(Engine.RunUntil(() => Game.Log.ToString().Contains("ExecCue.End"), 600));
			string log = Game.Log.ToString();
			string[] pay = Regex.Matches(log, @"finalPayment\|.*\|payment=([\d/]+)\]").Last().Groups[1].Value.Split('/');
			for (int i = 0; i < 6; i++)
			{
				Assert.Equal(int.Parse(pay[i]).ToString("#,0"), GameObject.Find("FinalResultCanvas/Window/Payment/payment" + i).GetComponent<TMP_Text>().text);
			}
			int battles = Regex.Matches(log, @"finalBattle\.タグ処理").Count;
			int items = Regex.Matches(log, @"finalTreasure\|id=(\w+)").Select(m => m.Groups[1].Value).Distinct().Count();
			Assert.Equal(battles, GameObject.Find("FinalResultCanvas/Window/VsList").transform.childCount);
			Assert.Equal(items, GameObject.Find("FinalResultCanvas/Window/TreasureList").transform.childCount);

			WaitFor("FinalResultCanvas/Window/close");
			Click("FinalResultCanvas/Window/close");
			Assert.True(Engine.RunUntil(() => SceneManagerName() == "FrontScene", 300));
			Assert.Equal("Town", Node());
			Assert.Empty(Engine.Exceptions);
		}

		[Fact]
		public void DebugEntriesActOnTheUsersDataAndTheSwitches()
		{
			Game.Boot();
			DebugSwitchFunction debug = DebugSwitchFunction.Instance;
			DebugSwitchFunction.Methodtlists add = debug.GetMethodtlist().Find(m => m.Name == "AddResource");
			int before = UserDataSet.Save.gameData.resource[0];
			debug.EventCall(add);
			Assert.Equal(before + 10000, UserDataSet.Save.gameData.resource[0]);

			DebugSwitchFunction.Methodtlists win = debug.GetMethodtlist().Find(m => m.Name == "OnDebugWinnerSkip");
			bool was = GameDatas.debugSwitch[2];
			debug.EventCall(win);
			debug.UpdateEventCall(win);
			Assert.Equal(!was, GameDatas.debugSwitch[2]);
			Assert.Equal("勝利スキップ=" + !was, win.Title);
			debug.EventCall(win);
		}

		[Fact]
		public void StartFromTheTownFillsTheSaveWithTheDummyData()
		{
			UserDataSet.Save = null;
			GameDataSaveSet.SetInstance(null);
			RootManager.isStart = false;
			Player.Start("FrontScene");

			Assert.True(GameStarter.dummydataFirst);
			Assert.True(RootManager.isStart);
			Assert.Equal(400, UserDataSet.Save.gameData.resource[0]);
			Assert.Equal(123, UserDataSet.Save.mstoneData.GetMStoneData("ms0028").number[0]);
			Assert.Equal(10, UserDataSet.Save.mstoneData.GetMStoneData("ms0000").number[0]);
			Assert.Equal("FrontScene", SceneManagerName());
			Assert.Empty(Engine.Exceptions);
		}
	}
}
