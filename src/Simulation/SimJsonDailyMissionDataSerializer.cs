/*
 * Converts SimJsonDailyMissionData to and from JSON. DeserializeJsonData reads time and the
 * mission list, and hands each list element to SimJsonMissionDataSerializer. SerializeJsonData
 * writes time and passes each mission back through the same serializer. Deserialize and Serialize
 * are the text-level wrappers.
 */
namespace Simulation {
	using System.Collections.Generic;

	using UnityEngine;
	using DRAROTEC;

	// JSONデータシリアライザー
	public class SimJsonDailyMissionDataSerializer {
		//----------------------------------------------------------------
		//!	@brief		デシリアライズ
		//----------------------------------------------------------------
		public static SimJsonDailyMissionData Deserialize( string __jsonText ) {
			SysJsonData jd = SysJsonData.CreateFromJsonText( __jsonText );
			SimJsonDailyMissionData deserializedData = DeserializeJsonData( jd );
			return( deserializedData );
		}

		//----------------------------------------------------------------
		//!	@brief		シリアライズ
		//----------------------------------------------------------------
		public static string Serialize( SimJsonDailyMissionData __data ) {
			return( SerializeJsonData( __data ).ToString( true, true ) );
		}

		//----------------------------------------------------------------
		//!	@brief		デシリアライズ
		//----------------------------------------------------------------
		public static SimJsonDailyMissionData DeserializeJsonData( SysJsonData __jsonData ) {
			// If mission fails Verify, the class initializer leaves it as a zero-length array, so
			// callers can iterate over it without a null check.
			SimJsonDailyMissionData deserializedData = new SimJsonDailyMissionData();
		SysJsonData jd_time = __jsonData.Pickout( "time" );
		if( SysJsonUtil.Verify("SimJsonDailyMissionData.time",ref jd_time, SysJsonType.Long, false) ) {
		// time is labelled a Unix timestamp but is declared int, so the long is narrowed. In the
		// unchecked context, a value of 2147483648 or more wraps to a negative number.
		deserializedData.time = (int)jd_time.GetLong();
		} 
		SysJsonData jd_mission = __jsonData.Pickout( "mission" );
		if( SysJsonUtil.Verify("SimJsonDailyMissionData.mission",ref jd_mission, SysJsonType.List, false) ) {
		// The array is sized from the JSON list count. Three entries give indices 0 to 2, filled
		// in list order.
		deserializedData.mission = new SimJsonMissionData[jd_mission.Count];
		for(int i=0; i<jd_mission.Count; i++) {
		deserializedData.mission[i] = SimJsonMissionDataSerializer.DeserializeJsonData( jd_mission[i] );
		}
		} 
			// This runs after both time and mission have been picked out.
			SysJsonUtil.VerifyEmptyObject( "SimJsonDailyMissionData", __jsonData );
			return( deserializedData );
		}

		//----------------------------------------------------------------
		//!	@brief		シリアライズ
		//----------------------------------------------------------------
		public static SysJsonData SerializeJsonData( SimJsonDailyMissionData __data ) {
			SysJsonData jd = SysJsonData.CreateDictionary();
		jd["time"] = __data.time;
		// Elements are added as JSON objects, and an empty array adds no mission key at all.
		foreach( SimJsonMissionData v in __data.mission ) {
		jd["mission"].Add( SimJsonMissionDataSerializer.SerializeJsonData( v ) );
		}
			return( jd );
		}
	}
} // namespace Simulation
