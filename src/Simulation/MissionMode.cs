/*
 * FullOpen = 0, DailyOff = 1, NormalOff = 2; Num = 3.
 */
namespace Simulation
{
	public enum MissionMode
	{
		FullOpen,
		DailyOff,
		NormalOff,
		Num
	}
}
