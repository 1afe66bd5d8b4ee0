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
		/// Starts BattleScene alone, as `dotnet run --project host BattleScene` does (the dummy data loads the
		/// developer's slot 98: a new game saved there), and waits for the first command.
		static BattleControl StartAlone()
		{
			GameRulesTests.NewGame();
			CoreSystem.GameDatas.Instance.SaveUserDatasCall(98, "");
			UserDataSet.Save = null;
			CoreSystem.GameDataSaveSet.SetInstance(null);
			Host.Player.Start("BattleScene");
			File.Delete(CoreSystem.BinaryLoad.GetSaveUserPath(98));
			BattleControl ctrl = GameObject.Find("BattleCanvas").GetComponent<BattleControl>();
			Assert.True(Engine.RunUntil(() => ctrl.battleProc == BattleControl.BattleProc.コマンド入力 && ctrl.ui.rightClickPermit, 3000));
			return ctrl;
		}

		[Fact]
		public void BattleStartedAloneBuildsTheTestPartiesAndWaitsForCommands()
		{
			BattleControl ctrl = StartAlone();

			Assert.Equal("c1000", ctrl.calc.battleParty[0].division[0].units[0].unitDatas.id);	// the saved game's party
			Assert.Equal(0, UserDataSet.Save.gameData.battleData.enemyData);
			Assert.Contains(ctrl.calc.battleParty[1].division, d => d != null && !d.DEATH);
			Assert.Equal(0, ctrl.currentCommander);
			Assert.Empty(Engine.Exceptions);
		}

		[Fact]
		public void AnAttackCommandOfThePartyStartsTheRound()
		{
			BattleControl ctrl = StartAlone();
			for (int i = 0; i < 1; i++)
			{
				Assert.True(Engine.RunUntil(() => ctrl.ui.rightClickPermit, 600));
				Host.Player.Command("click BattleCanvas/Commands/Attack", TextWriter.Null);
				Assert.Equal("通常攻撃", ctrl.calc.playerInputSkills[i].datas.name);
			}
			Assert.True(Engine.RunUntil(() => ctrl.battleProc == BattleControl.BattleProc.ラウンド戦闘, 2000));
			Assert.Empty(Engine.Exceptions);
		}
	}
}
