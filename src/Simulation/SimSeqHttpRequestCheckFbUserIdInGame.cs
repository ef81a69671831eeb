/*
 * Builds and runs the in-game Facebook user check request. Its only parameter, fbUserId, is sent
 * just when assigned. Deserialize stores any client_wait value in the shared
 * SimSeqHttpRequestManager field before mapping the body to SimJsonCheckFbUserIdInGame. In
 * dummy-server mode, phase 0 runs SimSeqDummyServerCheckFbUserIdInGame and phase 1 casts its
 * result back.
 */
using UnityEngine;

namespace Simulation
{
	public class SimSeqHttpRequestCheckFbUserIdInGame : SimSeqHttpRequestBase
	{
		protected override string url
		{
			get{ return "/socialsv/game/account/CheckFbUserIdInGame.do"; }
		}

		private string __fbUserId;
		private bool __fbUserId__set = false;
		public string fbUserId
		{
			get
			{ 
				return __fbUserId; 
			}
			set
			{
				__fbUserId = value;
				__fbUserId__set = true;
			}
		}

		protected override void setupField_( DRAROTEC.SysHttpRequest httpRequest )
		{
			// The set flag stays true once assigned, so even an empty fbUserId string is sent.
			if( __fbUserId__set ){
				httpRequest.AddField( "fbUserId", __fbUserId.ToString() );  	
			}
		}
 		private SimJsonCheckFbUserIdInGame __jsonResult;
 		public SimJsonCheckFbUserIdInGame jsonResult
		{
			get{ return __jsonResult; }
 		}
		protected override object Deserialize( string __jsonText )
		{
			DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText( __jsonText );
			DRAROTEC.SysJsonData clientWaitData = jsonData.Find( "client_wait" );
			if( clientWaitData != null ) {
				// Shared by every request class through the static field; a response without
				// client_wait leaves the earlier value untouched.
				SimSeqHttpRequestManager.client_wait = clientWaitData.intValue;
			}
			__jsonResult = SimJsonCheckFbUserIdInGameSerializer.DeserializeJsonData( jsonData );
			return __jsonResult;
		}

		private DRAROTEC.SysCommandRequest request_;
		protected override void cmdDummyServer()
		{
			switch( phase )
			{
				case 0: {
					WaitSequence( setupDummyServer_( new SimSeqDummyServerCheckFbUserIdInGame( this ) ) );
				}
				phase++;
				break;
				
				case 1: {
					// A result of another type casts to null, which the Get methods below turn
					// into -1 or an empty message.
					__jsonResult = lastRequest.result as SimJsonCheckFbUserIdInGame;
					Done( __jsonResult );
				}
				break;
			}
		}
		protected override int GetResCode()
		{
			// -1 marks that no result has been stored yet, whether before completion or after a
			// failed cast.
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
