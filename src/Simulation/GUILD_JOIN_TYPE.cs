/*
 * FREE = 0 and ACCEPT = 1; NUM = 2 counts them.
 */
namespace Simulation
{
	public enum GUILD_JOIN_TYPE
	{
		FREE,
		ACCEPT,
		NUM
	}
}
