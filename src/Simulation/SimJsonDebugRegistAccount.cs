/*
 * Response for the debug account registration: res, stat, msg, and an account_id string that
 * defaults to empty.
 */
namespace Simulation {
	[ System.Serializable ]
	public class SimJsonDebugRegistAccount {
		// レスポンスコード
		public  int		res;
		//!	ステータス
		public  int		stat;
		//!	メッセージ
		public  string		msg		= string.Empty;
		//!	アカウントID
		public  string		account_id		= string.Empty;
	}
}
