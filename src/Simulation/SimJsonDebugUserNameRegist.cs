/*
 * Carries only the common response trio: res, stat and msg.
 */
namespace Simulation {
	[ System.Serializable ]
	public class SimJsonDebugUserNameRegist {
		// レスポンスコード
		public  int		res;
		//!	ステータス
		public  int		stat;
		//!	メッセージ
		public  string		msg		= string.Empty;
	}
}
