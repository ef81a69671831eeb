/*
 * Rank_1 = 0, so None is last at 4, not the default.
 */
namespace Simulation
{
	public enum SimGuildLodgeRankIconType
	{
		Rank_1,
		Rank_2,
		Rank_3,
		Rank_Etc,
		None
	}
}
