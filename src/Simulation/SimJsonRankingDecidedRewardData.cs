using System;

namespace Simulation
{
    /// <summary>
    /// Ranking event result sent with the home reply: the rank reached (0 when there is
    /// no result to show) and the rewards given for it.
    /// </summary>
    public class SimJsonRankingDecidedRewardData
    {
        public Int32   rank = default(Int32);
        public SimJsonRewardData[] rankReward = new SimJsonRewardData[0];
    }
}
