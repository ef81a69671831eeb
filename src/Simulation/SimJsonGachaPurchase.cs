/*
 * Response object for a gacha purchase; its strings and arrays start empty, not null.
 */
namespace Simulation {
	public class SimJsonGachaPurchase {
		public int res;
		public string msg = string.Empty;
		public int stat;
		public SimJsonGachaCapsuleData[] capsule = new SimJsonGachaCapsuleData[0];
		public int effect;
		public int nextTutorialId;
	}
}
