/*
 * Request object for the CP product-list endpoint. Callers set platform and store, and setupField_
 * sends only the ones that were set. The response text goes through Deserialize into
 * SimJsonCpProductListSerializer, and the result is cached for jsonResult and the GetRes
 * accessors. In dummy-server mode, cmdDummyServer runs SimSeqDummyServerCpProductList over two
 * phases and takes its result instead.
 */
namespace Simulation {
	[ System.Serializable ]
	public class SimSeqHttpRequestCpProductList : SimSeqHttpRequestBase {

		//----------------------------------------
		//	プロパティ
		//----------------------------------------
		public int platform {
			get {
				return __platform;
			}
			set {
				__platform = value;
				// The flag decides whether the field is sent, not the value, so assigning 0 still
				// sends platform=0.
				__platform__set = true;
			}
		}

		public int store {
			get {
				return __store;
			}
			set {
				__store = value;
				__store__set = true;
			}
		}

		public SimJsonCpProductList jsonResult {
			get {
				return __jsonResult;
			}
		}

		//----------------------------------------
		//	プロパティ
		//----------------------------------------
		protected override string url {
			get {
				return "/socialsv/iap/CpProductList.do";
			}
		}

		protected override void setupField_( DRAROTEC.SysHttpRequest httpRequest ) {
		if( __platform__set ) {
		httpRequest.AddField( "platform", __platform.ToString() );
		}
		if( __store__set ) {
		httpRequest.AddField( "store", __store.ToString() );
		}
		}

		protected override object Deserialize( string __jsonText ) {
			DRAROTEC.SysJsonData jd = DRAROTEC.SysJsonData.CreateFromJsonText( __jsonText );
			//	デバッグ用にクライアント側からwait時間を指定できるようにしておく
			DRAROTEC.SysJsonData jdClientWait = jd.Find( "client_wait" );
			if( jdClientWait != null ) {
				// This stores into a static on SimSeqHttpRequestManager, so the value is shared
				// rather than kept per request.
				SimSeqHttpRequestManager.client_wait = jdClientWait.intValue;
			}
			// Reuses the tree parsed above rather than calling the serializer's string
			// Deserialize.
			SimJsonCpProductList json = SimJsonCpProductListSerializer.DeserializeJsonData( jd );
			__jsonResult = json;
			return( json );
		}

		//	通信を行うメインルーチン
		protected override void cmdDummyServer() {
			switch( phase ) {
			case 0:
				// Phase 0 starts the dummy server, waits on it and advances the phase. The next
				// call, in phase 1, collects the result.
				WaitSequence( setupDummyServer_( new SimSeqDummyServerCpProductList( this ) ) );
				++phase;
				break;
			case 1:
				// The as cast gives null if the result is some other type. The GetRes methods then
				// fall back to -1 and string.Empty.
				__jsonResult = lastRequest.result as SimJsonCpProductList;
				Done( __jsonResult );
				break;
			}
		}
		private	bool				__platform__set = false;
		private int				__platform		= 0;
		private	bool				__store__set = false;
		private int				__store		= 0;
		private SimJsonCpProductList __jsonResult = null;

		//	リクエスト
		private DRAROTEC.SysCommandRequest	request_;

		//	レスポンスから取得したコード
		protected override int GetResCode() {
			// -1 marks that no response has been stored yet.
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
