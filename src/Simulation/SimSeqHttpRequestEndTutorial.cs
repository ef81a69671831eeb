/*
 * Sends a tutorial ID for the tutorial-end call and holds the reply, including the next tutorial
 * ID. Assigning tutorialId flags it, and setupField_ adds "tutorialId" only if flagged. So
 * tutorialId = 5 sends "5", and leaving it unassigned sends no field at all. Deserialize or the
 * dummy-server phases fill __jsonResult, which the Get methods read with fallbacks.
 */
namespace Simulation {
	//! チュートリアル終了
	public class SimSeqHttpRequestEndTutorial : SimSeqHttpRequestBase {
		//============================================================
		// データ
		//============================================================
		//{ ここからフィールド定義コード　EndTutorial

		/// チュートリアルID
		private int __tutorialId;
		/// __tutorialIdの値設定フラグ
		private bool __tutorialId__set;
		/// レスポンスjson
		private SimJsonEndTutorial __jsonResult;

		//} ここまでフィールド定義コード　EndTutorial

		/// このリクエストのリザルトコマンド
		private DRAROTEC.SysCommandRequest request_;

		//============================================================
		// property
		//============================================================

		//{ ここからプロパティ定義コード　EndTutorial

		/// チュートリアルID
		public int tutorialId { get { return __tutorialId; } set { __tutorialId = value; __tutorialId__set = true; } }

		/// EndTutorialのプロパティ
		public SimJsonEndTutorial jsonResult { get { return __jsonResult; } }

		//} ここまでプロパティ定義コード　EndTutorial

		//============================================================
		// コールバック
		//============================================================

		/// URL取得
		protected override string url { get { return "/socialsv/game/tutorial/EndTutorial.do"; } }

		/// リクエストフィールドを設定
		protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest) {
			//{ ここからリクエストフィールド定義コード　EndTutorial
			if (__tutorialId__set) httpRequest.AddField("tutorialId", __tutorialId.ToString());

			//} ここまでリクエストフィールド定義コード　EndTutorial
		}

		/// Jsonをデシリアライズ
		protected override object Deserialize(string __jsonText) {
			DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			// Find leaves client_wait inside the tree. When it exists, its intValue replaces the
			// static SimSeqHttpRequestManager.client_wait that every request shares.
			DRAROTEC.SysJsonData jsonItem = jsonData.Find("client_wait");
			if (jsonItem != null) {
				SimSeqHttpRequestManager.client_wait = jsonItem.intValue;
			}
			// The entire tree, client_wait included, is passed to the serializer, and the result
			// is kept for jsonResult and the Get methods.
			__jsonResult = SimJsonEndTutorialSerializer.DeserializeJsonData(jsonData);
			return __jsonResult;
		}

		/// ダミーサーバに問い合わせ
		protected override void cmdDummyServer() {
			// Phase 0 launches the dummy server for this request and moves on; phase 1 takes the
			// outcome. Higher phase values hit no case.
			switch (phase) {
			case 0:
			//{ ここからダミーサーバ終了待ちコード　EndTutorial
				WaitSequence(setupDummyServer_(new SimSeqDummyServerEndTutorial(this)));
				phase++;
				break;

			//} ここまでダミーサーバ終了待ちコード　EndTutorial
			case 1:
			//{ ここからダミータスクの結果コード　EndTutorial
				__jsonResult = lastRequest.result as SimJsonEndTutorial;
				// A non-SimJsonEndTutorial result becomes null through the as cast, and Done then
				// gets null.
				Done(__jsonResult);
				break;

			//} ここまでダミータスクの結果コード　EndTutorial
			}
		}
		/// 結果のレスポンスコードを返す
		protected override int GetResCode() {
			//{ ここからレスポンスコード取得コード　EndTutorial
			if (__jsonResult == null) {
				// -1 means there is no result yet, for example before a reply or after the cast
				// failed.
				return -1;
			}
			return __jsonResult.res;

			//} ここまでレスポンスコード取得コード　EndTutorial
		}

		/// 結果のエラーメッセージを返す
		protected override string GetErrorMessage() {
			//{ ここからエラーメッセージ取得コード　EndTutorial
			if (__jsonResult == null) {
				// No result gives an empty message, not null.
				return string.Empty;
			}
			return __jsonResult.msg;

			//} ここまでエラーメッセージ取得コード　EndTutorial
		}

		/// 結果のステータスコードを返す
		protected override int GetResStatus() {
			//{ ここからステータスコード取得コード　EndTutorial
			if (__jsonResult == null) {
				// Same -1 fallback as the response code when no result is stored.
				return -1;
			}
			return __jsonResult.stat;

			//} ここまでステータスコード取得コード　EndTutorial
		}
	}
}
