// Stand-in for the engine's UnityEngine.SystemInfo: what this machine tells of itself.
using System;

namespace UnityEngine
{
	public sealed class SystemInfo
	{
		public static string deviceModel { get { return Environment.OSVersion.Platform + " " + Environment.MachineName; } }
		// In megabytes.
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
	}
}
