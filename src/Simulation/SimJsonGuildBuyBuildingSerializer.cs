/*
 * Maps SimJsonGuildBuyBuilding to and from DRAROTEC JSON with static methods only.
 * SimSeqHttpRequestGuildBuyBuilding passes each parsed response tree to DeserializeJsonData.
 * Deserialize and Serialize add text parsing and rendering around the tree methods.
 */
namespace Simulation {
	/// <summary>
	/// Converts SimJsonGuildBuyBuilding to and from DRAROTEC JSON; the keys are picked out so unknown
	/// leftovers can be reported at the end.
	/// </summary>
	public class SimJsonGuildBuyBuildingSerializer {
		public	SimJsonGuildBuyBuildingSerializer() {
		}
		/// <summary>
		/// Parses and then delegates, so text input gets exactly the checks that tree input gets.
		/// </summary>
		public static SimJsonGuildBuyBuilding	Deserialize(string __jsonText) {
			DRAROTEC.SysJsonData	json = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(json);
		}
		public static string	Serialize(SimJsonGuildBuyBuilding __data) {
			DRAROTEC.SysJsonData	__result = SerializeJsonData(__data);
			return	__result.ToString(true, true);
		}
		/// <summary>
		/// A field whose Verify returns false keeps its default, 0 or string.Empty. res, old_val
		/// and new_val pass true as Verify's fourth argument, while msg, stat and effect_msg pass
		/// false.
		/// </summary>
		public static SimJsonGuildBuyBuilding	DeserializeJsonData(DRAROTEC.SysJsonData __jsonData) {
			SimJsonGuildBuyBuilding	__result = new SimJsonGuildBuyBuilding();
			DRAROTEC.SysJsonData	__value = __jsonData.Pickout("res");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildBuyBuilding.res", ref __value, 
				DRAROTEC.SysJsonType.Long, true, 
				double.MinValue, double.MaxValue, 
				null
			)) {
				// Like every int field here, the long is cast down, so a value outside int range
				// wraps instead of failing.
				__result.res = (int)__value.GetLong();
			}
			__value = __jsonData.Pickout("msg");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildBuyBuilding.msg", ref __value, 
				DRAROTEC.SysJsonType.String, false, 
				double.MinValue, double.MaxValue, 
				null
			)) {
				__result.msg = __value.GetString();
			}
			__value = __jsonData.Pickout("stat");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildBuyBuilding.stat", ref __value, 
				DRAROTEC.SysJsonType.Long, false, 
				double.MinValue, double.MaxValue, 
				null
			)) {
				__result.stat = (int)__value.GetLong();
			}
			__value = __jsonData.Pickout("effect_msg");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildBuyBuilding.effect_msg", ref __value, 
				DRAROTEC.SysJsonType.String, false, 
				double.MinValue, double.MaxValue, 
				null
			)) {
				__result.effect_msg = __value.GetString();
			}
			__value = __jsonData.Pickout("old_val");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildBuyBuilding.old_val", ref __value, 
				DRAROTEC.SysJsonType.Long, true, 
				double.MinValue, double.MaxValue, 
				null
			)) {
				__result.old_val = (int)__value.GetLong();
			}
			__value = __jsonData.Pickout("new_val");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildBuyBuilding.new_val", ref __value, 
				DRAROTEC.SysJsonType.Long, true, 
				double.MinValue, double.MaxValue, 
				null
			)) {
				__result.new_val = (int)__value.GetLong();
			}
			// Reached only after all six keys have been picked out, so it checks only what Pickout
			// left in the object.
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonGuildBuyBuilding", __jsonData);
			return	__result;
		}
		/// <summary>
		/// Writes all six keys on every call; msg and effect_msg go in as strings and the rest are
		/// widened to long.
		/// </summary>
		public static DRAROTEC.SysJsonData	SerializeJsonData(SimJsonGuildBuyBuilding __data) {
			DRAROTEC.SysJsonData	__result = DRAROTEC.SysJsonData.CreateDictionary();
			__result["res"] = (DRAROTEC.SysJsonData)(long)__data.res;
			__result["msg"] = (DRAROTEC.SysJsonData)__data.msg;
			__result["stat"] = (DRAROTEC.SysJsonData)(long)__data.stat;
			__result["effect_msg"] = (DRAROTEC.SysJsonData)__data.effect_msg;
			__result["old_val"] = (DRAROTEC.SysJsonData)(long)__data.old_val;
			__result["new_val"] = (DRAROTEC.SysJsonData)(long)__data.new_val;
			return	__result;
		}
	}
}
