/*
 * Converts SimJsonRentalBonusData to and from JSON text through SysJsonData. Both counts are read
 * as longs, narrowed to int, and written back as longs.
 */
using DRAROTEC;

namespace Simulation {
	public class SimJsonRentalBonusDataSerializer {
		public SimJsonRentalBonusDataSerializer() {}
		public static Simulation.SimJsonRentalBonusData Deserialize(string __jsonText) {
			SysJsonData root = SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(root);
		}
		public static string Serialize(Simulation.SimJsonRentalBonusData __data) {
			return SerializeJsonData(__data).ToString(true, true);
		}
		/// <summary>
		/// Each count is copied only when Verify accepts its node; otherwise it stays 0 from the
		/// new object. A long outside the int range wraps when cast in an unchecked context.
		/// </summary>
		public static Simulation.SimJsonRentalBonusData DeserializeJsonData(SysJsonData __jsonData) {
			Simulation.SimJsonRentalBonusData serializeObject = new Simulation.SimJsonRentalBonusData();
			SysJsonData jsonData;
			jsonData = __jsonData.Pickout("rentalNum");
			if( SysJsonUtil.Verify("SimJsonRentalBonusData.rentalNum", ref jsonData, SysJsonType.Long, true, double.MinValue, double.MaxValue, null) ) {
				serializeObject.rentalNum = (int)jsonData.GetLong();
			}
			jsonData = __jsonData.Pickout("rewardNum");
			if( SysJsonUtil.Verify("SimJsonRentalBonusData.rewardNum", ref jsonData, SysJsonType.Long, true, double.MinValue, double.MaxValue, null) ) {
				serializeObject.rewardNum = (int)jsonData.GetLong();
			}
			// This is called once both keys have been picked out, so any new field must be read
			// before it.
			SysJsonUtil.VerifyEmptyObject("SimJsonRentalBonusData", __jsonData);
			return serializeObject;
		}
		public static SysJsonData SerializeJsonData(Simulation.SimJsonRentalBonusData __data) {
			SysJsonData data = SysJsonData.CreateDictionary();
			// Both counts are always written, including zeros.
			data["rentalNum"] = (SysJsonData)(long)__data.rentalNum;
			data["rewardNum"] = (SysJsonData)(long)__data.rewardNum;
			return data;
		}
	}
}
