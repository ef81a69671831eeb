/*
 * Holds the result of a user debug log call (res, stat and msg) and converts it to and from JSON
 * text through SysJsonData. Deserialize parses the text and passes the tree to
 * DeserializeJsonData, which fills a new object key by key and then calls VerifyEmptyObject.
 * Serialize builds a dictionary through SerializeJsonData and turns it into text. The serializer
 * methods are static and keep no state.
 */
using DRAROTEC;

namespace Simulation {
	//------------------------------------------------------------------------------
	// JSON DATA CLASS.
	//------------------------------------------------------------------------------
	public class SimJsonUserDebugLog {
		//--------------------------------------------------------------------------
		// USER FIELD. 
		public int res = 0;
		public int stat = 0;
		public string msg = string.Empty;

		//--------------------------------------------------------------------------
		// MEMBER FUNCTIONS.
	}

	//------------------------------------------------------------------------------
	// JSON SERIALIZE CLASS.
	//------------------------------------------------------------------------------
	public class SimJsonUserDebugLogSerializer {
		//--------------------------------------------------------------------------
		// MEMBER FUNCTIONS.
		public SimJsonUserDebugLogSerializer() {
		}

		//--------------------------------------------------------------------------
		// JSON DESERIALIZE INTERFACE.
		public static SimJsonUserDebugLog Deserialize(string __jsonText) {
			var __respondJson = SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(__respondJson);
		}

		//--------------------------------------------------------------------------
		// JSON SERIALIZE INTERFACE.
		public static string Serialize(SimJsonUserDebugLog __data) {
			return SerializeJsonData(__data).ToString(true, true);
		}

		//--------------------------------------------------------------------------
		// SERIALIZE TO JSON DATA.
		public static SimJsonUserDebugLog DeserializeJsonData(SysJsonData __jsonData) {
			// Fields keep their defaults (0 or empty string) for any key that Verify rejects, so a
			// partial response still yields an object rather than null.
			var __jsonClass = new SimJsonUserDebugLog();
			
			{
				var __jsonObject = __jsonData.Pickout("res");
				// Only res passes true as the fourth Verify argument; msg and stat pass false.
				if (SysJsonUtil.Verify("SimJsonUserDebugLog.res", ref __jsonObject, SysJsonType.Long, true,double.MinValue, double.MaxValue, null)) {
					// The long from GetLong is narrowed to int.
					__jsonClass.res = (int)__jsonObject.GetLong();
				}
			}
			
			{
				var __jsonObject = __jsonData.Pickout("msg");
				if (SysJsonUtil.Verify("SimJsonUserDebugLog.msg", ref __jsonObject, SysJsonType.String, false,double.MinValue, double.MaxValue, null)) {
					__jsonClass.msg = __jsonObject.GetString();
				}
			}
			
			{
				var __jsonObject = __jsonData.Pickout("stat");
				if (SysJsonUtil.Verify("SimJsonUserDebugLog.stat", ref __jsonObject, SysJsonType.Long, false,double.MinValue, double.MaxValue, null)) {
					__jsonClass.stat = (int)__jsonObject.GetLong();
				}
			}
			
			// Runs once, after res, msg and stat have each gone through Pickout, labelled with the
			// class name.
			SysJsonUtil.VerifyEmptyObject("SimJsonUserDebugLog", __jsonData);
			
			return __jsonClass;
		}

		//--------------------------------------------------------------------------
		// SERIALIZE FROM JSON DATA.
		public static SysJsonData SerializeJsonData(SimJsonUserDebugLog __data) {
			var __jsonData = SysJsonData.CreateDictionary();
			// Writes res, msg and stat every time, including default values. An int such as 3 goes
			// out as long 3 and is read back as int 3.
			__jsonData["res"] = (SysJsonData)((long)__data.res);
			__jsonData["msg"] = (SysJsonData)(__data.msg);
			__jsonData["stat"] = (SysJsonData)((long)__data.stat);
			return __jsonData;
		}
	}
}
