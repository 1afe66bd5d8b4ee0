using System;
using System.Collections.Generic;
using System.Linq;
using BattleSystem.GEARSofDRAGOON3;
using DataSet;
using FunctionDataSets;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Program.Tests
{
	/// A battle's numbers as BattleControl.MainLoop and BattleCalc compute them from master data:
	/// player divisions c1000 弦 / c1001 葵 against enemy party ep0000 (スライムA, ゴブリン, スライムB, level 1).
	public class BattleCalcTests
	{
		/// <summary>
		/// A shortcut to the battle calculation functions. Every helper reads its state from here
		/// after StartBattle.
		/// </summary>
		static BattleCalcFunction F => FunctionDataSet.Instance.battleCalcF;

		/// Starts a battle as MainLoop does from the story: the members (indexes into the save's divisions) at
		/// positions 0.., the enemy party built by CreateEnemyParty, InitBattleParty, then BattleExec.InitBattleUnit's
		/// skill set-up. `arm` runs before that set-up (skills the units carry into battle).
		internal static BattleCalc StartBattle(Action arm, params int[] members)
		{
			Game.Boot();
			Engine.Step();	// the walk's first scene is in: the battle's objects stand there
			var save = UserDataSet.Save;
			for (int i = 0; i < members.Length; i++)
			{
				// Member i takes party position i, in the order the indexes are given.
				FunctionDataSet.Instance.partyDataF.SetPartyData(save.partys.player, i, save.divisions.player[members[i]], -1);
			}
			save.partys.player.leader = 0;
			FunctionDataSet.Instance.partyDataF.InitHPMP();
			var calc = new GameObject("BattleCalc").AddComponent<BattleCalc>();
			// One frame, so the new component's start-up runs before CreateEnemyParty uses it.
			Engine.Step();
			calc.CreateEnemyParty(0);
			calc.InitBattleParty();
			// This runs before the initial skill calculation, so the skills it gives count in that
			// set-up.
			arm?.Invoke();
			calc.ExecCalcBattleInitSkillCalcAll();
			calc.InitInputData();
			return calc;
		}

		/// A player's command as the command input sets it: skill at level 1 aimed at an enemy position.
		internal static void Command(BattleCalc calc, int pos, string skill, int target)
		{
			// Find gives null for a skill id the save doesn't hold.
			calc.playerInputSkills[pos] = UserDataSet.Save.activeSkill.skills.Find(a => a.datas.id == skill);
			calc.playerInputSkillsLevel[pos] = 1;
			calc.p2eTargetList[pos] = target;
		}

		/// The round start of MainLoop (end of command input) and CreateInitiative.
		internal static void StartRound(BattleCalc calc)
		{
			// The order follows MainLoop: the work is cleared, status refreshed and pre-skills
			// cleared, then each side's pre-skills run against the other, and only then the
			// initiative.
			F.ClearBattleSkillWorkS(calc.battleParty[0]);
			F.ClearBattleSkillWorkS(calc.battleParty[1]);
			FunctionDataSet.Instance.calcStatusF.RefreshStatusBattle(new PartyData[] { calc.battleParty[0], calc.battleParty[1] });
			F.ClearBattlePre(calc.battleParty[0]);
			F.ClearBattlePre(calc.battleParty[1]);
			F.ExecCalcBattlePreSkill(calc.battleParty[0], calc.battleParty[1]);
			F.ExecCalcBattlePreSkill(calc.battleParty[1], calc.battleParty[0]);
			calc.CreateInitiative();
		}

		/// The action of `atk` in the initiative list, as BattleCalc.UnitBattle runs it; its first target's data.
		internal static BattleSkillWork.BTLDefData Act(BattleCalc calc, DivisionData atk)
		{
			// First throws when atk has no entry, for example a fallen division.
			var ini = F.initiativeData.First(a => a.atk == atk);
			F.BTLNegateInit(new PartyData[] { calc.BTL_Player, calc.BTL_Enemy });
			// The previous action's defence data is dropped, so [0][0] below is this action's
			// first target.
			atk.units[0].work.com.InitDefDataList();
			Assert.True(F.BTLSetEffectAll(ini));
			return atk.units[0].work.com.defDataList[0].defData[0];
		}

		/// A skill effect on a unit as BTLCommand.BTLSetEffect sets one (CalcStatusFunction.SetSkillData, level 1).
		internal static SkillConfig.SkillBase Give(DivisionData dd, string id, int power, int accuracy = 1)
		{
			return FunctionDataSet.Instance.calcStatusF.SetSkillData(dd.units[0], new SkillData { id = id, power = power, accuracy = accuracy, growth = new List<int> { 0, 0 } }, 1, dd.dominion, -1, -1);
		}

		static DivisionData Player(int pos) => UserDataSet.Save.partys.player.division[pos];
		static DivisionData Enemy(int pos) => UserDataSet.Save.partys.enemy[0].division[pos];

		[Fact]
		public void ARoundOfBattleComputesInitiativeDamageAndRewards()
		{
			var calc = StartBattle(null, 0);
			Command(calc, 0, "T0101", 0);
			StartRound(calc);

			// everyone alive acts once, fastest first; val = √spd + Random(0, √spd)
			Assert.Equal(4, F.initiativeData.Count);
			Assert.Equal(F.initiativeData.Select(a => a.val).OrderByDescending(v => v), F.initiativeData.Select(a => a.val));
			var mine = F.initiativeData.Single(a => a.atk.PLAYER);
			Assert.Equal(0, mine.index);
			// √100 = 10, and Random(0, √100) adds 0..9, so the value lies in 10..19.
			Assert.InRange(mine.val, 10, 19);                                   // 弦 spd 100
			Assert.All(F.initiativeData.Where(a => !a.atk.PLAYER), a => Assert.InRange(a.val, 7, 15));   // spd 60 / 70

			// 弦 (pow 120 +5% F0104 = 126, tec 100) strikes スライムA (def 50, spd 60) with T0101 (A0000 power 100)
			var hit = Act(calc, Player(0));
			Assert.Same(Enemy(0), hit.def);
			Assert.True(hit.hit);
			Assert.Equal(200, hit.hitRoll);                                     // tec rate 60 * 100 / spd rate 30
			Assert.False(hit.critical);                                         // seeded: no 200/10 + 60/50 = 21% critical
			// 100% * (atk 71 / 2) * (atk 71 / def 30) * attribute 1.1 = 91.1, plus Random(0, 10)
			Assert.InRange(hit.damageHP[0], 91, 100);

			// the battle ends when every marked enemy is down (HP taken as BattleExec does)
			Assert.False(calc.CheckAllDeath());
			// The damage equals each division's current HP, so it leaves 0.
			foreach (var d in calc.BTL_Enemy.division.Where(d => d != null)) d.hp.Damage(d.hp.now);
			Assert.True(calc.CheckAllDeath());

			// rewards from the drop table: exp 10 + 20 + 10, gold 50 + 80 + 50, difficulty 1 / 0 → × 1
			F.CheckDropItem(calc.BTL_Player, calc.BTL_Enemy);
			F.CalcBTLExp(calc.BTL_Player, calc.BTL_Enemy);
			F.CalcBTLGold(calc.BTL_Player, calc.BTL_Enemy);
			Assert.Equal(40, calc.BTL_Player.work.addExp[0]);
			Assert.Equal(180, calc.BTL_Player.work.addGold);
			Assert.Empty(Engine.Exceptions);
		}

		[Fact]
		public void InitiativeRisesWithSpeedAndIsMovedBySkills()
		{
			// [0] lowest, [1] highest, [2] rolled: √spd, 2√spd, √spd + Random(0, √spd); 弦 spd 100
			List<int> Ini(string id, int power)
			{
				// Each call boots afresh, so the skill of one call never carries into the next.
				StartBattle(id == null ? null : () => Give(Player(0), id, power), 0);
				return F.CalcInitiativeProc(UserDataSet.Save.partys.player, Player(0));
			}
			var plain = Ini(null, 0);
			// √100 = 10 and 2·√100 = 20.
			Assert.Equal(new[] { 10, 20 }, plain.Take(2));
			Assert.InRange(plain[2], 10, 19);
			Assert.Equal(new[] { 1, 1, 1 }, Ini("B0206", 100));               // 初手最速: always first
			Assert.Equal(new[] { 5, 10 }, Ini("C0104", 100).Take(2));          // 活性: halved
			Assert.Equal(new[] { 15, 30 }, Ini("B1201", 500).Take(2));         // + 500‰
			Assert.Equal(new[] { 5, 10 }, Ini("C0701", 500).Take(2));          // − 500‰
		}

		[Fact]
		public void PhysicalStrikesSetTecAgainstSpdAndMagicMndAgainstShe()
		{
			var calc = StartBattle(() => Give(Enemy(1), "F0011", 100), 0, 1);
			Command(calc, 0, "T0101", 0);
			Command(calc, 1, "T0203", 2);
			StartRound(calc);
			// physical: 弦 tec rate (2·100 + 100) / 5 = 60 against スライム spd rate 60 · 2.5 / 5 = 30
			var physical = Act(calc, Player(0));
			Assert.Equal((0, 200), (physical.attType, physical.hitRoll));
			// magic (T0203 火炎): 葵 mnd rate (2·130 + 100) / 5 = 72 against スライムB she rate 40 · 3 / 5 = 24
			var magic = Act(calc, Player(1));
			Assert.Same(Enemy(2), magic.def);
			Assert.Equal((1, 300), (magic.attType, magic.hitRoll));
			// and its damage weighs mnd against she: (2.25·130 + 0.75·100) / 5 = 73 against 40 · 3 / 5 = 24
			Assert.Equal((73, 24), (Player(1).units[0].work.valPow, Enemy(2).units[0].work.valDef));
			// enemies aim at the last living member, 葵 (spd rate 110 · 2.5 / 5 = 55): スライム (2·50 + 60) / 5 = 32
			Assert.Equal(32 * 100 / 55, Act(calc, Enemy(0)).hitRoll);
			// F0011 makes ゴブリン's strikes sure: 100
			var sure = Act(calc, Enemy(1));
			Assert.Equal(100, sure.hitRoll);
			Assert.True(sure.hit);
			Assert.Empty(Engine.Exceptions);
		}

		[Fact]
		public void DamageTakesTheAttackersAndDefendersSkillsIntoAccount()
		{
			// 弦's T0101 on スライムA (base 91.1 + Random(0, 10), see ARoundOfBattle...) after an earlier action of
			// the round put an effect on one side, as BTLSetEffectAll does: SetSkillBaseCount, then execCalac
			BattleSkillWork.BTLDefData Strike(string id, int power, bool onEnemy)
			{
				// Each Strike starts a new battle, so one case's effect does not leak into the
				// next.
				var calc = StartBattle(null, 0);
				Command(calc, 0, "T0101", 0);
				StartRound(calc);
				if (id != null)
				{
					var sb = Give(onEnemy ? Enemy(0) : Player(0), id, power);
					// Same order as BTLSetEffectAll: the count is set first, then the calculation
					// runs.
					sb.SetCountProc();
					sb.execCalac();
				}
				var d = Act(calc, Player(0));
				Assert.False(d.critical);                                       // seeded: no 21% critical roll
				return d;
			}
			BattleSkillWork Atk() => Player(0).units[0].work;
			BattleSkillWork Def() => Enemy(0).units[0].work;

			Assert.InRange(Strike(null, 0, true).damageHP[0], 91, 100);
			Assert.Equal((71, 30), (Atk().valPow, Def().valDef));
			// 物理脆弱 C0401: defender's final frame −300‰ → × 1.3 on all of it
			Assert.InRange(Strike("C0401", 300, true).damageHP[0], 118, 130);
			Assert.Equal(-300, Def().valDefDamage3[2]);
			// 魔法脆弱 C0402 leaves a physical strike alone
			Assert.InRange(Strike("C0402", 300, true).damageHP[0], 91, 100);
			Assert.Equal(0, Def().valDefDamage3.Sum());
			// 防御付与 B0000: damage cut 200‰ → × 0.8
			Assert.InRange(Strike("B0000", 200, true).damageHP[0], 72, 80);
			Assert.Equal(200, Def().valDefDamCut[1]);
			// 物理牽制 C0301 on the attacker: final frame 300‰ off the base → 63.8 + Random(0, 10)
			Assert.InRange(Strike("C0301", 300, false).damageHP[0], 63, 72);
			Assert.Equal(300, Atk().valAtkDamage3[2]);
			// 斬突攻勢強化 F1701 (T0101 is 斬突, attribute 0): + 200‰ → 109.3 + Random(0, 10); F1702 (衝打) does nothing
			Assert.InRange(Strike("F1701", 200, false).damageHP[0], 109, 118);
			Assert.Equal(200, Atk().valAtkDamage[0]);
			Assert.InRange(Strike("F1702", 200, false).damageHP[0], 91, 100);
			Assert.Equal(0, Atk().valAtkDamage[0]);
			Assert.Empty(Engine.Exceptions);
		}

		[Fact]
		public void TheFallenNeitherActNorTakeTheStrike()
		{
			var calc = StartBattle(null, 0);
			// The enemy falls before StartRound, so CreateInitiative already leaves it out.
			Enemy(0).hp.Damage(Enemy(0).hp.now);
			Command(calc, 0, "T0101", 0);                                       // still aimed at the fallen スライムA
			StartRound(calc);
			Assert.Equal(3, F.initiativeData.Count);
			Assert.DoesNotContain(F.initiativeData, a => a.atk == Enemy(0));
			// GetTarget turns the strike to a living enemy
			var hit = Act(calc, Player(0));
			Assert.Contains(hit.def, new[] { Enemy(1), Enemy(2) });
			Assert.True(hit.damageHP[0] > 0);
			Assert.Empty(Engine.Exceptions);
		}
	}
}
