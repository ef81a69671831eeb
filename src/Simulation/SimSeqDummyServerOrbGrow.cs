/*
 * Answers the orb grow request locally: its entry step completes at once, handing back a newly
 * constructed SimJsonOrbGrow as the response.
 */
namespace Simulation {
	//!< ダミーサーバーのリクエスト処理
	public class SimSeqDummyServerOrbGrow : DRAROTEC.SimSeqHttpDummyServerBase {
		private SimSeqHttpRequestOrbGrow request_ = null;
		//---------------------------------------------------------------------
		//!< コンストラクター
		public SimSeqDummyServerOrbGrow(SimSeqHttpRequestOrbGrow request)
		{
			request_ = request;
		}
		
		//---------------------------------------------------------------------
		//!< 初期化
		protected override void cmdEntry() {
			var response = new SimJsonOrbGrow();
			Done(response);
		}
	}
}
