// The ADV scene AdvViews from the walk: a new game from the title plays the story's scenarios (s0000 with
// its choice, s0001_1, the Adv node s0002 at the route's label, s0003 AdvNameReset, s0004 AdvMode) in the
// message window, clicked through as the player does, up to the Town.
using System.IO;
using System.Linq;
using CoreSystem;
using CoreSystem.AdvSystem;
using Host;
using TMPro;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Program.Tests
{
	/// <summary>
	/// Each test starts its own game from the title, because the game keeps its state in singletons
	/// that an earlier test leaves behind.
	/// </summary>
	public class AdvTests
	{
		/// <summary>
		/// The click target for going on, and also the prefix of the name and text paths that Line
		/// reads.
		/// </summary>
		const string Window = "AdvCanvas/MessageWindow";

		/// <summary>
		/// This reads GameDataSaveSet.Instance on every use, so it follows an instance that
		/// SetInstance replaced.
		/// </summary>
		static AdvDataControlUser Adv { get { return GameDataSaveSet.Instance.advDataControlUser; } }

		static void Click(string path)
		{
			// The click is sent only once the object exists and its canvas's GraphicRaycaster is
			// enabled again. The path is the failure message, so a timeout names what never became
			// clickable.
			Assert.True(Engine.RunUntil(() => Player.Find(path) != null && Player.Find(path).transform.GetComponentInParent<GraphicRaycaster>().enabled, 600), path);
			Player.Command("click " + path, TextWriter.Null);
			Engine.Run(40);	// the line is typed out
		}

		/// The speaker (the name plate, "" where it is hidden) and the text of the message window.
		static (string, string) Line()
		{
			GameObject name = Player.Find(Window + "/windowImage/NameSize/NameImage/Name");
			GameObject text = Player.Find(Window + "/windowImage/Text");
			// A missing name object reads "", the same as a hidden plate. A missing text object
			// reads null, so it never matches an expected line.
			return (name != null ? name.GetComponent<TextMeshProUGUI>().text : "", text != null ? text.GetComponent<TextMeshProUGUI>().text : null);
		}

		/// A new game from the title, as the player starts it; the prologue's first line is typed out.
		static void NewGame()
		{
			Game.Boot();
			Click("SettingCanvas/Setting/GameStart/Start");
			Click("CoreSystem/Dialog/Panel/Yes");
			WaitFor("ここが塔のふもとの町か……。");
		}

		/// A new game read up to the prologue's choice, and the option n taken.
		static void Choose(int n)
		{
			NewGame();
			ReadTo("この先、どう進むべきだろう。");
			// The click on the question line brings up the options; n picks select0, select1 and
			// so on.
			Click(Window);
			Click("AdvCanvas/Select/select" + n);
		}

		/// Waits for the line with this text (the next node's scenario).
		static void WaitFor(string text)
		{
			// Gives up after 600 frames. The awaited text is the failure message.
			Assert.True(Engine.RunUntil(() => Line().Item2 == text, 600), text);
		}

		/// Clicks the window on until the line with this text shows.
		static void ReadTo(string text)
		{
			// At most 20 clicks, so a line that never comes fails at the Assert and does not loop
			// forever. No click is made when the line already shows.
			for (int i = 0; i < 20 && Line().Item2 != text; i++) Click(Window);
			Assert.Equal(text, Line().Item2);
		}

		/// <summary>
		/// Returns null when the sprite object is absent, so a cleared character can be asserted
		/// with Null.
		/// </summary>
		static SpriteRenderer Stage(string sprite) { return Player.Find("AdvCanvas/Stage/" + sprite)?.GetComponent<SpriteRenderer>(); }

		[Fact]
		public void TheLinesReachTheWindowInOrderWithTheirSpeakers()
		{
			NewGame();
			Assert.Equal(("アルト", "ここが塔のふもとの町か……。"), Line());
			Click(Window);
			Assert.Equal(("", "長い旅路の果てに、一行は塔のふもとへ辿り着いた。"), Line());	// no speaker: the name plate hides
			Click(Window);
			Assert.Equal(("アルト", "この先、どう進むべきだろう。"), Line());
			Assert.Empty(Engine.Exceptions);
		}

		[Fact]
		public void RowCommandsBecomeTagsThatDrawTheStageTheFaceAndPlayTheVoice()
		{
			NewGame();
			// BG,bg_town01 → <BgSprite_0 file="backimage/bg_town01" pos="0x0x1000"/>
			Assert.Equal("bg_town01", Stage("BgSprite0").sprite.name);
			Assert.Equal(new Vector3(0, 0, 1000), Stage("BgSprite0").transform.localPosition);
			// Char,アルト,L,... → <Sprite_0 name="アルト" pos="-400x0x50" abs="3"/>, the speaker's face in the window
			Assert.Equal("ci_c1000", Stage("Sprite0").sprite.name);
			Assert.Equal((new Vector3(-400, 0, 50), 3), (Stage("Sprite0").transform.localPosition, Stage("Sprite0").sortingOrder));
			Assert.NotNull(Player.Find(Window + "/windowImage/FaceImageAuto"));
			Assert.Equal("ci_c1000", Player.Find(Window + "/FaceCamera/FaceSprite").GetComponent<SpriteRenderer>().sprite.name);
			// Text's voice column → voiceaudio/c1000_001 through SoundManager5
			Assert.Equal("c1000_001", GameObject.Find("SoundManager5/Voice").GetComponent<AudioSource>().clip.name);
			Click(Window);
			Assert.Null(Player.Find(Window + "/windowImage/FaceImageAuto"));	// the narrator has no face
			Assert.Empty(Engine.Exceptions);
		}

		[Fact]
		public void AChoiceGoesToItsLabelAndTheScenarioCallsChangeTheUsersData()
		{
			NewGame();
			ReadTo("この先、どう進むべきだろう。");
			Click(Window);
			Assert.Equal("自由を選ぶ", Player.Find("AdvCanvas/Select/select1/Text").GetComponent<TextMeshProUGUI>().text);
			Assert.Equal("この先、どう進むべきだろう。", Line().Item2);	// the question stays while the options show
			Click("AdvCanvas/Select/select1");
			// go_chaos: Event,AddParam,chaos,1,false / Param,selectRoute,chaos / Param,route,2
			Assert.Equal((0, 1, 2), (UserDataSet.Save.gameData.law, UserDataSet.Save.gameData.chaos, UserDataSet.Save.gameData.route));
			Assert.Equal("chaos", GameDataSaveSet.Instance.userControlDataSet.Flg["selectRoute"]);
			Assert.Null(Player.Find("AdvCanvas/Select/select0"));
			Assert.Equal("さあ、行こう。", Line().Item2);
			// s0001_1: If,IsRoute,law,law_line doesn't jump on the chaos route
			Click(Window);
			WaitFor("塔の扉が開いた。");
			Click(Window);
			Assert.Equal("思うままに進もう。", Line().Item2);
			Assert.Empty(Engine.Exceptions);
		}

		[Fact]
		public void EachScenarioEndGoesToItsNextNodeWithItsEndEventUpToTheTown()
		{
			Choose(0);
			Click(Window);
			WaitFor("塔の扉が開いた。");
			// Flg holds mixed values (selectRoute holds a string), so this entry is cast.
			Assert.True((bool)GameDataSaveSet.Instance.userControlDataSet.Flg["openIndeviScenario"]);	// EndAdv("s0000")
			Assert.Contains("S_s0000;saveTagControl;", Adv.sceneLog);
			Assert.False(FunctionDataSet.Instance.unitDataF.CheckRelease(9));
			ReadTo("誓いを胸に進もう。");	// IsRoute law: the label law_line
			ReadTo("こうして冒険が始まった。");
			Assert.Null(Stage("Sprite0"));	// CharClear,L
			Click(Window);

			// EndAdv("s0001_1") gives units 9 and 3 with their equipment; returnEnd; goes to SubEnd, whose
			// ChkRoute takes the law branch: the Adv node SubEnd_law plays s0002 from its label "law"
			WaitFor("誓いの通り、秩序の道を行こう。");
			Assert.True(FunctionDataSet.Instance.unitDataF.CheckRelease(9));
			Assert.True(FunctionDataSet.Instance.unitDataF.CheckRelease(3));
			Assert.Equal("w4401", UserDataSet.Save.divisions.player[9].units[1].unitDatas.id);
			Assert.Equal("SubEnd_law", CoreSystem.RootManager.RootManager.Instance.GetCurrentNode().Name);
			ReadTo("塔の門が静かに閉じた。");
			Click(Window);

			// s0003 (AdvNameReset: the jump locked), then s0004 (AdvMode: the locks released), then the Town
			WaitFor("ここが塔の中か。");
			Assert.True(Adv.LockJump);
			ReadTo("物音の主は、もう姿を消していた。");
			Click(Window);
			WaitFor("明日は塔の上を目指そう。");
			Assert.False(Adv.LockJump);
			ReadTo("その夜、町は静かだった。");
			Click(Window);
			// The Town node is checked only once the scene change to FrontScene has happened.
			Assert.True(Engine.RunUntil(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "FrontScene", 600));
			Assert.Equal("Town", CoreSystem.RootManager.RootManager.Instance.GetCurrentNode().Name);
			Assert.Empty(Engine.Exceptions);
		}

		[Fact]
		public void AJumpLabelThatTheFileDoesntHoldPlaysTheFileFromItsStart()
		{
			Choose(0);
			Adv.jumplabel = "nowhere";	// left over for the next AdvName node, whose starter keeps it
			Click(Window);
			WaitFor("塔の扉が開いた。");
			Assert.Contains("AdventureControl : s0001_1 has no label nowhere", Game.Log.ToString());
			// The jump label is used up: it is cleared even though the file had no such label.
			Assert.Equal("", Adv.jumplabel);
			Assert.Empty(Engine.Exceptions);
		}

		[Fact]
		public void TheLogListsTheLinesReadAndTheChoicesTaken()
		{
			Choose(0);
			Click("AdvCanvas/SystemButton/OnLogShow");
			Assert.Equal("アルト：ここが塔のふもとの町か……。\n長い旅路の果てに、一行は塔のふもとへ辿り着いた。\nアルト：この先、どう進むべきだろう。\n秩序を守る\nアルト：さあ、行こう。",
				Player.Find("AdvCanvas/Log/Text").GetComponent<TextMeshProUGUI>().text);
			Click(Window);	// closes the log, the line stays
			Assert.Null(Player.Find("AdvCanvas/Log"));
			Assert.Equal("さあ、行こう。", Line().Item2);
			Assert.Empty(Engine.Exceptions);
		}

		[Fact]
		public void TheSystemButtonsHideTheWindowAndOpenTheSaveAndOptionScreens()
		{
			NewGame();
			Click("AdvCanvas/SystemButton/OnWindowHide");
			Assert.Equal((0f, 0f), (Player.Find(Window).GetComponent<CanvasGroup>().alpha, Player.Find("AdvCanvas/SystemButton").GetComponent<CanvasGroup>().alpha));
			Click(Window);	// shows the window again, the line stays
			Assert.Equal(1f, Player.Find(Window).GetComponent<CanvasGroup>().alpha);
			Assert.Equal("ここが塔のふもとの町か……。", Line().Item2);

			Click("AdvCanvas/SystemButton/OnSaveShow");
			Assert.Equal("セーブ", Player.Find("CoreSystem/SaveLoad/Panel/Title").GetComponent<Text>().text);
			Click("CoreSystem/SaveLoad/Panel/Close");
			Click("AdvCanvas/SystemButton/OnOptionShow");
			Assert.NotNull(Player.Find("CoreSystem/Option/Panel"));
			Click("CoreSystem/Option/Panel/Cancel");
			Click(Window);	// back in the scenario
			Assert.Equal("長い旅路の果てに、一行は塔のふもとへ辿り着いた。", Line().Item2);
			Assert.Empty(Engine.Exceptions);
		}

		[Fact]
		public void StartedByItselfTheScenePlaysItsSettingsScenarioKeysGoOnAndItStopsAtTheEnd()
		{
			// Save and instance are dropped so the scene builds its own dummy data rather than
			// reusing an earlier test's game.
			UserDataSet.Save = null;
			GameDataSaveSet.SetInstance(null);
			Player.Start("AdvViews");	// as the editor starts a scene: dummy data, PlayerSettingXml names s0000
			WaitFor("ここが塔のふもとの町か……。");
			Player.Command("key S", TextWriter.Null);	// any key goes on, as a click on the window
			Engine.Run(40);
			Assert.Equal("長い旅路の果てに、一行は塔のふもとへ辿り着いた。", Line().Item2);
			ReadTo("この先、どう進むべきだろう。");
			Click(Window);
			Click("AdvCanvas/Select/select0");
			// This sends the click directly instead of through Click. Click would wait for the
			// raycaster, which the end leaves disabled.
			Player.Command("click " + Window, TextWriter.Null);	// the end: no node to go on to
			Engine.Run(100);
			// With the raycaster off, the scene takes no more clicks and stays in AdvViews.
			Assert.False(Player.Find("AdvCanvas").GetComponent<GraphicRaycaster>().enabled);
			Assert.Equal("AdvViews", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
			Assert.Empty(Engine.Exceptions);
		}
	}
}
