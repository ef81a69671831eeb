/*
 * Three values without a count member: Normal 0, Current 1, Lock 2.
 */
namespace Simulation
{
	public enum GuildTabButtonType
	{
		Normal,
		Current,
		Lock
	}
}
