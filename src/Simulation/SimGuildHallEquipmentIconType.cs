/*
 * None = 0, A to E as 1 to 5; Num = 6.
 */
namespace Simulation
{
	public enum SimGuildHallEquipmentIconType
	{
		None,
		A,
		B,
		C,
		D,
		E,
		Num
	}
}
