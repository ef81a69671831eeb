/*
 * Holds one burst's settings: an id, a property, a detail text, capacity and damage values, four
 * generic parameters, and two parallel groups suffixed 1 and 2. Each group has its own target,
 * allowGuard, affect parameters and condFlag. The class also carries an effect, delay times and a
 * camera shake id.
 */
namespace Simulation {
	//----------------------------------
	// シミュレータ表示用JSON定義.
	//----------------------------------
	public class SimJsonGearBurstBaseData {
		public int id;
		public int property;
		public string detail = string.Empty;
		public int capacity;
		public int damageExp;
		public int damageMax;
		public int param1;
		public int param2;
		public int param3;
		public int param4;
		public int target1;
		public int allowGuard1;
		public SimJsonAffectParamData affect1 = new SimJsonAffectParamData();
		public int condFlag1;
		public int target2;
		public int allowGuard2;
		public SimJsonAffectParamData affect2 = new SimJsonAffectParamData();
		public int condFlag2;
		public string effect = string.Empty;
		public float delayDamageTime;
		public float delayEffectTime;
		public string shakeCamId = string.Empty;
	}
}
