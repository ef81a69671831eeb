/*
 * Normal 0, Daily 1, Event 2, Weekly 3; Num = 4 counts them.
 */
namespace Simulation
{
	public enum MissionType
	{
		Normal,
		Daily,
		Event,
		Weekly,
		Num
	}
}
