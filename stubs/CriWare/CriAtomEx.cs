// Stand-in for the CRI sound middleware's global functions: the audio server does no work, so its figures stay zero.
public static class CriAtomEx
{
	public struct PerformanceInfo
	{
		public uint averageServerTime;
		public uint averageServerInterval;
	}

	public static void GetPerformanceInfo(out PerformanceInfo info)
	{
		info = new PerformanceInfo();
	}
}
