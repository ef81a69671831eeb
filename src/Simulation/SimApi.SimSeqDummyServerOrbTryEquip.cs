/*
 * Stands in for the server on an OrbTryEquip request. Its cmdEntry hands a newly constructed
 * SimJsonOrbTryEquip, with its initializer values, to Done.
 */
using DRAROTEC;


/** Dummy server from SimSeqHttpRequestOrbTryEquip **/
namespace Simulation
{
    public class SimSeqDummyServerOrbTryEquip : SimSeqHttpDummyServerBase
    {
        private SimSeqHttpRequestOrbTryEquip request_;

        public SimSeqDummyServerOrbTryEquip(SimSeqHttpRequestOrbTryEquip request)
        {
            request_ = request;
        }

        protected override void cmdEntry()
        {
            SimJsonOrbTryEquip jsonResult = new SimJsonOrbTryEquip(); // JSONインスタンス生成

            Done(jsonResult); // 完了通知
        }
    }
}
