/*
 * Replies to the degree re-read call without a server. cmdEntry finishes immediately by passing
 * Done a freshly built SimJsonDegreeRead whose res and stat are 0 and whose msg is empty.
 */
namespace Simulation {
	//! Seq: 称号取得通知読直しダミーサーバ
	public class SimSeqDummyServerDegreeRead : DRAROTEC.SimSeqHttpDummyServerBase {
		/// 要求先リクエスト
		private SimSeqHttpRequestDegreeRead request_;
		//============================================================
		// コールバック
		//============================================================

		/// 構築する。
		public SimSeqDummyServerDegreeRead(SimSeqHttpRequestDegreeRead request) {
			request_ = request;
		}

		/// 開始直後のコールバック
		protected override void cmdEntry() {
			//{ ここからダミータスクの開始コード　DegreeRead
			SimJsonDegreeRead result = new SimJsonDegreeRead();
			Done(result);
			//} ここまでダミータスクの開始コード　DegreeRead
		}
	}
}
