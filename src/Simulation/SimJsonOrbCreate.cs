/*
 * Holds the orb-creation reply and its JSON mapping. The serializer reads res, msg, stat and
 * uniqueId from a parsed tree into a new SimJsonOrbCreate, and writes the same four keys back into
 * a dictionary.
 */
namespace Simulation {
	public class SimJsonOrbCreate {
		public int res;
		public int stat;
		public long uniqueId;
		/// <summary>
		/// Empty by default, so a reply whose msg Verify rejects still leaves a non-null message.
		/// </summary>
		public string msg = string.Empty;
	}
}

namespace Simulation {
	//---------------------------------------------------------------------
	// Json
	//---------------------------------------------------------------------
	public class SimJsonOrbCreateSerializer {
		public static SimJsonOrbCreate Deserialize(string __jsonText) {
			var jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(jsonData);
		}
		public static string Serialize(SimJsonOrbCreate __data) {
			return SerializeJsonData(__data).ToString(true, true);
		}
		public static SimJsonOrbCreate DeserializeJsonData(DRAROTEC.SysJsonData __jsonData) {
			var data = new SimJsonOrbCreate();
			//!< int 
			{
				var jsonData = __jsonData.Pickout("res");
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonOrbCreate.res", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
				{
				 	// The cast to int keeps only the low 32 bits, so 2147483648 would come out as
				 	// -2147483648.
				 	data.res = (int)jsonData.GetLong();
				}
			}
			//!< string 
			{
				var jsonData = __jsonData.Pickout("msg");
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonOrbCreate.msg", ref jsonData, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null))
				{
				 	data.msg = jsonData.GetString();
				}
			}
			//!< int 
			{
				var jsonData = __jsonData.Pickout("stat");
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonOrbCreate.stat", ref jsonData, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
				{
				 	data.stat = (int)jsonData.GetLong();
				}
			}
			//!< long 
			{
				var jsonData = __jsonData.Pickout("uniqueId");
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonOrbCreate.uniqueId", ref jsonData, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
				{
				 	// Unlike res and stat, uniqueId is stored as the full long, so a value such as
				 	// 5000000000 survives unchanged.
				 	data.uniqueId = jsonData.GetLong();
				}
			}
			// Checks the object only after all four keys have gone through Pickout.
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonOrbCreate", __jsonData);
			return data;
		}
		public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonOrbCreate __data) {
			var data = DRAROTEC.SysJsonData.CreateDictionary();
			//!< int 
			data["res"] = __data.res;
			//!< string 
			data["msg"] = __data.msg;
			//!< int 
			data["stat"] = __data.stat;
			//!< long 
			data["uniqueId"] = __data.uniqueId;
			return data;
		}
	}
}
