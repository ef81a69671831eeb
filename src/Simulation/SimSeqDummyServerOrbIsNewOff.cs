/*
 * Answers a request locally: cmdEntry finishes at once with a default SimJsonOrbIsNewOff whose res
 * and stat are 0 and whose msg is empty.
 */
namespace Simulation
{
    public class SimSeqDummyServerOrbIsNewOff : DRAROTEC.SimSeqHttpDummyServerBase
    {
        private SimSeqHttpRequestOrbIsNewOff request_;

        public SimSeqDummyServerOrbIsNewOff(SimSeqHttpRequestOrbIsNewOff request)
        {
            request_ = request;
        }
        
        protected override void cmdEntry()
        {
            var __result = new SimJsonOrbIsNewOff();
        
        Done(__result);
        }
    }
}
