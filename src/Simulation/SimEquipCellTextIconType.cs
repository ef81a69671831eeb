/*
 * Ten values; None is last at 9.
 */
namespace Simulation
{
	public enum SimEquipCellTextIconType
	{
		Equip,
		Strength,
		Awakening,
		Evolve,
		Delivery,
		Gearbox,
		Orb,
		Soul,
		Book,
		None
	}
}
