/*
 * Supplies the reply that the guild-setting request's cmdDummyServer waits on. cmdEntry completes
 * with a newly constructed SimJsonGuildSetting carrying only that type's initial field values.
 */
namespace Simulation
{
    public class SimSeqDummyServerGuildSetting : DRAROTEC.SimSeqHttpDummyServerBase
    {
        private SimSeqHttpRequestGuildSetting request_;

        public SimSeqDummyServerGuildSetting(SimSeqHttpRequestGuildSetting request)
        {
            this.request_ = request;
        }
        protected override void cmdEntry()
        {
            SimJsonGuildSetting result = new SimJsonGuildSetting();
            // レスポンスを作ってjsonサーバの最後にDoneしてあげる必要がある
            Done(result);
        }
    }
}
