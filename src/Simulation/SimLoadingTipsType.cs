/*
 * Tips = 0 and License = 1.
 */
namespace Simulation
{
	public enum SimLoadingTipsType
	{
		Tips,
		License
	}
}
