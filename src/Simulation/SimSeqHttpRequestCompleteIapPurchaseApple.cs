/*
 * Describes the Apple in-app purchase completion request and its response. Callers assign any of
 * seven request properties; each setter also raises a matching flag, and setupField_ sends only
 * flagged fields to the fixed url. Deserialize handles the response text: it updates the shared
 * SimSeqHttpRequestManager.client_wait and stores the parsed SimJsonCompleteIapPurchaseApple in
 * __jsonResult. cmdDummyServer instead fills __jsonResult from
 * SimSeqDummyServerCompleteIapPurchaseApple. GetResCode, GetErrorMessage and GetResStatus all read
 * __jsonResult, with fallbacks while it is null.
 */
using DRAROTEC;

/// <summary>
/// IapのAppleでの決済を完了させる [Cp完了]
/// </summary>
namespace Simulation
{
    /// <summary>
    /// IapのAppleでの決済を完了させる [Cp完了]
    /// </summary>
    public class SimSeqHttpRequestCompleteIapPurchaseApple : SimSeqHttpRequestBase
    {
		/// <summary>
		/// 【select】取得対象属性
		/// </summary>
		private int __lang; private bool __lang__set;
 
		/// <summary>
		/// 【select】取得対象属性
		/// </summary>
		private int __platform; private bool __platform__set;
 
		/// <summary>
		/// 【select】取得対象属性
		/// </summary>
		private int __store; private bool __store__set;
 
		/// <summary>
		/// 【select】取得対象属性
		/// </summary>
		private string __bundle_id; private bool __bundle_id__set;
 
		/// <summary>
		/// 【select】取得対象属性
		/// </summary>
		private string __transaction_id; private bool __transaction_id__set;
 
		/// <summary>
		/// 【select】取得対象属性
		/// </summary>
		private string __receipt_data; private bool __receipt_data__set;
 
		/// <summary>
		/// 【select】取得対象属性
		/// </summary>
		private int __presentbox; private bool __presentbox__set;
 
        /// <summary>
        /// API応答データ
        /// </summary>
        private SimJsonCompleteIapPurchaseApple __jsonResult;

        /// <summary>
        /// リクエスト
        /// </summary>
        private SysCommandRequest request_;

        public SimSeqHttpRequestCompleteIapPurchaseApple() : base() {
        }

		/// <summary>
		/// 設定プロパティ
		/// </summary>
		public int lang
		{
            get { return __lang; }
            // Setting the value also marks it for sending. Assigning 0 sends lang=0, while never
            // assigning it leaves lang out of the request entirely. Nothing in this class clears
            // the flag again.
            set { __lang = value; __lang__set = true; }
        }
 
		/// <summary>
		/// 設定プロパティ
		/// </summary>
		public int platform
		{
            get { return __platform; }
            set { __platform = value; __platform__set = true; }
        }
 
		/// <summary>
		/// 設定プロパティ
		/// </summary>
		public int store
		{
            get { return __store; }
            set { __store = value; __store__set = true; }
        }
 
		/// <summary>
		/// 設定プロパティ
		/// </summary>
		public string bundle_id
		{
            get { return __bundle_id; }
            // Assigning null still raises the flag. setupField_ then calls ToString on the null
            // string, which throws NullReferenceException.
            set { __bundle_id = value; __bundle_id__set = true; }
        }
 
		/// <summary>
		/// 設定プロパティ
		/// </summary>
		public string transaction_id
		{
            get { return __transaction_id; }
            set { __transaction_id = value; __transaction_id__set = true; }
        }
 
		/// <summary>
		/// 設定プロパティ
		/// </summary>
		public string receipt_data
		{
            get { return __receipt_data; }
            set { __receipt_data = value; __receipt_data__set = true; }
        }
 
		/// <summary>
		/// 設定プロパティ
		/// </summary>
		public int presentbox
		{
            get { return __presentbox; }
            set { __presentbox = value; __presentbox__set = true; }
        }
 
        /// <summary>
        /// API応答 取得プロパティ
        /// </summary>
        public SimJsonCompleteIapPurchaseApple jsonResult
        {
            get { return __jsonResult; }
        }

        /// <summary>
        /// URL取得プロパティ
        /// </summary>
        override protected string url { get {
            return "/socialsv/iap/apple/CompleteIapPurchaseApple.do";
        } }

        /// <summary>
        /// HTTPリクエスト フィールドデータ設定処理
        /// </summary>
        override protected void setupField_(SysHttpRequest httpRequest)
        {
			// 設定フィールド
			if (__lang__set) httpRequest.AddField("lang", __lang.ToString());
			// 設定フィールド
			if (__platform__set) httpRequest.AddField("platform", __platform.ToString());
			// 設定フィールド
			if (__store__set) httpRequest.AddField("store", __store.ToString());
			// 設定フィールド
			if (__bundle_id__set) httpRequest.AddField("bundle_id", __bundle_id.ToString());
			// 設定フィールド
			if (__transaction_id__set) httpRequest.AddField("transaction_id", __transaction_id.ToString());
			// 設定フィールド
			if (__receipt_data__set) httpRequest.AddField("receipt_data", __receipt_data.ToString());
			// 設定フィールド
			if (__presentbox__set) httpRequest.AddField("presentbox", __presentbox.ToString());
        }

        /// <summary>
        /// JSONデータのデコード
        /// </summary>
        /// <returns>The deserialize.</returns>
        /// <param name="__jsonText">JSONテキスト</param>
        override protected object Deserialize(string __jsonText)
        {
            // The text is parsed once here, and the same SysJsonData object serves both the
            // client_wait lookup and the full decode.
            SysJsonData aJsonData = SysJsonData.CreateFromJsonText(__jsonText);
            {
                SysJsonData aData = aJsonData.Find("client_wait");
                // client_wait is static, so its value is shared by everything reading
                // SimSeqHttpRequestManager. When the key is absent, the previous value is kept. It
                // is read before DeserializeJsonData runs on the same object.
                if (aData != null) { SimSeqHttpRequestManager.client_wait = aData.intValue; }
            }
            // The result is stored as well as returned, so the jsonResult property and the three
            // Get methods below can reach it later.
            __jsonResult = SimJsonCompleteIapPurchaseAppleSerializer.DeserializeJsonData(aJsonData);
            return __jsonResult;
        }

        /// <summary>
        /// ダミーサーバーコマンド
        /// </summary>
        override protected void cmdDummyServer()
        {
			switch (phase) {
			case 0:
                // Phase 0 starts the dummy server with this request, waits on it and advances to
                // phase 1, so the following cmdDummyServer call reads the result.
                WaitSequence(setupDummyServer_(new SimSeqDummyServerCompleteIapPurchaseApple(this)));
				++phase;
				break;
			case 1:
				// The as-cast yields null when the result is missing or of another type.
				// GetResCode and GetResStatus then return -1 and GetErrorMessage returns an empty
				// string.
				__jsonResult = lastRequest.result as SimJsonCompleteIapPurchaseApple;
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
			// failed as-cast. Otherwise the code comes straight from res.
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
