/*
 * Request object for account creation at Create.do, which sends no form fields. A real response is
 * parsed in Deserialize, which also picks up an optional client_wait value. A dummy-server run
 * takes its result from SimSeqDummyServerCreate instead. Either path sets __jsonResult, which
 * backs jsonResult and the GetRes accessors.
 */
namespace Simulation {
	[ System.Serializable ]
	public class SimSeqHttpRequestCreate : SimSeqHttpRequestBase {

		//----------------------------------------
		//	プロパティ
		//----------------------------------------
		public SimJsonCreate jsonResult {
			get {
				return __jsonResult;
			}
		}

		//----------------------------------------
		//	プロパティ
		//----------------------------------------
		protected override string url {
			get {
				return "/socialsv/game/account/Create.do";
			}
		}

		/// <summary>
		/// Left empty because this request adds no fields.
		/// </summary>
		protected override void setupField_( DRAROTEC.SysHttpRequest httpRequest ) {
		}

		protected override object Deserialize( string __jsonText ) {
			DRAROTEC.SysJsonData jd = DRAROTEC.SysJsonData.CreateFromJsonText( __jsonText );
			//	デバッグ用にクライアント側からwait時間を指定できるようにしておく
			DRAROTEC.SysJsonData jdClientWait = jd.Find( "client_wait" );
			if( jdClientWait != null ) {
				// A client_wait key in the response overwrites the wait value held in the
				// manager-wide static.
				SimSeqHttpRequestManager.client_wait = jdClientWait.intValue;
			}
			SimJsonCreate json = SimJsonCreateSerializer.DeserializeJsonData( jd );
			__jsonResult = json;
			return( json );
		}

		//	通信を行うメインルーチン
		protected override void cmdDummyServer() {
			switch( phase ) {
			case 0:
				WaitSequence( setupDummyServer_( new SimSeqDummyServerCreate( this ) ) );
				++phase;
				break;
			case 1:
				// A result that is not a SimJsonCreate becomes null here.
				__jsonResult = lastRequest.result as SimJsonCreate;
				Done( __jsonResult );
				break;
			}
		}

		private SimJsonCreate __jsonResult = null;

		//	リクエスト
		private DRAROTEC.SysCommandRequest	request_;

		//	レスポンスから取得したコード
		protected override int GetResCode() {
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
