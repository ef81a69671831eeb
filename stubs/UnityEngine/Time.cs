// Stand-in for the engine's UnityEngine.Time: frame time, advanced by a fixed step of
// 1/captureFramerate seconds per frame (30 by default); realtimeSinceStartup is the real clock.
using System.Diagnostics;

namespace UnityEngine
{
	public sealed class Time
	{
		static readonly Stopwatch clock_ = Stopwatch.StartNew();

		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float timeScale { get; set; } = 1f;
		public static int frameCount { get; private set; }
		public static int captureFramerate { get; set; } = 30;
		public static float realtimeSinceStartup { get { return (float)clock_.Elapsed.TotalSeconds; } }

		internal static void Advance_()
		{
			frameCount++;
			unscaledDeltaTime = 1f / (captureFramerate > 0 ? captureFramerate : 30);
			deltaTime = unscaledDeltaTime * timeScale;
			unscaledTime += unscaledDeltaTime;
			time += deltaTime;
		}
		internal static void Reset_()
		{
			time = deltaTime = unscaledTime = unscaledDeltaTime = 0f;
			timeScale = 1f;
			frameCount = 0;
			captureFramerate = 30;
		}
	}
}
