/*
 * One gacha lineup: id, open flag, title and its gacha entries.
 */
namespace Simulation {
	public class SimJsonGachaLineupData {
		public int lineupId;
		public bool isOpen;
		public string title = string.Empty;
		public SimJsonGachaData[] gacha = new SimJsonGachaData[0];
	}
}
