/*
 * Sends a friend-code search and parses the JSON reply into a SimJsonFriendSearch. Deserialize
 * first copies any client_wait value into the static SimSeqHttpRequestManager.client_wait, which
 * all requests share, and then parses the body. The result code, status and message come from the
 * parsed reply, falling back to -1 or an empty string before one exists.
 */
namespace Simulation {
	public class SimSeqHttpRequestFriendSearch : SimSeqHttpRequestBase {
		private int __friend_code;
		private bool __friend_code__set;
		public int friend_code {
			get { return __friend_code; }
			// Any assignment, 0 included, marks the code as set so that setupField_ sends it.
			set { __friend_code = value; __friend_code__set = true; }
		}
		
		protected override string url { get { return "/socialsv/friend/FriendSearch.do"; }}
		protected override void setupField_( DRAROTEC.SysHttpRequest httpRequest ) {
			if ( __friend_code__set ) {
				httpRequest.AddField( "friend_code", __friend_code.ToString() );
			}
		}
		protected override object Deserialize( string __jsonText ) {
			DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText( __jsonText );
			DRAROTEC.SysJsonData client_wait_ = jsonData.Find("client_wait");
			if ( client_wait_ != null ) {
				SimSeqHttpRequestManager.client_wait = client_wait_.intValue;
			}
			__jsonResult = SimJsonFriendSearchSerializer.DeserializeJsonData( jsonData );
			return __jsonResult;
		}
		private DRAROTEC.SysCommandRequest request_;
		private SimJsonFriendSearch __jsonResult;
		public SimJsonFriendSearch jsonResult { get { return __jsonResult; } }
		
		protected override void cmdDummyServer() {
			switch( phase ) {
			case 0:
				// phase moves to 1 as soon as the wait starts, so the next call takes
				// lastRequest.result as the reply.
				WaitSequence( setupDummyServer_( new SimSeqDummyServerFriendSearch( this ) ) ); phase++;
				break;
			case 1:
				__jsonResult = lastRequest.result as SimJsonFriendSearch;
				Done( __jsonResult );
				break;
			}
		}
		protected override int GetResCode() {
			if ( __jsonResult == null ) return -1;
			return __jsonResult.res;
		}
		protected override string GetErrorMessage() {
			if ( __jsonResult == null ) return string.Empty;
			return __jsonResult.msg;
		}
		
		protected override int GetResStatus() {
			if ( __jsonResult == null ) return -1;
			return __jsonResult.stat;
		}
	}
}
