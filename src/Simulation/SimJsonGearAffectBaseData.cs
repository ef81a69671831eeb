/*
 * Gear affect record; defaults are zero, empty effect and new parameter object.
 */
using DRAROTEC;

namespace Simulation {
	public class SimJsonGearAffectBaseData {
		public int id = 0;
		public int level = 0;
		public SimJsonAffectParamData parameter = new SimJsonAffectParamData();
		public string effect = string.Empty;
	}
}
