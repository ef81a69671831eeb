/*
 * Holds the result of a user age change call (three integer fields and a message string) and
 * converts it to and from JSON text through SysJsonData. Deserialize parses the text and hands the
 * tree to DeserializeJsonData, which copies each expected key into a new object and then calls
 * VerifyEmptyObject on the input. Serialize goes the other way through SerializeJsonData. Every
 * serializer method is static, so no state is kept between calls.
 */
using DRAROTEC;

namespace Simulation {
	//------------------------------------------------------------------------------
	// JSON DATA CLASS.
	//------------------------------------------------------------------------------
	public class SimJsonUserAgeChangeExec {
		//--------------------------------------------------------------------------
		// USER FIELD. 
		public int res = 0;
		public int stat = 0;
		public string msg = string.Empty;
		public int limit = 0;

		//--------------------------------------------------------------------------
		// MEMBER FUNCTIONS.
	}

	//------------------------------------------------------------------------------
	// JSON SERIALIZE CLASS.
	//------------------------------------------------------------------------------
	public class SimJsonUserAgeChangeExecSerializer {
		//--------------------------------------------------------------------------
		// MEMBER FUNCTIONS.
		public SimJsonUserAgeChangeExecSerializer() {
		}

		//--------------------------------------------------------------------------
		// JSON DESERIALIZE INTERFACE.
		public static SimJsonUserAgeChangeExec Deserialize(string __jsonText) {
			var __respondJson = SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(__respondJson);
		}

		//--------------------------------------------------------------------------
		// JSON SERIALIZE INTERFACE.
		public static string Serialize(SimJsonUserAgeChangeExec __data) {
			return SerializeJsonData(__data).ToString(true, true);
		}

		//--------------------------------------------------------------------------
		// SERIALIZE TO JSON DATA.
		public static SimJsonUserAgeChangeExec DeserializeJsonData(SysJsonData __jsonData) {
			// Every field starts at its default (0 or empty string), so a key that fails Verify
			// leaves that default in the result and the method goes on to the next key.
			var __jsonClass = new SimJsonUserAgeChangeExec();
			
			{
				var __jsonObject = __jsonData.Pickout("res");
				// res and limit pass true as the fourth Verify argument, while msg and stat pass
				// false. A field is assigned only when Verify returns true.
				if (SysJsonUtil.Verify("SimJsonUserAgeChangeExec.res", ref __jsonObject, SysJsonType.Long, true,double.MinValue, double.MaxValue, null)) {
					// GetLong yields a 64-bit value, which is narrowed to int here.
					__jsonClass.res = (int)__jsonObject.GetLong();
				}
			}
			
			{
				var __jsonObject = __jsonData.Pickout("msg");
				if (SysJsonUtil.Verify("SimJsonUserAgeChangeExec.msg", ref __jsonObject, SysJsonType.String, false,double.MinValue, double.MaxValue, null)) {
					__jsonClass.msg = __jsonObject.GetString();
				}
			}
			
			{
				var __jsonObject = __jsonData.Pickout("stat");
				if (SysJsonUtil.Verify("SimJsonUserAgeChangeExec.stat", ref __jsonObject, SysJsonType.Long, false,double.MinValue, double.MaxValue, null)) {
					__jsonClass.stat = (int)__jsonObject.GetLong();
				}
			}
			
			{
				var __jsonObject = __jsonData.Pickout("limit");
				if (SysJsonUtil.Verify("SimJsonUserAgeChangeExec.limit", ref __jsonObject, SysJsonType.Long, true,double.MinValue, double.MaxValue, null)) {
					__jsonClass.limit = (int)__jsonObject.GetLong();
				}
			}
			
			// Called once, after all four keys have gone through Pickout, with the class name as
			// its label.
			SysJsonUtil.VerifyEmptyObject("SimJsonUserAgeChangeExec", __jsonData);
			
			return __jsonClass;
		}

		//--------------------------------------------------------------------------
		// SERIALIZE FROM JSON DATA.
		public static SysJsonData SerializeJsonData(SimJsonUserAgeChangeExec __data) {
			var __jsonData = SysJsonData.CreateDictionary();
			// All four keys are written every time, even for fields still at their defaults. Each
			// int is widened to long here and narrowed back on read, so an int value such as -5
			// comes back as -5 after a round trip.
			__jsonData["res"] = (SysJsonData)((long)__data.res);
			__jsonData["msg"] = (SysJsonData)(__data.msg);
			__jsonData["stat"] = (SysJsonData)((long)__data.stat);
			__jsonData["limit"] = (SysJsonData)((long)__data.limit);
			return __jsonData;
		}
	}
}
