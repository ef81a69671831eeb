/*
 * Two values, Top3 = 0 and Self = 1.
 */
namespace Simulation
{
	public enum RankingButtonType
	{
		Top3,
		Self
	}
}
