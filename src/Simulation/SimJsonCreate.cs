/*
 * Holds the account-creation response: result code, status, message, account ID and uuid. The
 * string fields default to empty.
 */
namespace Simulation {
	[ System.Serializable ]
	public class SimJsonCreate {
		// レスポンスコード
		public  int		res;
		//!	ステータス
		public  int		stat;
		//!	メッセージ
		public  string		msg		= string.Empty;
		//!	アカウントID
		public  string		account		= string.Empty;
		//!	uuid
		public  string		uuid		= string.Empty;
	}
}
