using System.Collections.Generic;
using System.Linq;
using DataSet;
using Xunit;

namespace Program.Tests
{
	/// The data model (namespace DataSet, DataSetDef): the rules on divisions, HP/MP, gold and item counts and
	/// the list helpers that the battle, shop, unit and mission jobs rest on. Expected values come from the master
	/// data in src/Resources/dataset: characters c1000 弦 (HP 600), c1001 葵, c1002 楓 (HP 700); equipment w4001
	/// (武器, equip list position 0) and w4201 (胴部, position 1); enemy parties ep0000 = m1000 m1001 m1000 and
	/// ep0002 = m1002 m1000 m1000.
	public class DataModelTests
	{
		static DivisionDataControl Divs { get { return UserDataSet.Save.divisions; } }

		/// <summary>
		/// Side indexes for the methods that take an int side: 0 for the player, 1 for the enemy.
		/// </summary>
		const int PLAYER = 0;
		const int ENEMY = 1;

		[Fact]
		public void NewGameGivesEachCharacterADivisionThatTheFindersReach()
		{
			Game.Boot();
			DivisionDataControl divs = Divs;

			// one division a character (c1000..c1019), in master order, each headed by its character
			Assert.Equal(Enumerable.Range(0, 20).Select(i => "c" + (1000 + i)), divs.player.Select(d => d.units[0].unitDatas.id));
			// A division's index equals its place in the list.
			Assert.Equal(Enumerable.Range(0, 20), divs.player.Select(d => d.index));

			DivisionData aoi = divs.player[1];
			Assert.Same(aoi, divs.FindDivision("c1001", DataSetDef.PLYER_DOMINION));
			Assert.Same(aoi, divs.FindDivision(1, DataSetDef.PLYER_DOMINION));
			Assert.Same(aoi, divs.GetPlayer(1));
			Assert.Same(aoi, divs.GetDivisionData(aoi.units[0]));
			// 27 is past the end and is dropped; the asked order 1, 0 is kept.
			Assert.Equal(new[] { aoi, divs.player[0] }, divs.GetDivision(new[] { 1, 27, 0 }, DataSetDef.ENUM_DIVISIONDATACONTROL_SIDE.自軍));
			// no side, a monster's id, the enemy side before any battle, past the end
			Assert.Null(divs.FindDivision("c1001", DataSetDef.NONINDEX));
			Assert.Null(divs.FindDivision("m1000", DataSetDef.PLYER_DOMINION));
			Assert.Null(divs.FindDivision(1, ENEMY));
			// 20 is the count, one past the last division.
			Assert.Null(divs.GetPlayer(20));
		}

		[Fact]
		public void EnemyPartyBecomesEnemyDivisionsClearedBeforeTheNextBattle()
		{
			Game.Boot();
			DivisionDataControl divs = Divs;

			FunctionDataSet.Instance.partyDataF.CreatePartyDataEnemy(0);
			Assert.Equal(new[] { "m1000", "m1001", "m1000" }, divs.enemy.Select(d => d.units[0].unitDatas.id));
			Assert.All(divs.enemy, d => Assert.Equal(ENEMY, d.dominion));
			Assert.Same(divs.enemy[1], divs.GetEnemy(1));
			Assert.Same(divs.enemy[1], divs.FindDivision(1, ENEMY));
			Assert.Same(divs.enemy[1], divs.FindDivision("m1001", ENEMY));
			// 5 is past the end and is dropped.
			Assert.Equal(new[] { divs.enemy[2] }, divs.GetEnemys(new[] { 2, 5 }));
			Assert.Equal("c1001", divs.FindDivision(1, PLAYER).units[0].unitDatas.id);
			// the enemy party that the battle reads holds these divisions in order
			Assert.Equal(divs.enemy, UserDataSet.Save.partys.enemy[0].division.Take(3));

			// the next battle's party replaces them
			FunctionDataSet.Instance.partyDataF.CreatePartyDataEnemy(2);
			Assert.Equal(new[] { "m1002", "m1000", "m1000" }, divs.enemy.Select(d => d.units[0].unitDatas.id));
			// Three monster units after two parties: each new party replaces the previous one's
			// units.
			Assert.Equal(3, UserDataSet.Save.unitData.monster.Count);
			Assert.Equal(20, divs.player.Count);

			// a division made for a map is a blank one and is not an enemy yet
			DivisionData made = divs.CreateDivisionData(-1, "m1000", 0, true);
			Assert.Equal(DataSetDef.NONINDEX, made.index);
			Assert.DoesNotContain(made, divs.enemy);

			divs.ClearEnemyDivision();
			Assert.Empty(divs.enemy);
			Assert.Null(divs.GetEnemy(0));
			Assert.Null(divs.FindDivision("m1002", ENEMY));
		}

