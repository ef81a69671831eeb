using System;

namespace Simulation
{
    /// <summary>
    /// Reply to selling a soul: only the common status fields.
    /// </summary>
    public class SimJsonSoulSell
    {
        public Int32   res = default(Int32);
        public String  msg = String.Empty;
        public Int32   stat = default(Int32);
    }
}
