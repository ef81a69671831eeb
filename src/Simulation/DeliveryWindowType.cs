/*
 * Gear = 0 and Orb = 1; Num = 2 equals the number of real members.
 */
namespace Simulation
{
	public enum DeliveryWindowType
	{
		Gear,
		Orb,
		Num
	}
}
