/*
 * Plain data holder for one element of SimJsonGachaData.feature: numeric stats, a title and five
 * gear slots, each set to a fresh SimJsonGearData so none starts null.
 */
namespace Simulation {
	public class SimJsonGachaFeatureData {
		public int cell;
		public int monsterId;
		public int hp;
		public int power;
		public string title = string.Empty;
		public SimJsonGearData weapon = new SimJsonGearData();
		public SimJsonGearData head = new SimJsonGearData();
		public SimJsonGearData armor = new SimJsonGearData();
		public SimJsonGearData gauntlet = new SimJsonGearData();
		public int totalPower;
		public SimJsonGearData gear = new SimJsonGearData();

		public SimJsonGachaFeatureData() {
		}
	}
}
