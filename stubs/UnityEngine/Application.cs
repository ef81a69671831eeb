// Stand-in for the engine's UnityEngine.Application: level loading over the scenes the start
// registered (EngineHost), quitting, paths and the device's plain answers.
using System;
using System.IO;

namespace UnityEngine
{
	public sealed class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		internal static LogCallback logCallback_, logCallbackThreaded_;
		static string persistentDataPath_;

		public static void LoadLevel(string name)
		{
			if (!EngineHost.RequestLoad_(EngineHost.SceneIndex_(name)))
				Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
		}
		public static void LoadLevel(int index)
		{
			if (!EngineHost.RequestLoad_(index))
				Debug.LogError("Level " + index + " couldn't be loaded because it has not been added to the build settings.");
		}

		public static int targetFrameRate { get; set; } = -1;
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static bool isPlaying { get { return true; } }
		public static string bundleIdentifier { get { return string.Empty; } }
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }

		// A folder under the temp dir, or the one the variable GAME_PERSISTENT_DATA_PATH names; created.
		public static string persistentDataPath
		{
			get
			{
				if (persistentDataPath_ == null)
				{
					persistentDataPath_ = Environment.GetEnvironmentVariable("GAME_PERSISTENT_DATA_PATH");
					if (string.IsNullOrEmpty(persistentDataPath_))
						persistentDataPath_ = Path.Combine(Path.GetTempPath(), "game-persistent");
					Directory.CreateDirectory(persistentDataPath_);
				}
				return persistentDataPath_;
			}
		}
		public static string temporaryCachePath
		{
			get { var path = Path.Combine(persistentDataPath, "cache"); Directory.CreateDirectory(path); return path; }
		}

		// The program's own folder stands for the game's data folder; StreamingAssets lies in it.
		public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar); } }
		public static string streamingAssetsPath { get { return Path.Combine(dataPath, "StreamingAssets"); } }

		public static void Quit() { EngineHost.quitRequested_ = true; }
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
		public static void RegisterLogCallback(LogCallback handler) { logCallback_ = handler; }
		public static void RegisterLogCallbackThreaded(LogCallback handler) { logCallbackThreaded_ = handler; }
	}
}
