/*
 * Converts one SimJsonGuildChat to and from DRAROTEC JSON. SimJsonGuildChatGetSerializer calls
 * DeserializeJsonData and SerializeJsonData once per list element, so each chat in a list is
 * checked on its own.
 */
namespace Simulation {
	public class SimJsonGuildChatSerializer {
		public	SimJsonGuildChatSerializer() {
		}
		public static SimJsonGuildChat	Deserialize(string __jsonText) {
			DRAROTEC.SysJsonData	json = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(json);
		}
		public static string	Serialize(SimJsonGuildChat __data) {
			DRAROTEC.SysJsonData	__result = SerializeJsonData(__data);
			return	__result.ToString(true, true);
		}
		/// <summary>
		/// All five keys pass true as Verify's fourth argument, and a key whose Verify returns
		/// false leaves its field at 0 or string.Empty.
		/// </summary>
		public static SimJsonGuildChat	DeserializeJsonData(DRAROTEC.SysJsonData __jsonData) {
			SimJsonGuildChat	__result = new SimJsonGuildChat();
			DRAROTEC.SysJsonData	__value = __jsonData.Pickout("id");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildChat.id", ref __value, 
				DRAROTEC.SysJsonType.Long, true, 
				double.MinValue, double.MaxValue, 
				null
			)) {
				__result.id = (int)__value.GetLong();
			}
			__value = __jsonData.Pickout("putTime");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildChat.putTime", ref __value, 
				DRAROTEC.SysJsonType.Long, true, 
				double.MinValue, double.MaxValue, 
				null
			)) {
				// putTime keeps the full long from GetLong with no cast, so values beyond int
				// range survive; id and userId are cast to int and would wrap instead.
				__result.putTime = __value.GetLong();
			}
			__value = __jsonData.Pickout("userId");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildChat.userId", ref __value, 
				DRAROTEC.SysJsonType.Long, true, 
				double.MinValue, double.MaxValue, 
				null
			)) {
				__result.userId = (int)__value.GetLong();
			}
			__value = __jsonData.Pickout("userName");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildChat.userName", ref __value, 
				DRAROTEC.SysJsonType.String, true, 
				double.MinValue, double.MaxValue, 
				null
			)) {
				__result.userName = __value.GetString();
			}
			__value = __jsonData.Pickout("message");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildChat.message", ref __value, 
				DRAROTEC.SysJsonType.String, true, 
				double.MinValue, double.MaxValue, 
				null
			)) {
				__result.message = __value.GetString();
			}
			// Runs once per chat element, after all five keys have been picked out of it.
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonGuildChat", __jsonData);
			return	__result;
		}
		public static DRAROTEC.SysJsonData	SerializeJsonData(SimJsonGuildChat __data) {
			DRAROTEC.SysJsonData	__result = DRAROTEC.SysJsonData.CreateDictionary();
			__result["id"] = (DRAROTEC.SysJsonData)(long)__data.id;
			// putTime is already a long and converts directly, while id and userId are widened
			// first.
			__result["putTime"] = (DRAROTEC.SysJsonData)__data.putTime;
			__result["userId"] = (DRAROTEC.SysJsonData)(long)__data.userId;
			__result["userName"] = (DRAROTEC.SysJsonData)__data.userName;
			__result["message"] = (DRAROTEC.SysJsonData)__data.message;
			return	__result;
		}
	}
}
