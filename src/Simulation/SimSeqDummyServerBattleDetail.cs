/*
 * Answers the battle detail call locally: cmdEntry completes at once with a new
 * SimJsonBattleDetail, so res and stat read 0 and msg is empty.
 */
using Simulation;

namespace Simulation
{
    public class SimSeqDummyServerBattleDetail : DRAROTEC.SimSeqHttpDummyServerBase
    {
        private SimSeqHttpRequestBattleDetail request_;
        
        public SimSeqDummyServerBattleDetail(SimSeqHttpRequestBattleDetail request)
        {
            request_ = request;
        }
        
        protected override void cmdEntry()
        {
            SimJsonBattleDetail result = new SimJsonBattleDetail();
            Done(result);
        }
    }
}
