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
		/// Starts BattleScene alone, as `dotnet run --project host BattleScene` does, and waits for the first command.
		static BattleControl StartAlone()
		{
			UserDataSet.Save = null;
			CoreSystem.GameDataSaveSet.SetInstance(null);
			Host.Player.Start("BattleScene");
			BattleControl ctrl = GameObject.Find("BattleCanvas").GetComponent<BattleControl>();
			Assert.True(Engine.RunUntil(() => ctrl.battleProc == BattleControl.BattleProc.コマンド入力 && ctrl.ui.rightClickPermit, 3000));
			return ctrl;
		}

		[Fact]
		public void BattleStartedAloneBuildsTheTestPartiesAndWaitsForCommands()
		{
			BattleControl ctrl = StartAlone();

			Assert.Equal(new[] { "c1000", "c1001", "c1002" }, ctrl.calc.battleParty[0].division.Take(3).Select(d => d.units[0].unitDatas.id));
			Assert.Equal(0, UserDataSet.Save.gameData.battleData.enemyData);
			Assert.Contains(ctrl.calc.battleParty[1].division, d => d != null && !d.DEATH);
			Assert.Equal(0, ctrl.currentCommander);
			Assert.Empty(Engine.Exceptions);
		}

		[Fact]
		public void AttackCommandsOfTheWholePartyStartTheRoundThatHitsTheTarget()
		{
			BattleControl ctrl = StartAlone();
			for (int i = 0; i < 3; i++)
			{
				Assert.True(Engine.RunUntil(() => ctrl.ui.rightClickPermit, 600));
				Host.Player.Command("click BattleCanvas/Commands/Attack", TextWriter.Null);
				Assert.Equal("通常攻撃", ctrl.calc.playerInputSkills[i].datas.name);
			}
			DivisionData target = ctrl.calc.battleParty[1].division[ctrl.calc.p2eTargetList[0]];
			Assert.True(Engine.RunUntil(() => ctrl.battleProc == BattleControl.BattleProc.ラウンド戦闘, 2000));
			Assert.True(Engine.RunUntil(() => target.hp.now < target.hp.max, 600));
			Assert.Empty(Engine.Exceptions);
		}
	}
}
