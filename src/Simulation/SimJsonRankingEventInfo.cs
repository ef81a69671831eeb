using System;

namespace Simulation
{
    /// <summary>
    /// Ranking event information: the title, the period (Unix time in milliseconds), the
    /// player's rank and points, and the rank and point rewards.
    /// </summary>
    public class SimJsonRankingEventInfo
    {
        public Int32   res = default(Int32);
        public String  msg = String.Empty;
        public Int32   stat = default(Int32);
        public String  title = String.Empty;
        public Int64   startTime = default(Int64);
        public Int64   endTime = default(Int64);
        public Int32   eventRank = default(Int32);
        public Boolean inAggregate = default(Boolean);
        public Int32   eventPoint = default(Int32);
        public Int32   eventPointNextReward = default(Int32);
        public SimJsonRankingRankRewardData[] rankRewards = new SimJsonRankingRankRewardData[0];
        public SimJsonRankingPointRewardData[] pointRewards = new SimJsonRankingPointRewardData[0];
    }
}
