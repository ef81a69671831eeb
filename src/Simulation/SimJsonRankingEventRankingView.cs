using System;

namespace Simulation
{
    /// <summary>
    /// Ranking event ranking: the top of the ranking, the players around the player,
    /// and the players at the reward borders.
    /// </summary>
    public class SimJsonRankingEventRankingView
    {
        public Int32   res = default(Int32);
        public String  msg = String.Empty;
        public Int32   stat = default(Int32);
        public SimJsonRankingListData  topRanking = new SimJsonRankingListData();
        public SimJsonRankingListData  nearRanking = new SimJsonRankingListData();
        public SimJsonRankingListData  borderRanking = new SimJsonRankingListData();
    }
}
