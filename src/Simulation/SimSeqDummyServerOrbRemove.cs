/*
 * Answers a request locally: cmdEntry calls Done at once with a new SimJsonOrbRemove holding res
 * 0, stat 0 and an empty msg.
 */
namespace Simulation
{
    public class SimSeqDummyServerOrbRemove : DRAROTEC.SimSeqHttpDummyServerBase
    {
        private SimSeqHttpRequestOrbRemove request_;

        public SimSeqDummyServerOrbRemove(SimSeqHttpRequestOrbRemove request)
        {
            request_ = request;
        }
        
        protected override void cmdEntry()
        {
            var __result = new SimJsonOrbRemove();
        
        Done(__result);
        }
    }
}