		[Fact]
		public void EquipmentIsPlacedThroughSetDivsOnTheCurrentPageWithinRange()
		{
			Game.Boot();
			DivisionDataControl divs = Divs;
			DivisionData gen = divs.player[0];
			UnitData sword = UserDataSet.Save.unitData.GetEquipId("w4001");

			FunctionDataSet.Instance.divisionDataF.GSESetUnit("c1000", sword);
			Assert.Same(sword, gen.units[1]);
			// SetDivs sets inbox to 8 on what it places.
			Assert.Equal(8, sword.inbox);	// SetDivs marks what it places as worn
			// home = unit 0, position 1 (武器) = equip 0
			Assert.Equal(new[] { 0, 0, -1, -1, -1, -1, -1, -1, -1 }, divs.GetDivs(PLAYER, 0));

			// out of range: position past the last, a third side, a division past the last, a page past the last
			divs.SetDivs(PLAYER, 0, 0, DataSetDef.MAX_DIVISIONDATASET_POSITION + 1, 1);
			divs.SetDivs(2, 0, 0, 2, 1);
			divs.SetDivs(PLAYER, 0, DataSetDef.PARTYDATA_DIVISION, 2, 1);
			divs.SetDivs(PLAYER, DataSetDef.DIVISIONDATA_DIVSSET, 0, 2, 1);
			Assert.Equal(new[] { 0, 0, -1, -1, -1, -1, -1, -1, -1 }, divs.GetDivs(PLAYER, 0));
			// Out-of-range reads give null.
			Assert.Null(divs.GetDivs(2, 0, 0));
			Assert.Null(divs.GetDivs(PLAYER, 0, DataSetDef.PARTYDATA_DIVISION));
			Assert.Null(divs.GetDivs(PLAYER, DataSetDef.DIVISIONDATA_DIVSSET, 0));

			// another page holds only the home unit, set on every page; the enemy side stays on page 0
			divs.SetCurrentDivsSet(PLAYER, 1);
			// Page 1 holds no sword: each page keeps its own placement.
			Assert.Null(gen.units[1]);
			Assert.Same(UserDataSet.Save.unitData.player[0], gen.units[0]);
			// DIVISIONDATA_DIVSSET is one past the last page, so the player stays on page 1.
			divs.SetCurrentDivsSet(PLAYER, DataSetDef.DIVISIONDATA_DIVSSET);
			divs.SetCurrentDivsSet(ENEMY, 3);
			Assert.Equal(new[] { 1, 0 }, divs.currentDivsSet);
			// a save's page list of the wrong size or out of range is mended on reading
			divs.currentDivsSet = new List<int> { 7 };
			Assert.Equal(new[] { 7, 0 }, divs.currentDivsSet);
			// 12 is out of range and becomes 0; the enemy's 5 also becomes 0.
			divs.currentDivsSet = new List<int> { 12, 5 };
			Assert.Equal(new[] { 0, 0 }, divs.currentDivsSet);

			Assert.Same(sword, gen.units[1]);
			FunctionDataSet.Instance.divisionDataF.GSERemoveUnit(gen, 1);
			Assert.Null(gen.units[1]);
			// Removal clears the worn mark and the page entry.
			Assert.Equal(0, sword.inbox);
			Assert.Equal(DataSetDef.NONINDEX, divs.GetDivs(PLAYER, 0)[1]);
		}

