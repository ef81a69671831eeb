/*
 * All, Event and Normal are 0 to 2; WorldBegin jumps to 100.
 */
namespace Simulation
{
	public enum SimGachaQuestLineup
	{
		All,
		Event,
		Normal,
		WorldBegin = 100
	}
}
