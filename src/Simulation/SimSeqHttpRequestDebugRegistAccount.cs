/*
 * Request object for the debug account registration at DbgRegistAccount.do. A dbg_account value
 * set by the caller is sent as a form field. Deserialize parses the JSON reply, applies an
 * optional client_wait, and caches the result. Under the dummy server, cmdDummyServer takes the
 * result of SimSeqDummyServerDebugRegistAccount over two phases.
 */
namespace Simulation {
	[ System.Serializable ]
	public class SimSeqHttpRequestDebugRegistAccount : SimSeqHttpRequestBase {

		//----------------------------------------
		//	プロパティ
		//----------------------------------------
		public string dbg_account {
			get {
				return __dbg_account;
			}
			set {
				__dbg_account = value;
				// Setting the property, even to null, marks the field for sending.
				__dbg_account__set = true;
			}
		}

		public SimJsonDebugRegistAccount jsonResult {
			get {
				return __jsonResult;
			}
		}

		//----------------------------------------
		//	プロパティ
		//----------------------------------------
		protected override string url {
			get {
				return "/socialsv/dbg/DbgRegistAccount.do";
			}
		}

		protected override void setupField_( DRAROTEC.SysHttpRequest httpRequest ) {
		if( __dbg_account__set ) {
		// Any value assigned to dbg_account must be non-null, because ToString is called on it
		// here.
		httpRequest.AddField( "dbg_account", __dbg_account.ToString() );
		}
		}

		protected override object Deserialize( string __jsonText ) {
			DRAROTEC.SysJsonData jd = DRAROTEC.SysJsonData.CreateFromJsonText( __jsonText );
			//	デバッグ用にクライアント側からwait時間を指定できるようにしておく
			DRAROTEC.SysJsonData jdClientWait = jd.Find( "client_wait" );
			if( jdClientWait != null ) {
				// Overwrites the static wait value shared through SimSeqHttpRequestManager.
				SimSeqHttpRequestManager.client_wait = jdClientWait.intValue;
			}
			SimJsonDebugRegistAccount json = SimJsonDebugRegistAccountSerializer.DeserializeJsonData( jd );
			__jsonResult = json;
			return( json );
		}

		//	通信を行うメインルーチン
		protected override void cmdDummyServer() {
			switch( phase ) {
			case 0:
				WaitSequence( setupDummyServer_( new SimSeqDummyServerDebugRegistAccount( this ) ) );
				++phase;
				break;
			case 1:
				// This is null if the dummy server's result is another type, and Done then
				// receives null.
				__jsonResult = lastRequest.result as SimJsonDebugRegistAccount;
				Done( __jsonResult );
				break;
			}
		}
		private	bool				__dbg_account__set = false;
		private string				__dbg_account		= null;
		private SimJsonDebugRegistAccount __jsonResult = null;

		//	リクエスト
		private DRAROTEC.SysCommandRequest	request_;

		//	レスポンスから取得したコード
		protected override int GetResCode() {
			// -1 signals that no response is cached.
			if( __jsonResult == null )	return -1;

			return __jsonResult.res;
		}

		//	レスポンスから取得したエラーメッセージ
		protected override string GetErrorMessage() {
			if( __jsonResult == null )	return string.Empty;
			
			return __jsonResult.msg;
		}

		//	レスポンスから取得したステータス
		protected override int GetResStatus() {
			if( __jsonResult == null )	return -1;

			return __jsonResult.stat;
		}
	}
}
