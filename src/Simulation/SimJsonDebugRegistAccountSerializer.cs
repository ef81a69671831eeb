/*
 * Converts SimJsonDebugRegistAccount to and from JSON. DeserializeJsonData reads res, msg, stat
 * and account_id, and assigns each one only when SysJsonUtil.Verify returns true.
 * SerializeJsonData writes those four keys back. Deserialize and Serialize add text parsing and
 * printing around them.
 */
namespace Simulation {
	using UnityEngine;
	using DRAROTEC;

	// JSONデータシリアライザー
	public class SimJsonDebugRegistAccountSerializer {
		//----------------------------------------------------------------
		//!	@brief		デシリアライズ
		//----------------------------------------------------------------
		public static SimJsonDebugRegistAccount Deserialize( string __jsonText ) {
			SysJsonData jd = SysJsonData.CreateFromJsonText( __jsonText );
			SimJsonDebugRegistAccount deserializedData = DeserializeJsonData( jd );
			return( deserializedData );
		}

		//----------------------------------------------------------------
		//!	@brief		シリアライズ
		//----------------------------------------------------------------
		public static string Serialize( SimJsonDebugRegistAccount __data ) {
			return( SerializeJsonData( __data ).ToString( true, true ) );
		}

		//----------------------------------------------------------------
		//!	@brief		デシリアライズ
		//----------------------------------------------------------------
		public static SimJsonDebugRegistAccount DeserializeJsonData( SysJsonData __jsonData ) {
			// The defaults are 0 for res and stat, and string.Empty for msg and account_id.
			SimJsonDebugRegistAccount deserializedData = new SimJsonDebugRegistAccount();
		SysJsonData jd_res = __jsonData.Pickout( "res" );
		if( SysJsonUtil.Verify("SimJsonDebugRegistAccount.res",ref jd_res, SysJsonType.Long, true) ) {
		// res is narrowed from long to int, and wraps outside the int range under unchecked
		// arithmetic.
		deserializedData.res = (int)jd_res.GetLong();
		} 
		SysJsonData jd_msg = __jsonData.Pickout( "msg" );
		if( SysJsonUtil.Verify("SimJsonDebugRegistAccount.msg",ref jd_msg, SysJsonType.String, false) ) {
		deserializedData.msg = jd_msg.GetString();
		} 
		SysJsonData jd_stat = __jsonData.Pickout( "stat" );
		if( SysJsonUtil.Verify("SimJsonDebugRegistAccount.stat",ref jd_stat, SysJsonType.Long, false) ) {
		deserializedData.stat = (int)jd_stat.GetLong();
		} 
		SysJsonData jd_account_id = __jsonData.Pickout( "account_id" );
		// account_id passes true as Verify's last argument, the same as res, while msg and stat
		// pass false.
		if( SysJsonUtil.Verify("SimJsonDebugRegistAccount.account_id",ref jd_account_id, SysJsonType.String, true) ) {
		deserializedData.account_id = jd_account_id.GetString();
		} 
			// This runs once all four keys have been picked out.
			SysJsonUtil.VerifyEmptyObject( "SimJsonDebugRegistAccount", __jsonData );
			return( deserializedData );
		}

		//----------------------------------------------------------------
		//!	@brief		シリアライズ
		//----------------------------------------------------------------
		public static SysJsonData SerializeJsonData( SimJsonDebugRegistAccount __data ) {
			// Writes the keys in the order res, msg, stat, account_id.
			SysJsonData jd = SysJsonData.CreateDictionary();
		jd["res"] = __data.res;
		jd["msg"] = __data.msg;
		jd["stat"] = __data.stat;
		jd["account_id"] = __data.account_id;
			return( jd );
		}
	}
} // namespace Simulation
