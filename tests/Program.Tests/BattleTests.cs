using System.IO;
using System.Linq;
using BattleSystem.GEARSofDRAGOON3;
using DataSet;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Program.Tests
{
	public class BattleTests
	{
		/// <summary>
		/// Null when no BattleCanvas stands, before the scene is in or after it is left.
		/// </summary>
		internal static BattleControl Ctrl { get { return GameObject.Find("BattleCanvas")?.GetComponent<BattleControl>(); } }

		/// The battle waits for the command of its current member.
		internal static bool Input(BattleControl c) { return c.battleProc == BattleControl.BattleProc.コマンド入力 && c.ui.rightClickPermit; }

		/// The battle is over: its result shows, or it ended without one (a loss, an escape).
		static bool Over(BattleControl c) { return c == null || c.view.viewResult.isShow || c.battleProc == BattleControl.BattleProc.戦闘結果; }

		/// Clicks a command button for each member in turn, round after round, until the battle is over.
		internal static void Fight(string button = "BattleCanvas/Commands/Attack")
		{
			BattleControl c = Ctrl;
			// At most 30 rounds and 5 members per round, so a stuck battle fails at the final
			// Assert instead of hanging.
			for (int round = 0; round < 30 && !Over(c); round++)
			{
				Assert.True(Engine.RunUntil(() => Over(c) || Input(c), 6000));
				for (int i = 0; i < 5 && !Over(c) && Input(c); i++)
				{
					Host.Player.Command("click " + button, TextWriter.Null);
					// The result is not checked. A member whose click changed nothing only stops
					// the inner loop through Input.
					Engine.RunUntil(() => Over(c) || Input(c) || c.battleProc != BattleControl.BattleProc.コマンド入力, 300);
				}
			}
			Assert.True(Over(c));
		}

		/// A fresh player: no game nor story walk of an earlier test.
		static void FreshPlayer()
		{
			// All three are cleared, so the scene starts as if alone and builds its own parties.
			UserDataSet.Save = null;
			CoreSystem.GameDataSaveSet.SetInstance(null);
			CoreSystem.RootManager.RootManager.isStart = false;
		}

		/// Starts BattleScene alone, as `dotnet run --project host BattleScene` does: BattleControl builds its test
		/// parties (CreateTestData), and the battle waits for the first command.
		static BattleControl StartAlone()
		{
			FreshPlayer();
			Host.Player.Start("BattleScene");
			BattleControl ctrl = Ctrl;
			Assert.True(Engine.RunUntil(() => Input(ctrl), 3000));
			return ctrl;
		}

		[Fact]
		public void ABattleStartedAloneIsWonByAttacksAndItsResultGrantsGoldExpAndDrops()
		{
			BattleControl ctrl = StartAlone();
			Assert.Equal(0, ctrl.currentCommander);
			Assert.Contains(ctrl.calc.battleParty[1].division, d => d != null && !d.DEATH);
			// Gold, experience and item count are taken before the fight to compare with after.
			int gold = UserDataSet.Save.gameData.resource[0];
			UnitData hero = ctrl.calc.BTL_Player.division[0].units[0];
			int exp = hero.levelData.exp;
			int items = UserDataSet.Save.itemData.Sum(i => i.number);

			Fight();

			Assert.True(Engine.RunUntil(() => ctrl.view.viewResult.isShow, 600));
			Assert.All(ctrl.calc.battleParty[1].division.Where(d => d != null), d => Assert.True(d.DEATH));
			// -1 is a won battle with its result shown; a skip gives -2.
			Assert.Equal(-1, UserDataSet.Save.gameData.battleData.result);
			Assert.True(UserDataSet.Save.gameData.resource[0] > gold);
			Assert.True(hero.levelData.exp > exp);
			Engine.Run(600);	// its gauges run
			Host.Player.Command("click BattleCanvas/result/close", TextWriter.Null);
			Assert.True(Engine.RunUntil(() => !ctrl.view.viewResult.isShow, 600));
			// The bag is checked only after the result is closed.
			Assert.True(UserDataSet.Save.itemData.Sum(i => i.number) > items);	// the spoils reach the bag
			Assert.Empty(Engine.Exceptions);
		}
	
		/// <summary>
		/// Unlike the ADV click, this neither waits for a raycaster nor checks for the object, and
		/// runs only 5 frames.
		/// </summary>
		static void Click(string path)
		{
			Host.Player.Command("click " + path, TextWriter.Null);
			Engine.Run(5);
		}

		[Fact]
		public void ASkillCardStrikesItsTargetAnItemHealsTheAllyChosenAndDefenceGuards()
		{
			BattleControl ctrl = StartAlone();
			DivisionData hero = ctrl.calc.BTL_Player.division[0], ally = ctrl.calc.BTL_Player.division[2], target = ctrl.calc.BTL_Enemy.division[1];
			ItemData herb = UserDataSet.Save.itemData.Find(i => i.datas.name == "薬草");
			int mp = hero.mp.now, herbs = herb.number, hp = target.hp.now;
			// The ally is left at 1 HP, so the herb's heal shows.
			ally.hp.now = 1;

			Click("BattleCanvas/EnemyStatus/Enemy1");	// the target
			Click("BattleCanvas/Commands/skillPlateArea/SkillPlate(Clone)[0]");	// the hero's first card: 強撃
			Assert.True(Engine.RunUntil(() => Input(ctrl), 300));
			Click("BattleCanvas/Commands/Item");	// the second member uses a herb on the third
			Engine.Run(120);
			Click("BattleCanvas/itemUseCrtl/layoutPanel/UseItem(Clone)[0]");
			Click("BattleCanvas/itemUseCrtl/selectAlly/ally2");
			Assert.Equal(1, herb.cost);	// held for the round
			Assert.True(Engine.RunUntil(() => Input(ctrl), 300));
			Click("BattleCanvas/Commands/Defence");	// the third guards
			// The round-end check comes only after all three actions have run, so the MP, HP and
			// herb counts are final.
			Assert.True(Engine.RunUntil(() => ctrl.battleProc == BattleControl.BattleProc.ラウンド終了判定, 3000));

			Assert.Equal("強撃", ctrl.calc.playerInputSkills[0].datas.name);
			Assert.Equal("防御", ctrl.calc.playerInputSkills[2].datas.name);
			// The hero's card takes 10 MP.
			Assert.Equal(mp - 10, hero.mp.now);
			Assert.True(target.hp.now < hp);
			Assert.Equal(herbs - 1, herb.number);
			Assert.True(ally.hp.now > 1);
			Assert.Empty(Engine.Exceptions);
		}

		[Fact]
		public void AMemberChangeMovesAMemberForAStockOfTheGauge()
		{
			BattleControl ctrl = StartAlone();
			// One stock, so the change is affordable; it is spent to 0.
			UserDataSet.Save.partys.player.stock = 1;
			string member = ctrl.calc.battleParty[0].division[1].units[0].unitDatas.id;
			Assert.Null(ctrl.calc.battleParty[0].division[3]);

			Click("BattleCanvas/Commands/Change");
			Click("BattleCanvas/MemberChange/panel/field1/MemberBox(Clone)/button");	// the second place
			// The swap with an empty place leaves the second place empty.
			Click("BattleCanvas/MemberChange/panel/field3/MemberBox(Clone)/button");	// with the empty fourth
			Click("BattleCanvas/MemberChange/panel/apply");
			Assert.True(Engine.RunUntil(() => Input(ctrl), 600));

			Assert.Null(ctrl.calc.battleParty[0].division[1]);
			Assert.Equal(member, ctrl.calc.battleParty[0].division[3].units[0].unitDatas.id);
			Assert.Equal(0, UserDataSet.Save.partys.player.stock);
			Assert.Empty(Engine.Exceptions);
		}

		[Fact]
		public void TheInformationShowsEachEnemyAndASkipWinsWithoutSpoils()
		{
			BattleControl ctrl = StartAlone();
			int gold = UserDataSet.Save.gameData.resource[0];
			Click("BattleCanvas/Commands/Information");
			Engine.Run(60);
			string show = Host.Player.Show();
			Assert.Contains("EnemyStatusViewer(Clone)[0]/unique  \"スライム\"", show);
			Assert.Contains("EnemyStatusViewer(Clone)[0]/HP/textNow  \"300\"", show);
			Click("BattleCanvas/enemyInfo/close");

			Click("BattleCanvas/Commands/Skip");
			Engine.Run(30);	// the dialog opens
			Click("CoreSystem/Dialog/Panel/Yes");
			Assert.True(Engine.RunUntil(() => ctrl.battleProc == BattleControl.BattleProc.戦闘結果, 3000));
			Engine.Run(300);
			Assert.Equal(-2, UserDataSet.Save.gameData.battleData.result);	// won, skipped
			Assert.False(ctrl.view.viewResult.isShow);
			Assert.Equal(gold, UserDataSet.Save.gameData.resource[0]);
			Assert.Empty(Engine.Exceptions);
		}

		[Fact]
		public void AutoFightsRoundAfterRoundUntilReleased()
		{
			BattleControl ctrl = StartAlone();
			Click("BattleCanvas/Commands/Auto");
			Assert.True(Engine.RunUntil(() => ctrl.battleProc == BattleControl.BattleProc.ラウンド戦闘, 3000));
			Click("BattleCanvas/Commands/ReleaseAuto");	// the round under way ends, then the commands again
			Assert.True(Engine.RunUntil(() => Input(ctrl), 6000));
			// The automatic round counted, so the commands return for round 2.
			Assert.Equal(2, UserDataSet.Save.gameData.battleData.round);

			Click("BattleCanvas/Commands/Auto");
			Assert.True(Engine.RunUntil(() => ctrl.view.viewResult.isShow, 20000));	// no click more
			Assert.All(ctrl.calc.battleParty[1].division.Where(d => d != null), d => Assert.True(d.DEATH));
			Assert.Empty(Engine.Exceptions);
		}

		/// The option screen's click mode (クリックで進める): each wait of a round holds until a click on the
		/// screen (the round's wait modal), then goes on; the stored option is set back for the other tests.
		[Fact]
		public void InClickModeARoundWaitsForAClickThenGoesOn()
		{
			BattleControl ctrl = StartAlone();
			Click("BattleCanvas/Commands/Option");
			Engine.Run(30);
			Click("CoreSystem/Option/Panel/BattleTab");
			Click("CoreSystem/Option/Panel/Battle/click/button1");
			Click("CoreSystem/Option/Panel/Apply");
			// The option is stored by SaveData, so without the finally it would stay on for the
			// tests that follow.
			try
			{
				for (int i = 0; i < 3; i++)
				{
					Assert.True(Engine.RunUntil(() => Input(ctrl), 600));
					Click("BattleCanvas/Commands/Attack");
				}
				Engine.Run(3000);	// no click: the round's first action waits
				Assert.Equal(BattleControl.BattleProc.ラウンド戦闘, ctrl.battleProc);
				Assert.True(ctrl.view.isWaitModal);
				int clicks = 0;
				// At most 10 clicks, one for each wait of the round.
				for (; clicks < 10 && !Input(ctrl); clicks++)
				{
					Click("waitCanvas");
					Engine.RunUntil(() => Input(ctrl), 300);
				}
				Assert.True(Input(ctrl));	// the next round's commands
				Assert.True(clicks > 1);	// a click for each wait
				Assert.Equal(2, UserDataSet.Save.gameData.battleData.round);
				Assert.Empty(Engine.Exceptions);
			}
			finally
			{
				CoreSystem.OptionSaveSet.Save.battleOption.click = false;
				CoreSystem.OptionSaveSet.SaveData();
			}
		}

		[Fact]
		public void TheSelectorsMemberAndEnemyPartyAreFoughtAndTheSelectorComesBack()
		{
			FreshPlayer();
			Host.Player.Start("BattleSelector");
			BattleSelecter selector = GameObject.Find("SelectorCanvas").GetComponent<BattleSelecter>();
			Assert.True(Engine.RunUntil(() => selector.IsShow, 300));
			Click("SelectorCanvas/party/Place0");	// the first place takes 葵 from the member list
			Click("SelectorCanvas/playerSelectorDropdown");
			Click("SelectorCanvas/playerSelectorDropdown/Dropdown List/Viewport/Content/Item 2: [001]葵");
			Click("SelectorCanvas/enemy");	// the enemy party ゴブリン隊 (index 1; テスト用 isn't listed)
			Click("SelectorCanvas/enemy/Dropdown List/Viewport/Content/Item 1: [001]ゴブリン隊");
			Click("SelectorCanvas/StartButton");
			BattleControl ctrl = null;
			// The assignment inside the lambda keeps the controller once the battle scene has put
			// it there.
			Assert.True(Engine.RunUntil(() => (ctrl = Ctrl) != null && Input(ctrl), 3000));

			Assert.Equal("c1001", ctrl.calc.BTL_Player.division[0].units[0].unitDatas.id);
			Assert.Single(ctrl.calc.BTL_Player.division, d => d != null);
			Assert.Equal(new[] { "m1001", "m1001" }, ctrl.calc.BTL_Enemy.division.Where(d => d != null).Select(d => d.units[0].unitDatas.id));
			Fight();
			Assert.True(Engine.RunUntil(() => ctrl.view.viewResult.isShow, 600));
			Assert.Equal(-1, UserDataSet.Save.gameData.battleData.result);
			Engine.Run(600);	// its gauges run
			Click("BattleCanvas/result/close");
			Assert.True(Engine.RunUntil(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "BattleSelector", 600));
			Assert.NotNull(GameObject.Find("SelectorCanvas"));
			Assert.Empty(Engine.Exceptions);
		}
	
		/// The master data that a round and its result read for every unit: the cut-in colour of each active
		/// skill's icon and each character's battle lines (a party of any members fights to its result).
		[Fact]
		public void EverySkillHasItsCutinColourAndEveryCharacterItsBattleLines()
		{
			Host.Player.Start();	// the boot reads the master data
			// Every active skill's icon must be a key of ATTRIBUTE_NUMBER, the cut-in colour
			// table; the id names a failing skill.
			Assert.All(LDActiveSkillDataSet.Instance, a => Assert.True(ExtraConstants.ATTRIBUTE_NUMBER.ContainsKey(a.icon), a.id));
			Assert.All(LDUnitDataSet.Instance.Where(u => u.type == "キャラクター"), u => Assert.Contains(LDUnitScriptDataSet.Instance, l => l.name == u.name));
		}
	}
}
