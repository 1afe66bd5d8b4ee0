/*
 * Drives the game through the host's Engine and Player to check the opening movie, the help scene,
 * the map talk table and the information cutin and log queues. The movie tests and the help test
 * reach their scene by a real boot and clicks: StartNewGame goes from the title's Start and its
 * dialog's Yes to the Opening node, and the help test starts from TownTests.NewGameToTown. The
 * talk, cutin and log tests start straight at the title scene and call the controls directly.
 * ClickWhenReady is the shared click: it runs frames until the object exists and can take input,
 * then clicks it. Most tests end by asserting that no exception reached the engine.
 */
using System.IO;
using CoreSystem;
using CoreSystem.Expander;
using CoreSystem.RootManager;
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Program.Tests
{
	public class SystemTests
	{
		/// Runs frames until the object at path takes input, then clicks it as the player does.
		static void ClickWhenReady(string path)
		{
			// Waits up to 3000 frames and passes the path as the message, so a timeout names the
			// object that never became clickable; an object with no GraphicRaycaster above it
			// counts as ready.
			Assert.True(Engine.RunUntil(() =>
			{
				GameObject go = Player.Find(path);
				GraphicRaycaster gr = go == null ? null : go.transform.GetComponentInParent<GraphicRaycaster>();
				return go != null && (gr == null || gr.enabled);
			}, 3000), path);
			// The command's output is thrown away, so only the wait above can fail this click.
			Player.Command("click " + path, TextWriter.Null);
		}

		static string Node() { return RootManager.Instance.GetCurrentNode().Name; }

		/// From the boot through the title's new game to the opening movie.
		static void StartNewGame()
		{
			Game.Boot();
			// Each click waits for its own target, so no fixed frame count is needed between the
			// title's button and the dialog's.
			ClickWhenReady("SettingCanvas/Setting/GameStart/Start");
			ClickWhenReady("CoreSystem/Dialog/Panel/Yes");
			Assert.True(Engine.RunUntil(() => SceneManager.GetActiveScene().name == "MoviePlay", 600));
			Assert.Equal("Opening", Node());
		}

		[Fact]
		public void TheWalkPlaysTheOpeningMovieToItsEndThenGoesOn()
		{
			StartNewGame();
			int frames = 0;
			// frames counts the checks of the condition, so it measures how long the walk stays at
			// Opening before reaching s0000.
			Assert.True(Engine.RunUntil(() => { frames++; return Node() == "s0000"; }, 1200));

			// At 60 frames a second the clip is 180 frames; the range 170 to 240 allows a little
			// early and up to a second late.
			Assert.InRange(frames, 3 * 60 - 10, 3 * 60 + 60);	// the clip's length, 3 s
			Assert.Equal("movie/tn07_op", MoviePlayControl.movieName);
			Assert.Contains("movie/tn07_op", SystemDataSet.Save.advDataControl.sceneLog);
			Assert.True(Engine.RunUntil(() => SceneManager.GetActiveScene().name == "AdvViews", 300));
			Assert.Empty(Engine.Exceptions);
		}

		[Fact]
		public void AClickSkipsTheMovie()
		{
			StartNewGame();
			// The click comes only once the video is playing, so reaching s0000 within 60 frames
			// (well under the 180-frame clip) can only come from the skip.
			Assert.True(Engine.RunUntil(() => CoreSystem.SoundManager.SoundManager5.Instance.videoPlayer.isPlaying, 300));

			ClickWhenReady("MoviePlay/Screen");
			Assert.True(Engine.RunUntil(() => Node() == "s0000", 60));
			Assert.False(CoreSystem.SoundManager.SoundManager5.Instance.videoPlayer.isPlaying);
			Assert.Empty(Engine.Exceptions);
		}

		static string Page()
		{
			return GameObject.Find("HelpScene/Stage").GetComponent<RawImage>().texture.name;
		}

		[Fact]
		public void HelpPagesForwardAndBackWithinItsListAndClosesWithItsSceneUnloaded()
		{
			TownTests.NewGameToTown();
			ClickWhenReady("FrontCanvas/SceneBottomMenu2/panel/info/helpbutton");

			// Rev on the first page stays on help_town_0, Next twice stays on help_town_1: the
			// pages are held within a list of two.
			ClickWhenReady("HelpScene/Stage/panel/OnRevDone");
			Assert.Equal("help_town_0", Page());
			ClickWhenReady("HelpScene/Stage/panel/OnNextDone");
			Assert.Equal("help_town_1", Page());
			ClickWhenReady("HelpScene/Stage/panel/OnNextDone");
			Assert.Equal("help_town_1", Page());
			ClickWhenReady("HelpScene/Stage/panel/OnRevDone");
			Assert.Equal("help_town_0", Page());
			// Paging must not load the help scene a second time.
			Assert.Single(Engine.Roots(), r => r.name == "HelpScene");
			Assert.Equal("HelpScene", CoreModalControl.Instance.avtiveGameObject.name);

			ClickWhenReady("HelpScene/Stage/panel/HelpCancelButton");
			Assert.True(Engine.RunUntil(() => !SceneManager.GetSceneByName("HelpScene").isLoaded, 60));
			Assert.False(HelpControl.isLoad);
			Assert.True(Engine.RunUntil(() => CoreModalControl.Instance.avtiveGameObject.name == "FrontCanvas", 60));	// back to the town

			// it opens again at its first page, and F1 closes it
			ClickWhenReady("FrontCanvas/SceneBottom2/system/OnHelpManuScene");
			ClickWhenReady("HelpScene/Stage/panel/OnRevDone");
			Assert.Equal("help_town_0", Page());
			Player.Command("key F1", TextWriter.Null);
			Assert.True(Engine.RunUntil(() => !SceneManager.GetSceneByName("HelpScene").isLoaded, 60));
			Assert.Empty(Engine.Exceptions);
		}

		/// The map's talk table, as MapScene2Control reads it (bundle mapdatas, the header's talk name; the
		/// pictures in mapdialog).
		static InfomationTalkData Talk()
		{
			// The two mounts are coroutines; the two frames let them run before ReadDataAsset
			// reads from the bundle.
			CoreModalControl.Instance.StartCoroutine(AssetLoad.AssetBundleMount("mapdatas"));
			CoreModalControl.Instance.StartCoroutine(AssetLoad.AssetBundleMount("mapdialog"));
			Engine.Run(2);
			var talk = new InfomationTalkData();
			talk.ReadDataAsset("map_q0101_talk");
			return talk;
		}

		[Fact]
		public void TheTalkTableCarriesTheKeyDownAndSplitsTheLines()
		{
			Player.Start("TitleScene");
			InfomationTalkData talk = Talk();

			// Row key "1", index 0, gives two lines: the first carries the picture and two texts,
			// the second one text.
			Assert.Equal(new[] { "mapdialog@info_q0101,null,キリエル,ここがはじまりの森か。,魔物の気配がする……", "null,null,リム,気をつけて進みましょう。" },
				talk.GetData("1", 0));
			Assert.Empty(talk.GetData("1", 1));
			Assert.True(talk.CheckData(9));
			// Key 3 has no row, so CheckData is false and GetFlagData gives -1.
			Assert.False(talk.CheckData(3));
			Assert.Equal(1, talk.GetFlagData(9));	// the row's pos: 1 = each visit, 0 = the first
			Assert.Equal(-1, talk.GetFlagData(3));
			Assert.Equal(new[] { "null,null,null" }, talk.GetData("9", 1));
		}

		[Fact]
		public void ACutinShowsItsLinesInOrderWithSpeakerAndPictureAndOnlyOnce()
		{
			Player.Start("TitleScene");
			// Queues talk key 1, index 0, for dialog id 2; the QueueInfo below belongs to id 5, so
			// SetDialogId(2) shows only the talk.
			Talk().SetInformationCutin(1, 0, 2);
			InformationCutinControl.QueueInfo(5, "null,null,other,not this scene's", "cutwin");
			InformationCutinControl cutin = InformationCutinControl.Instance;
			cutin.SetDialogId(2);

			string view = "CoreSystem/InformationCutin/Stage/cutwin";
			var seen = new System.Collections.Generic.List<string>();
			// Each of the three lines waits for its MarkImage, is read, and is clicked on; the
			// picture is checked on the first line only.
			for (int i = 0; i < 3; i++)
			{
				Assert.True(Engine.RunUntil(() => Player.Find(view + "/MarkImage") != null, 300));
				seen.Add(Player.Find(view + "/NameSize/NameImage/Name").GetComponent<ValueControl>().text + ":" + Player.Find(view + "/Text").GetComponent<ValueControl>().text);
				if (i == 0)
				{
					Assert.Equal("info_q0101", Player.Find(view + "/RawImage").GetComponent<RawImage>().texture.name);
				}
				ClickWhenReady(view);
			}
			// The first row's two texts come out as two lines with the same speaker.
			Assert.Equal(new[] { "キリエル:ここがはじまりの森か。", "キリエル:魔物の気配がする……", "リム:気をつけて進みましょう。" }, seen);
			Assert.True(Engine.RunUntil(() => !cutin.isDialog && !cutin.IsShow, 300));
			Assert.Null(Player.Find(view));

			// seen lines leave the saved queue; the other scene's line stays for its own id
			cutin.SetDialogId(2);
			Engine.Run(60);
			Assert.Null(Player.Find(view));
			Assert.Equal(1, cutin.IsDialogingCount(5));
			Assert.Equal(0, cutin.IsDialogingCount(2));
			Assert.Empty(Engine.Exceptions);
		}

		[Fact]
		public void QueuedInfosShowInTurnAndCloseAfterTheirTime()
		{
			Player.Start("TitleScene");
			// as a node event and the atelier queue them, and a scene's first open asks for them
			InformationCutinControl.QueueInfo(0, "グシオンが加入しました。,3,commonresource@friend_add_1009,effectaudio/ads01_comedy-sound_07", "cut2");
			InformationCutinControl.QueueInfoNow(0, "強化しました,1,,", "cut1");
			InformationCutinControl cutin = InformationCutinControl.Instance;
			cutin.SetDialogId(10);

			string text = "CoreSystem/InformationCutin/Stage/cut2/Text";
			Assert.True(Engine.RunUntil(() => Player.Find(text)?.GetComponent<ValueControl>().text == "グシオンが加入しました。", 60));
			Engine.Run(60 * 3);	// shown for its 3 s
			Assert.NotNull(Player.Find(text));
			// cut1 appears only after cut2's time is over.
			Assert.True(Engine.RunUntil(() => Player.Find("CoreSystem/InformationCutin/Stage/cut1/Text")?.GetComponent<ValueControl>().text == "強化しました", 60));
			Assert.True(Engine.RunUntil(() => !cutin.isDialog && !cutin.IsShow, 120));
			// CheckDialog is false once both infos have closed.
			Assert.False(cutin.CheckDialog());
			Assert.Empty(Engine.Exceptions);
		}

		[Fact]
		public void LogLinesShowInTurnAndLeaveAfterTheirTime()
		{
			Player.Start("TitleScene");
			string lines = "CoreSystem/InformationCutin/InformationLog/m_LogLines";
			var log = GameObject.Find("CoreSystem/InformationCutin/InformationLog").GetComponent<InformationLogControl>();
			log.QueueDialog("first");
			log.QueueDialog("second");
			// Three frames are enough for both lines to be placed, in queue order, as log0 and
			// log1.
			Engine.Run(3);
			Assert.Equal("first", Player.Find(lines + "/log0/m_Text").GetComponent<Text>().text);
			Assert.Equal("second", Player.Find(lines + "/log1/m_Text").GetComponent<Text>().text);

			Engine.Run(60 * 5);	// within the 5 s time-out and its 0.4 s slide-in
			Assert.NotNull(Player.Find(lines + "/log0"));
			// log0 leaves within a second after the wait above, while log1, queued later, is still
			// there.
			Assert.True(Engine.RunUntil(() => Player.Find(lines + "/log0") == null, 60));
			Assert.NotNull(Player.Find(lines + "/log1"));
			// The list is empty once the second line has left as well.
			Assert.True(Engine.RunUntil(() => Player.Find(lines).transform.childCount == 0, 60));
			Assert.Empty(Engine.Exceptions);
		}
	}
}
