/*
 * Drives the save/load and option screens through the host's player, as a user would. Each test
 * boots to the title and starts a new game, then marks the save data with a gold value, units or
 * flags. It saves by a button or a menu call, moves the story on, and loads to check what comes
 * back. ClearSaves runs after the boot and in Dispose, so slots start and end empty. The tests
 * release the modal lock before calling the menu's save and load methods directly, and WaitLoaded
 * waits for both the node and the loaded flag.
 */
using System;
using System.IO;
using CoreSystem;
using CoreSystem.RootManager;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using Xunit;

namespace Program.Tests
{
	/// The save/load and option screens of the "CoreSystem" object, opened with the calls that the game's
	/// menus make, on the host's scenes; each test starts and ends with an empty save folder.
	public class SaveLoadTests : IDisposable
	{
		static void ClearSaves()
		{
			// The existence check keeps Directory.Delete from throwing when no save was ever
			// written; true removes the folder with its contents.
			if (Directory.Exists(BinaryLoad.GetSavePath())) Directory.Delete(BinaryLoad.GetSavePath(), true);
			// Reloads the options after the deletion, so the option set in memory follows what is
			// left in storage.
			OptionSaveSet.LoadData();
		}

		/// <summary>
		/// xUnit disposes the class after each test, so a failed test also leaves no slots for the
		/// next one.
		/// </summary>
		public void Dispose() { ClearSaves(); }

		/// Boots as the host does, with no saves, and walks to the title.
		static void ToTitle()
		{
			Game.Boot();
			// Cleared after the boot, so the options the boot read are replaced by those reloaded
			// in ClearSaves.
			ClearSaves();
			Assert.True(Engine.RunUntil(() => Scene() == "TitleScene", 600));
			Engine.Run(30);
		}

		/// From the title, a new game: the start button (and its Yes/No where the option asks) to the first story node.
		static void StartGame()
		{
			Click("SettingCanvas/Setting/GameStart/Start");
			Engine.Run(10);
			// The dialog appears only while the option asks for it; the last test turns that
			// option off and expects none.
			if (Host.Player.Find("CoreSystem/Dialog/Panel/Yes") != null) Click("CoreSystem/Dialog/Panel/Yes");
			Assert.True(Engine.RunUntil(() => Scene() == "AdvViews", 600));
			Engine.Run(30);
		}

		static string Scene() { return SceneManager.GetActiveScene().name; }
		static string Node() { return RootManager.Instance.GetCurrentNode().Name; }
		/// <summary>
		/// Gold is resource slot 0; the setter lets a test stamp a known value before saving and a
		/// different one after.
		/// </summary>
		static int Gold { get { return UserDataSet.Save.gameData.resource[0]; } set { UserDataSet.Save.gameData.resource[0] = value; } }
		/// <summary>
		/// true also searches inactive children, since the screen's object may be hidden while no
		/// screen is shown.
		/// </summary>
		static SaveLoadMode Menu() { return GameObject.Find("CoreSystem").GetComponentInChildren<SaveLoadMode>(true); }

		static void Click(string path)
		{
			var w = new StringWriter();
			Host.Player.Command("click " + path, w);
			// Any text the host writes for a click fails here, so a wrong path is caught at once
			// rather than by a later assertion.
			Assert.Equal("", w.ToString());
			Engine.Run(10);
		}

		/// The story goes on, as a scene ends its node.
		static void GoOn()
		{
			string node = Node();
			// The wait below ends as soon as the current node's name differs from the one taken
			// before the call.
			CoreModalControl.Instance.RestorModalGoNode("next");
			Assert.True(Engine.RunUntil(() => Node() != node, 600));
			Engine.Run(30);
		}

		/// Waits for the walk to resume at the loaded node (its ADV starter marks the scenario as loaded).
		static void WaitLoaded(string node)
		{
			Assert.True(Engine.RunUntil(() => Node() == node && GameDataSaveSet.Instance.advDataControlUser.isLoaded, 600));
			Engine.Run(30);
		}

		/// Gold changes and the story goes on, then a load call of the menus brings the first story node back.
		static void ChangeGoOnAndLoad(Action<SaveLoadMode> load)
		{
			// 77 differs from every value these tests save (40, 60, 300), so an equal gold after
			// the load proves the saved value came back.
			Gold = 77;
			GoOn();
			CoreModalControl.Instance.SetLock(false);
			load(Menu());
			WaitLoaded("s0000");
		}

