/*
 * Five values 0 to 4; None is last at 5.
 */
namespace Simulation
{
	public enum SimOrbCellTextIconType
	{
		Orb_generate,
		Orb_wear,
		Orb_strength,
		Orb_delivery,
		Orbbox,
		None
	}
}
