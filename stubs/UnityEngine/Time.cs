// Stand-in for Unity's Time, Debug, Application and Screen. Time is simulated: each frame of the
// stand-in advances it by a fixed step, so a run never sleeps. Debug writes to standard output.
// Not Unity's code.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public const float Step = 1f / 60f;
		public static float time { get; internal set; }
		public static float deltaTime { get { return Step * timeScale; } }
		public static float realtimeSinceStartup { get; internal set; }
		public static float timeScale { get; set; } = 1f;
	}

	public interface ILogger
	{
		bool logEnabled { get; set; }
	}

	public static class Debug
	{
		sealed class Logger : ILogger
		{
			public bool logEnabled { get; set; } = true;
		}
		public static ILogger unityLogger { get; } = new Logger();
		public static TextWriter Output = Console.Out;

		public static void Log(object message)
		{
			if (unityLogger.logEnabled) Output.WriteLine(message == null ? "Null" : message.ToString());
		}
		public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
		public static void LogError(object message) { Log("Error: " + message); }
	}

	public static class Application
	{
		public static string dataPath { get; internal set; } = Path.Combine(Directory.GetCurrentDirectory(), "Assets").Replace("\\", "/");
		public static string streamingAssetsPath { get { return dataPath + "/StreamingAssets"; } }
		public static string persistentDataPath { get; internal set; } = Path.Combine(Directory.GetCurrentDirectory(), "PersistentData").Replace("\\", "/");
		public static string temporaryCachePath { get { return Path.Combine(Path.GetTempPath(), companyName, productName).Replace("\\", "/"); } }
		public static string companyName { get; internal set; } = "DefaultCompany";
		public static string productName { get; internal set; } = "Game";
		public static int targetFrameRate { get; set; } = -1;
		/// Asks the player to end; the host stops when it sees it.
		public static void Quit() { StandIn.Engine.QuitRequested = true; }
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1920;
		public static int height { get; internal set; } = 1080;
	}
}
