/*
 * GOLD = 0, MEDAL = 1; NUM = 2 is the member count.
 */
namespace Simulation
{
	public enum GUILD_BUY_TYPE
	{
		GOLD,
		MEDAL,
		NUM
	}
}
