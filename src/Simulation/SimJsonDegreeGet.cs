/*
 * Response data for the degree-get call: codes and a message.
 */
namespace Simulation {
	//! 称号取得通知
	public class SimJsonDegreeGet {
		/// レスポンスコード
		public int res;
		public string msg = string.Empty;
		/// ステータスコード
		public int stat;
	}
}
