/*
 * Select = 0, Active = 1, Dark = 2, with no count member.
 */
namespace Simulation
{
	public enum SimEquipTabType
	{
		Select,
		Active,
		Dark
	}
}
