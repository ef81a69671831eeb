/*
 * Maps the account-creation response SimJsonCreate to and from JSON. DeserializeJsonData reads
 * res, msg, stat, account and uuid through Pickout and SysJsonUtil.Verify, and assigns only the
 * keys that pass. SerializeJsonData writes the same five keys. Deserialize and Serialize wrap
 * these methods with text parsing and printing.
 */
namespace Simulation {
	using UnityEngine;
	using DRAROTEC;

	// JSONデータシリアライザー
	public class SimJsonCreateSerializer {
		//----------------------------------------------------------------
		//!	@brief		デシリアライズ
		//----------------------------------------------------------------
		public static SimJsonCreate Deserialize( string __jsonText ) {
			SysJsonData jd = SysJsonData.CreateFromJsonText( __jsonText );
			SimJsonCreate deserializedData = DeserializeJsonData( jd );
			return( deserializedData );
		}

		//----------------------------------------------------------------
		//!	@brief		シリアライズ
		//----------------------------------------------------------------
		public static string Serialize( SimJsonCreate __data ) {
			return( SerializeJsonData( __data ).ToString( true, true ) );
		}

		//----------------------------------------------------------------
		//!	@brief		デシリアライズ
		//----------------------------------------------------------------
		public static SimJsonCreate DeserializeJsonData( SysJsonData __jsonData ) {
			// The new object supplies the defaults: 0 for res and stat, and string.Empty for msg,
			// account and uuid.
			SimJsonCreate deserializedData = new SimJsonCreate();
		SysJsonData jd_res = __jsonData.Pickout( "res" );
		if( SysJsonUtil.Verify("SimJsonCreate.res",ref jd_res, SysJsonType.Long, true) ) {
		// The long from JSON is cast to int. Outside the int range it wraps, because C# arithmetic
		// is unchecked by default.
		deserializedData.res = (int)jd_res.GetLong();
		} 
		SysJsonData jd_msg = __jsonData.Pickout( "msg" );
		if( SysJsonUtil.Verify("SimJsonCreate.msg",ref jd_msg, SysJsonType.String, false) ) {
		deserializedData.msg = jd_msg.GetString();
		} 
		SysJsonData jd_stat = __jsonData.Pickout( "stat" );
		if( SysJsonUtil.Verify("SimJsonCreate.stat",ref jd_stat, SysJsonType.Long, false) ) {
		deserializedData.stat = (int)jd_stat.GetLong();
		} 
		SysJsonData jd_account = __jsonData.Pickout( "account" );
		// account and uuid pass true as Verify's last argument, like res does, while msg and stat
		// pass false.
		if( SysJsonUtil.Verify("SimJsonCreate.account",ref jd_account, SysJsonType.String, true) ) {
		deserializedData.account = jd_account.GetString();
		} 
		SysJsonData jd_uuid = __jsonData.Pickout( "uuid" );
		if( SysJsonUtil.Verify("SimJsonCreate.uuid",ref jd_uuid, SysJsonType.String, true) ) {
		deserializedData.uuid = jd_uuid.GetString();
		} 
			// This runs after every key of this type has been picked out.
			SysJsonUtil.VerifyEmptyObject( "SimJsonCreate", __jsonData );
			return( deserializedData );
		}

		//----------------------------------------------------------------
		//!	@brief		シリアライズ
		//----------------------------------------------------------------
		public static SysJsonData SerializeJsonData( SimJsonCreate __data ) {
			// Key order here is res, msg, stat, account, uuid, which differs from the field order
			// in SimJsonCreate.
			SysJsonData jd = SysJsonData.CreateDictionary();
		jd["res"] = __data.res;
		jd["msg"] = __data.msg;
		jd["stat"] = __data.stat;
		jd["account"] = __data.account;
		jd["uuid"] = __data.uuid;
			return( jd );
		}
	}
} // namespace Simulation
