/*
 * Answers the degree-get call in place of a server. The constructor keeps the request, and
 * cmdEntry completes at once through Done with a default SimJsonDegreeGet: res and stat 0, msg
 * empty.
 */
namespace Simulation {
	//! Seq: 称号取得通知ダミーサーバ
	public class SimSeqDummyServerDegreeGet : DRAROTEC.SimSeqHttpDummyServerBase {
		/// 要求先リクエスト
		private SimSeqHttpRequestDegreeGet request_;
		//============================================================
		// コールバック
		//============================================================

		/// 構築する。
		public SimSeqDummyServerDegreeGet(SimSeqHttpRequestDegreeGet request) {
			request_ = request;
		}

		/// 開始直後のコールバック
		protected override void cmdEntry() {
			//{ ここからダミータスクの開始コード　DegreeGet
			SimJsonDegreeGet result = new SimJsonDegreeGet();
			Done(result);
			//} ここまでダミータスクの開始コード　DegreeGet
		}
	}
}
