/*
 * Maps the three-field ClientAchieve response (res, msg, stat) between JSON text and
 * SimJsonClientAchieve, with the text methods wrapping the tree methods.
 */
using UnityEngine;

namespace Simulation
{
	public class SimJsonClientAchieveSerializer
	{

		public SimJsonClientAchieveSerializer()
		{
		}

		public static SimJsonClientAchieve Deserialize( string __jsonText )
		{
			DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText( __jsonText );
			return DeserializeJsonData( jsonData );
		}

		public static string Serialize( SimJsonClientAchieve __data )
		{
			return SerializeJsonData( __data ).ToString( true, true );
		}

		public static SimJsonClientAchieve DeserializeJsonData( DRAROTEC.SysJsonData __jsonData )
		{
			// A key that fails Verify leaves its field at the initial value: zero, or an empty
			// msg.
			SimJsonClientAchieve data = new SimJsonClientAchieve (  );
			//int
			DRAROTEC.SysJsonData child_0 = __jsonData.Pickout( "res" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonClientAchieve.res", ref child_0, DRAROTEC.SysJsonType.Long, true ) ){
				// Narrowed from long with an unchecked cast, so only the low 32 bits survive.
				data.res = (int)child_0.GetLong();
			}
			//string
			DRAROTEC.SysJsonData child_1 = __jsonData.Pickout( "msg" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonClientAchieve.msg", ref child_1, DRAROTEC.SysJsonType.String, false ) ){
				data.msg = child_1.GetString();
			}
			//int
			DRAROTEC.SysJsonData child_2 = __jsonData.Pickout( "stat" );
			if( DRAROTEC.SysJsonUtil.Verify( "SimJsonClientAchieve.stat", ref child_2, DRAROTEC.SysJsonType.Long, false ) ){
				data.stat = (int)child_2.GetLong();
			}
			// Placed after the three Pickout calls so it sees the object they left.
			DRAROTEC.SysJsonUtil.VerifyEmptyObject( "SimJsonClientAchieve", __jsonData );
			return data;
		}

		public static DRAROTEC.SysJsonData SerializeJsonData( SimJsonClientAchieve __data )
		{
			DRAROTEC.SysJsonData jsonData =  DRAROTEC.SysJsonData.CreateDictionary(  );
			// Widened to long so the written value passes the reader's Long check.
			jsonData["res"] = (long)__data.res;   
			jsonData["msg"] = __data.msg;   
			jsonData["stat"] = (long)__data.stat;   
 
			return jsonData;
		}
	}
}
