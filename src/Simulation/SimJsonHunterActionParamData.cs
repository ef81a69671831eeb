/*
 * Plain data for one hunter action: integer codes, a name, a speed, a cancel frame and an array of
 * hit entries.
 */
using Simulation;
namespace Simulation {
	public class SimJsonHunterActionParamData {
		public int actionType;
		public int buttonNo;
		public int inputType;
		public int specialType;
		public string name = string.Empty;
		public float speed;
		public int cancelFrame;
		public SimJsonHunterAttackHitInfo[] hitInfos = new SimJsonHunterAttackHitInfo[0];
	}
}
