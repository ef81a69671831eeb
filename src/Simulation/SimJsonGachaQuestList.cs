/*
 * Response holding a status block and a list of gacha quest entries.
 */
namespace Simulation {
	public class SimJsonGachaQuestList {
		public int res;
		public string msg = string.Empty;
		public int stat;
		public string hash = string.Empty;
		public SimJsonGachaQuestData[] questData = new SimJsonGachaQuestData[0];
	}
}
