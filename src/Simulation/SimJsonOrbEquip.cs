/*
 * Defines the three-field SimJsonOrbEquip reply and its serializer. Deserialize parses JSON text
 * into a SysJsonData tree, and DeserializeJsonData reads res, msg and stat from that tree and then
 * checks it for leftover keys. Serialize builds a dictionary with the same three keys and renders
 * it as text.
 */
namespace Simulation {
	/// <summary>
	/// Reply to OrbEquip with only res, stat and msg.
	/// </summary>
	public class SimJsonOrbEquip {
		/// <summary>
		/// res stays 0 when Verify rejects it, so a rejected res cannot be told apart from a reply
		/// that really sent 0.
		/// </summary>
		public int res;
		public int stat;
		/// <summary>
		/// Starts as an empty string, so a reply without msg gives "" instead of null.
		/// </summary>
		public string msg = string.Empty;
	}
}

namespace Simulation {
	//---------------------------------------------------------------------
	// Json
	//---------------------------------------------------------------------
	public class SimJsonOrbEquipSerializer {
		public static SimJsonOrbEquip Deserialize(string __jsonText) {
			var jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(jsonData);
		}
		public static string Serialize(SimJsonOrbEquip __data) {
			return SerializeJsonData(__data).ToString(true, true);
		}
		/// <summary>
		/// The fields are read in the order res, msg, stat. Only the check on res is required, so
		/// for example {"res":1} fills res with 1, leaves stat at 0 and leaves msg as "".
		/// </summary>
		public static SimJsonOrbEquip DeserializeJsonData(DRAROTEC.SysJsonData __jsonData) {
			var data = new SimJsonOrbEquip();
			//!< int 
			{
				var jsonData = __jsonData.Pickout("res");
				// Only res is required.
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonOrbEquip.res", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
				{
				 	data.res = (int)jsonData.GetLong();
				}
			}
			//!< string 
			{
				var jsonData = __jsonData.Pickout("msg");
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonOrbEquip.msg", ref jsonData, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null))
				{
				 	data.msg = jsonData.GetString();
				}
			}
			//!< int 
			{
				var jsonData = __jsonData.Pickout("stat");
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonOrbEquip.stat", ref jsonData, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
				{
				 	data.stat = (int)jsonData.GetLong();
				}
			}
			// Reports any key outside res, msg and stat.
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonOrbEquip", __jsonData);
			return data;
		}
		/// <summary>
		/// Writes res, msg and stat even when they still hold their defaults.
		/// </summary>
		public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonOrbEquip __data) {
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
