/*
 * Dummy server for the home request; cmdEntry completes immediately with a freshly constructed
 * SimJsonHome holding only default values.
 */
using DRAROTEC;

namespace Simulation
{
    public class SimSeqDummyServerHome : SimSeqHttpDummyServerBase
    {
        SimSeqHttpRequestHome request_ = null;

        public SimSeqDummyServerHome(SimSeqHttpRequestHome request)
        {
            request_ = request;
        }

        protected override void cmdEntry()
        {
            SimJsonHome jsonResult = new SimJsonHome();
            Done(jsonResult);
        }
    }
}
