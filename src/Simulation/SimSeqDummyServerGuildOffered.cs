/*
 * Supplies the reply that the guild-offered request's cmdDummyServer waits on. cmdEntry completes
 * with a freshly constructed SimJsonGuildOffered holding only that type's initial values.
 */
namespace Simulation
{
    public class SimSeqDummyServerGuildOffered : DRAROTEC.SimSeqHttpDummyServerBase
    {
        private SimSeqHttpRequestGuildOffered request_;

        public SimSeqDummyServerGuildOffered(SimSeqHttpRequestGuildOffered request)
        {
            this.request_ = request;
        }
        protected override void cmdEntry()
        {
            SimJsonGuildOffered result = new SimJsonGuildOffered();
            // レスポンスを作ってjsonサーバの最後にDoneしてあげる必要がある
            Done(result);
        }
    }
}
