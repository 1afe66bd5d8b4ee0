// The start as the host plays it: the boot walks the story graph (rootnode) through the splash to the title,
// the title's buttons start a new game through its Yes/No dialog, and the walk's tags and branches take their links.
using System.IO;
using CoreSystem;
using CoreSystem.Expander;
using CoreSystem.RootManager;
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using Xunit;

namespace Program.Tests
{
	public class StartTests
	{
		static string Scene => SceneManager.GetActiveScene().name;

		static void Click(string path)
		{
			var output = new StringWriter();
			Player.Command("click " + path, output);
			// A click that reaches its target writes no output.
			Assert.Equal("", output.ToString());
		}

		/// Boots and runs the walk until the title takes input; before runs as the boot is done.
		internal static void ToTitle(System.Action before = null)
		{
			Game.Boot();
			// This runs before the walk reaches the title, so the title's OnOpen already sees
			// whatever it changes.
			before?.Invoke();
			// The title takes clicks only once its raycaster is on, so the scene name alone is not
			// enough.
			Assert.True(Engine.RunUntil(() => Scene == "TitleScene" && CoreModalControl.Instance.IsStandby
				&& GameObject.Find("SettingCanvas").GetComponent<UnityEngine.UI.GraphicRaycaster>().enabled, 1200));
		}

		/// The title's start, Yes in its dialog, and the walk on to the first scenario's scene.
		internal static void StartNewGame()
		{
			Click("SettingCanvas/Setting/GameStart/Start");
			Engine.Run(10);
			Click("CoreSystem/Dialog/Panel/Yes");
			Assert.True(Engine.RunUntil(() => Scene == "AdvViews", 600));
		}

		static AudioSource Bgm => GameObject.Find("SoundManager5/Bgm").GetComponent<AudioSource>();

		[Fact]
		public void TheBootWalksFromTheSplashToTheTitleWithItsBgm()
		{
			ToTitle();

			Assert.Contains("SplashSceneControl(splash/logo,2,)", Game.Log.ToString());
			Assert.Equal("Title", RootManager.Instance.GetCurrentNode().Name);
			Assert.Equal("tn07_op_short", Bgm.clip.name);
			Assert.True(Bgm.isPlaying);
			Assert.Empty(Engine.Exceptions);
		}

		[Fact]
		public void StartAsksYesOrNoAndYesStartsTheNewGameAtNodeStart()
		{
			ToTitle();
			Click("SettingCanvas/Setting/difficulty/diff2");
			Click("SettingCanvas/Setting/GameStart/Start");
			Engine.Run(10);
			// No leaves the title in place, and the stored difficulty stays 1 until a game
			// actually starts.
			Click("CoreSystem/Dialog/Panel/No");
			Engine.Run(10);
			Assert.Equal("TitleScene", Scene);
			Assert.Equal(1, UserDataSet.Save.gameData.difficulty);	// as the title's OnOpen left it

			StartNewGame();

			// The choice made before No is kept by the title and written when the game starts.
			Assert.Equal(2, UserDataSet.Save.gameData.difficulty);
			// A new game starts with 500 in resource 0.
			Assert.Equal(500, UserDataSet.Save.gameData.resource[0]);
			Assert.Contains("EnterNode rootnode:Start ", Game.Log.ToString());
			Assert.Equal("s0000", RootManager.Instance.GetCurrentNode().Name);
			Assert.Empty(Engine.Exceptions);
		}

		[Fact]
		public void ATagJumpAndARouteBranchLeadToTheTownWhichPlaysItsBgm()
		{
			ToTitle();
			StartNewGame();
			RootManager.GoNode("next");	// the first scenario's end
			Assert.True(Engine.RunUntil(() => Scene == "AdvViews" && RootManager.Instance.GetCurrentNode().Name == "s0001_1", 60));
			UserDataSet.Save.gameData.route = 1;	// law, as the prologue's scenario sets it

			RootManager.GoNode("next");	// the scenario's end: its branch leads to Town, its tag returnEnd; to SubEnd
			// Route 1 leads to the law branch, so the chaos node must never be entered.
			Assert.True(Engine.RunUntil(() => RootManager.Instance.GetCurrentNode().Name == "SubEnd_law", 60));
			string log = Game.Log.ToString();
			Assert.Contains("EnterNode rootnode:SubEnd ", log);
			Assert.DoesNotContain("SubEnd_chaos", log);

			RootManager.GoToNode("Town", RootManager.rootFile);
			Assert.True(Engine.RunUntil(() => Scene == "FrontScene" && Bgm.isPlaying, 600));
			Assert.Equal("tn07_bgm15", Bgm.clip.name);
			Assert.Empty(Engine.Exceptions);
		}

		[Fact]
		public void AClickReachesItsHandlerWithItsIndexOnlyWhileTheButtonIsInteractable()
		{
			ToTitle(() => UserDataSet.Save.gameData.clear = 1);	// a cleared game offers the second mode, of fixed difficulty
			ButtonExpander Button(string path) => Player.Find("SettingCanvas/Setting/" + path).GetComponent<ButtonExpander>();

			Click("SettingCanvas/Setting/modeChoice/mode1");
			Click("SettingCanvas/Setting/difficulty/diff2");
			Assert.True(Button("modeChoice/mode1").CheckTarget.activeSelf);
			// In the second mode the difficulty is fixed, so diff2 is not interactable and its
			// click never reaches the handler.
			Assert.False(Button("difficulty/diff2").interactable);
			Assert.True(Button("difficulty/diff1").CheckTarget.activeSelf);
			Assert.False(Button("difficulty/diff2").CheckTarget.activeSelf);

			Click("SettingCanvas/Setting/modeChoice/mode0");
			// In mode 0 the same click is taken and moves the check from diff1 to diff2.
			Click("SettingCanvas/Setting/difficulty/diff2");
			Assert.True(Button("difficulty/diff2").CheckTarget.activeSelf);
			Assert.False(Button("difficulty/diff1").CheckTarget.activeSelf);
			Assert.Empty(Engine.Exceptions);
		}
	}
}
