/*
 * Builds and runs the ChangeEquip HTTP request. Each parameter property records whether it was
 * assigned, and setupField_ sends only assigned ones. Deserialize copies any client_wait value
 * into a shared manager field before mapping the body. cmdDummyServer instead runs a
 * SimSeqDummyServerChangeEquip over two phases, and the Get methods read the stored result.
 */
using UnityEngine;

namespace Simulation
{
	public class SimSeqHttpRequestChangeEquip : SimSeqHttpRequestBase
	{
		protected override string url
		{
			get{ return "/socialsv/game/equip/ChangeEquip.do"; }
		}

		private string __equip;
		private bool __equip__set = false;
		public string equip
		{
			get
			{ 
				return __equip; 
			}
			set
			{
				__equip = value;
				__equip__set = true;
			}
		}

		private int __deckNo;
		private bool __deckNo__set = false;
		public int deckNo
		{
			get
			{ 
				return __deckNo; 
			}
			set
			{
				__deckNo = value;
				__deckNo__set = true;
			}
		}

		protected override void setupField_( DRAROTEC.SysHttpRequest httpRequest )
		{
			if( __equip__set ){
				httpRequest.AddField( "equip", __equip.ToString() );  	
			}
			// The flag, not the value, decides whether the field is sent: deckNo set to 0 is still
			// sent, while an unset deckNo adds no field.
			if( __deckNo__set ){
				httpRequest.AddField( "deckNo", __deckNo.ToString() );  	
			}
		}
 		private SimJsonChangeEquip __jsonResult;
 		public SimJsonChangeEquip jsonResult
		{
			get{ return __jsonResult; }
 		}
		protected override object Deserialize( string __jsonText )
		{
			DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText( __jsonText );
			DRAROTEC.SysJsonData clientWaitData = jsonData.Find( "client_wait" );
			if( clientWaitData != null ) {
				// The field is static and shared, so the value stays in effect after this request
				// until another response carries client_wait.
				SimSeqHttpRequestManager.client_wait = clientWaitData.intValue;
			}
			__jsonResult = SimJsonChangeEquipSerializer.DeserializeJsonData( jsonData );
			return __jsonResult;
		}

		private DRAROTEC.SysCommandRequest request_;
		protected override void cmdDummyServer()
		{
			switch( phase )
			{
				case 0: {
					WaitSequence( setupDummyServer_( new SimSeqDummyServerChangeEquip( this ) ) );
				}
				phase++;
				break;
				
				case 1: {
					// as gives null when the result is not a SimJsonChangeEquip; the Get methods
					// then report -1 or an empty message.
					__jsonResult = lastRequest.result as SimJsonChangeEquip;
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