		[Fact]
		public void GameSavedToASlotAndLoadedBackRestoresGoldUnitsFlagsAndTheNode()
		{
			ToTitle();
			StartGame();
			Gold = 1234;
			GameDataSaveSet.Instance.userControlDataSet.Flg["met"] = 1;
			int units = UserDataSet.Save.unitData.player.Count;

			Click("AdvCanvas/SystemButton/OnSaveShow");	// the ADV window's save button
			Click("CoreSystem/SaveLoad/Panel/Slot1");
			Assert.True(File.Exists(BinaryLoad.GetSaveUserPath(1)));
			Assert.Null(Host.Player.Find("CoreSystem/SaveLoad/Panel"));

			Gold = 5;
			// Units and flags are changed after the save, so the load has to restore them.
			UserDataSet.Save.unitData.player.RemoveAt(0);
			GameDataSaveSet.Instance.userControlDataSet.Flg.Clear();
			GoOn();
			Assert.Equal("s0001_1", Node());

			Click("AdvCanvas/SystemButton/OnLoadShow");
			// A written slot's label begins with its number; the load screen shows slot 1 as
			// "No.01".
			Assert.StartsWith("No.01", Host.Player.Find("CoreSystem/SaveLoad/Panel/Slot1/Text").GetComponent<UnityEngine.UI.Text>().text);
			Click("CoreSystem/SaveLoad/Panel/Slot1");
			// Loading a written slot asks for confirmation, unlike the empty slot in
			// AnEmptySlotIsRefused.
			Click("CoreSystem/Dialog/Panel/Yes");
			WaitLoaded("s0000");

			Assert.Equal("AdvViews", Scene());
			Assert.Equal(1234, Gold);
			Assert.Equal(units, UserDataSet.Save.unitData.player.Count);
			Assert.Equal(1, GameDataSaveSet.Instance.userControlDataSet.Flg["met"]);
			Assert.Equal("s0000", GameDataSaveSet.Instance.rootManagerSaveSet.currentNode.Name);
			Assert.Empty(Engine.Exceptions);
		}

		[Fact]
		public void QuickSaveThenQuickLoadAndAnAutoSaveAfterTheLoadWritesItsSlotThatTheLoadScreenLists()
		{
			ToTitle();
			StartGame();
			Assert.False(Menu().IsQuickLoadCall);
			Gold = 40;
			CoreModalControl.Instance.SetLock(false);
			Menu().QuickSaveCall(true);
			Assert.True(Menu().IsQuickLoadCall);

			ChangeGoOnAndLoad(m => m.QuickLoadCall());
			Assert.Equal(40, Gold);

			// leaving the loaded node ends the load: the mission clear's auto-save writes slot 109
			CoreModalControl.Instance.RestorModalGoToNodeName("MissionClear", RootManager.rootFile);
			Assert.True(Engine.RunUntil(() => Node() == "MissionResult", 600));
			// The clear leaves the loaded node, which ends the load; only then does the auto-save
			// write its slot.
			Assert.True(File.Exists(BinaryLoad.GetSaveUserPath(109)));

			Engine.Run(30);
			SaveLoadMode.OnShow(SaveLoadControl.ModeType.Load);
			Engine.Run(10);
			// Slot n on page p shows number p·10 + n: after ten pages, Slot9 shows 10·10 + 9 =
			// 109, as Slot1 on page 0 shows 01.
			for (int i = 0; i < 10; i++) Click("CoreSystem/SaveLoad/Panel/PageNext");
			string text = Host.Player.Find("CoreSystem/SaveLoad/Panel/Slot9/Text").GetComponent<UnityEngine.UI.Text>().text;
			Assert.StartsWith("No.109", text);
			// The nodata text would mark the slot as empty.
			Assert.DoesNotContain(TextResource.Get("system_saveload", "nodata"), text);
			Assert.Empty(Engine.Exceptions);
		}

