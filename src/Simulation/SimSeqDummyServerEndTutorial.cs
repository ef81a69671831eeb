/*
 * Replies to the tutorial-end call without a server. cmdEntry calls Done at once with a new
 * SimJsonEndTutorial, so res, stat and nextTutorialId are all 0 and msg is empty.
 */
namespace Simulation {
	//! Seq: チュートリアル終了ダミーサーバ
	public class SimSeqDummyServerEndTutorial : DRAROTEC.SimSeqHttpDummyServerBase {
		/// 要求先リクエスト
		private SimSeqHttpRequestEndTutorial request_;
		//============================================================
		// コールバック
		//============================================================

		/// 構築する。
		public SimSeqDummyServerEndTutorial(SimSeqHttpRequestEndTutorial request) {
			request_ = request;
		}

		/// 開始直後のコールバック
		protected override void cmdEntry() {
			//{ ここからダミータスクの開始コード　EndTutorial
			SimJsonEndTutorial result = new SimJsonEndTutorial();
			Done(result);
			//} ここまでダミータスクの開始コード　EndTutorial
		}
	}
}
