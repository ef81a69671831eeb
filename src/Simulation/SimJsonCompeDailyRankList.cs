/*
 * Result of the daily ranking call: status fields, point, friend and total rank values, and two
 * player lists that default to empty arrays.
 */
using DRAROTEC;

namespace Simulation
{
	public class SimJsonCompeDailyRankList
	{
		public int res;
		public int stat;
		public string msg = string.Empty;
		public int point;
		public int friendRank;
		public int friendNum;
		public SimJsonCompeRankPlayerData[] friendRankList = new SimJsonCompeRankPlayerData[0];
		public int totalRank;
		public SimJsonCompeRankPlayerData[] totalRankList = new SimJsonCompeRankPlayerData[0];

		public SimJsonCompeDailyRankList ()
		{}
	}
}
