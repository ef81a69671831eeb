/*
 * Stands in for the server on the Google purchase completion request. cmdEntry finishes at once
 * with a default-constructed response.
 */
using DRAROTEC;

/// <summary>
/// IapのGoogleでの決済を完了させる [Cp完了]
/// </summary>
namespace Simulation
{
    public class SimSeqDummyServerCompleteIapPurchaseGoogle : SimSeqHttpDummyServerBase
    {
        /// <summary>
        /// リクエストオブジェクト
        /// </summary>
        private SimSeqHttpRequestCompleteIapPurchaseGoogle request_;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="request">リクエストオブジェクト</param>
		public SimSeqDummyServerCompleteIapPurchaseGoogle(SimSeqHttpRequestCompleteIapPurchaseGoogle request)
		{
            request_ = request;
        }
        protected override void cmdEntry()
        {
            // Holds default values only: res, stat and cp_destination are 0, msg is empty and
            // cp_result is a fresh instance.
            SimJsonCompleteIapPurchaseGoogle aDummyData = new SimJsonCompleteIapPurchaseGoogle();
            Done(aDummyData);
        }
    }
}
