/*
 * Stands in for the server on a password request. cmdEntry passes a new SimJsonPassword to Done,
 * so the reply carries res 0, an empty msg and stat 0.
 */
using DRAROTEC;


/** Dummy server from SimSeqHttpRequestPassword **/
namespace Simulation
{
    public class SimSeqDummyServerPassword : SimSeqHttpDummyServerBase
    {
        private SimSeqHttpRequestPassword request_;

        public SimSeqDummyServerPassword(SimSeqHttpRequestPassword request)
        {
            request_ = request;
        }

        protected override void cmdEntry()
        {
            SimJsonPassword jsonResult = new SimJsonPassword(); // JSONインスタンス生成

            Done(jsonResult); // 完了通知
        }
    }
}