		[Fact]
		public void InPlayerPrefsModeASlotGoesToPlayerPrefsAndComesBack()
		{
			ToTitle();
			StartGame();
			// Reset in finally, so a failing assertion cannot leave later tests writing to
			// PlayerPrefs.
			BinaryLoad.PlayerPrefsMode = true;
			try
			{
				Gold = 60;
				CoreModalControl.Instance.SetLock(false);
				Menu().QuickSaveCall(true);
				// The key is the token plus slot 0's file name, so the quick save goes to slot 0.
				Assert.True(PlayerPrefs.HasKey(BinaryLoad.PlayerPrefsToken + "userdata0.dat"));
				ChangeGoOnAndLoad(m => m.QuickLoadCall());
				Assert.Equal(60, Gold);
			}
			finally
			{
				PlayerPrefs.DeleteKey(BinaryLoad.PlayerPrefsToken + "userdata0.dat");
				PlayerPrefs.DeleteKey(BinaryLoad.PlayerPrefsToken + "systemdata.dat");
				PlayerPrefs.Save();
				BinaryLoad.PlayerPrefsMode = false;
			}
			// With the mode on, slot 0's file path must stay unwritten.
			Assert.False(File.Exists(BinaryLoad.GetSaveUserPath(0)));
			Assert.Empty(Engine.Exceptions);
		}

		[Fact]
		public void StoreThenRestoreUndoesAChange()
		{
			ToTitle();
			StartGame();
			Gold = 300;
			CoreModalControl.Instance.SetLock(false);
			// The stored copy is what UserRestorLoadCall brings back below.
			Menu().UserStorCall();

			ChangeGoOnAndLoad(m => m.UserRestorLoadCall());
			Assert.Equal(300, Gold);
			Assert.Equal("AdvViews", Scene());
			Assert.Empty(Engine.Exceptions);
		}

		[Fact]
		public void AnEmptySlotIsRefusedAndSavingToItAsksNothing()
		{
			ToTitle();
			StartGame();
			SaveLoadMode.OnShow(SaveLoadControl.ModeType.Load);
			Engine.Run(10);
			Click("CoreSystem/SaveLoad/Panel/Slot2");
			Engine.Run(30);
			// An empty slot leaves the panel open, opens no dialog and marks nothing as loaded.
			Assert.NotNull(Host.Player.Find("CoreSystem/SaveLoad/Panel"));
			Assert.Null(Host.Player.Find("CoreSystem/Dialog/Panel"));
			Assert.False(GameDataSaveSet.Instance.advDataControlUser.isLoaded);

			Click("CoreSystem/SaveLoad/Panel/Close");
			SaveLoadMode.OnShow(SaveLoadControl.ModeType.Save);
			Engine.Run(10);
			Click("CoreSystem/SaveLoad/Panel/Slot2");
			// Saving to an empty slot writes the file at once, with no overwrite question.
			Assert.Null(Host.Player.Find("CoreSystem/Dialog/Panel"));
			Assert.True(File.Exists(BinaryLoad.GetSaveUserPath(2)));
			Assert.Empty(Engine.Exceptions);
		}

		[Fact]
		public void AnAppliedOptionIsKeptAcrossARestartAndTheTitleStartsWithoutAskingACanceledOneIsNot()
		{
			ToTitle();
			OptionControl.OnShow();
			Engine.Run(10);
			Click("CoreSystem/Option/Panel/BattleTab");
			Click("CoreSystem/Option/Panel/Battle/particle/button0");
			Click("CoreSystem/Option/Panel/Cancel");
			// After Cancel, the particle option still holds true.
			Assert.True(OptionSaveSet.Save.battleOption.particle);

			OptionControl.OnShow();
			Engine.Run(10);
			Click("CoreSystem/Option/Panel/SystemTab");
			Click("CoreSystem/Option/Panel/System/optionDialog/button0");
			Click("CoreSystem/Option/Panel/Apply");
			Assert.Null(Host.Player.Find("CoreSystem/Option/Panel"));

			Game.Boot();
			// The log shows the reboot read optionDialog back as false, so the start below opens
			// no dialog.
			Assert.Contains("OptionSaveSet.LoadData optionDialog = False", Game.Log.ToString());
			Assert.True(Engine.RunUntil(() => Scene() == "TitleScene", 600));
			Engine.Run(30);
			Assert.True(OptionSaveSet.Save.battleOption.particle);
			Click("SettingCanvas/Setting/GameStart/Start");
			Assert.Null(Host.Player.Find("CoreSystem/Dialog/Panel"));
			Assert.True(Engine.RunUntil(() => Scene() == "AdvViews", 600));
			Assert.Empty(Engine.Exceptions);
		}
	}
}
