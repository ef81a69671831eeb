/*
 * Converts SimJsonDebugUserNameRegist to and from JSON using only the three shared keys res, msg
 * and stat. DeserializeJsonData copies each key that passes SysJsonUtil.Verify, then calls
 * VerifyEmptyObject. SerializeJsonData writes all three keys. The string methods Deserialize and
 * Serialize wrap these with parsing and printing.
 */
namespace Simulation {
	using UnityEngine;
	using DRAROTEC;

	// JSONデータシリアライザー
	public class SimJsonDebugUserNameRegistSerializer {
		//----------------------------------------------------------------
		//!	@brief		デシリアライズ
		//----------------------------------------------------------------
		public static SimJsonDebugUserNameRegist Deserialize( string __jsonText ) {
			SysJsonData jd = SysJsonData.CreateFromJsonText( __jsonText );
			SimJsonDebugUserNameRegist deserializedData = DeserializeJsonData( jd );
			return( deserializedData );
		}

		//----------------------------------------------------------------
		//!	@brief		シリアライズ
		//----------------------------------------------------------------
		public static string Serialize( SimJsonDebugUserNameRegist __data ) {
			return( SerializeJsonData( __data ).ToString( true, true ) );
		}

		//----------------------------------------------------------------
		//!	@brief		デシリアライズ
		//----------------------------------------------------------------
		public static SimJsonDebugUserNameRegist DeserializeJsonData( SysJsonData __jsonData ) {
			// Keys that fail Verify leave res and stat at 0 and msg at string.Empty.
			SimJsonDebugUserNameRegist deserializedData = new SimJsonDebugUserNameRegist();
		SysJsonData jd_res = __jsonData.Pickout( "res" );
		if( SysJsonUtil.Verify("SimJsonDebugUserNameRegist.res",ref jd_res, SysJsonType.Long, true) ) {
		// Only res passes true as Verify's last argument; msg and stat pass false.
		deserializedData.res = (int)jd_res.GetLong();
		} 
		SysJsonData jd_msg = __jsonData.Pickout( "msg" );
		if( SysJsonUtil.Verify("SimJsonDebugUserNameRegist.msg",ref jd_msg, SysJsonType.String, false) ) {
		deserializedData.msg = jd_msg.GetString();
		} 
		SysJsonData jd_stat = __jsonData.Pickout( "stat" );
		if( SysJsonUtil.Verify("SimJsonDebugUserNameRegist.stat",ref jd_stat, SysJsonType.Long, false) ) {
		deserializedData.stat = (int)jd_stat.GetLong();
		} 
			// This is called after the three Pickout calls.
			SysJsonUtil.VerifyEmptyObject( "SimJsonDebugUserNameRegist", __jsonData );
			return( deserializedData );
		}

		//----------------------------------------------------------------
		//!	@brief		シリアライズ
		//----------------------------------------------------------------
		public static SysJsonData SerializeJsonData( SimJsonDebugUserNameRegist __data ) {
			// msg is written even when it is empty.
			SysJsonData jd = SysJsonData.CreateDictionary();
		jd["res"] = __data.res;
		jd["msg"] = __data.msg;
		jd["stat"] = __data.stat;
			return( jd );
		}
	}
} // namespace Simulation
