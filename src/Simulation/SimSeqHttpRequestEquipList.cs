/*
 * Fetches the equipment list for the tutorial. It sends no fields of its own and keeps the parsed
 * reply, which carries the equipSet array. The reply comes from Deserialize or the dummy-server
 * phases and is read back through jsonResult and the three Get methods.
 */
namespace Simulation {
	//! PlayerInfo情報取得
	public class SimSeqHttpRequestEquipList : SimSeqHttpRequestBase {
		//============================================================
		// データ
		//============================================================
		//{ ここからフィールド定義コード　EquipList

		/// レスポンスjson
		private SimJsonEquipList __jsonResult;

		//} ここまでフィールド定義コード　EquipList

		/// このリクエストのリザルトコマンド
		private DRAROTEC.SysCommandRequest request_;

		//============================================================
		// property
		//============================================================

		//{ ここからプロパティ定義コード　EquipList

		/// EquipListのプロパティ
		public SimJsonEquipList jsonResult { get { return __jsonResult; } }

		//} ここまでプロパティ定義コード　EquipList

		//============================================================
		// コールバック
		//============================================================

		/// URL取得
		protected override string url { get { return "/socialsv/game/tutorial/EquipList.do"; } }

		/// リクエストフィールドを設定
		protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest) {
		}

		/// Jsonをデシリアライズ
		protected override object Deserialize(string __jsonText) {
			DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			// An optional client_wait in the reply overwrites the static
			// SimSeqHttpRequestManager.client_wait shared by all requests. Without it, the
			// previous value is kept.
			DRAROTEC.SysJsonData jsonItem = jsonData.Find("client_wait");
			if (jsonItem != null) {
				SimSeqHttpRequestManager.client_wait = jsonItem.intValue;
			}
			// The stored result is what jsonResult and the Get methods return afterwards.
			__jsonResult = SimJsonEquipListSerializer.DeserializeJsonData(jsonData);
			return __jsonResult;
		}

		/// ダミーサーバに問い合わせ
		protected override void cmdDummyServer() {
			// Phase 0 starts the dummy server and waits; phase 1 takes the result. No other phase
			// values are handled.
			switch (phase) {
			case 0:
			//{ ここからダミーサーバ終了待ちコード　EquipList
				WaitSequence(setupDummyServer_(new SimSeqDummyServerEquipList(this)));
				phase++;
				break;

			//} ここまでダミーサーバ終了待ちコード　EquipList
			case 1:
			//{ ここからダミータスクの結果コード　EquipList
				__jsonResult = lastRequest.result as SimJsonEquipList;
				// The as cast above gives null for a result of any other type, and Done is then
				// passed null.
				Done(__jsonResult);
				break;

			//} ここまでダミータスクの結果コード　EquipList
			}
		}
		/// 結果のレスポンスコードを返す
		protected override int GetResCode() {
			//{ ここからレスポンスコード取得コード　EquipList
			if (__jsonResult == null) {
				// -1 while no result is stored.
				return -1;
			}
			return __jsonResult.res;

			//} ここまでレスポンスコード取得コード　EquipList
		}

		/// 結果のエラーメッセージを返す
		protected override string GetErrorMessage() {
			//{ ここからエラーメッセージ取得コード　EquipList
			if (__jsonResult == null) {
				// Empty string, never null, until a result exists.
				return string.Empty;
			}
			return __jsonResult.msg;

			//} ここまでエラーメッセージ取得コード　EquipList
		}

		/// 結果のステータスコードを返す
		protected override int GetResStatus() {
			//{ ここからステータスコード取得コード　EquipList
			if (__jsonResult == null) {
				// -1 fallback, as in GetResCode.
				return -1;
			}
			return __jsonResult.stat;

			//} ここまでステータスコード取得コード　EquipList
		}
	}
}
