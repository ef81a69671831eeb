/*
 * MASTER = 0 through NORMAL = 2; NUM = 3 counts them.
 */
namespace Simulation
{
	public enum GUILD_CLASS_TYPE
	{
		MASTER,
		SUB_MASTER,
		NORMAL,
		NUM
	}
}
