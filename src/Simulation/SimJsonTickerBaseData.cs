using System;

namespace Simulation
{
    /// <summary>
    /// Ticker base data: the texts shown in turn by the ticker with this id.
    /// </summary>
    public class SimJsonTickerBaseData
    {
        public Int32   id = default(Int32);
        public String[] tickers = new String[0];
    }
}
