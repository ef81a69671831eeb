/*
 * Maps world master data between JSON and SimJsonWorldBaseData, and hands the nested quest entries
 * to SimJsonQuestBaseDataSerializer. Deserialize parses text into a DRAROTEC.SysJsonData tree and
 * passes it to DeserializeJsonData. That method reads worldId, title and questBase one key at a
 * time and ends with VerifyEmptyObject. Serialize goes the other way, through SerializeJsonData
 * and then ToString.
 */
namespace Simulation
{
	/// <summary>
	/// World master data with its quest list. All three fields are passed to Verify with true.
	/// </summary>
	public class SimJsonWorldBaseData
	{
		/// <summary>
		/// This field is filled by an int cast of GetLong, so in the default unchecked context a
		/// value such as 4294967297 wraps to 1.
		/// </summary>
		public int worldId;
		public string title = string.Empty;
		public SimJsonQuestBaseData[] questBase = new SimJsonQuestBaseData[0];
	}
	

	public class SimJsonWorldBaseDataSerializer
	{
		public SimJsonWorldBaseDataSerializer()
		{
		}

		public static SimJsonWorldBaseData Deserialize(string __jsonText)
		{
			DRAROTEC.SysJsonData jSys = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(jSys);
		}

		public static string Serialize(SimJsonWorldBaseData __data)
		{
			return SerializeJsonData(__data).ToString(true, true);
		}

		public static SimJsonWorldBaseData DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
		{
			// A field whose Verify call fails keeps its default from here: worldId stays 0, title
			// stays empty and questBase stays a zero-length array.
			SimJsonWorldBaseData ret = new SimJsonWorldBaseData();
			DRAROTEC.SysJsonData __data__worldId = __jsonData.Pickout("worldId");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonWorldBaseData.worldId",ref __data__worldId, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				ret.worldId = (int)__data__worldId.GetLong();
			}
			DRAROTEC.SysJsonData __data__title = __jsonData.Pickout("title");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonWorldBaseData.title",ref __data__title, DRAROTEC.SysJsonType.String, true, double.MinValue, double.MaxValue, null)) {
				ret.title = __data__title.GetString();
			}
			DRAROTEC.SysJsonData __data__questBase = __jsonData.Pickout("questBase");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonWorldBaseData.questBase",ref __data__questBase, DRAROTEC.SysJsonType.List, true, double.MinValue, double.MaxValue, null)) {
				// A world with no quests gives a zero-length questBase.
				ret.questBase = new SimJsonQuestBaseData[__data__questBase.Count];
				// Each list item is decoded by SimJsonQuestBaseDataSerializer, so element i of the
				// JSON list lands at index i.
				for(int i = 0;i < __data__questBase.Count;i++) {
					ret.questBase[i] = SimJsonQuestBaseDataSerializer.DeserializeJsonData(__data__questBase[i]);
				}
			}
			// Any key besides worldId, title and questBase reaches this check.
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonWorldBaseData", __jsonData);
			return ret;
		}
		public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonWorldBaseData __data)
		{
			DRAROTEC.SysJsonData ret = DRAROTEC.SysJsonData.CreateDictionary();
			ret["worldId"] = (DRAROTEC.SysJsonData)__data.worldId;
			ret["title"] = (DRAROTEC.SysJsonData)__data.title;
			// questBase entries keep their array order when written.
			foreach(var _questBase in __data.questBase) {
				// Each quest is encoded by SimJsonQuestBaseDataSerializer, and with an empty
				// questBase the loop body never runs, so no Add is made at all.
				ret["questBase"].Add(SimJsonQuestBaseDataSerializer.SerializeJsonData(_questBase));
			}
			return ret;
		}
	}
}
