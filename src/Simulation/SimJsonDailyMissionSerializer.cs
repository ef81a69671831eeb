/*
 * Maps the daily-mission response SimJsonDailyMission to and from JSON. The top-level keys res,
 * msg and stat are read directly. The dailyMission dictionary is passed to
 * SimJsonDailyMissionDataSerializer in both directions, so the nested mission list is handled two
 * levels down. Deserialize and Serialize wrap this with parsing and printing of text.
 */
namespace Simulation {
	using System.Collections.Generic;

	using UnityEngine;
	using DRAROTEC;

	// JSONデータシリアライザー
	public class SimJsonDailyMissionSerializer {
		//----------------------------------------------------------------
		//!	@brief		デシリアライズ
		//----------------------------------------------------------------
		public static SimJsonDailyMission Deserialize( string __jsonText ) {
			SysJsonData jd = SysJsonData.CreateFromJsonText( __jsonText );
			SimJsonDailyMission deserializedData = DeserializeJsonData( jd );
			return( deserializedData );
		}

		//----------------------------------------------------------------
		//!	@brief		シリアライズ
		//----------------------------------------------------------------
		public static string Serialize( SimJsonDailyMission __data ) {
			return( SerializeJsonData( __data ).ToString( true, true ) );
		}

		//----------------------------------------------------------------
		//!	@brief		デシリアライズ
		//----------------------------------------------------------------
		public static SimJsonDailyMission DeserializeJsonData( SysJsonData __jsonData ) {
			// The new object's dailyMission is already a non-null empty instance, and it stays in
			// place if the key fails Verify.
			SimJsonDailyMission deserializedData = new SimJsonDailyMission();
		SysJsonData jd_res = __jsonData.Pickout( "res" );
		if( SysJsonUtil.Verify("SimJsonDailyMission.res",ref jd_res, SysJsonType.Long, true) ) {
		deserializedData.res = (int)jd_res.GetLong();
		} 
		SysJsonData jd_msg = __jsonData.Pickout( "msg" );
		if( SysJsonUtil.Verify("SimJsonDailyMission.msg",ref jd_msg, SysJsonType.String, false) ) {
		deserializedData.msg = jd_msg.GetString();
		} 
		SysJsonData jd_stat = __jsonData.Pickout( "stat" );
		if( SysJsonUtil.Verify("SimJsonDailyMission.stat",ref jd_stat, SysJsonType.Long, false) ) {
		deserializedData.stat = (int)jd_stat.GetLong();
		} 
		SysJsonData jd_dailyMission = __jsonData.Pickout( "dailyMission" );
		// The JSON type passed to Verify here is Dictionary, unlike the Long and String checks
		// above.
		if( SysJsonUtil.Verify("SimJsonDailyMission.dailyMission",ref jd_dailyMission, SysJsonType.Dictionary, false) ) {
		// Replaces the default instance with a fully deserialized one.
		deserializedData.dailyMission = SimJsonDailyMissionDataSerializer.DeserializeJsonData( jd_dailyMission );
		} 
			// This checks the top-level object only. SimJsonDailyMissionDataSerializer checks the
			// nested dictionary with its own VerifyEmptyObject call.
			SysJsonUtil.VerifyEmptyObject( "SimJsonDailyMission", __jsonData );
			return( deserializedData );
		}

		//----------------------------------------------------------------
		//!	@brief		シリアライズ
		//----------------------------------------------------------------
		public static SysJsonData SerializeJsonData( SimJsonDailyMission __data ) {
			// The nested SerializeJsonData reads __data.dailyMission.time, so dailyMission must be
			// non-null here. The default initializer meets that requirement.
			SysJsonData jd = SysJsonData.CreateDictionary();
		jd["res"] = __data.res;
		jd["msg"] = __data.msg;
		jd["stat"] = __data.stat;
		// The nested object is written as a nested dictionary.
		jd["dailyMission"] = SimJsonDailyMissionDataSerializer.SerializeJsonData( __data.dailyMission );
			return( jd );
		}
	}
} // namespace Simulation
