using System;

namespace Simulation
{
    /// <summary>
    /// Battle parameter of a ranking quest played in a multiplayer room, and the cp.
    /// </summary>
    public class SimJsonRankingMultiBattleParameter
    {
        public Int32   res = default(Int32);
        public String  msg = String.Empty;
        public Int32   stat = default(Int32);
        public SimJsonBattleParameterData  battleParameter = new SimJsonBattleParameterData();
        public Int32   cp = default(Int32);
    }
}
