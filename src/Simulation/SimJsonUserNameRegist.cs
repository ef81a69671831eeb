/*
 * Holds the result of a user name registration call, which adds nextTutorialId to the usual res,
 * stat and msg, and converts it to and from JSON text through SysJsonData. Deserialize parses the
 * text and delegates to DeserializeJsonData, which fills a new object from each expected key and
 * finishes with VerifyEmptyObject. Serialize builds a dictionary with SerializeJsonData and
 * renders it as text. All serializer methods are static.
 */
using DRAROTEC;

namespace Simulation {
	//------------------------------------------------------------------------------
	// JSON DATA CLASS.
	//------------------------------------------------------------------------------
	public class SimJsonUserNameRegist {
		//--------------------------------------------------------------------------
		// USER FIELD. 
		public int res = 0;
		public int stat = 0;
		public string msg = string.Empty;
		public int nextTutorialId = 0;

		//--------------------------------------------------------------------------
		// MEMBER FUNCTIONS.
	}

	//------------------------------------------------------------------------------
	// JSON SERIALIZE CLASS.
	//------------------------------------------------------------------------------
	public class SimJsonUserNameRegistSerializer {
		//--------------------------------------------------------------------------
		// MEMBER FUNCTIONS.
		public SimJsonUserNameRegistSerializer() {
		}

		//--------------------------------------------------------------------------
		// JSON DESERIALIZE INTERFACE.
		public static SimJsonUserNameRegist Deserialize(string __jsonText) {
			var __respondJson = SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(__respondJson);
		}

		//--------------------------------------------------------------------------
		// JSON SERIALIZE INTERFACE.
		public static string Serialize(SimJsonUserNameRegist __data) {
			return SerializeJsonData(__data).ToString(true, true);
		}

		//--------------------------------------------------------------------------
		// SERIALIZE TO JSON DATA.
		public static SimJsonUserNameRegist DeserializeJsonData(SysJsonData __jsonData) {
			// A key that fails Verify leaves its field at the default, so for example a missing
			// nextTutorialId reads as 0.
			var __jsonClass = new SimJsonUserNameRegist();
			
			{
				var __jsonObject = __jsonData.Pickout("res");
				// res is the only key here that passes true as the fourth Verify argument.
				// nextTutorialId, msg and stat pass false.
				if (SysJsonUtil.Verify("SimJsonUserNameRegist.res", ref __jsonObject, SysJsonType.Long, true,double.MinValue, double.MaxValue, null)) {
					__jsonClass.res = (int)__jsonObject.GetLong();
				}
			}
			
			{
				var __jsonObject = __jsonData.Pickout("msg");
				if (SysJsonUtil.Verify("SimJsonUserNameRegist.msg", ref __jsonObject, SysJsonType.String, false,double.MinValue, double.MaxValue, null)) {
					__jsonClass.msg = __jsonObject.GetString();
				}
			}
			
			{
				var __jsonObject = __jsonData.Pickout("stat");
				if (SysJsonUtil.Verify("SimJsonUserNameRegist.stat", ref __jsonObject, SysJsonType.Long, false,double.MinValue, double.MaxValue, null)) {
					__jsonClass.stat = (int)__jsonObject.GetLong();
				}
			}
			
			{
				var __jsonObject = __jsonData.Pickout("nextTutorialId");
				if (SysJsonUtil.Verify("SimJsonUserNameRegist.nextTutorialId", ref __jsonObject, SysJsonType.Long, false,double.MinValue, double.MaxValue, null)) {
					// Narrowed from the 64-bit GetLong value to int.
					__jsonClass.nextTutorialId = (int)__jsonObject.GetLong();
				}
			}
			
			// Called after all four keys have gone through Pickout, with the class name as label.
			SysJsonUtil.VerifyEmptyObject("SimJsonUserNameRegist", __jsonData);
			
			return __jsonClass;
		}

		//--------------------------------------------------------------------------
		// SERIALIZE FROM JSON DATA.
		public static SysJsonData SerializeJsonData(SimJsonUserNameRegist __data) {
			var __jsonData = SysJsonData.CreateDictionary();
			// Writes all four keys unconditionally. The int fields are widened to long for
			// SysJsonData and are narrowed back on read, so values in int range round-trip
			// unchanged.
			__jsonData["res"] = (SysJsonData)((long)__data.res);
			__jsonData["msg"] = (SysJsonData)(__data.msg);
			__jsonData["stat"] = (SysJsonData)((long)__data.stat);
			__jsonData["nextTutorialId"] = (SysJsonData)((long)__data.nextTutorialId);
			return __jsonData;
		}
	}
}
