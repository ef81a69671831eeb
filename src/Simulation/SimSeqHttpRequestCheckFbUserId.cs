/*
 * Builds and runs the CheckFbUserId HTTP request with one optional fbUserId parameter. Deserialize
 * records any client_wait in SimSeqHttpRequestManager, then maps the body through
 * SimJsonCheckFbUserIdSerializer and keeps the result. cmdDummyServer runs
 * SimSeqDummyServerCheckFbUserId instead and takes its result in a second phase. The Get methods
 * return -1 or an empty string until a result is held.
 */
using UnityEngine;

namespace Simulation
{
	public class SimSeqHttpRequestCheckFbUserId : SimSeqHttpRequestBase
	{
		protected override string url
		{
			get{ return "/socialsv/game/account/CheckFbUserId.do"; }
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
			// Only an assigned fbUserId is sent; one never set adds no field at all.
			if( __fbUserId__set ){
				httpRequest.AddField( "fbUserId", __fbUserId.ToString() );  	
			}
		}
 		private SimJsonCheckFbUserId __jsonResult;
 		public SimJsonCheckFbUserId jsonResult
		{
			get{ return __jsonResult; }
 		}
		protected override object Deserialize( string __jsonText )
		{
			DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText( __jsonText );
			DRAROTEC.SysJsonData clientWaitData = jsonData.Find( "client_wait" );
			if( clientWaitData != null ) {
				// The key is read here, before field mapping, so the shared wait value updates
				// even for this response.
				SimSeqHttpRequestManager.client_wait = clientWaitData.intValue;
			}
			__jsonResult = SimJsonCheckFbUserIdSerializer.DeserializeJsonData( jsonData );
			return __jsonResult;
		}

		private DRAROTEC.SysCommandRequest request_;
		protected override void cmdDummyServer()
		{
			switch( phase )
			{
				case 0: {
					// Phase 0 starts the dummy server and waits on it; phase 1 runs afterwards and
					// collects its result.
					WaitSequence( setupDummyServer_( new SimSeqDummyServerCheckFbUserId( this ) ) );
				}
				phase++;
				break;
				
				case 1: {
					__jsonResult = lastRequest.result as SimJsonCheckFbUserId;
					Done( __jsonResult );
				}
				break;
			}
		}
		protected override int GetResCode()
		{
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
