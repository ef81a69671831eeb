/*
 * Stands in for the server on the underage purchase confirmation request. cmdEntry finishes at
 * once with a default-constructed response.
 */
using DRAROTEC;

/// <summary>
///  [未成年確定]
/// </summary>
namespace Simulation
{
    public class SimSeqDummyServerConfirmPurchaseUnderAge : SimSeqHttpDummyServerBase
    {
        /// <summary>
        /// リクエストオブジェクト
        /// </summary>
        private SimSeqHttpRequestConfirmPurchaseUnderAge request_;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="request">リクエストオブジェクト</param>
		public SimSeqDummyServerConfirmPurchaseUnderAge(SimSeqHttpRequestConfirmPurchaseUnderAge request)
		{
            request_ = request;
        }
        protected override void cmdEntry()
        {
            // Holds default values only: res and stat are 0, and msg, item_id and uniq_id are
            // empty strings.
            SimJsonConfirmPurchaseUnderAge aDummyData = new SimJsonConfirmPurchaseUnderAge();
            Done(aDummyData);
        }
    }
}
