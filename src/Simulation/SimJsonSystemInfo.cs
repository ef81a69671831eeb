using System;

namespace Simulation
{
    /// <summary>
    /// System information of the home reply: the server time, and the settings of the
    /// multiplayer negotiator (sp_frequency and sp_threshold in milliseconds).
    /// </summary>
    public class SimJsonSystemInfo
    {
        public Int64   realTime = default(Int64);
        public Boolean sp_delegation = default(Boolean);
        public Int32   sp_frequency = default(Int32);
        public Int32   sp_threshold = default(Int32);
        public Int32   sp_range = default(Int32);
    }
}
