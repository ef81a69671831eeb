// Stand-in for the Lobi video-recording SDK's bridge: only its camera-overlay ("wipe") setting is named.
namespace Beltelio.Lobi.SDK
{
	public class LobiRecBridge
	{
		public enum LiveWipeStatus
		{
			Off,
			On,
		}
	}
}
