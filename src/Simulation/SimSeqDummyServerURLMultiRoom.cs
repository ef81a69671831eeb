/*
 * Simulates the URL multiplay room lookup by finishing with a default response: res and stat are
 * 0, expired is false and room is a zero-length array.
 */
namespace Simulation
{
    public class SimSeqDummyServerURLMultiRoom : DRAROTEC.SimSeqHttpDummyServerBase
    {
        private SimSeqHttpRequestURLMultiRoom request_ = null;
        
        public SimSeqDummyServerURLMultiRoom(SimSeqHttpRequestURLMultiRoom request)
        {
            this.request_ = request;
        }
        
        protected override void cmdEntry()
        {
            SimJsonURLMultiRoom jsonRes = new SimJsonURLMultiRoom();
            Done(jsonRes);
        }
    }
}
