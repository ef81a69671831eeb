/*
 * All = 0, then Weapon through Gauntlet as 1 to 4; Num = 5.
 */
namespace Simulation
{
	public enum SimEquipGearType
	{
		All,
		Weapon,
		helmet,
		Armor,
		Gauntlet,
		Num
	}
}
