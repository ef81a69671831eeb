/*
 * Supplies the reply for the guild-remove request in dummy mode. cmdEntry completes with a new
 * SimJsonGuildRemove, so the reply always has res 0, stat 0 and an empty msg.
 */
namespace Simulation
{
    public class SimSeqDummyServerGuildRemove : DRAROTEC.SimSeqHttpDummyServerBase
    {
        private SimSeqHttpRequestGuildRemove request_;

        public SimSeqDummyServerGuildRemove(SimSeqHttpRequestGuildRemove request)
        {
            this.request_ = request;
        }
        protected override void cmdEntry()
        {
            SimJsonGuildRemove result = new SimJsonGuildRemove();
            // レスポンスを作ってjsonサーバの最後にDoneしてあげる必要がある
            Done(result);
        }
    }
}
