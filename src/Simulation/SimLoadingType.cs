/*
 * Tips = 0 through Background = 3; None is last at 4.
 */
namespace Simulation
{
	public enum SimLoadingType
	{
		Tips,
		Movie,
		License,
		Background,
		None
	}
}
