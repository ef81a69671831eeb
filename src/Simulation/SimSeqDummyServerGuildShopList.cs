/*
 * Dummy server for the guild shop list request. It keeps the request it answers and completes at
 * once with a default SimJsonGuildShopList, whose list is empty.
 */
using DRAROTEC;

namespace Simulation
{
    public class SimSeqDummyServerGuildShopList : SimSeqHttpDummyServerBase
    {
        SimSeqHttpRequestGuildShopList request_ = null;

        public SimSeqDummyServerGuildShopList(SimSeqHttpRequestGuildShopList request)
        {
            request_ = request;
        }

        protected override void cmdEntry()
        {
            SimJsonGuildShopList jsonResult = new SimJsonGuildShopList();
            Done(jsonResult);
        }
    }
}
