/*
 * Answers the badge info call locally: cmdEntry completes at once with a new SimJsonBadgeInfo
 * whose res and stat are 0, whose msg is empty and whose badgeData is empty.
 */
using Simulation;

namespace Simulation
{
    public class SimSeqDummyServerBadgeInfo : DRAROTEC.SimSeqHttpDummyServerBase
    {
        private SimSeqHttpRequestBadgeInfo request_;
        
        public SimSeqDummyServerBadgeInfo(SimSeqHttpRequestBadgeInfo request)
        {
            request_ = request;
        }
        
        protected override void cmdEntry()
        {
            SimJsonBadgeInfo result = new SimJsonBadgeInfo();
            Done(result);
        }
    }
}
