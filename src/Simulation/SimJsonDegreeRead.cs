/*
 * Response data for the degree re-read call: codes and message.
 */
namespace Simulation {
	//! 称号取得通知読直し
	public class SimJsonDegreeRead {
		/// レスポンスコード
		public int res;
		public string msg = string.Empty;
		/// ステータスコード
		public int stat;
	}
}
