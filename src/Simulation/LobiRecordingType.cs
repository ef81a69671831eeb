/*
 * None = 0 is the default; Quest, Compe and Gacha follow as 1 to 3.
 */
namespace Simulation
{
	public enum LobiRecordingType
	{
		None,
		Quest,
		Compe,
		Gacha
	}
}
