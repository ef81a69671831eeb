/*
 * Six values, Hunter_Tutorial = 0 to Bow_Tutorial = 5; Num = 6.
 */
namespace Simulation
{
	public enum SimOptionWeaponTutorialCellType
	{
		Hunter_Tutorial,
		Sword_Tutorial,
		Dagger_Tutorial,
		Hammer_Tutorial,
		Lance_Tutorial,
		Bow_Tutorial,
		Num
	}
}
