/*
 * Starts at Stamina = 1, so the default value 0 has no name.
 */
namespace Simulation
{
	public enum SimConsumeType
	{
		Stamina = 1,
		Competition
	}
}
