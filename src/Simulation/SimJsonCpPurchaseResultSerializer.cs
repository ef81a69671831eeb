/*
 * Maps SimJsonCpPurchaseResult to and from JSON. Deserialize parses the text into a SysJsonData
 * tree and passes it to DeserializeJsonData. That method reads add_cp_buy, add_cp_free and
 * total_cp, and checks each with SysJsonUtil.Verify as a Long, with true as the last argument.
 * Serialize goes the other way, through SerializeJsonData and ToString.
 */
namespace Simulation {
	using UnityEngine;
	using DRAROTEC;

	// JSONデータシリアライザー
	public class SimJsonCpPurchaseResultSerializer {
		//----------------------------------------------------------------
		//!	@brief		デシリアライズ
		//----------------------------------------------------------------
		public static SimJsonCpPurchaseResult Deserialize( string __jsonText ) {
			SysJsonData jd = SysJsonData.CreateFromJsonText( __jsonText );
			SimJsonCpPurchaseResult deserializedData = DeserializeJsonData( jd );
			return( deserializedData );
		}

		//----------------------------------------------------------------
		//!	@brief		シリアライズ
		//----------------------------------------------------------------
		public static string Serialize( SimJsonCpPurchaseResult __data ) {
			return( SerializeJsonData( __data ).ToString( true, true ) );
		}

		//----------------------------------------------------------------
		//!	@brief		デシリアライズ
		//----------------------------------------------------------------
		public static SimJsonCpPurchaseResult DeserializeJsonData( SysJsonData __jsonData ) {
			// A key that fails Verify leaves its field at 0, the int default.
			SimJsonCpPurchaseResult deserializedData = new SimJsonCpPurchaseResult();
		SysJsonData jd_add_cp_buy = __jsonData.Pickout( "add_cp_buy" );
		if( SysJsonUtil.Verify("SimJsonCpPurchaseResult.add_cp_buy",ref jd_add_cp_buy, SysJsonType.Long, true) ) {
		// This is a narrowing cast from long and is unchecked, so 4294967297 would come out as 1.
		deserializedData.add_cp_buy = (int)jd_add_cp_buy.GetLong();
		} 
		SysJsonData jd_add_cp_free = __jsonData.Pickout( "add_cp_free" );
		if( SysJsonUtil.Verify("SimJsonCpPurchaseResult.add_cp_free",ref jd_add_cp_free, SysJsonType.Long, true) ) {
		deserializedData.add_cp_free = (int)jd_add_cp_free.GetLong();
		} 
		SysJsonData jd_total_cp = __jsonData.Pickout( "total_cp" );
		if( SysJsonUtil.Verify("SimJsonCpPurchaseResult.total_cp",ref jd_total_cp, SysJsonType.Long, true) ) {
		deserializedData.total_cp = (int)jd_total_cp.GetLong();
		} 
			// This is called only after all three keys have been picked out.
			SysJsonUtil.VerifyEmptyObject( "SimJsonCpPurchaseResult", __jsonData );
			return( deserializedData );
		}

		//----------------------------------------------------------------
		//!	@brief		シリアライズ
		//----------------------------------------------------------------
		public static SysJsonData SerializeJsonData( SimJsonCpPurchaseResult __data ) {
			// Writes the same three keys that DeserializeJsonData reads.
			SysJsonData jd = SysJsonData.CreateDictionary();
		jd["add_cp_buy"] = __data.add_cp_buy;
		jd["add_cp_free"] = __data.add_cp_free;
		jd["total_cp"] = __data.total_cp;
			return( jd );
		}
	}
} // namespace Simulation
