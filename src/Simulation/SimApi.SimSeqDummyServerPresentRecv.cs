/*
 * Stands in for the server on a present receive request. cmdEntry passes a new SimJsonPresentRecv
 * to Done: res, stat and cp are 0, msg is empty, and list is empty.
 */
using DRAROTEC;


/** Dummy server from SimSeqHttpRequestPresentRecv **/
namespace Simulation
{
    public class SimSeqDummyServerPresentRecv : SimSeqHttpDummyServerBase
    {
        private SimSeqHttpRequestPresentRecv request_;

        public SimSeqDummyServerPresentRecv(SimSeqHttpRequestPresentRecv request)
        {
            request_ = request;
        }

        protected override void cmdEntry()
        {
            SimJsonPresentRecv jsonResult = new SimJsonPresentRecv(); // JSONインスタンス生成

            Done(jsonResult); // 完了通知
        }
    }
}
