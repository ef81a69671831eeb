/*
 * Decide = 0, Cancel = 1; Num = 2.
 */
namespace Simulation
{
	public enum SimFriendOfferedListType
	{
		Decide,
		Cancel,
		Num
	}
}
