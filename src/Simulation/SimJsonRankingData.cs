using System;

namespace Simulation
{
    /// <summary>
    /// One player in a ranking list.
    /// </summary>
    public class SimJsonRankingData
    {
        public Int32   userId = default(Int32);
        public Int32   level = default(Int32);
        public String  name = String.Empty;
        public Int32   eventPoint = default(Int32);
    }
}
