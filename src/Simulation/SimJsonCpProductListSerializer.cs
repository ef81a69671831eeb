/*
 * Converts the product-list response between JSON text, the SysJsonData tree and
 * SimJsonCpProductList objects. The string entry points only parse or print, and hand the real
 * work to DeserializeJsonData and SerializeJsonData. Those two map the res, msg, stat and
 * product_list keys one by one. In both directions, each product_list element goes through
 * SimJsonCpProductDataSerializer.
 */
namespace Simulation {
	using System.Collections.Generic;

	using UnityEngine;
	using DRAROTEC;

	// JSONデータシリアライザー
	public class SimJsonCpProductListSerializer {
		//----------------------------------------------------------------
		//!	@brief		デシリアライズ
		//----------------------------------------------------------------
		public static SimJsonCpProductList Deserialize( string __jsonText ) {
			SysJsonData jd = SysJsonData.CreateFromJsonText( __jsonText );
			SimJsonCpProductList deserializedData = DeserializeJsonData( jd );
			return( deserializedData );
		}

		//----------------------------------------------------------------
		//!	@brief		シリアライズ
		//----------------------------------------------------------------
		public static string Serialize( SimJsonCpProductList __data ) {
			return( SerializeJsonData( __data ).ToString( true, true ) );
		}

		//----------------------------------------------------------------
		//!	@brief		デシリアライズ
		//----------------------------------------------------------------
		public static SimJsonCpProductList DeserializeJsonData( SysJsonData __jsonData ) {
			// If a key fails Verify, its field keeps the default that this constructor gives it.
			SimJsonCpProductList deserializedData = new SimJsonCpProductList();
		SysJsonData jd_res = __jsonData.Pickout( "res" );
		if( SysJsonUtil.Verify("SimJsonCpProductList.res",ref jd_res, SysJsonType.Long, true) ) {
		// The long is narrowed to int. In C#'s default unchecked context a value outside the int
		// range wraps, so 2147483648 becomes -2147483648.
		deserializedData.res = (int)jd_res.GetLong();
		} 
		SysJsonData jd_msg = __jsonData.Pickout( "msg" );
		if( SysJsonUtil.Verify("SimJsonCpProductList.msg",ref jd_msg, SysJsonType.String, false) ) {
		deserializedData.msg = jd_msg.GetString();
		} 
		SysJsonData jd_stat = __jsonData.Pickout( "stat" );
		if( SysJsonUtil.Verify("SimJsonCpProductList.stat",ref jd_stat, SysJsonType.Long, false) ) {
		deserializedData.stat = (int)jd_stat.GetLong();
		} 
		SysJsonData jd_product_list = __jsonData.Pickout( "product_list" );
		if( SysJsonUtil.Verify("SimJsonCpProductList.product_list",ref jd_product_list, SysJsonType.List, true) ) {
		// The array is sized from the list count before it is filled. An empty JSON list gives a
		// zero-length array, and JSON element i goes to index i.
		deserializedData.product_list = new SimJsonCpProductData[jd_product_list.Count];
		for(int i=0; i<jd_product_list.Count; i++) {
		deserializedData.product_list[i] = SimJsonCpProductDataSerializer.DeserializeJsonData( jd_product_list[i] );
		}
		} 
			// This runs only after every key of the type has been picked out of __jsonData.
			SysJsonUtil.VerifyEmptyObject( "SimJsonCpProductList", __jsonData );
			return( deserializedData );
		}

		//----------------------------------------------------------------
		//!	@brief		シリアライズ
		//----------------------------------------------------------------
		public static SysJsonData SerializeJsonData( SimJsonCpProductList __data ) {
			// Keys are written in the order res, msg, stat, product_list.
			SysJsonData jd = SysJsonData.CreateDictionary();
		jd["res"] = __data.res;
		jd["msg"] = __data.msg;
		jd["stat"] = __data.stat;
		// Each element is serialized with SerializeJsonData, so the list holds nested objects.
		foreach( SimJsonCpProductData v in __data.product_list ) {
		jd["product_list"].Add( SimJsonCpProductDataSerializer.SerializeJsonData( v ) );
		}
			return( jd );
		}
	}
} // namespace Simulation
