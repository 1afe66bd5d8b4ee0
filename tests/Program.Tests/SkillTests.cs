using System.Collections.Generic;
using System.Linq;
using DataSet;
using SkillConfig;
using UnityEngine.StandIn;
using Xunit;

namespace Program.Tests
{
	/// Skill effects on units (SkillListControl, SkillsControlFunction.ExecCalc*, SkillBase.execCalac) and a unit's
	/// status (CalcStatusFunction), on master data: c1000 弦 (F0104 攻撃上昇 50), c1001 葵 (F0101 ＨＰ上昇 50), ep0000.
	public class SkillTests
	{
		static DivisionData Gen => UserDataSet.Save.divisions.player[0];

		[Fact]
		public void SkillListFindsTheSkillClassesAndExecCalacChangesTheTargetsWork()
		{
			Game.Boot();
			var list = UserDataSet.Save.skillList;
			// The false argument counts only types that declare the attribute themselves, not ones
			// that inherit it.
			int declared = typeof(SkillBase).Assembly.GetTypes().Count(t => t.IsDefined(typeof(SkillClassSetupAttribute), false));
			// The lower bound keeps an empty scan from passing as 0 equals 0.
			Assert.True(declared > 300);
			Assert.Equal(declared, list.listCount);
			// An unknown id gives null rather than throwing.
			Assert.Null(list.getClassFindId("Z9999"));

			var unit = Gen.units[0];
			var guard = list.getClassFindId("B0000", Gen, new List<DivisionData> { Gen }, unit, new List<UnitData> { unit });
			Assert.Equal(("B0000", "防御付与"), (guard.id, guard.name));
			guard.SetPower(200);
			guard.SetValue(2);
			guard.SetCountProc();                       // B0000 lasts `value` rounds
			guard.execCalac();
			// The work slot holds {power, value}.
			Assert.Equal(new[] { 200, 2 }, unit.work.CalcB0000);
			// aimed at a party, the party's work takes it and the unit's is left alone
			var party = UserDataSet.Save.partys.player;
			guard.SetToParty(new List<PartyData> { party });
			guard.execCalac();
			Assert.Equal(new[] { 200, 2 }, party.work.CalcB0000);
			// The unit's work keeps the values from the first call.
			Assert.Equal(new[] { 200, 2 }, unit.work.CalcB0000);
			Assert.Empty(Engine.Exceptions);
		}

		[Fact]
		public void EachExecCalcRunsTheSkillsOfItsTimingAndMode()
		{
			Game.Boot();
			var f = FunctionDataSet.Instance.skillsControlF;
			var unit = Gen.units[0];
			var w = unit.work;
			BattleCalcTests.Give(Gen, "F0104", 50);     // Status, passive, 開幕計算
			BattleCalcTests.Give(Gen, "C0401", 300);    // Abnormal, 計算
			BattleCalcTests.Give(Gen, "B0000", 200);    // Enhance, ラウンド継続
			BattleCalcTests.Give(Gen, "F1701", 100);    // Skill, passive, 開幕継続
			var skills = unit.skills.skills;

			// Only the status-coefficient pass runs here, so F0104's 50 reaches pow and nothing
			// else is set.
			f.ExecCalcStatusCoeffSkillCalc(skills, unit);
			Assert.Equal((50, 50), (w.statusCoeff.pow, w.CalcF0104[0]));
			Assert.Equal(0, w.CalcC0401[0] + w.CalcB0000[0] + w.CalcF1701[0]);
			f.ExecCalcStatusBuffSkillCalc(skills, unit);                // only 計算 enhancements: none here
			Assert.Equal(0, w.CalcB0000[0]);
			f.ExecCalcStatusDebuffSkillCalc(skills, unit);
			Assert.Equal(300, w.CalcC0401[0]);
			f.ExecCalcBattleRoundSkillCalc(skills, unit);
			f.ExecCalcBattleRoundSkillCalc(skills, unit);               // each round starts from a cleared value
			Assert.Equal(200, w.CalcB0000[0]);
			// F1701 belongs to the opening pass, not the round pass, so the round pass leaves it
			// at 0.
			Assert.Equal(0, w.CalcF1701[0]);
			f.ExecCalcBattleInitSkillCalc(skills, unit);
			Assert.Equal(100, w.CalcF1701[0]);

			// an effect whose rounds ran out (count 0) does nothing, as B0000 given with accuracy 0
			Game.Boot();
			var spent = BattleCalcTests.Give(Gen, "B0000", 200, 0);
			spent.SetCountProc();
			spent.execCalac();
			Assert.Equal(0, spent.count);
			Assert.Equal(new[] { 0, 0 }, Gen.units[0].work.CalcB0000);
			Assert.Empty(Engine.Exceptions);
		}

		[Fact]
		public void PassivesFromMasterDataRaiseStatusWhenABattleStarts()
		{
			BattleCalcTests.StartBattle(null, 0, 1);
			var party = UserDataSet.Save.partys.player;
			// F0104 50: pow 120 · 1050 / 1000; F0101 50: hp 450 · 1050 / 1000
			Assert.Equal(126, party.division[0].status.pow);
			Assert.Equal(new[] { "F0104" }, party.division[0].units[0].skills.skills.skill.Select(s => s.id));
			// 450 · 1050 / 1000 = 472.5, which integer division truncates to 472.
			Assert.Equal((472, 472), (party.division[1].hp.now, party.division[1].hp.max));
			// 283.5 + 75 = 358.5 and 358.5 / 5 = 71.7, which is kept as 71.
			Assert.Equal(71, FunctionDataSet.Instance.calcStatusF.BTLPow(party.division[0]));   // (2.25·126 + 0.75·100) / 5
			Assert.Equal(new[] { "F0601" }, UserDataSet.Save.partys.enemy[0].division[1].units[0].skills.skills.skill.Select(s => s.id));
			Assert.Empty(Engine.Exceptions);
		}

		[Fact]
		public void UnitStatusFollowsLevelAndDifficulty()
		{
			Game.Boot();
			var f = FunctionDataSet.Instance;
			f.partyDataF.AddExp(Gen.units[0], 1600);                   // (5 − 1)² · 100: level 5
			Assert.Equal(5, Gen.units[0].LEVEL);
			Assert.Equal(900, f.calcStatusF.Exp2NextLevel(5));         // (5² − 4²) · 100
			f.calcStatusF.CalcStatusBase(Gen, true, true);
			// c1000 basic + growth · 4
			Assert.Equal((720, 720, 140), (Gen.hp.now, Gen.hp.max, Gen.mp.max));
			var s = Gen.status;
			Assert.Equal(new[] { 144, 120, 116, 116, 92, 92 }, new[] { s.pow, s.def, s.spd, s.tec, s.mnd, s.she });

			// difficulty II 2: enemies +10 levels (ADDLEVEL[2]) and × (1 + 2 · 0.025)
			UserDataSet.Save.gameData.difficulty2 = 2;
			f.partyDataF.CreatePartyDataEnemy(0);
			var slime = UserDataSet.Save.partys.enemy[0].division[0];
			// Level 1 plus the 10 added levels gives 11.
			Assert.Equal(11, slime.units[0].LEVEL);
			// 450 · 1.05 = 472.5, kept as 472, and 90 · 1.05 = 94.5, kept as 94.
			Assert.Equal((472, 472, 94), (slime.hp.now, slime.hp.max, slime.status.pow));   // (300 + 15·10), (60 + 3·10)
			Assert.Empty(Engine.Exceptions);
		}
	}
}
