/*
 * Orb_Generation = 0 to Orb_Box = 4; Num = 5.
 */
namespace Simulation
{
	public enum SimOrbCelltype
	{
		Orb_Generation,
		Orb_Equip,
		Orb_Strength,
		Orb_Delivery,
		Orb_Box,
		Num
	}
}
