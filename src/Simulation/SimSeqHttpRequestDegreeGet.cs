/*
 * Sends a degree ID for the degree-get call and holds the parsed reply. Setting degreeId also sets
 * a flag, and setupField_ adds the field only when that flag is on. So degreeId = 0 set explicitly
 * is sent as "0", while never setting it sends no degreeId field. Deserialize and the second phase
 * of cmdDummyServer both store __jsonResult, which the three Get methods read with fallbacks.
 */
namespace Simulation {
	//! 称号取得通知
	public class SimSeqHttpRequestDegreeGet : SimSeqHttpRequestBase {
		//============================================================
		// データ
		//============================================================
		//{ ここからフィールド定義コード　DegreeGet

		/// 称号ID
		private int __degreeId;
		/// __degreeIdの値設定フラグ
		private bool __degreeId__set;
		/// レスポンスjson
		private SimJsonDegreeGet __jsonResult;

		//} ここまでフィールド定義コード　DegreeGet

		/// このリクエストのリザルトコマンド
		private DRAROTEC.SysCommandRequest request_;

		//============================================================
		// property
		//============================================================

		//{ ここからプロパティ定義コード　DegreeGet

		/// 称号ID
		public int degreeId { get { return __degreeId; } set { __degreeId = value; __degreeId__set = true; } }

		/// DegreeGetのプロパティ
		public SimJsonDegreeGet jsonResult { get { return __jsonResult; } }

		//} ここまでプロパティ定義コード　DegreeGet

		//============================================================
		// コールバック
		//============================================================

		/// URL取得
		protected override string url { get { return "/socialsv/game/home/DegreeGet.do"; } }

		/// リクエストフィールドを設定
		protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest) {
			//{ ここからリクエストフィールド定義コード　DegreeGet
			if (__degreeId__set) httpRequest.AddField("degreeId", __degreeId.ToString());

			//} ここまでリクエストフィールド定義コード　DegreeGet
		}

		/// Jsonをデシリアライズ
		protected override object Deserialize(string __jsonText) {
			DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			// client_wait is found without being picked out. If present, its intValue replaces the
			// static SimSeqHttpRequestManager.client_wait shared by all requests; otherwise that
			// value is left as it was.
			DRAROTEC.SysJsonData jsonItem = jsonData.Find("client_wait");
			if (jsonItem != null) {
				SimSeqHttpRequestManager.client_wait = jsonItem.intValue;
			}
			// The full tree goes to the serializer, and the stored result is what jsonResult and
			// the Get methods return.
			__jsonResult = SimJsonDegreeGetSerializer.DeserializeJsonData(jsonData);
			return __jsonResult;
		}

		/// ダミーサーバに問い合わせ
		protected override void cmdDummyServer() {
			// Two-step sequence: phase 0 waits on a new dummy server built with this request,
			// phase 1 takes the result. Any other phase value falls through the switch untouched.
			switch (phase) {
			case 0:
			//{ ここからダミーサーバ終了待ちコード　DegreeGet
				WaitSequence(setupDummyServer_(new SimSeqDummyServerDegreeGet(this)));
				phase++;
				break;

			//} ここまでダミーサーバ終了待ちコード　DegreeGet
			case 1:
			//{ ここからダミータスクの結果コード　DegreeGet
				__jsonResult = lastRequest.result as SimJsonDegreeGet;
				// If lastRequest.result is not a SimJsonDegreeGet, the as cast gives null and Done
				// is called with null.
				Done(__jsonResult);
				break;

			//} ここまでダミータスクの結果コード　DegreeGet
			}
		}
		/// 結果のレスポンスコードを返す
		protected override int GetResCode() {
			//{ ここからレスポンスコード取得コード　DegreeGet
			if (__jsonResult == null) {
				// -1 while no result exists, either before any reply or after a failed cast.
				return -1;
			}
			return __jsonResult.res;

			//} ここまでレスポンスコード取得コード　DegreeGet
		}

		/// 結果のエラーメッセージを返す
		protected override string GetErrorMessage() {
			//{ ここからエラーメッセージ取得コード　DegreeGet
			if (__jsonResult == null) {
				// Empty string, never null, when there is no result yet.
				return string.Empty;
			}
			return __jsonResult.msg;

			//} ここまでエラーメッセージ取得コード　DegreeGet
		}

		/// 結果のステータスコードを返す
		protected override int GetResStatus() {
			//{ ここからステータスコード取得コード　DegreeGet
			if (__jsonResult == null) {
				// Same -1 fallback as the response code.
				return -1;
			}
			return __jsonResult.stat;

			//} ここまでステータスコード取得コード　DegreeGet
		}
	}
}
