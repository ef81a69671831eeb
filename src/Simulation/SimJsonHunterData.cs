/*
 * Gathers a hunter's base stats, per-element attack and defence values, four gear slots and arrays
 * of per-action parameters, combos and options into one object.
 */
using Simulation;
namespace Simulation {
	public class SimJsonHunterData {
		public int gender;
		public int face;
		public int totalPower;
		public int hp;
		public int power;
		public int defence;
		public int hpPlus;
		public int hpPlusOrb;
		public int powerPlus;
		public int powerPlusOrb;
		public int dmgRedu;
		public int critical;
		public int criticalPlus;
		public int criticalPlusOrb;
		public int attackFire;
		public int attackWater;
		public int attackWood;
		public int attackLight;
		public int attackDark;
		public int attackFirePlus;
		public int attackWaterPlus;
		public int attackWoodPlus;
		public int attackLightPlus;
		public int attackDarkPlus;
		public int attackFirePlusOrb;
		public int attackWaterPlusOrb;
		public int attackWoodPlusOrb;
		public int attackLightPlusOrb;
		public int attackDarkPlusOrb;
		public int defenceFire;
		public int defenceWater;
		public int defenceWood;
		public int defenceLight;
		public int defenceDark;
		public int defenceFirePlus;
		public int defenceWaterPlus;
		public int defenceWoodPlus;
		public int defenceLightPlus;
		public int defenceDarkPlus;
		public int defenceFirePlusOrb;
		public int defenceWaterPlusOrb;
		public int defenceWoodPlusOrb;
		public int defenceLightPlusOrb;
		public int defenceDarkPlusOrb;
		/// <summary>
		/// Each gear slot and the option field start as fresh instances rather than null, so a
		/// newly constructed hunter has no null slot.
		/// </summary>
		public SimJsonGearData weapon = new SimJsonGearData();
		public SimJsonGearData helmet = new SimJsonGearData();
		public SimJsonGearData armor = new SimJsonGearData();
		public SimJsonGearData gauntlet = new SimJsonGearData();
		/// <summary>
		/// The three action arrays start empty rather than null. Elements of actionParams are of
		/// the type read by SimJsonHunterActionParamDataSerializer, and elements of actionOptions
		/// match SimJsonHunterActionOptionDataSerializer.
		/// </summary>
		public SimJsonHunterActionParamData[] actionParams = new SimJsonHunterActionParamData[0];
		public SimJsonHunterActionComboData[] actionCombos = new SimJsonHunterActionComboData[0];
		public SimJsonHunterActionOptionData[] actionOptions = new SimJsonHunterActionOptionData[0];
		public SimJsonHunterOptionData option = new SimJsonHunterOptionData();
	}
}
