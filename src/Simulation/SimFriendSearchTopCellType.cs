/*
 * Search = 0, Helper = 1; Num = 2 counts them.
 */
namespace Simulation
{
	public enum SimFriendSearchTopCellType
	{
		Search,
		Helper,
		Num
	}
}
