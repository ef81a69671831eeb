/*
 * Request object for DailyMission.do, with no form fields. Deserialize parses through the string
 * entry point of SimJsonDailyMissionSerializer and caches the result. cmdDummyServer instead runs
 * SimSeqDummyServerDailyMission and caches its result. The cached value feeds jsonResult,
 * GetResCode, GetErrorMessage and GetResStatus.
 */
namespace Simulation {
	[ System.Serializable ]
	public class SimSeqHttpRequestDailyMission : SimSeqHttpRequestBase {

		//----------------------------------------
		//	プロパティ
		//----------------------------------------
		public SimJsonDailyMission jsonResult {
			get {
				return __jsonResult;
			}
		}

		//----------------------------------------
		//	プロパティ
		//----------------------------------------
		protected override string url {
			get {
				return "/socialsv/game/DailyMission.do";
			}
		}

		protected override void setupField_( DRAROTEC.SysHttpRequest httpRequest ) {
		}

		protected override object Deserialize( string __jsonText ) {
			// Because this uses the string entry point, no client_wait lookup happens on this
			// path.
			SimJsonDailyMission json = SimJsonDailyMissionSerializer.Deserialize( __jsonText );
			__jsonResult = json;
			return( json );
		}

		//	通信を行うメインルーチン
		protected override void cmdDummyServer() {
			switch( phase ) {
			case 0:
				WaitSequence( setupDummyServer_( new SimSeqDummyServerDailyMission( this ) ) );
				++phase;
				break;
			case 1:
				// This is read in phase 1, after the dummy server started in phase 0 has been
				// waited on.
				__jsonResult = lastRequest.result as SimJsonDailyMission;
				Done( __jsonResult );
				break;
			}
		}

		private SimJsonDailyMission __jsonResult = null;

		//	リクエスト
		private DRAROTEC.SysCommandRequest	request_;

		//	レスポンスから取得したコード
		protected override int GetResCode() {
			// When nothing is cached, the accessors return -1 for code and status, and
			// string.Empty for the message.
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
