/*
 * Plain orb record whose name starts empty and whose level array starts with zero entries.
 */
namespace Simulation {
	public class SimJsonOrbBaseData {
		public int id;
		public string name = string.Empty;
		public int rarity;
		public int property;
		public int category;
		public int parts;
		public SimJsonOrbLevelBaseData[] level = new SimJsonOrbLevelBaseData[0];
	}
}
