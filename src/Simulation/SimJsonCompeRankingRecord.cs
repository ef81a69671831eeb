/*
 * Plain ranking entry: two text fields that start empty and three integers that start at zero.
 */
namespace Simulation
{
    /// <summary>
    /// 闘技場interop用
    /// </summary>
	public class SimJsonCompeRankingRecord
	{
		public string date = string.Empty;

		public string logo = string.Empty;

		public int rankType;

		public int rank;

		public int score;

		public SimJsonCompeRankingRecord()
		{
		}
	}
}
