// Starts the game as the host does, for the tests: the boot scene on the Unity stand-in, with the
// stand-in's log captured.
using System.IO;
using Host;
using UnityEngine;
using UnityEngine.StandIn;

namespace Program.Tests
{
	public static class Game
	{
		/// The tests keep their saves in a fresh folder of their own for the run, not in the player's.
		[System.Runtime.CompilerServices.ModuleInitializer]
		internal static void OwnSaveFolder()
		{
			// A new GUID folder under the temp path for each run. The "N" format gives 32 hex
			// digits without hyphens.
			Player.DataFolder = Path.Combine(Path.GetTempPath(), "game-tests-" + System.Guid.NewGuid().ToString("N"));
			// Removed with all its contents when the process exits, if it was ever made.
			System.AppDomain.CurrentDomain.ProcessExit += (s, e) => { if (Directory.Exists(Player.DataFolder)) Directory.Delete(Player.DataFolder, true); };
		}

		/// The log written since the last Boot.
		public static StringWriter Log { get; private set; }

		/// Starts the game from the boot scene, as `dotnet run --project host` does, with new save roots.
		public static void Boot()
		{
			Log = new StringWriter();
			// The log is set before Player.Start, so output from the boot itself is captured.
			Debug.Output = Log;
			UserDataSet.Save = null;
			CoreSystem.GameDataSaveSet.SetInstance(null);
			Player.Start();
		}
	}
}
