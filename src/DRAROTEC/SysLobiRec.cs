// Stand-in for the game's bridge to the Lobi video-recording SDK (a recorder): no recorder is present,
// so isSupported is false, nothing is captured or posted, and no event is ever raised.
using System;

namespace DRAROTEC
{
	/// <summary>
	/// The game's bridge to the Lobi video-recording SDK. The settings handed to it are kept.
	/// </summary>
	public static class SysLobiRec
	{
		public static event Action<string> onMicEnableError;
		public static event Action<string> onDryingUpInStorage;
		public static event Action<string> onMovieCreated;
		public static event Action<string> onMovieCreatedError;
		public static event Action<string> onMovieUploaded;
		public static event Action<string> onUploadedError;
		public static event Action<string> onDismissingPostVideoView;

		public static bool isSupported { get { return false; } }
		public static bool isWipeSupported { get { return false; } }
		public static bool hasMovie { get { return false; } }

		public static bool micEnable { get; set; }
		public static float gameSoundVolume { get; set; }
		public static Beltelio.Lobi.SDK.LobiRecBridge.LiveWipeStatus liveWipeStatus { get; set; }
		public static string accountBaseName { get; set; }

		public static void StartCapturing()
		{
		}

		public static void StopCapturing()
		{
		}

		public static void PresentLobiPlay(string user = "", string category = "", bool playing = false, string metaJson = "{}")
		{
		}

		public static void PresentLobiPost(string title, string description, long score, string category, string metaJson = "{}")
		{
		}
	}
}
