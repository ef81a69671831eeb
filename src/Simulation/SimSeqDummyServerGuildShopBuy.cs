/*
 * Supplies the reply for the guild shop purchase in dummy mode. cmdEntry completes with a new
 * SimJsonGuildShopBuy, so every int is 0 and msg and effect_msg are empty.
 */
namespace Simulation
{
    public class SimSeqDummyServerGuildShopBuy : DRAROTEC.SimSeqHttpDummyServerBase
    {
        private SimSeqHttpRequestGuildShopBuy request_;

        public SimSeqDummyServerGuildShopBuy(SimSeqHttpRequestGuildShopBuy request)
        {
            this.request_ = request;
        }
        protected override void cmdEntry()
        {
            SimJsonGuildShopBuy result = new SimJsonGuildShopBuy();
            // レスポンスを作ってjsonサーバの最後にDoneしてあげる必要がある
            Done(result);
        }
    }
}
