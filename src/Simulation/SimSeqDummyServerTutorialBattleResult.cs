/*
 * Simulates the tutorial battle result endpoint by completing on entry with a newly constructed
 * SimJsonTutorialBattleResult, leaving every field at its default.
 */
namespace Simulation
{
    public class SimSeqDummyServerTutorialBattleResult : DRAROTEC.SimSeqHttpDummyServerBase
    {
        private SimSeqHttpRequestTutorialBattleResult request_ = null;
        
        public SimSeqDummyServerTutorialBattleResult(SimSeqHttpRequestTutorialBattleResult request)
        {
            this.request_ = request;
        }
        
        protected override void cmdEntry()
        {
            SimJsonTutorialBattleResult jsonRes = new SimJsonTutorialBattleResult();
            Done(jsonRes);
        }
    }
}
