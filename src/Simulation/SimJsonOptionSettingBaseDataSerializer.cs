/*
 * Converts SimJsonOptionSettingBaseData to and from JSON through the DRAROTEC.SysJsonData tree.
 * Deserialize parses the text and passes the tree to DeserializeJsonData, which takes out id,
 * name, initVal, title and msg one at a time, checks each with SysJsonUtil.Verify, and then checks
 * the remainder with VerifyEmptyObject. Serialize goes the other way: SerializeJsonData builds a
 * dictionary and ToString renders it as text. The leftover check depends on coming after all five
 * pickouts.
 */
namespace Simulation {
	//---------------------------------------------------------------------
	// Json
	//---------------------------------------------------------------------
	public class SimJsonOptionSettingBaseDataSerializer {
		public static SimJsonOptionSettingBaseData Deserialize(string __jsonText) {
			var jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(jsonData);
		}
		public static string Serialize(SimJsonOptionSettingBaseData __data) {
			return SerializeJsonData(__data).ToString(true, true);
		}
		/// <summary>
		/// A field is assigned only when Verify returns true. When Verify returns false, the field
		/// keeps the value it had on the freshly constructed object, for example 0 for id and
		/// initVal.
		/// </summary>
		public static SimJsonOptionSettingBaseData DeserializeJsonData(DRAROTEC.SysJsonData __jsonData) {
			var data = new SimJsonOptionSettingBaseData();
			//!< int 
			{
				var jsonData = __jsonData.Pickout("id");
				// Every field of this type is required by Verify, unlike the optional msg and stat
				// of the reply types.
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonOptionSettingBaseData.id", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
				{
				 	// Narrowed from long to int.
				 	data.id = (int)jsonData.GetLong();
				}
			}
			//!< string 
			{
				var jsonData = __jsonData.Pickout("name");
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonOptionSettingBaseData.name", ref jsonData, DRAROTEC.SysJsonType.String, true, double.MinValue, double.MaxValue, null))
				{
				 	data.name = jsonData.GetString();
				}
			}
			//!< int 
			{
				var jsonData = __jsonData.Pickout("initVal");
				// Like id, initVal is read as a Long and cast to int.
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonOptionSettingBaseData.initVal", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
				{
				 	data.initVal = (int)jsonData.GetLong();
				}
			}
			//!< string 
			{
				var jsonData = __jsonData.Pickout("title");
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonOptionSettingBaseData.title", ref jsonData, DRAROTEC.SysJsonType.String, true, double.MinValue, double.MaxValue, null))
				{
				 	data.title = jsonData.GetString();
				}
			}
			//!< string 
			{
				var jsonData = __jsonData.Pickout("msg");
				// msg is required in this type, while the reply types pass false for msg.
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonOptionSettingBaseData.msg", ref jsonData, DRAROTEC.SysJsonType.String, true, double.MinValue, double.MaxValue, null))
				{
				 	data.msg = jsonData.GetString();
				}
			}
			// Reports any key left over after the five known fields were picked out.
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonOptionSettingBaseData", __jsonData);
			return data;
		}
		/// <summary>
		/// Writes exactly the five keys that DeserializeJsonData takes out, so text from Serialize
		/// leaves no extra key when it is read back. String fields are written as they are,
		/// including null.
		/// </summary>
		public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonOptionSettingBaseData __data) {
			var data = DRAROTEC.SysJsonData.CreateDictionary();
			//!< int 
			data["id"] = __data.id;
			//!< string 
			data["name"] = __data.name;
			//!< int 
			data["initVal"] = __data.initVal;
			//!< string 
			data["title"] = __data.title;
			//!< string 
			data["msg"] = __data.msg;
			return data;
		}
	}
}
