/*
 * Request sequence for the multi-battle start endpoint. Callers set questId, pos_x and pos_y, and
 * setupField_ adds a form field only for those that were assigned. The reply is parsed into
 * SimJsonCompeMultiBattleStart, whose res, msg and stat go to the base class. In dummy-server mode
 * it runs SimSeqDummyServerCompeMultiBattleStart and uses that result.
 */
using System;

using DRAROTEC;

namespace Simulation
{
	public class SimSeqHttpRequestCompeMultiBattleStart : SimSeqHttpRequestBase
	{
		public int							questId
		{
			get
			{
				return __questId;
			}
			// Each setter also raises a matching flag that this class never clears, so a field
			// assigned once, even to 0, is sent on every later setup.
			set
			{
				__questId = value;
				__questId__set = true;
			}
		}

		public float						pos_x
		{
			get
			{
				return __pos_x;
			}
			set
			{
				__pos_x = value;
				__pos_x__set = true;
			}
		}

		public float						pos_y
		{
			get
			{
				return __pos_y;
			}
			set
			{
				__pos_y = value;
				__pos_y__set = true;
			}
		}

		public SimJsonCompeMultiBattleStart	jsonResult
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
				return "/socialsv/game/compe/CompeMultiBattleStart.do";
			}
		}

		protected override void setupField_( SysHttpRequest httpRequest )
		{
			// Fields are added in a fixed order, questId, then pos_x, then pos_y, and each is
			// skipped while its flag is unset.
			if( __questId__set )
			{
				httpRequest.AddField( "questId", __questId.ToString( ) );
			}
			if( __pos_x__set )
			{
				// Floats use the invariant culture, so the decimal separator does not follow
				// the device locale.
				httpRequest.AddField( "pos_x", __pos_x.ToString( System.Globalization.CultureInfo.InvariantCulture ) );
			}
			if( __pos_y__set )
			{
				httpRequest.AddField( "pos_y", __pos_y.ToString( System.Globalization.CultureInfo.InvariantCulture ) );
			}
		}

		protected override System.Object Deserialize( string __jsonText )
		{
			SysJsonData jsonData_ = SysJsonData.CreateFromJsonText( __jsonText );
			// When present, client_wait is copied into the static
			// SimSeqHttpRequestManager.client_wait before the body is deserialized.
			SysJsonData client_waitData_ = jsonData_.Find( "client_wait" );
			if( client_waitData_ != null )
			{
				SimSeqHttpRequestManager.client_wait = client_waitData_.intValue;
			}

			__jsonResult = SimJsonCompeMultiBattleStartSerializer.DeserializeJsonData( jsonData_ );
			return __jsonResult;
		}

		protected override void cmdDummyServer( )
		{
			// Phase 0 starts the dummy server and advances. Phase 1 takes lastRequest.result as
			// the reply, which is null if that result has another type.
			switch( phase )
			{
			case 0:
				WaitSequence( setupDummyServer_( new SimSeqDummyServerCompeMultiBattleStart( this ) ) );
				++phase;
				break;

			case 1:
				__jsonResult = lastRequest.result as SimJsonCompeMultiBattleStart;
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

		private int __questId;
		private bool __questId__set;
		private float __pos_x;
		private bool __pos_x__set;
		private float __pos_y;
		private bool __pos_y__set;
		private SimJsonCompeMultiBattleStart __jsonResult;
		private SysCommandRequest request_;
	}
}
