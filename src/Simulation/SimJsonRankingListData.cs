using System;

namespace Simulation
{
    /// <summary>
    /// A part of the ranking: headRank is the rank of the first player of rankingList.
    /// </summary>
    public class SimJsonRankingListData
    {
        public Int32   headRank = default(Int32);
        public SimJsonRankingData[] rankingList = new SimJsonRankingData[0];
    }
}
