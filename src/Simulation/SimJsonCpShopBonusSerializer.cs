/*
 * Converts SimJsonCpShopBonus between JSON and objects. DeserializeJsonData walks eight keys in
 * field order and copies each one that passes SysJsonUtil.Verify. Of these, price, category, addCp
 * and text pass true as Verify's last argument, and the other four pass false. SerializeJsonData
 * writes all eight keys back with no conditions. The string wrappers Deserialize and Serialize
 * only add parsing and printing around these two methods.
 */
namespace Simulation {
	using UnityEngine;
	using DRAROTEC;

	// JSONデータシリアライザー
	public class SimJsonCpShopBonusSerializer {
		//----------------------------------------------------------------
		//!	@brief		デシリアライズ
		//----------------------------------------------------------------
		public static SimJsonCpShopBonus Deserialize( string __jsonText ) {
			SysJsonData jd = SysJsonData.CreateFromJsonText( __jsonText );
			SimJsonCpShopBonus deserializedData = DeserializeJsonData( jd );
			return( deserializedData );
		}

		//----------------------------------------------------------------
		//!	@brief		シリアライズ
		//----------------------------------------------------------------
		public static string Serialize( SimJsonCpShopBonus __data ) {
			return( SerializeJsonData( __data ).ToString( true, true ) );
		}

		//----------------------------------------------------------------
		//!	@brief		デシリアライズ
		//----------------------------------------------------------------
		public static SimJsonCpShopBonus DeserializeJsonData( SysJsonData __jsonData ) {
			// Keys that fail Verify leave the class defaults in place: 0 for the numbers, and
			// string.Empty for text and textEx.
			SimJsonCpShopBonus deserializedData = new SimJsonCpShopBonus();
		SysJsonData jd_price = __jsonData.Pickout( "price" );
		if( SysJsonUtil.Verify("SimJsonCpShopBonus.price",ref jd_price, SysJsonType.Long, true) ) {
		// price, category, addCp and prizepackId are narrowed from long to int, while start and
		// end stay long.
		deserializedData.price = (int)jd_price.GetLong();
		} 
		SysJsonData jd_category = __jsonData.Pickout( "category" );
		if( SysJsonUtil.Verify("SimJsonCpShopBonus.category",ref jd_category, SysJsonType.Long, true) ) {
		deserializedData.category = (int)jd_category.GetLong();
		} 
		SysJsonData jd_addCp = __jsonData.Pickout( "addCp" );
		if( SysJsonUtil.Verify("SimJsonCpShopBonus.addCp",ref jd_addCp, SysJsonType.Long, true) ) {
		deserializedData.addCp = (int)jd_addCp.GetLong();
		} 
		SysJsonData jd_start = __jsonData.Pickout( "start" );
		if( SysJsonUtil.Verify("SimJsonCpShopBonus.start",ref jd_start, SysJsonType.Long, false) ) {
		// There is no cast here because start and end are declared long, so second counts beyond
		// the int range are kept whole.
		deserializedData.start = jd_start.GetLong();
		} 
		SysJsonData jd_end = __jsonData.Pickout( "end" );
		if( SysJsonUtil.Verify("SimJsonCpShopBonus.end",ref jd_end, SysJsonType.Long, false) ) {
		deserializedData.end = jd_end.GetLong();
		} 
		SysJsonData jd_text = __jsonData.Pickout( "text" );
		if( SysJsonUtil.Verify("SimJsonCpShopBonus.text",ref jd_text, SysJsonType.String, true) ) {
		deserializedData.text = jd_text.GetString();
		} 
		SysJsonData jd_textEx = __jsonData.Pickout( "textEx" );
		// If textEx fails Verify, it stays string.Empty rather than null.
		if( SysJsonUtil.Verify("SimJsonCpShopBonus.textEx",ref jd_textEx, SysJsonType.String, false) ) {
		deserializedData.textEx = jd_textEx.GetString();
		} 
		SysJsonData jd_prizepackId = __jsonData.Pickout( "prizepackId" );
		if( SysJsonUtil.Verify("SimJsonCpShopBonus.prizepackId",ref jd_prizepackId, SysJsonType.Long, false) ) {
		deserializedData.prizepackId = (int)jd_prizepackId.GetLong();
		} 
			// This runs after all eight Pickout calls.
			SysJsonUtil.VerifyEmptyObject( "SimJsonCpShopBonus", __jsonData );
			return( deserializedData );
		}

		//----------------------------------------------------------------
		//!	@brief		シリアライズ
		//----------------------------------------------------------------
		public static SysJsonData SerializeJsonData( SimJsonCpShopBonus __data ) {
			// Both string fields are written even when they are empty.
			SysJsonData jd = SysJsonData.CreateDictionary();
		jd["price"] = __data.price;
		jd["category"] = __data.category;
		jd["addCp"] = __data.addCp;
		jd["start"] = __data.start;
		jd["end"] = __data.end;
		jd["text"] = __data.text;
		jd["textEx"] = __data.textEx;
		jd["prizepackId"] = __data.prizepackId;
			return( jd );
		}
	}
} // namespace Simulation
