/*
 * Defines a world entry (an id, two flags and an array of SimJsonQuestData) along with its JSON
 * converter. DeserializeJsonData checks worldId, isOpen, quest and isNew in that order, with the
 * true flag for each. It passes each quest element to SimJsonQuestDataSerializer before
 * VerifyEmptyObject checks the rest. SerializeJsonData writes the same keys in the same order and
 * builds the quest list one serialized entry at a time.
 */
namespace Simulation
{
	public class SimJsonWorldData
	{
		public int worldId;
		/// <summary>
		/// Both flags default to false, and a deserialized object keeps false when Verify rejects
		/// the matching key.
		/// </summary>
		public bool isOpen;
		public bool isNew;
		public SimJsonQuestData[] quest = new SimJsonQuestData[0];
	}
	

	public class SimJsonWorldDataSerializer
	{
		public SimJsonWorldDataSerializer()
		{
		}

		public static SimJsonWorldData Deserialize(string __jsonText)
		{
			DRAROTEC.SysJsonData jSys = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(jSys);
		}

		public static string Serialize(SimJsonWorldData __data)
		{
			return SerializeJsonData(__data).ToString(true, true);
		}

		public static SimJsonWorldData DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
		{
			SimJsonWorldData ret = new SimJsonWorldData();
			DRAROTEC.SysJsonData __data__worldId = __jsonData.Pickout("worldId");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonWorldData.worldId",ref __data__worldId, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				ret.worldId = (int)__data__worldId.GetLong();
			}
			DRAROTEC.SysJsonData __data__isOpen = __jsonData.Pickout("isOpen");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonWorldData.isOpen",ref __data__isOpen, DRAROTEC.SysJsonType.Bool, true, double.MinValue, double.MaxValue, null)) {
				ret.isOpen = __data__isOpen.GetBool();
			}
			DRAROTEC.SysJsonData __data__quest = __jsonData.Pickout("quest");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonWorldData.quest",ref __data__quest, DRAROTEC.SysJsonType.List, true, double.MinValue, double.MaxValue, null)) {
				// The array is sized from the list's Count, so two JSON entries give quest.Length
				// 2; a rejected list keeps the empty default instead.
				ret.quest = new SimJsonQuestData[__data__quest.Count];
				for(int i = 0;i < __data__quest.Count;i++) {
					// Nothing here catches an exception from the quest serializer, so one bad
					// quest stops the whole world entry from being read.
					ret.quest[i] = SimJsonQuestDataSerializer.DeserializeJsonData(__data__quest[i]);
				}
			}
			DRAROTEC.SysJsonData __data__isNew = __jsonData.Pickout("isNew");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonWorldData.isNew",ref __data__isNew, DRAROTEC.SysJsonType.Bool, true, double.MinValue, double.MaxValue, null)) {
				ret.isNew = __data__isNew.GetBool();
			}
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonWorldData", __jsonData);
			return ret;
		}
		public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonWorldData __data)
		{
			DRAROTEC.SysJsonData ret = DRAROTEC.SysJsonData.CreateDictionary();
			ret["worldId"] = (DRAROTEC.SysJsonData)__data.worldId;
			ret["isOpen"] = (DRAROTEC.SysJsonData)__data.isOpen;
			foreach(var _quest in __data.quest) {
				// An empty quest array writes no quest key, because ret["quest"] is only reached
				// inside the loop.
				ret["quest"].Add(SimJsonQuestDataSerializer.SerializeJsonData(_quest));
			}
			ret["isNew"] = (DRAROTEC.SysJsonData)__data.isNew;
			return ret;
		}
	}
}
