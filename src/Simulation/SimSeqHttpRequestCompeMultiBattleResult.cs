/*
 * Request sequence for the multi-battle result endpoint. It sends no form fields, parses the reply
 * into SimJsonCompeMultiBattleResult and reports res, msg and stat to the base class. In
 * dummy-server mode it runs the matching dummy server and uses its result instead.
 */
using System;

using DRAROTEC;

namespace Simulation
{
	public class SimSeqHttpRequestCompeMultiBattleResult : SimSeqHttpRequestBase
	{
		public SimJsonCompeMultiBattleResult	jsonResult
		{
			get
			{
				return __jsonResult;
			}
		}

		protected override string url
		{
			get
			{
				return "/socialsv/game/compe/CompeMultiBattleResult.do";
			}
		}

		protected override void setupField_( SysHttpRequest httpRequest )
		{
		}

		protected override System.Object Deserialize( string __jsonText )
		{
			SysJsonData jsonData_ = SysJsonData.CreateFromJsonText( __jsonText );
			// When present, client_wait is copied into the static
			// SimSeqHttpRequestManager.client_wait before the body is deserialized, so it affects
			// later requests as well.
			SysJsonData client_waitData_ = jsonData_.Find( "client_wait" );
			if( client_waitData_ != null )
			{
				SimSeqHttpRequestManager.client_wait = client_waitData_.intValue;
			}

			__jsonResult = SimJsonCompeMultiBattleResultSerializer.DeserializeJsonData( jsonData_ );
			return __jsonResult;
		}

		protected override void cmdDummyServer( )
		{
			// Phase 0 starts the dummy server and advances. Phase 1 takes lastRequest.result,
			// which is null if it has another type, and finishes with it.
			switch( phase )
			{
			case 0:
				WaitSequence( setupDummyServer_( new SimSeqDummyServerCompeMultiBattleResult( this ) ) );
				++phase;
				break;

			case 1:
				__jsonResult = lastRequest.result as SimJsonCompeMultiBattleResult;
				Done( __jsonResult );
				break;
			}
		}

		protected override int GetResCode( )
		{
			// Until a reply is stored, the code and status are -1 and the message is empty.
			if( __jsonResult==null )
			{
				return -1;
			}

			return __jsonResult.res;
		}

		protected override string GetErrorMessage( )
		{
			if( __jsonResult==null )
			{
				return string.Empty;
			}

			return __jsonResult.msg;
		}

		protected override int GetResStatus( )
		{
			if( __jsonResult==null )
			{
				return -1;
			}

			return __jsonResult.stat;
		}

		private SimJsonCompeMultiBattleResult __jsonResult;
		private SysCommandRequest request_;
	}
}
