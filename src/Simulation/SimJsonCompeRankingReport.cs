/*
 * Holds a rank type and a rank, both zero by default.
 */
namespace Simulation
{
    /// <summary>
    /// 闘技場interop用
    /// </summary>
	public class SimJsonCompeRankingReport
	{
        public int rankType;

        public int rank;

		public SimJsonCompeRankingReport()
		{
		}
	}
}
