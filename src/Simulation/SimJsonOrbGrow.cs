/*
 * Defines the SimJsonOrbGrow reply and converts it between JSON text and the SysJsonData tree.
 * DeserializeJsonData reads res, msg and stat with SysJsonUtil.Verify and then runs the
 * leftover-key check. SerializeJsonData writes the same keys back, and Deserialize and Serialize
 * wrap these two methods with parsing and rendering.
 */
namespace Simulation {
	/// <summary>
	/// Reply to OrbGrow with only res, stat and msg.
	/// </summary>
	public class SimJsonOrbGrow {
		public int res;
		/// <summary>
		/// stat stays 0 when the reply leaves it out, because its Verify call does not require it.
		/// </summary>
		public int stat;
		/// <summary>
		/// The empty-string default means that readers of msg get "" instead of null when the key
		/// is absent.
		/// </summary>
		public string msg = string.Empty;
	}
}

namespace Simulation {
	//---------------------------------------------------------------------
	// Json
	//---------------------------------------------------------------------
	public class SimJsonOrbGrowSerializer {
		public static SimJsonOrbGrow Deserialize(string __jsonText) {
			var jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(jsonData);
		}
		public static string Serialize(SimJsonOrbGrow __data) {
			return SerializeJsonData(__data).ToString(true, true);
		}
		/// <summary>
		/// For example, {"res":0,"stat":2} fills res with 0 and stat with 2 and leaves msg as "".
		/// Any further key, such as one named uniqueId, is left for VerifyEmptyObject to report.
		/// </summary>
		public static SimJsonOrbGrow DeserializeJsonData(DRAROTEC.SysJsonData __jsonData) {
			var data = new SimJsonOrbGrow();
			//!< int 
			{
				var jsonData = __jsonData.Pickout("res");
				// Only res is required; msg and stat keep their defaults when absent.
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonOrbGrow.res", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
				{
				 	data.res = (int)jsonData.GetLong();
				}
			}
			//!< string 
			{
				var jsonData = __jsonData.Pickout("msg");
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonOrbGrow.msg", ref jsonData, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null))
				{
				 	data.msg = jsonData.GetString();
				}
			}
			//!< int 
			{
				var jsonData = __jsonData.Pickout("stat");
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonOrbGrow.stat", ref jsonData, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
				{
				 	data.stat = (int)jsonData.GetLong();
				}
			}
			// Reports any key outside res, msg and stat.
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonOrbGrow", __jsonData);
			return data;
		}
		/// <summary>
		/// The output carries exactly the keys that DeserializeJsonData reads, so no extra key is
		/// left when the result is read back.
		/// </summary>
		public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonOrbGrow __data) {
			var data = DRAROTEC.SysJsonData.CreateDictionary();
			//!< int 
			data["res"] = __data.res;
			//!< string 
			data["msg"] = __data.msg;
			//!< int 
			data["stat"] = __data.stat;
			return data;
		}
	}
}
