/*
 * Answers a request locally: cmdEntry calls Done at once with a new SimJsonOrbSell whose numeric
 * fields are all 0 and whose msg is empty.
 */
namespace Simulation
{
    public class SimSeqDummyServerOrbSell : DRAROTEC.SimSeqHttpDummyServerBase
    {
        private SimSeqHttpRequestOrbSell request_;

        public SimSeqDummyServerOrbSell(SimSeqHttpRequestOrbSell request)
        {
            request_ = request;
        }
        
        protected override void cmdEntry()
        {
            var __result = new SimJsonOrbSell();
        
        Done(__result);
        }
    }
}
