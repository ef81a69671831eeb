/*
 * Sends a degree ID for the degree re-read call and keeps the parsed reply. The degreeId setter
 * flags the value as given, so setupField_ only adds "degreeId" after an assignment, even an
 * assignment of 0. Replies arrive either through Deserialize or through the dummy-server phases,
 * and both paths store __jsonResult for the Get methods.
 */
namespace Simulation {
	//! 称号取得通知読直し
	public class SimSeqHttpRequestDegreeRead : SimSeqHttpRequestBase {
		//============================================================
		// データ
		//============================================================
		//{ ここからフィールド定義コード　DegreeRead

		/// 称号ID
		private int __degreeId;
		/// __degreeIdの値設定フラグ
		private bool __degreeId__set;
		/// レスポンスjson
		private SimJsonDegreeRead __jsonResult;

		//} ここまでフィールド定義コード　DegreeRead

		/// このリクエストのリザルトコマンド
		private DRAROTEC.SysCommandRequest request_;

		//============================================================
		// property
		//============================================================

		//{ ここからプロパティ定義コード　DegreeRead

		/// 称号ID
		public int degreeId { get { return __degreeId; } set { __degreeId = value; __degreeId__set = true; } }

		/// DegreeReadのプロパティ
		public SimJsonDegreeRead jsonResult { get { return __jsonResult; } }

		//} ここまでプロパティ定義コード　DegreeRead

		//============================================================
		// コールバック
		//============================================================

		/// URL取得
		protected override string url { get { return "/socialsv/game/option/DegreeRead.do"; } }

		/// リクエストフィールドを設定
		protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest) {
			//{ ここからリクエストフィールド定義コード　DegreeRead
			if (__degreeId__set) httpRequest.AddField("degreeId", __degreeId.ToString());

			//} ここまでリクエストフィールド定義コード　DegreeRead
		}

		/// Jsonをデシリアライズ
		protected override object Deserialize(string __jsonText) {
			DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			// Looked up with Find, not Pickout. A present client_wait overwrites the static
			// SimSeqHttpRequestManager.client_wait used across requests, and an absent one keeps
			// the previous value.
			DRAROTEC.SysJsonData jsonItem = jsonData.Find("client_wait");
			if (jsonItem != null) {
				SimSeqHttpRequestManager.client_wait = jsonItem.intValue;
			}
			// The result is cached in __jsonResult so jsonResult and the Get methods can read it
			// after this returns.
			__jsonResult = SimJsonDegreeReadSerializer.DeserializeJsonData(jsonData);
			return __jsonResult;
		}

		/// ダミーサーバに問い合わせ
		protected override void cmdDummyServer() {
			// phase 0 starts and waits on the dummy server, then advances so the next call runs
			// phase 1. There is no case beyond 1.
			switch (phase) {
			case 0:
			//{ ここからダミーサーバ終了待ちコード　DegreeRead
				WaitSequence(setupDummyServer_(new SimSeqDummyServerDegreeRead(this)));
				phase++;
				break;

			//} ここまでダミーサーバ終了待ちコード　DegreeRead
			case 1:
			//{ ここからダミータスクの結果コード　DegreeRead
				__jsonResult = lastRequest.result as SimJsonDegreeRead;
				// A result of another type turns into null through the as cast, and that null is
				// what Done receives.
				Done(__jsonResult);
				break;

			//} ここまでダミータスクの結果コード　DegreeRead
			}
		}
		/// 結果のレスポンスコードを返す
		protected override int GetResCode() {
			//{ ここからレスポンスコード取得コード　DegreeRead
			if (__jsonResult == null) {
				// -1 signals that no result is stored, as before a reply or after a failed cast.
				return -1;
			}
			return __jsonResult.res;

			//} ここまでレスポンスコード取得コード　DegreeRead
		}

		/// 結果のエラーメッセージを返す
		protected override string GetErrorMessage() {
			//{ ここからエラーメッセージ取得コード　DegreeRead
			if (__jsonResult == null) {
				// An empty string is returned instead of null while there is no result.
				return string.Empty;
			}
			return __jsonResult.msg;

			//} ここまでエラーメッセージ取得コード　DegreeRead
		}

		/// 結果のステータスコードを返す
		protected override int GetResStatus() {
			//{ ここからステータスコード取得コード　DegreeRead
			if (__jsonResult == null) {
				// Returns -1 under the same condition as GetResCode.
				return -1;
			}
			return __jsonResult.stat;

			//} ここまでステータスコード取得コード　DegreeRead
		}
	}
}
