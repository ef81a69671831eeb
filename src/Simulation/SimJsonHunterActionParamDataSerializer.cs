/*
 * Converts SimJsonHunterActionParamData to and from JSON. DeserializeJsonData reads seven scalar
 * keys and then the hitInfos list, handing each list element to
 * SimJsonHunterAttackHitInfoSerializer.DeserializeJsonData, and finishes with VerifyEmptyObject.
 * SerializeJsonData writes the scalars and hands each hit entry to
 * SimJsonHunterAttackHitInfoSerializer.SerializeJsonData. Deserialize and Serialize only add text
 * parsing or formatting around those two tree-level methods.
 */
using DRAROTEC;
using System;
using System.Text;
using System.Collections.Generic;
using Simulation;
namespace Simulation {
	public class SimJsonHunterActionParamDataSerializer {
		public static SimJsonHunterActionParamData Deserialize(
			string __jsonText ) 
		{
			SysJsonData jsonData	= SysJsonData.CreateFromJsonText( __jsonText );
			SimJsonHunterActionParamData data = DeserializeJsonData( jsonData );

			return data;
		}
		public static string Serialize(
			SimJsonHunterActionParamData __data ) 
		{
			return SerializeJsonData( __data ).ToString( true, true );
		}
		public static SimJsonHunterActionParamData DeserializeJsonData(
			SysJsonData __jsonData ) 
		{
			// The object starts from the type's initializers, an empty name and a zero-length
			// hitInfos array, and these stay in place for any key that Verify rejects.
			SimJsonHunterActionParamData data = new SimJsonHunterActionParamData();
				{
					var jd = __jsonData.Pickout( "actionType" );
					if( SysJsonUtil.Verify( "SimJsonHunterActionParamData.actionType", ref jd, SysJsonType.Long, true, double.MinValue, double.MaxValue, null ) ) {
						data.actionType = (int)jd.GetLong();
					}
				}
				{
					var jd = __jsonData.Pickout( "buttonNo" );
					if( SysJsonUtil.Verify( "SimJsonHunterActionParamData.buttonNo", ref jd, SysJsonType.Long, true, double.MinValue, double.MaxValue, null ) ) {
						data.buttonNo = (int)jd.GetLong();
					}
				}
				{
					var jd = __jsonData.Pickout( "inputType" );
					if( SysJsonUtil.Verify( "SimJsonHunterActionParamData.inputType", ref jd, SysJsonType.Long, true, double.MinValue, double.MaxValue, null ) ) {
						data.inputType = (int)jd.GetLong();
					}
				}
				{
					var jd = __jsonData.Pickout( "specialType" );
					if( SysJsonUtil.Verify( "SimJsonHunterActionParamData.specialType", ref jd, SysJsonType.Long, true, double.MinValue, double.MaxValue, null ) ) {
						data.specialType = (int)jd.GetLong();
					}
				}
				{
					var jd = __jsonData.Pickout( "name" );
					// This is the only String-typed key here, and the result of GetString replaces
					// the empty default.
					if( SysJsonUtil.Verify( "SimJsonHunterActionParamData.name", ref jd, SysJsonType.String, true, double.MinValue, double.MaxValue, null ) ) {
						data.name = jd.GetString();
					}
				}
				{
					var jd = __jsonData.Pickout( "speed" );
					if( SysJsonUtil.Verify( "SimJsonHunterActionParamData.speed", ref jd, SysJsonType.Double, true, double.MinValue, double.MaxValue, null ) ) {
						// The speed is read as a double and narrowed to float, so digits beyond
						// float precision are lost.
						data.speed = (float)jd.GetDouble();
					}
				}
				{
					var jd = __jsonData.Pickout( "cancelFrame" );
					if( SysJsonUtil.Verify( "SimJsonHunterActionParamData.cancelFrame", ref jd, SysJsonType.Long, true, double.MinValue, double.MaxValue, null ) ) {
						data.cancelFrame = (int)jd.GetLong();
					}
				}
				{
					var jd = __jsonData.Pickout( "hitInfos" );
					if( SysJsonUtil.Verify( "SimJsonHunterActionParamData.hitInfos", ref jd, SysJsonType.List, true, double.MinValue, double.MaxValue, null ) ) {
						// The array is sized from the list count before it is filled. A list of
						// three entries yields exactly three hit infos, in order, and an empty
						// list yields an empty array.
						data.hitInfos = new SimJsonHunterAttackHitInfo[ jd.Count ];
							for( int i=0 ; i < jd.Count ; ++i ) {
								// Each element goes through the hit info reader, which applies its
								// own defaults, such as rate 100 when Verify rejects that key.
								data.hitInfos[ i ] = SimJsonHunterAttackHitInfoSerializer.DeserializeJsonData( jd[ i ] );
							}
					}
				}
			SysJsonUtil.VerifyEmptyObject( "SimJsonHunterActionParamData", __jsonData );
			return data;
		}
		public static SysJsonData SerializeJsonData(
			SimJsonHunterActionParamData __data ) 
		{
			SysJsonData jsonData = SysJsonData.CreateDictionary();
			jsonData[ "actionType" ] = (SysJsonData)(long)__data.actionType;
			jsonData[ "buttonNo" ] = (SysJsonData)(long)__data.buttonNo;
			jsonData[ "inputType" ] = (SysJsonData)(long)__data.inputType;
			jsonData[ "specialType" ] = (SysJsonData)(long)__data.specialType;
			jsonData[ "name" ] = (SysJsonData)__data.name;
			jsonData[ "speed" ] = (SysJsonData)(double)__data.speed;
			jsonData[ "cancelFrame" ] = (SysJsonData)(long)__data.cancelFrame;
			// The hitInfos key is read only inside the loop, so an empty array never touches it.
			// Otherwise each serialized hit is added under that key in array order.
			foreach( var v in __data.hitInfos ) {
				jsonData[ "hitInfos" ].Add( SimJsonHunterAttackHitInfoSerializer.SerializeJsonData( v ) );
			}
			return jsonData;
		}

	}
}
