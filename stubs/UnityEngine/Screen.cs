// Stand-in for the engine's UnityEngine.Screen: a plain portrait screen of the game's design size.
namespace UnityEngine
{
	public sealed class Screen
	{
		public static int width { get { return 640; } }
		public static int height { get { return 1136; } }
		public static ScreenOrientation orientation { get { return ScreenOrientation.Portrait; } }
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
	}
}
