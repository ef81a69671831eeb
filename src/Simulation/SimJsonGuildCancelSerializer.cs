/*
 * Converts between SimJsonGuildCancel and DRAROTEC JSON with static methods only.
 * SimSeqHttpRequestGuildCancel feeds each parsed response to DeserializeJsonData and then reads
 * res, msg and stat from the object it returns.
 */
namespace Simulation {
	/// <summary>
	/// Converts SimJsonGuildCancel to and from DRAROTEC JSON; keys are picked out in turn so leftovers
	/// can be reported.
	/// </summary>
	public class SimJsonGuildCancelSerializer {
		public	SimJsonGuildCancelSerializer() {
		}
		public static SimJsonGuildCancel	Deserialize(string __jsonText) {
			DRAROTEC.SysJsonData	json = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(json);
		}
		public static string	Serialize(SimJsonGuildCancel __data) {
			DRAROTEC.SysJsonData	__result = SerializeJsonData(__data);
			return	__result.ToString(true, true);
		}
		/// <summary>
		/// Only res passes true as Verify's fourth argument; msg and stat pass false, and each
		/// stays at its default (string.Empty or 0) when its Verify returns false.
		/// </summary>
		public static SimJsonGuildCancel	DeserializeJsonData(DRAROTEC.SysJsonData __jsonData) {
			SimJsonGuildCancel	__result = new SimJsonGuildCancel();
			DRAROTEC.SysJsonData	__value = __jsonData.Pickout("res");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildCancel.res", ref __value, 
				DRAROTEC.SysJsonType.Long, true, 
				double.MinValue, double.MaxValue, 
				null
			)) {
				__result.res = (int)__value.GetLong();
			}
			__value = __jsonData.Pickout("msg");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildCancel.msg", ref __value, 
				DRAROTEC.SysJsonType.String, false, 
				double.MinValue, double.MaxValue, 
				null
			)) {
				__result.msg = __value.GetString();
			}
			__value = __jsonData.Pickout("stat");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildCancel.stat", ref __value, 
				DRAROTEC.SysJsonType.Long, false, 
				double.MinValue, double.MaxValue, 
				null
			)) {
				__result.stat = (int)__value.GetLong();
			}
			// Checks the object only after res, msg and stat have all been picked out of it.
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonGuildCancel", __jsonData);
			return	__result;
		}
		/// <summary>
		/// Writes all three keys on every call, widening res and stat to long to match the Long
		/// type checked when reading.
		/// </summary>
		public static DRAROTEC.SysJsonData	SerializeJsonData(SimJsonGuildCancel __data) {
			DRAROTEC.SysJsonData	__result = DRAROTEC.SysJsonData.CreateDictionary();
			__result["res"] = (DRAROTEC.SysJsonData)(long)__data.res;
			__result["msg"] = (DRAROTEC.SysJsonData)__data.msg;
			__result["stat"] = (DRAROTEC.SysJsonData)(long)__data.stat;
			return	__result;
		}
	}
}
