/*
 * Supplies the reply for guild search in dummy mode. cmdEntry completes with a new
 * SimJsonGuildSearch, so the reply has res 0, stat 0, an empty msg and a zero-length guildList.
 */
namespace Simulation
{
    public class SimSeqDummyServerGuildSearch : DRAROTEC.SimSeqHttpDummyServerBase
    {
        private SimSeqHttpRequestGuildSearch request_;

        public SimSeqDummyServerGuildSearch(SimSeqHttpRequestGuildSearch request)
        {
            this.request_ = request;
        }
        protected override void cmdEntry()
        {
            SimJsonGuildSearch result = new SimJsonGuildSearch();
            // レスポンスを作ってjsonサーバの最後にDoneしてあげる必要がある
            Done(result);
        }
    }
}
