/*
 * SuguFure = 0 to Search = 3; Num = 4.
 */
namespace Simulation
{
	public enum SimFriendTopCellType
	{
		SuguFure,
		FriendList,
		Offered,
		Search,
		Num
	}
}
