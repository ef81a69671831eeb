/*
 * Nineteen values, None = 0 through Items = 18, with no count member.
 */
namespace Simulation
{
	public enum SimSortDialogType
	{
		None,
		Monster,
		Gear,
		GearWeapon,
		GearGuard,
		Orb,
		Soul,
		OrbGenerator,
		OrbGuard,
		OrbChange,
		Monpedia,
		GearQuest,
		SellGear,
		SellGearWeapon,
		SellGearGuard,
		Degree,
		Items_launch,
		Items_launch2,
		Items
	}
}
