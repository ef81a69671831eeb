/*
 * A record of one affect's id, rate, time, value and option.
 */
namespace Simulation { public class SimJsonAffectParamData {
	public int affectId = 0;
	public int affectRate = 0;
	public float affectTime = 0;
	public int affectValue = 0;
	public int affectOption = 0;
}; }
