/*
 * Converts the CheckFbUserId response between JSON text, the SysJsonData tree and
 * SimJsonCheckFbUserId. Deserialize parses the text and defers to DeserializeJsonData, which
 * verifies res, msg, stat, account and uuid in that order. Serialize builds a dictionary with the
 * same five keys and prints it.
 */
using UnityEngine;

namespace Simulation
{
	public class SimJsonCheckFbUserIdSerializer
	{

		public SimJsonCheckFbUserIdSerializer()
		{
		}

		public static SimJsonCheckFbUserId Deserialize( string __jsonText )
		{
			DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText( __jsonText );
			return DeserializeJsonData( jsonData );
		}

		public static string Serialize( SimJsonCheckFbUserId __data )
		{
			return SerializeJsonData( __data ).ToString( true, true );
		}

		public static SimJsonCheckFbUserId DeserializeJsonData( DRAROTEC.SysJsonData __jsonData )
		{
			// A field is assigned only after a passing Verify, so a rejected key leaves the empty
			// string or zero set by the class.
			SimJsonCheckFbUserId data = new SimJsonCheckFbUserId (  );
			//int
			DRAROTEC.SysJsonData child_0 = __jsonData.Pickout( "res" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonCheckFbUserId.res", ref child_0, DRAROTEC.SysJsonType.Long, true ) ){
				// Unchecked narrowing: a JSON value of 4294967297 would land here as 1.
				data.res = (int)child_0.GetLong();
			}
			//string
			DRAROTEC.SysJsonData child_1 = __jsonData.Pickout( "msg" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonCheckFbUserId.msg", ref child_1, DRAROTEC.SysJsonType.String, false ) ){
				data.msg = child_1.GetString();
			}
			//int
			DRAROTEC.SysJsonData child_2 = __jsonData.Pickout( "stat" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonCheckFbUserId.stat", ref child_2, DRAROTEC.SysJsonType.Long, false ) ){
				data.stat = (int)child_2.GetLong();
			}
			//string
			DRAROTEC.SysJsonData child_3 = __jsonData.Pickout( "account" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonCheckFbUserId.account", ref child_3, DRAROTEC.SysJsonType.String, true ) ){
				data.account = child_3.GetString();
			}
			//string
			DRAROTEC.SysJsonData child_4 = __jsonData.Pickout( "uuid" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonCheckFbUserId.uuid", ref child_4, DRAROTEC.SysJsonType.String, true ) ){
				data.uuid = child_4.GetString();
			}
			// Must stay after the five Pickout calls it follows.
			DRAROTEC.SysJsonUtil.VerifyEmptyObject( "SimJsonCheckFbUserId", __jsonData );
			return data;
		}

		public static DRAROTEC.SysJsonData SerializeJsonData( SimJsonCheckFbUserId __data )
		{
			DRAROTEC.SysJsonData jsonData =  DRAROTEC.SysJsonData.CreateDictionary(  );
			// res and stat are widened to long to match the Long type the reader expects.
			jsonData["res"] = (long)__data.res;   
			jsonData["msg"] = __data.msg;   
			jsonData["stat"] = (long)__data.stat;   
			jsonData["account"] = __data.account;   
			jsonData["uuid"] = __data.uuid;   
 
			return jsonData;
		}
	}
}
