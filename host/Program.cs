// dotnet run --project host [SCENE]: starts the game and reads commands from standard input.
using System;

namespace Host
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			Player.Start(args.Length > 0 ? args[0] : Scenes.Boot);
			Console.WriteLine("ready: " + Player.Usage.Substring("commands: ".Length));
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				if (!Player.Command(line, Console.Out) || UnityEngine.StandIn.Engine.QuitRequested) break;
			}
			return 0;
		}
	}
}
