/*
 * Stands in for the server on a present list request. cmdEntry passes a new SimJsonPresentList to
 * Done: res 0, empty msg, stat 0, empty list.
 */
using DRAROTEC;


/** Dummy server from SimSeqHttpRequestPresentList **/
namespace Simulation
{
    public class SimSeqDummyServerPresentList : SimSeqHttpDummyServerBase
    {
        private SimSeqHttpRequestPresentList request_;

        public SimSeqDummyServerPresentList(SimSeqHttpRequestPresentList request)
        {
            request_ = request;
        }

        protected override void cmdEntry()
        {
            SimJsonPresentList jsonResult = new SimJsonPresentList(); // JSONインスタンス生成

            Done(jsonResult); // 完了通知
        }
    }
}
