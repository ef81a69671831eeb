/*
 * Converts SimJsonOrbData to and from JSON. DeserializeJsonData takes out id, uniqueId, isNew and
 * level, checks each with SysJsonUtil.Verify, and then reports any key that is left.
 * SerializeJsonData writes the same four keys into a new dictionary. Deserialize and Serialize add
 * only the text-parsing and rendering steps around these two methods.
 */
namespace Simulation {
	//---------------------------------------------------------------------
	// Json
	//---------------------------------------------------------------------
	public class SimJsonOrbDataSerializer {
		public static SimJsonOrbData Deserialize(string __jsonText) {
			var jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(jsonData);
		}
		public static string Serialize(SimJsonOrbData __data) {
			return SerializeJsonData(__data).ToString(true, true);
		}
		/// <summary>
		/// id and level are cast from long to int, while uniqueId keeps the full long that GetLong
		/// returns.
		/// </summary>
		public static SimJsonOrbData DeserializeJsonData(DRAROTEC.SysJsonData __jsonData) {
			var data = new SimJsonOrbData();
			//!< int 
			{
				var jsonData = __jsonData.Pickout("id");
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonOrbData.id", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
				{
				 	data.id = (int)jsonData.GetLong();
				}
			}
			//!< long 
			{
				var jsonData = __jsonData.Pickout("uniqueId");
				// uniqueId is required and read as long; isNew is the only optional field.
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonOrbData.uniqueId", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
				{
				 	data.uniqueId = jsonData.GetLong();
				}
			}
			//!< bool 
			{
				var jsonData = __jsonData.Pickout("isNew");
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonOrbData.isNew", ref jsonData, DRAROTEC.SysJsonType.Bool, false, double.MinValue, double.MaxValue, null))
				{
				 	// isNew stays false when absent.
				 	data.isNew = jsonData.GetBool();
				}
			}
			//!< int 
			{
				// Here level is a single int. SimJsonOrbBaseData uses the same key name for a list
				// of level objects.
				var jsonData = __jsonData.Pickout("level");
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonOrbData.level", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
				{
				 	data.level = (int)jsonData.GetLong();
				}
			}
			// Reports keys beyond id, uniqueId, isNew and level.
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonOrbData", __jsonData);
			return data;
		}
		/// <summary>
		/// Always writes all four keys, including isNew when it is false, so a round trip keeps an
		/// explicit false instead of relying on the default.
		/// </summary>
		public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonOrbData __data) {
			var data = DRAROTEC.SysJsonData.CreateDictionary();
			//!< int 
			data["id"] = __data.id;
			//!< long 
			data["uniqueId"] = __data.uniqueId;
			//!< bool 
			data["isNew"] = __data.isNew;
			//!< int 
			data["level"] = __data.level;
			return data;
		}
	}
}
