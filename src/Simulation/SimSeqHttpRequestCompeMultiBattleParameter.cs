/*
 * Request sequence for the multi-battle parameter endpoint. It sends no form fields, parses the
 * reply into SimJsonCompeMultiBattleParameter and reports res, msg and stat to the base class. In
 * dummy-server mode it runs the matching dummy server and takes the reply from there.
 */
using System;

using DRAROTEC;

namespace Simulation
{
	public class SimSeqHttpRequestCompeMultiBattleParameter : SimSeqHttpRequestBase
	{
		public SimJsonCompeMultiBattleParameter	jsonResult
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
				return "/socialsv/game/compe/CompeMultiBattleParameter.do";
			}
		}

		protected override void setupField_( SysHttpRequest httpRequest )
		{
		}

		protected override System.Object Deserialize( string __jsonText )
		{
			SysJsonData jsonData_ = SysJsonData.CreateFromJsonText( __jsonText );
			// When present, client_wait goes into a static field of SimSeqHttpRequestManager
			// before deserialization, so the value is shared across requests rather than kept per
			// instance.
			SysJsonData client_waitData_ = jsonData_.Find( "client_wait" );
			if( client_waitData_ != null )
			{
				SimSeqHttpRequestManager.client_wait = client_waitData_.intValue;
			}

			__jsonResult = SimJsonCompeMultiBattleParameterSerializer.DeserializeJsonData( jsonData_ );
			return __jsonResult;
		}

		protected override void cmdDummyServer( )
		{
			switch( phase )
			{
			// Phase 0 starts the dummy server and waits on it. On a later call, phase 1 takes
			// lastRequest.result as the reply, which is null if that result has another type.
			case 0:
				WaitSequence( setupDummyServer_( new SimSeqDummyServerCompeMultiBattleParameter( this ) ) );
				++phase;
				break;

			case 1:
				__jsonResult = lastRequest.result as SimJsonCompeMultiBattleParameter;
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

		private SimJsonCompeMultiBattleParameter __jsonResult;
		private SysCommandRequest request_;
	}
}
