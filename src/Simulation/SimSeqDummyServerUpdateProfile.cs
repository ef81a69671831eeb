/*
 * Simulates the profile update endpoint by finishing at once with a default SimJsonUpdateProfile,
 * whose res and stat are 0 and whose msg is empty.
 */
namespace Simulation
{
    public class SimSeqDummyServerUpdateProfile : DRAROTEC.SimSeqHttpDummyServerBase
    {
        private SimSeqHttpRequestUpdateProfile request_ = null;
        
        public SimSeqDummyServerUpdateProfile(SimSeqHttpRequestUpdateProfile request)
        {
            this.request_ = request;
        }
        
        protected override void cmdEntry()
        {
            SimJsonUpdateProfile jsonRes = new SimJsonUpdateProfile();
            Done(jsonRes);
        }
    }
}
