/*
 * Holds two record arrays, battle history and ranking history, both empty rather than null by
 * default.
 */
namespace Simulation
{
	public class SimJsonCompeBattleHistory
	{
		public SimJsonCompeBattleRecord[] battleHistory = new SimJsonCompeBattleRecord[0];
		public SimJsonCompeRankingRecord[] rankingHistory = new SimJsonCompeRankingRecord[0];

		public SimJsonCompeBattleHistory ()
		{}
	}
}
