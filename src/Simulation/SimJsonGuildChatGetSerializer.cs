/*
 * Converts between SimJsonGuildChatGet and DRAROTEC JSON, using SimJsonGuildChatSerializer for
 * each list element. Reading picks out res, msg, stat and guildChatList and then checks the object
 * that remains. Writing sets the same keys and appends one serialized chat per array entry.
 */
namespace Simulation {
	public class SimJsonGuildChatGetSerializer {
		public	SimJsonGuildChatGetSerializer() {
		}
		public static SimJsonGuildChatGet	Deserialize(string __jsonText) {
			DRAROTEC.SysJsonData	json = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(json);
		}
		public static string	Serialize(SimJsonGuildChatGet __data) {
			DRAROTEC.SysJsonData	__result = SerializeJsonData(__data);
			return	__result.ToString(true, true);
		}
		public static SimJsonGuildChatGet	DeserializeJsonData(DRAROTEC.SysJsonData __jsonData) {
			SimJsonGuildChatGet	__result = new SimJsonGuildChatGet();
			DRAROTEC.SysJsonData	__value = __jsonData.Pickout("res");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildChatGet.res", ref __value, 
				DRAROTEC.SysJsonType.Long, true, 
				double.MinValue, double.MaxValue, 
				null
			)) {
				__result.res = (int)__value.GetLong();
			}
			__value = __jsonData.Pickout("msg");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildChatGet.msg", ref __value, 
				DRAROTEC.SysJsonType.String, false, 
				double.MinValue, double.MaxValue, 
				null
			)) {
				__result.msg = __value.GetString();
			}
			__value = __jsonData.Pickout("stat");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildChatGet.stat", ref __value, 
				DRAROTEC.SysJsonType.Long, false, 
				double.MinValue, double.MaxValue, 
				null
			)) {
				__result.stat = (int)__value.GetLong();
			}
			// guildChatList is checked as a List, and if Verify returns false the field keeps its
			// initial empty array rather than null.
			__value = __jsonData.Pickout("guildChatList");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonGuildChatGet.guildChatList", ref __value, 
				DRAROTEC.SysJsonType.List, false, 
				double.MinValue, double.MaxValue, 
				null
			)) {
				// Sizing the array to Count up front means an empty JSON list gives a zero-length
				// array, and element i always lands at index i.
				__result.guildChatList = new SimJsonGuildChat[__value.Count];
				for (int i = 0; i < __value.Count; ++i) {
					// Each element runs through SimJsonGuildChatSerializer.DeserializeJsonData,
					// with its own Verify and VerifyEmptyObject checks per chat.
					__result.guildChatList[i] = SimJsonGuildChatSerializer.DeserializeJsonData(__value[i]);
				}
			}
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonGuildChatGet", __jsonData);
			return	__result;
		}
		public static DRAROTEC.SysJsonData	SerializeJsonData(SimJsonGuildChatGet __data) {
			DRAROTEC.SysJsonData	__result = DRAROTEC.SysJsonData.CreateDictionary();
			__result["res"] = (DRAROTEC.SysJsonData)(long)__data.res;
			__result["msg"] = (DRAROTEC.SysJsonData)__data.msg;
			__result["stat"] = (DRAROTEC.SysJsonData)(long)__data.stat;
			// Chats are added in array order; an empty array means Add is never called on
			// guildChatList, and a null array makes foreach throw NullReferenceException.
			foreach (SimJsonGuildChat __dataChild in __data.guildChatList) {
				__result["guildChatList"].Add(SimJsonGuildChatSerializer.SerializeJsonData(__dataChild));
			}
			return	__result;
		}
	}
}