		[Fact]
		public void SellingAnEquipmentKeepsTheDivisionsOnWhatTheyWear()
		{
			Game.Boot();
			UnitDataControl units = UserDataSet.Save.unitData;
			UnitData sword = units.GetEquipId("w4001");
			UnitData armor = units.GetEquipId("w4201");
			FunctionDataSet.Instance.divisionDataF.GSESetUnit("c1000", armor);
			// The armor sits at position 3 as equip index 1. Selling the sword before it shifts
			// that index to 0.
			Assert.Equal(new[] { 0, -1, -1, 1, -1, -1, -1, -1, -1 }, Divs.GetDivs(PLAYER, 0));

			// the shop's sale (ShopControl.Saling) of the sword, before the armor in the equip list
			units.ReplaceEquipToUsed(sword.uid);
			Assert.Equal(new[] { 0, -1, -1, 0, -1, -1, -1, -1, -1 }, Divs.GetDivs(PLAYER, 0));
			Assert.Same(armor, units.equip[0]);
		}

		[Fact]
		public void RestoringADivisionBringsBackItsBackedUpFormationAndStatus()
		{
			Game.Boot();
			DivisionDataControl divs = Divs;
			DivisionData gen = divs.player[0];
			UnitData sword = UserDataSet.Save.unitData.GetEquipId("w4001");
			UnitData armour = UserDataSet.Save.unitData.GetEquipId("w4201");

			FunctionDataSet.Instance.divisionDataF.GSESetUnit("c1000", sword);
			divs.BackUpDivsSet(0);
			Assert.Equal(new[] { 0, 0, -1, -1, -1, -1, -1, -1, -1 }, divs.GetDivs(PLAYER, DataSetDef.ENUM_DIVISIONDATACONTROL_PAGE_BACK, 0));

			FunctionDataSet.Instance.divisionDataF.GSESetUnit("c1000", armour);
			gen.hp.Damage(250);
			Assert.Same(armour, gen.units[3]);
			// the backup page is a copy: placing on the current page leaves it alone
			Assert.Equal(DataSetDef.NONINDEX, divs.GetDivs(PLAYER, DataSetDef.ENUM_DIVISIONDATACONTROL_PAGE_BACK, 0)[3]);

			// The restore brings back HP as well as the formation: 350 → 600.
			divs.RestorDivsSet(0);
			Assert.Same(sword, gen.units[1]);
			Assert.Null(gen.units[3]);
			Assert.Equal(600, gen.hp.now);

		}

		[Fact]
		public void HpTakesDamageThroughTheBarrierAndHealsWithinItsMaximum()
		{
			Game.Boot();
			DivisionData gen = Divs.player[0];
			FunctionDataSets.PartyDataFunction party = FunctionDataSet.Instance.partyDataF;
			Assert.Equal(600, gen.hp.max);

			// the barrier takes the damage first: [hp, barrier left, damage the barrier took]
			gen.hp.barrier = 100;
			// The barrier of 100 takes all 40 and keeps 60; HP stays 600.
			Assert.Equal(new[] { 600, 60, 40 }, party.SubHP(gen, 40));
			// 60 goes on the barrier, the other 200 on HP: 600 − 200 = 400.
			Assert.Equal(new[] { 400, 0, 60 }, party.SubHP(gen, 260));	// 60 on the barrier, 200 on hp

			// a blow of at least hp + barrier is cut to leave 1
			int cut;
			// 450 ≥ 400 HP + 0 barrier, so it is cut to 399 = HP − 1.
			Assert.True(gen.hp.CheckDamageHP1(450, out cut));
			Assert.Equal(399, cut);
			// 399 leaves 1, so there is no cut.
			Assert.False(gen.hp.CheckDamageHP1(399, out cut));

			// 400 + 0.5 × 200 missing = 500.
			party.HealHP(gen, (DOUBLE)0.5);	// half of the missing 200
			Assert.Equal(500, gen.hp.now);
			party.HealHP(gen, 1000);	// never past the maximum
			Assert.Equal(600, gen.hp.now);

			// rates of the maximum: per mille for FLOAT, a fraction for double
			gen.hp.SetMaxPer(250f);
			Assert.Equal(150, gen.hp.now);
			// 150 + 0.5 × 600 = 450, and another 300 is capped at 600.
			gen.hp.AddPer(0.5);
			Assert.Equal(450, gen.hp.now);
			gen.hp.AddPer(0.5);
			Assert.Equal(600, gen.hp.now);

			// the rate survives a change of maximum, as a unit exchange does (PER is percent)
			gen.hp.now = 450;
			// 450 of 600 is PER 75 percent, times 10 gives 750 per mille.
			FLOAT per = gen.hp.PER * 10f;
			gen.hp.max = 800;
			gen.hp.SetMaxPer(per);
			Assert.Equal(600, gen.hp.now);	// 800 * 750 / 1000
			gen.hp.max = 600;

			// CheckPer(int) is per mille of the maximum
			gen.hp.now = 300;
			// 500‰ of 600 is 300; 300 passes, 299 does not.
			Assert.True(gen.hp.CheckPer(500));
			gen.hp.now = 299;
			Assert.False(gen.hp.CheckPer(500));

			// taking back a rate never goes below 1; a killing blow leaves 1 only when asked
			gen.hp.Sub1Per(2.0);
			Assert.Equal(1, gen.hp.now);
			// true keeps 1 on a killing blow; without it HP falls to 0.
			Assert.Equal(new[] { 1, 0, 0 }, party.SubHP(gen, 5, true));
			Assert.False(gen.DEATH);
			Assert.Equal(new[] { 0, 0, 0 }, party.SubHP(gen, 5));
			Assert.True(gen.DEATH);
			party.HealHP(gen, -5);	// never below 0
			Assert.Equal(0, gen.hp.now);
		}

