/*
 * Checks that booting loads the master data. Rows parses each table's JSON array from disk, and
 * the count of its top-level elements must match the loaded set, so the expected sizes follow the
 * data files rather than fixed numbers.
 */
using System.IO;
using System.Linq;
using DataSet;
using Newtonsoft.Json.Linq;
using UnityEngine.StandIn;
using Xunit;

namespace Program.Tests
{
	public class BootTests
	{
		static int Rows(string table)
		{
			string file = Path.Combine(Host.Player.FindRoot(), "src", "Resources", "dataset", table + ".json");
			return JArray.Parse(File.ReadAllText(file)).Count;
		}

		[Fact]
		public void BootSceneLoadsTheMasterDataAndTheSaveRoot()
		{
			Game.Boot();

			Assert.Equal(Rows("LDUnitDataSet"), LDUnitDataSet.Instance.Count);
			Assert.Equal(Rows("LDItemDataSet"), LDItemDataSet.Instance.Count);
			Assert.Equal(Rows("LDActiveSkillDataSet"), LDActiveSkillDataSet.Instance.Count);
			Assert.Equal("c1000", LDUnitDataSet.Instance[0].id);
			Assert.NotNull(FunctionDataSet.Instance.battleCalcF);
			Assert.NotNull(FunctionSet.Instance.gamestart);
			Assert.NotEmpty(UserDataSet.Save.unitData.player);
			// The boot log must report the same unit count that was read from the file.
			Assert.Contains("GameStarter.LoadMasterData units=" + Rows("LDUnitDataSet"), Game.Log.ToString());
			Assert.Empty(Engine.Exceptions);
		}
	}
}
