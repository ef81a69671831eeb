/*
 * Describes the underage purchase confirmation request and its response. The single request
 * property, uuid, raises a flag when set, so setupField_ sends it only if it was assigned.
 * Deserialize updates the shared client_wait and stores the parsed SimJsonConfirmPurchaseUnderAge
 * in __jsonResult. cmdDummyServer fills __jsonResult from SimSeqDummyServerConfirmPurchaseUnderAge
 * instead, and the three Get methods read it with null fallbacks.
 */
using DRAROTEC;

/// <summary>
///  [未成年確定]
/// </summary>
namespace Simulation
{
    /// <summary>
    ///  [未成年確定]
    /// </summary>
    public class SimSeqHttpRequestConfirmPurchaseUnderAge : SimSeqHttpRequestBase
    {
		/// <summary>
		/// 【select】取得対象属性
		/// </summary>
		private string __uuid; private bool __uuid__set;
 
        /// <summary>
        /// API応答データ
        /// </summary>
        private SimJsonConfirmPurchaseUnderAge __jsonResult;

        /// <summary>
        /// リクエスト
        /// </summary>
        private SysCommandRequest request_;

        public SimSeqHttpRequestConfirmPurchaseUnderAge() : base() {
        }

		/// <summary>
		/// 設定プロパティ
		/// </summary>
		public string uuid
		{
            get { return __uuid; }
            // Setting uuid also marks it for sending; if it is never assigned, no uuid field goes
            // out. Assigning null still raises the flag, and the ToString call in setupField_ then
            // throws NullReferenceException.
            set { __uuid = value; __uuid__set = true; }
        }
 
        /// <summary>
        /// API応答 取得プロパティ
        /// </summary>
        public SimJsonConfirmPurchaseUnderAge jsonResult
        {
            get { return __jsonResult; }
        }

        /// <summary>
        /// URL取得プロパティ
        /// </summary>
        override protected string url { get {
            return "/socialsv/iap/ConfirmPurchaseUnderAge.do";
        } }

        /// <summary>
        /// HTTPリクエスト フィールドデータ設定処理
        /// </summary>
        override protected void setupField_(SysHttpRequest httpRequest)
        {
			// 設定フィールド
			if (__uuid__set) httpRequest.AddField("uuid", __uuid.ToString());
        }

        /// <summary>
        /// JSONデータのデコード
        /// </summary>
        /// <returns>The deserialize.</returns>
        /// <param name="__jsonText">JSONテキスト</param>
        override protected object Deserialize(string __jsonText)
        {
            SysJsonData aJsonData = SysJsonData.CreateFromJsonText(__jsonText);
            {
                SysJsonData aData = aJsonData.Find("client_wait");
                // client_wait is static, so its value is shared by everything reading
                // SimSeqHttpRequestManager. When the key is absent, the previous value stays in
                // place.
                if (aData != null) { SimSeqHttpRequestManager.client_wait = aData.intValue; }
            }
            __jsonResult = SimJsonConfirmPurchaseUnderAgeSerializer.DeserializeJsonData(aJsonData);
            return __jsonResult;
        }

        /// <summary>
        /// ダミーサーバーコマンド
        /// </summary>
        override protected void cmdDummyServer()
        {
			switch (phase) {
			case 0:
                // Phase 0 starts the dummy server and waits on it, then moves to phase 1, so the
                // following call reads the result with an as-cast that gives null on a type
                // mismatch.
                WaitSequence(setupDummyServer_(new SimSeqDummyServerConfirmPurchaseUnderAge(this)));
				++phase;
				break;
			case 1:
				__jsonResult = lastRequest.result as SimJsonConfirmPurchaseUnderAge;
				Done( __jsonResult );
				break;
			}
        }

        /// <summary>
        /// レスポンスコードの取得
        /// </summary>
        /// <returns>レスポンスコード</returns>
        override protected int GetResCode()
        {
			// -1 marks that no response is held, for example before Deserialize has run or after a
			// failed as-cast in cmdDummyServer.
			if (__jsonResult == null) { return -1; }
			return __jsonResult.res;
		}

        /// <summary>
        /// エラーメッセージの取得
        /// </summary>
        /// <returns>エラーメッセージ</returns>
        override protected string GetErrorMessage()
        {
			if (__jsonResult == null) { return string.Empty; }
			return __jsonResult.msg;
		}

        /// <summary>
        /// PLAYERスタータスの取得（ただし呼び先としてログインを除く）
        /// </summary>
        /// <returns>PLAYERスタータス</returns>
        override protected int GetResStatus()
        {
			if (__jsonResult == null) { return -1; }
			return __jsonResult.stat;
		}
    }
}
