/*
 * Gacha quest entry: monsterId, getOrder, isNew, lineup ids and quests.
 */
namespace Simulation {
	public class SimJsonGachaQuestData {
		public int monsterId;
		public int getOrder;
		public bool isNew;
		public int[] lineupId = new int[0];
		public SimJsonQuestData[] questData = new SimJsonQuestData[0];
	}
}
