/*
 * NONE = 0 is the default; NUM = 4 counts all members before it.
 */
namespace Simulation
{
	public enum GUILD_POLICY_TYPE
	{
		NONE,
		FREQUENTLY,
		NORMAL,
		MODESTLY,
		NUM
	}
}
