/*
 * Two values, then None at 2 rather than 0.
 */
namespace Simulation
{
	public enum SimOrbStrengthCellTextIconType
	{
		Orb_strength_join,
		Orb_strength_nothing,
		None
	}
}
