/*
 * None = 0 is the default; GearSet is last at 7.
 */
namespace Simulation
{
	public enum SimItemType
	{
		None,
		Item,
		Gear,
		Monster,
		Orb,
		Soul,
		Recipe,
		GearSet
	}
}
