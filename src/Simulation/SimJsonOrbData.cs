/*
 * Plain record for one orb: type id, unique id, new flag and level.
 */
namespace Simulation {
	public class SimJsonOrbData {
		public int id;
		public long uniqueId;
		public bool isNew;
		public int level;
	}
}
