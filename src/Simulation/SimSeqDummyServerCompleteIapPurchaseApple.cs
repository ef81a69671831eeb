/*
 * Stands in for the server on the Apple purchase completion request. cmdEntry finishes at once
 * with a default-constructed response.
 */
using DRAROTEC;

/// <summary>
/// IapのAppleでの決済を完了させる [Cp完了]
/// </summary>
namespace Simulation
{
    public class SimSeqDummyServerCompleteIapPurchaseApple : SimSeqHttpDummyServerBase
    {
        /// <summary>
        /// リクエストオブジェクト
        /// </summary>
        private SimSeqHttpRequestCompleteIapPurchaseApple request_;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="request">リクエストオブジェクト</param>
		public SimSeqDummyServerCompleteIapPurchaseApple(SimSeqHttpRequestCompleteIapPurchaseApple request)
		{
            request_ = request;
        }
        protected override void cmdEntry()
        {
            // Holds default values only: res, stat and cp_destination are 0, msg is empty and
            // cp_result is a fresh instance.
            SimJsonCompleteIapPurchaseApple aDummyData = new SimJsonCompleteIapPurchaseApple();
            Done(aDummyData);
        }
    }
}
