/*
 * Request = 0 to Cancel = 3; Num = 4.
 */
namespace Simulation
{
	public enum SimFriendOfferedButton
	{
		Request,
		Confirm,
		Pending,
		Cancel,
		Num
	}
}
