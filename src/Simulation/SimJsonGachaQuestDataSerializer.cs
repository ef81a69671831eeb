/*
 * Converts one gacha quest entry between JSON and SimJsonGachaQuestData. DeserializeJsonData picks
 * out monsterId, getOrder, isNew and two lists, passes true as the last Verify argument for each,
 * and copies a value only when Verify returns true. lineupId holds plain integers, while questData
 * elements go to SimJsonQuestDataSerializer. SerializeJsonData writes the five keys back in the
 * same order.
 */
using DRAROTEC;
namespace Simulation {
	public class SimJsonGachaQuestDataSerializer {

		public SimJsonGachaQuestDataSerializer() {
		}

		public static SimJsonGachaQuestData Deserialize(string __jsonText) {
			SysJsonData __jsonData = SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(__jsonData);
		}
		public static string Serialize(SimJsonGachaQuestData __data) {
			return SerializeJsonData(__data).ToString(true, true);
		}

		public static SimJsonGachaQuestData DeserializeJsonData(SysJsonData __jsonData) {
			// A key that fails Verify leaves the class default: 0, false or a zero-length array.
			SimJsonGachaQuestData __data = new SimJsonGachaQuestData();
			SysJsonData __monsterId = __jsonData.Pickout("monsterId");
			if (SysJsonUtil.Verify("SimJsonGachaQuestData.monsterId", ref __monsterId, SysJsonType.Long, true)) {
				__data.monsterId = (int) __monsterId.GetLong();
			}
			SysJsonData __getOrder = __jsonData.Pickout("getOrder");
			if (SysJsonUtil.Verify("SimJsonGachaQuestData.getOrder", ref __getOrder, SysJsonType.Long, true)) {
				__data.getOrder = (int) __getOrder.GetLong();
			}
			SysJsonData __isNew = __jsonData.Pickout("isNew");
			if (SysJsonUtil.Verify("SimJsonGachaQuestData.isNew", ref __isNew, SysJsonType.Bool, true)) {
				__data.isNew = __isNew.GetBool();
			}
			SysJsonData __lineupId = __jsonData.Pickout("lineupId");
			if (SysJsonUtil.Verify("SimJsonGachaQuestData.lineupId", ref __lineupId, SysJsonType.List, true)) {
				__data.lineupId = new int[__lineupId.Count];
				for (int __cur_id = 0; __cur_id < __lineupId.Count; ++__cur_id) {
					// Each element is read as long and narrowed with (int), which in the default
					// unchecked context keeps the low 32 bits: 7 stays 7, and 2147483648 becomes
					// -2147483648.
					__data.lineupId[__cur_id] = (int) __lineupId[__cur_id].GetLong();
				}
			}
			SysJsonData __questData = __jsonData.Pickout("questData");
			if (SysJsonUtil.Verify("SimJsonGachaQuestData.questData", ref __questData, SysJsonType.List, true)) {
				__data.questData = new SimJsonQuestData[__questData.Count];
				for (int __cur_id = 0; __cur_id < __questData.Count; ++__cur_id) {
					__data.questData[__cur_id] = SimJsonQuestDataSerializer.DeserializeJsonData(__questData[__cur_id]);
				}
			}
			// Called after the last Pickout, once all five keys are taken.
			SysJsonUtil.VerifyEmptyObject("SimJsonGachaQuestData", __jsonData);
			return __data;
		}
		public static SysJsonData SerializeJsonData(SimJsonGachaQuestData __data) {
			SysJsonData __jsonData = SysJsonData.CreateDictionary();
			__jsonData["monsterId"] = (long) __data.monsterId;
			__jsonData["getOrder"] = (long) __data.getOrder;
			__jsonData["isNew"] = __data.isNew;
			// Each int widens back to long before it is added, the reverse of the cast in
			// DeserializeJsonData.
			foreach(int __cur_data in __data.lineupId){
				__jsonData["lineupId"].Add((long)__cur_data);
			}
			{
				foreach (SimJsonQuestData __cur_data in __data.questData) {
					__jsonData["questData"].Add(SimJsonQuestDataSerializer.SerializeJsonData(__cur_data));
				}
			}
			return __jsonData;
		}
	}
}
