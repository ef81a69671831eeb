/*
 * Five values, Hunter = 0 to Gauntlet = 4.
 */
namespace Simulation
{
	public enum SimDetailHunterPosition
	{
		Hunter,
		Weapon,
		Helmet,
		Armor,
		Gauntlet
	}
}
