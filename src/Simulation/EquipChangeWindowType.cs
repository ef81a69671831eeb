/*
 * Same layout as DeliveryWindowType: Gear 0, Orb 1, Num 2.
 */
namespace Simulation
{
	public enum EquipChangeWindowType
	{
		Gear,
		Orb,
		Num
	}
}
