/*
 * Cell_Gear = 0, Cell_Orb = 1; Num = 2.
 */
namespace Simulation
{
	public enum SimOrbStrCellType
	{
		Cell_Gear,
		Cell_Orb,
		Num
	}
}
