/*
 * Simulates the URL multiplay battle start endpoint. cmdEntry finishes at once with a new
 * SimJsonURLMultiBattleStart, so res and stat are 0, expired is false and questData is an empty
 * instance.
 */
namespace Simulation
{
    public class SimSeqDummyServerURLMultiBattleStart : DRAROTEC.SimSeqHttpDummyServerBase
    {
        private SimSeqHttpRequestURLMultiBattleStart request_ = null;
        
        public SimSeqDummyServerURLMultiBattleStart(SimSeqHttpRequestURLMultiBattleStart request)
        {
            this.request_ = request;
        }
        
        protected override void cmdEntry()
        {
            SimJsonURLMultiBattleStart jsonRes = new SimJsonURLMultiBattleStart();
            Done(jsonRes);
        }
    }
}
