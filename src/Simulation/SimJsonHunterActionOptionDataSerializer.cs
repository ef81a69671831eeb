/*
 * Declares SimJsonHunterActionOptionData, a float parameter and an integer rate, together with its
 * JSON converter. The converter reads optionParam as a double and spDamageRate as a long, then
 * writes them back the same way.
 */
using DRAROTEC;
using System;
using Simulation;
namespace Simulation {
	public class SimJsonHunterActionOptionData {
		public float optionParam;
		/// <summary>
		/// This stays 100 whenever Verify rejects the key, and the reader passes the matching
		/// default string "100" for it.
		/// </summary>
		public int spDamageRate = 100;
	}
	public class SimJsonHunterActionOptionDataSerializer {
		public static SimJsonHunterActionOptionData Deserialize(
			string __jsonText ) 
		{
			SysJsonData jsonData	= SysJsonData.CreateFromJsonText( __jsonText );
			SimJsonHunterActionOptionData data = DeserializeJsonData( jsonData );

			return data;
		}
		public static string Serialize(
			SimJsonHunterActionOptionData __data ) 
		{
			return SerializeJsonData( __data ).ToString( true, true );
		}
		public static SimJsonHunterActionOptionData DeserializeJsonData(
			SysJsonData __jsonData ) 
		{
			SimJsonHunterActionOptionData data = new SimJsonHunterActionOptionData();
				{
					var jd = __jsonData.Pickout( "optionParam" );
					if( SysJsonUtil.Verify( "SimJsonHunterActionOptionData.optionParam", ref jd, SysJsonType.Double, true, double.MinValue, double.MaxValue, null ) ) {
						// Narrowing from double to float can drop digits, so a value that is read
						// and then written back may differ slightly.
						data.optionParam = (float)jd.GetDouble();
					}
				}
				{
					var jd = __jsonData.Pickout( "spDamageRate" );
					if( SysJsonUtil.Verify( "SimJsonHunterActionOptionData.spDamageRate", ref jd, SysJsonType.Long, true, double.MinValue, double.MaxValue, "\"100\"" ) ) {
						data.spDamageRate = (int)jd.GetLong();
					}
				}
			SysJsonUtil.VerifyEmptyObject( "SimJsonHunterActionOptionData", __jsonData );
			return data;
		}
		public static SysJsonData SerializeJsonData(
			SimJsonHunterActionOptionData __data ) 
		{
			SysJsonData jsonData = SysJsonData.CreateDictionary();
			// Widening from float to double is exact but exposes float rounding: 0.1f is written
			// as about 0.10000000149.
			jsonData[ "optionParam" ] = (SysJsonData)(double)__data.optionParam;
			jsonData[ "spDamageRate" ] = (SysJsonData)(long)__data.spDamageRate;
			return jsonData;
		}

	}
}
