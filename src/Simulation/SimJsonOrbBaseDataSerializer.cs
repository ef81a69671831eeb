/*
 * Converts SimJsonOrbBaseData, including its nested level list, to and from JSON.
 * DeserializeJsonData reads six scalar fields and then the level list, and hands each list element
 * to SimJsonOrbLevelBaseDataSerializer.DeserializeJsonData. It checks for leftover keys only after
 * all seven keys are taken out. SerializeJsonData writes the same seven keys and builds the level
 * list through SimJsonOrbLevelBaseDataSerializer.SerializeJsonData, so both directions depend on
 * that serializer for the element layout.
 */
namespace Simulation {
	//---------------------------------------------------------------------
	// Json
	//---------------------------------------------------------------------
	public class SimJsonOrbBaseDataSerializer {
		public static SimJsonOrbBaseData Deserialize(string __jsonText) {
			var jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(jsonData);
		}
		public static string Serialize(SimJsonOrbBaseData __data) {
			return SerializeJsonData(__data).ToString(true, true);
		}
		/// <summary>
		/// All seven fields are required. When a field fails Verify it keeps its value from
		/// construction, and level keeps whatever the class starts it with.
		/// </summary>
		public static SimJsonOrbBaseData DeserializeJsonData(DRAROTEC.SysJsonData __jsonData) {
			var data = new SimJsonOrbBaseData();
			//!< int 
			{
				var jsonData = __jsonData.Pickout("id");
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonOrbBaseData.id", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
				{
				 	data.id = (int)jsonData.GetLong();
				}
			}
			//!< string 
			{
				var jsonData = __jsonData.Pickout("name");
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonOrbBaseData.name", ref jsonData, DRAROTEC.SysJsonType.String, true, double.MinValue, double.MaxValue, null))
				{
				 	data.name = jsonData.GetString();
				}
			}
			//!< int 
			{
				// rarity, property, category and parts are read the same way: each is a required
				// Long cast to int.
				var jsonData = __jsonData.Pickout("rarity");
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonOrbBaseData.rarity", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
				{
				 	data.rarity = (int)jsonData.GetLong();
				}
			}
			//!< int 
			{
				var jsonData = __jsonData.Pickout("property");
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonOrbBaseData.property", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
				{
				 	data.property = (int)jsonData.GetLong();
				}
			}
			//!< int 
			{
				var jsonData = __jsonData.Pickout("category");
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonOrbBaseData.category", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
				{
				 	data.category = (int)jsonData.GetLong();
				}
			}
			//!< int 
			{
				var jsonData = __jsonData.Pickout("parts");
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonOrbBaseData.parts", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
				{
				 	data.parts = (int)jsonData.GetLong();
				}
			}
			//!< SimJsonOrbLevelBaseData[] 
			{
				var jsonData = __jsonData.Pickout("level");
				// level is required; each list element is converted by
				// SimJsonOrbLevelBaseDataSerializer.
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonOrbBaseData.level", ref jsonData, DRAROTEC.SysJsonType.List, true, double.MinValue, double.MaxValue, null))
				{
				 	// The array length equals the list count, so an empty list gives an empty
				 	// array.
				 	data.level = new SimJsonOrbLevelBaseData[jsonData.Count];
					// For example, a level list of three objects gives an array of length 3, and
					// data.level[2] is built from jsonData[2]. The element serializer does any
					// checking inside an element, and it is not done here.
					for(int i=0; i < jsonData.Count; ++i)
					{
						data.level[i] = SimJsonOrbLevelBaseDataSerializer.DeserializeJsonData(jsonData[i]);
					}
				}
			}
			// Called only after every known key, level included, has been picked out.
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonOrbBaseData", __jsonData);
			return data;
		}
		/// <summary>
		/// Writes all seven keys in the same order that DeserializeJsonData reads them. level is
		/// always written as a list, even when the array is empty.
		/// </summary>
		public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonOrbBaseData __data) {
			var data = DRAROTEC.SysJsonData.CreateDictionary();
			//!< int 
			data["id"] = __data.id;
			//!< string 
			data["name"] = __data.name;
			//!< int 
			data["rarity"] = __data.rarity;
			//!< int 
			data["property"] = __data.property;
			//!< int 
			data["category"] = __data.category;
			//!< int 
			data["parts"] = __data.parts;
			//!< SimJsonOrbLevelBaseData[] 
			data["level"] = DRAROTEC.SysJsonData.CreateList();
			// level must not be null here, because foreach over a null array throws
			// NullReferenceException. An empty array produces an empty list.
			foreach(var v in __data.level)
			{
			 	// Each element is appended in array order, so index i in data.level becomes
			 	// position i in the JSON list.
			 	data["level"].Add(SimJsonOrbLevelBaseDataSerializer.SerializeJsonData(v));
			}
			return data;
		}
	}
}
