/*
 * Declares the hit entry type SimJsonHunterAttackHitInfo and its JSON converter.
 * DeserializeJsonData reads four integer keys with the shared Pickout and Verify sequence and then
 * calls VerifyEmptyObject, and SerializeJsonData writes all four back as longs.
 * SimJsonHunterActionParamDataSerializer calls both tree-level methods for each element of its
 * hitInfos list.
 */
using DRAROTEC;
using Simulation;
namespace Simulation {
	public class SimJsonHunterAttackHitInfo {
		public int frame;
		/// <summary>
		/// The rate stays 100 unless Verify accepts a rate key, and the reader passes the matching
		/// default string "100" for this key only.
		/// </summary>
		public int rate = 100;
		public int shrinkRate;
		public int downRate;
	}
	public class SimJsonHunterAttackHitInfoSerializer {
		public static SimJsonHunterAttackHitInfo Deserialize(
			string __jsonText ) 
		{
			SysJsonData jsonData	= SysJsonData.CreateFromJsonText( __jsonText );
			SimJsonHunterAttackHitInfo data = DeserializeJsonData( jsonData );

			return data;
		}
		public static string Serialize(
			SimJsonHunterAttackHitInfo __data ) 
		{
			return SerializeJsonData( __data ).ToString( true, true );
		}
		public static SimJsonHunterAttackHitInfo DeserializeJsonData(
			SysJsonData __jsonData ) 
		{
			SimJsonHunterAttackHitInfo data = new SimJsonHunterAttackHitInfo();
				{
					var jd = __jsonData.Pickout( "frame" );
					if( SysJsonUtil.Verify( "SimJsonHunterAttackHitInfo.frame", ref jd, SysJsonType.Long, true, double.MinValue, double.MaxValue, null ) ) {
						// GetLong returns a long, and in an unchecked context the int cast keeps
						// only the low 32 bits, so 4294967297 would become 1.
						data.frame = (int)jd.GetLong();
					}
				}
				{
					var jd = __jsonData.Pickout( "rate" );
					if( SysJsonUtil.Verify( "SimJsonHunterAttackHitInfo.rate", ref jd, SysJsonType.Long, true, double.MinValue, double.MaxValue, "\"100\"" ) ) {
						data.rate = (int)jd.GetLong();
					}
				}
				{
					var jd = __jsonData.Pickout( "shrinkRate" );
					if( SysJsonUtil.Verify( "SimJsonHunterAttackHitInfo.shrinkRate", ref jd, SysJsonType.Long, true, double.MinValue, double.MaxValue, null ) ) {
						data.shrinkRate = (int)jd.GetLong();
					}
				}
				{
					var jd = __jsonData.Pickout( "downRate" );
					if( SysJsonUtil.Verify( "SimJsonHunterAttackHitInfo.downRate", ref jd, SysJsonType.Long, true, double.MinValue, double.MaxValue, null ) ) {
						data.downRate = (int)jd.GetLong();
					}
				}
			SysJsonUtil.VerifyEmptyObject( "SimJsonHunterAttackHitInfo", __jsonData );
			return data;
		}
		public static SysJsonData SerializeJsonData(
			SimJsonHunterAttackHitInfo __data ) 
		{
			SysJsonData jsonData = SysJsonData.CreateDictionary();
			// Every field is written, including those still at their defaults, so the output
			// always contains all four keys.
			jsonData[ "frame" ] = (SysJsonData)(long)__data.frame;
			jsonData[ "rate" ] = (SysJsonData)(long)__data.rate;
			jsonData[ "shrinkRate" ] = (SysJsonData)(long)__data.shrinkRate;
			jsonData[ "downRate" ] = (SysJsonData)(long)__data.downRate;
			return jsonData;
		}

	}
}
