/*
 * Competition = 0, Tournament = 1; Num = 2.
 */
namespace Simulation
{
	public enum SimCompeTabType
	{
		Competition,
		Tournament,
		Num
	}
}
