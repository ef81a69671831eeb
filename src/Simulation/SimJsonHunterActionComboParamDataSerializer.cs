/*
 * Converts SimJsonHunterActionComboParamData to and from JSON text through SysJsonData trees.
 * Deserialize parses the text and hands the tree to DeserializeJsonData, which reads five integer
 * keys one at a time and then calls VerifyEmptyObject. Serialize goes the other way through
 * SerializeJsonData, writing the same five keys as longs. Each read uses the same Pickout, Verify
 * and assign sequence, so a field changes only when Verify accepts its value.
 */
using DRAROTEC;
using Simulation;
namespace Simulation {
	public class SimJsonHunterActionComboParamDataSerializer {
		public static SimJsonHunterActionComboParamData Deserialize(
			string __jsonText ) 
		{
			SysJsonData jsonData	= SysJsonData.CreateFromJsonText( __jsonText );
			SimJsonHunterActionComboParamData data = DeserializeJsonData( jsonData );

			return data;
		}
		public static string Serialize(
			SimJsonHunterActionComboParamData __data ) 
		{
			return SerializeJsonData( __data ).ToString( true, true );
		}
		public static SimJsonHunterActionComboParamData DeserializeJsonData(
			SysJsonData __jsonData ) 
		{
			// Fields start from the constructor's values, and any key that Verify rejects leaves
			// that field as constructed.
			SimJsonHunterActionComboParamData data = new SimJsonHunterActionComboParamData();
				{
					var jd = __jsonData.Pickout( "actionType" );
					if( SysJsonUtil.Verify( "SimJsonHunterActionComboParamData.actionType", ref jd, SysJsonType.Long, true, double.MinValue, double.MaxValue, null ) ) {
						data.actionType = (int)jd.GetLong();
					}
				}
				{
					var jd = __jsonData.Pickout( "needRarity" );
					if( SysJsonUtil.Verify( "SimJsonHunterActionComboParamData.needRarity", ref jd, SysJsonType.Long, true, double.MinValue, double.MaxValue, null ) ) {
						data.needRarity = (int)jd.GetLong();
					}
				}
				{
					var jd = __jsonData.Pickout( "comboTableMask" );
					if( SysJsonUtil.Verify( "SimJsonHunterActionComboParamData.comboTableMask", ref jd, SysJsonType.Long, true, double.MinValue, double.MaxValue, null ) ) {
						data.comboTableMask = (int)jd.GetLong();
					}
				}
				{
					var jd = __jsonData.Pickout( "damageRate" );
					// damageRate and addStun pass the string "100" as the last Verify argument,
					// while the other three keys pass null.
					if( SysJsonUtil.Verify( "SimJsonHunterActionComboParamData.damageRate", ref jd, SysJsonType.Long, true, double.MinValue, double.MaxValue, "\"100\"" ) ) {
						data.damageRate = (int)jd.GetLong();
					}
				}
				{
					var jd = __jsonData.Pickout( "addStun" );
					if( SysJsonUtil.Verify( "SimJsonHunterActionComboParamData.addStun", ref jd, SysJsonType.Long, true, double.MinValue, double.MaxValue, "\"100\"" ) ) {
						data.addStun = (int)jd.GetLong();
					}
				}
			// This runs only after all five keys have been picked out, so it sees the object as
			// those calls left it.
			SysJsonUtil.VerifyEmptyObject( "SimJsonHunterActionComboParamData", __jsonData );
			return data;
		}
		public static SysJsonData SerializeJsonData(
			SimJsonHunterActionComboParamData __data ) 
		{
			SysJsonData jsonData = SysJsonData.CreateDictionary();
			// Each int widens to long without loss, matching the SysJsonType.Long that
			// deserialization expects for the key.
			jsonData[ "actionType" ] = (SysJsonData)(long)__data.actionType;
			jsonData[ "needRarity" ] = (SysJsonData)(long)__data.needRarity;
			jsonData[ "comboTableMask" ] = (SysJsonData)(long)__data.comboTableMask;
			jsonData[ "damageRate" ] = (SysJsonData)(long)__data.damageRate;
			jsonData[ "addStun" ] = (SysJsonData)(long)__data.addStun;
			return jsonData;
		}

	}
}
