/*
 * Info = 0, Assets = 1, Equipment = 2; Num = 3.
 */
namespace Simulation
{
	public enum GuildHallTabType
	{
		Info,
		Assets,
		Equipment,
		Num
	}
}
