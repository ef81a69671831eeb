/*
 * None = 3 sits among the values, not at 0; Num = 4.
 */
namespace Simulation
{
	public enum OrbCellButtonType
	{
		Generate,
		Equip,
		Remove,
		None,
		Num
	}
}
