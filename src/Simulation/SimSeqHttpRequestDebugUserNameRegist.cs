/*
 * Builds the user-name registration request. The user_name setter records that a value was given,
 * and setupField_ sends the field only when that flag is set. Deserialize parses the reply, copies
 * any client_wait into SimSeqHttpRequestManager and builds the result. cmdDummyServer uses two
 * phases to start a dummy server and then take its result. GetResCode, GetErrorMessage and
 * GetResStatus read that result and fall back to fixed values while none exists.
 */
namespace Simulation {
	//! 名前入力
	public class SimSeqHttpRequestDebugUserNameRegist : SimSeqHttpRequestBase {
		//============================================================
		// データ
		//============================================================
		//{ ここからフィールド定義コード　DebugUserNameRegist

		/// 名前
		private string __user_name;
		/// __user_nameの値設定フラグ
		private bool __user_name__set;
		/// レスポンスjson
		private SimJsonDebugUserNameRegist __jsonResult;

		//} ここまでフィールド定義コード　DebugUserNameRegist

		/// このリクエストのリザルトコマンド
		private DRAROTEC.SysCommandRequest request_;

		//============================================================
		// property
		//============================================================

		//{ ここからプロパティ定義コード　DebugUserNameRegist

		/// 名前
		public string user_name { get { return __user_name; } set { __user_name = value; __user_name__set = true; } }

		/// DebugUserNameRegistのプロパティ
		public SimJsonDebugUserNameRegist jsonResult { get { return __jsonResult; } }

		//} ここまでプロパティ定義コード　DebugUserNameRegist

		//============================================================
		// コールバック
		//============================================================

		/// URL取得
		protected override string url { get { return "/socialsv/dbg/DbgUserNameRegist.do"; } }

		/// リクエストフィールドを設定
		protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest) {
			//{ ここからリクエストフィールド定義コード　DebugUserNameRegist
			if (__user_name__set) httpRequest.AddField("user_name", __user_name.ToString());

			//} ここまでリクエストフィールド定義コード　DebugUserNameRegist
		}

		/// Jsonをデシリアライズ
		protected override object Deserialize(string __jsonText) {
			DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			// client_wait is looked up with Find. When present, its intValue overwrites a static
			// value shared by every request; when absent, the earlier value stays.
			DRAROTEC.SysJsonData jsonItem = jsonData.Find("client_wait");
			if (jsonItem != null) {
				SimSeqHttpRequestManager.client_wait = jsonItem.intValue;
			}
			// The whole parsed tree is handed on. The result is kept in __jsonResult so the Get
			// methods below can read it.
			__jsonResult = SimJsonDebugUserNameRegistSerializer.DeserializeJsonData(jsonData);
			return __jsonResult;
		}

		/// ダミーサーバに問い合わせ
		protected override void cmdDummyServer() {
			// phase 0 starts the dummy server and advances; phase 1 collects the result. There is
			// no other case, so later phase values do nothing here.
			switch (phase) {
			case 0:
			//{ ここからダミーサーバ終了待ちコード　DebugUserNameRegist
				WaitSequence(setupDummyServer_(new SimSeqDummyServerDebugUserNameRegist(this)));
				phase++;
				break;

			//} ここまでダミーサーバ終了待ちコード　DebugUserNameRegist
			case 1:
			//{ ここからダミータスクの結果コード　DebugUserNameRegist
				__jsonResult = lastRequest.result as SimJsonDebugUserNameRegist;
				// The as cast above yields null when the last result is not a
				// SimJsonDebugUserNameRegist, and Done then receives null.
				Done(__jsonResult);
				break;

			//} ここまでダミータスクの結果コード　DebugUserNameRegist
			}
		}
		/// 結果のレスポンスコードを返す
		protected override int GetResCode() {
			//{ ここからレスポンスコード取得コード　DebugUserNameRegist
			if (__jsonResult == null) {
				// -1 marks that no result has been stored yet, as before Deserialize runs or after
				// a failed cast.
				return -1;
			}
			return __jsonResult.res;

			//} ここまでレスポンスコード取得コード　DebugUserNameRegist
		}

		/// 結果のエラーメッセージを返す
		protected override string GetErrorMessage() {
			//{ ここからエラーメッセージ取得コード　DebugUserNameRegist
			if (__jsonResult == null) {
				// With no result, the message is an empty string rather than null.
				return string.Empty;
			}
			return __jsonResult.msg;

			//} ここまでエラーメッセージ取得コード　DebugUserNameRegist
		}

		/// 結果のステータスコードを返す
		protected override int GetResStatus() {
			//{ ここからステータスコード取得コード　DebugUserNameRegist
			if (__jsonResult == null) {
				// Mirrors GetResCode: -1 until a result object exists.
				return -1;
			}
			return __jsonResult.stat;

			//} ここまでステータスコード取得コード　DebugUserNameRegist
		}
	}
}
