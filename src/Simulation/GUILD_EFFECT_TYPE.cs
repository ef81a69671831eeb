/*
 * Four values, ATK = 0 to HP = 3; NUM = 4 counts them.
 */
namespace Simulation
{
	public enum GUILD_EFFECT_TYPE
	{
		ATK,
		EXP,
		CRT,
		HP,
		NUM
	}
}
