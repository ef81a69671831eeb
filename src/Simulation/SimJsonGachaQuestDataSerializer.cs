using DRAROTEC;
namespace Simulation {
	/// <summary>
	/// Converts a lottery quest entry between JSON and SimJsonGachaQuestData.
	/// </summary>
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

		/// <summary>
		/// Reads the keys in field order; VerifyEmptyObject then sees only unread keys.
		/// </summary>
		public static SimJsonGachaQuestData DeserializeJsonData(SysJsonData __jsonData) {
			SimJsonGachaQuestData __data = new SimJsonGachaQuestData();
			SysJsonData __data_0 = __jsonData.Pickout("monsterId");
			if (SysJsonUtil.Verify("SimJsonGachaQuestData.monsterId", ref __data_0, SysJsonType.Long, true)) {
				__data.monsterId = (int) __data_0.GetLong();
			}
			SysJsonData __data_8 = __jsonData.Pickout("getOrder");
			if (SysJsonUtil.Verify("SimJsonGachaQuestData.getOrder", ref __data_8, SysJsonType.Long, true)) {
				__data.getOrder = (int) __data_8.GetLong();
			}
			SysJsonData __data_15 = __jsonData.Pickout("isNew");
			if (SysJsonUtil.Verify("SimJsonGachaQuestData.isNew", ref __data_15, SysJsonType.Bool, true)) {
				__data.isNew = __data_15.GetBool();
			}
			SysJsonData __data_23 = __jsonData.Pickout("lineupId");
			if (SysJsonUtil.Verify("SimJsonGachaQuestData.lineupId", ref __data_23, SysJsonType.List, true)) {
				// Each id is cast from long to int unchecked, and no per-element type check is
				// made.
				__data.lineupId = new int[__data_23.Count];
				for (int __cur_id = 0; __cur_id < __data_23.Count; ++__cur_id) {
					__data.lineupId[__cur_id] = (int) __data_23[__cur_id].GetLong();
				}
			}
			SysJsonData __data_31 = __jsonData.Pickout("questData");
			if (SysJsonUtil.Verify("SimJsonGachaQuestData.questData", ref __data_31, SysJsonType.List, true)) {
				__data.questData = new SimJsonQuestData[__data_31.Count];
				for (int __cur_id = 0; __cur_id < __data_31.Count; ++__cur_id) {
					__data.questData[__cur_id] = SimJsonQuestDataSerializer.DeserializeJsonData(__data_31[__cur_id]);
				}
			}
			SysJsonUtil.VerifyEmptyObject("SimJsonGachaQuestData", __jsonData);
			return __data;
		}
		/// <summary>
		/// lineupId entries are widened back to long. List keys only come into being through Add
		/// calls.
		/// </summary>
		public static SysJsonData SerializeJsonData(SimJsonGachaQuestData __data) {
			SysJsonData __jsonData = SysJsonData.CreateDictionary();
			__jsonData["monsterId"] = (long) __data.monsterId;
			__jsonData["getOrder"] = (long) __data.getOrder;
			__jsonData["isNew"] = __data.isNew;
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