		[Fact]
		public void GoldAndItemCountsStayWithinTheirBounds()
		{
			Game.Boot();
			GameData gd = UserDataSet.Save.gameData;
			FunctionSets.GameStartEvents gs = FunctionSet.Instance.gamestart;

			Assert.Equal(500, gs.GSEGoldSet(500));
			Assert.Equal(750, gs.GSEGoldAdd(250));
			// amounts of 0 or less are refused
			Assert.Equal(0, gs.GSEGoldAdd(-100));
			Assert.Equal(0, gs.GSEGoldSet(0));
			Assert.Equal(750, gd.resource[0]);
			// the shop subtracts from the list; reading clamps to 0 .. MAX_GAMEDATA_RESOURCE
			gd.resource[0] -= 1000;
			Assert.Equal(0, gd.resource[0]);
			gs.GSEGoldAdd(DataSetDef.MAX_GAMEDATA_RESOURCE + 5);
			Assert.Equal(DataSetDef.MAX_GAMEDATA_RESOURCE, gd.resource[0]);

			// items are found by id; a count reads within 0 .. the item's limit (999 for it0000)
			ItemData herb = UserDataSet.Save.itemData.GetItem("it0000");
			Assert.Equal("薬草", herb.name);
			herb.number = 1200;
			Assert.Equal(999, herb.number);
			herb.number = -3;
			Assert.Equal(0, herb.number);
			Assert.Null(UserDataSet.Save.itemData.GetItem("it9999"));
		}

		[Fact]
		public void ListHelpersKeepSizesAndCopyAsTheyPromise()
		{
			Game.Boot();

			// SetList keeps a list of the asked size as it is, and rebuilds any other (an older save's),
			// keeping what fits and filling the rest
			List<int> four = new List<int> { 1, 2, 3, 4 };
			// The same list object is returned when the size already matches.
			Assert.Same(four, DataSetDef.SetList(four, 4, -1));
			Assert.Equal(new[] { 1, 2, 3, 4, -1, -1 }, DataSetDef.SetList(four, 6, -1));
			// A longer list is cut to the asked size.
			Assert.Equal(new[] { 1, 2 }, DataSetDef.SetList(four, 2, -1));
			Assert.Equal(new[] { -1, -1, -1 }, DataSetDef.SetList<int>(null, 3, -1));
			// the new() form fills with a fresh object each
			List<HPMP> fresh = DataSetDef.SetList<HPMP>(null, 2);
			// Each slot gets its own HPMP, so one change can't show in another.
			Assert.NotSame(fresh[0], fresh[1]);
			Assert.Equal(new[] { 7, 7, 7 }, DataSetDef.SetInitialize(3, 7));

			// ListCopy is a new list of the same elements; ListClassCopy copies each element with its copy constructor
			List<HPMP> hp = new List<HPMP> { new HPMP(600, 450) };
			List<HPMP> shallow = DataSetDef.ListCopy(hp);
			List<HPMP> deep = DataSetDef.ListClassCopy(hp);
			shallow.Add(new HPMP());
			// The shallow copy shares the element and sees 100. The deep copy keeps 450 and 600,
			// and adding to the shallow list leaves hp at one entry.
			hp[0].now = 100;
			Assert.Single(hp);
			Assert.Equal(100, shallow[0].now);
			Assert.Equal(450, deep[0].now);
			Assert.Equal(600, deep[0].max);
		}

