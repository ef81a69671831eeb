/*
 * Answers a request locally: cmdEntry calls Done straight away with a fresh
 * SimJsonOrbRecipeIsNewOff, so res and stat read 0 and msg is empty.
 */
namespace Simulation
{
    public class SimSeqDummyServerOrbRecipeIsNewOff : DRAROTEC.SimSeqHttpDummyServerBase
    {
        private SimSeqHttpRequestOrbRecipeIsNewOff request_;

        public SimSeqDummyServerOrbRecipeIsNewOff(SimSeqHttpRequestOrbRecipeIsNewOff request)
        {
            request_ = request;
        }
        
        protected override void cmdEntry()
        {
            var __result = new SimJsonOrbRecipeIsNewOff();
            
        Done(__result);
        }
    }
}
