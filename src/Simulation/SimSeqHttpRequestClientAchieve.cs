/*
 * Builds and runs the ClientAchieve HTTP request, sending achievementId only when it was assigned.
 * Deserialize copies any client_wait value into SimSeqHttpRequestManager, then maps the body to
 * SimJsonClientAchieve and keeps it for the Get methods. cmdDummyServer instead starts
 * SimSeqDummyServerClientAchieve in phase 0 and reads its result in phase 1.
 */
using UnityEngine;

namespace Simulation
{
	public class SimSeqHttpRequestClientAchieve : SimSeqHttpRequestBase
	{
		protected override string url
		{
			get{ return "/socialsv/game/mission/ClientAchieve.do"; }
		}

		private int __achievementId;
		private bool __achievementId__set = false;
		public int achievementId
		{
			get
			{ 
				return __achievementId; 
			}
			set
			{
				__achievementId = value;
				__achievementId__set = true;
			}
		}

		protected override void setupField_( DRAROTEC.SysHttpRequest httpRequest )
		{
			// The flag, not the value, decides sending: achievementId set to 0 is still sent as
			// "0", while an unset one is left out.
			if( __achievementId__set ){
				httpRequest.AddField( "achievementId", __achievementId.ToString() );  	
			}
		}
 		private SimJsonClientAchieve __jsonResult;
 		public SimJsonClientAchieve jsonResult
		{
			get{ return __jsonResult; }
 		}
		protected override object Deserialize( string __jsonText )
		{
			DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText( __jsonText );
			DRAROTEC.SysJsonData clientWaitData = jsonData.Find( "client_wait" );
			if( clientWaitData != null ) {
				// The wait value is taken from the raw tree before the typed mapping.
				SimSeqHttpRequestManager.client_wait = clientWaitData.intValue;
			}
			__jsonResult = SimJsonClientAchieveSerializer.DeserializeJsonData( jsonData );
			return __jsonResult;
		}

		private DRAROTEC.SysCommandRequest request_;
		protected override void cmdDummyServer()
		{
			switch( phase )
			{
				case 0: {
					WaitSequence( setupDummyServer_( new SimSeqDummyServerClientAchieve( this ) ) );
				}
				phase++;
				break;
				
				case 1: {
					// Storing the cast result lets the Get methods report on the dummy response
					// just as they do on a real one.
					__jsonResult = lastRequest.result as SimJsonClientAchieve;
					Done( __jsonResult );
				}
				break;
			}
		}
		protected override int GetResCode()
		{
			// With no stored result the code is -1, so callers cannot read a zero res from an
			// unfinished request.
			if( __jsonResult == null )
				return -1;
			return __jsonResult.res;
		}
		protected override string GetErrorMessage()
		{
			if( __jsonResult == null )
				return string.Empty;
			return __jsonResult.msg;
		}
		protected override int GetResStatus()
		{
			if( __jsonResult == null )
				return -1;
			return __jsonResult.stat;
		}
	}
}