		[Fact]
		public void ListArithmeticWorksOnTheOverlapAndWithinRange()
		{
			Game.Boot();

			List<int> a = new List<int> { 10, 20, 30 };
			List<int> b = new List<int> { 2, 5 };
			// element by element, as far as the shorter list goes
			Assert.Equal(new[] { 12, 25 }, DataSetDef.SetList2List(a, b, DataSetDef.ENUM_SETPOWVAL.加算));
			Assert.Equal(new[] { 8, 15 }, DataSetDef.SetList2List(a, b, DataSetDef.ENUM_SETPOWVAL.減算));
			Assert.Equal(new[] { 20, 100 }, DataSetDef.SetList2List(a, b, DataSetDef.ENUM_SETPOWVAL.乗算));
			// 10 / 2 = 5, 20 / 5 = 4; the 30 has no partner and is dropped.
			Assert.Equal(new[] { 5, 4 }, DataSetDef.SetList2List(a, b, DataSetDef.ENUM_SETPOWVAL.除算));
			Assert.Equal(new[] { 2, 5 }, DataSetDef.SetList2List(a, b, DataSetDef.ENUM_SETPOWVAL.代入));
			Assert.Empty(DataSetDef.SetList2List(a, new List<int>(), DataSetDef.ENUM_SETPOWVAL.加算));
			Assert.Empty(DataSetDef.SetList2List(null, b, DataSetDef.ENUM_SETPOWVAL.加算));

			// SetList2Val: cnt entries from offset; skills add their { power, value } this way
			List<int> calc = new List<int> { 0, 0, 0, 0 };
			DataSetDef.SetList2Val(calc, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { 30, 5 });
			DataSetDef.SetList2Val(calc, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { 10, 1 });
			// Two adds: 30 + 10 = 40 and 5 + 1 = 6.
			Assert.Equal(new[] { 40, 6, 0, 0 }, calc);
			// One value for two entries: only index 2 gets 7, and index 3 stays 0.
			DataSetDef.SetList2Val(calc, 2, 2, DataSetDef.ENUM_SETPOWVAL.代入, new int[] { 7 });	// fewer values than cnt
			Assert.Equal(new[] { 40, 6, 7, 0 }, calc);
			// past the end or before the start: nothing changes
			DataSetDef.SetList2Val(calc, 2, 3, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { 1, 1 });
			DataSetDef.SetList2Val(calc, 1, DataSetDef.NONINDEX, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { 1 });
			Assert.Equal(new[] { 40, 6, 7, 0 }, calc);
			// one value for each of the cnt entries
			DataSetDef.SetList2Val(calc, 3, 1, DataSetDef.ENUM_SETPOWVAL.乗算, 2);
			Assert.Equal(new[] { 40, 12, 14, 0 }, calc);
			DataSetDef.SetList2Val(calc, 4, 0, DataSetDef.ENUM_SETPOWVAL.代入, 0);
			Assert.Equal(new[] { 0, 0, 0, 0 }, calc);

			// the SA skills' call: count and start come from their ENUM_CALCSA constants and take both values
			BattleSkillWork work = new BattleSkillWork();
			// HP回復 gives the count and 精度 the start, so both values land in CalcSA009.
			DataSetDef.SetList2Val(work.CalcSA009, (int)DataSetDef.ENUM_CALCSA009.HP回復, (int)DataSetDef.ENUM_CALCSA009.精度, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { 300, 50 });
			Assert.Equal(new[] { 300, 50 }, work.CalcSA009);
		}
	}
}
