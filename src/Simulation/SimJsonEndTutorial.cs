/*
 * Response data for the tutorial-end call: codes, message and next tutorial ID.
 */
namespace Simulation {
	//! チュートリアル終了
	public class SimJsonEndTutorial {
		/// レスポンスコード
		public int res;
		public string msg = string.Empty;
		/// ステータスコード
		public int stat;
		/// 次のチュートリアルID(0:チュートリアル終了)
		public int nextTutorialId;
	}
}
