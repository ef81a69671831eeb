using System;

namespace Simulation
{
    /// <summary>
    /// Reply to the start of a Google purchase: need_parental_confirm is not 0 when the
    /// purchase needs a parent's consent; item_id and uniq_id identify the purchase.
    /// </summary>
    public class SimJsonStartIapPurchaseGoogle
    {
        public Int32   res = default(Int32);
        public String  msg = String.Empty;
        public Int32   stat = default(Int32);
        public Int32   need_parental_confirm = default(Int32);
        public String  item_id = String.Empty;
        public String  uniq_id = String.Empty;
    }
}
