using DRAROTEC;
namespace Simulation {
	/// <summary>
	/// Converts one lineup entry between JSON and SimJsonGachaLineupData.
	/// </summary>
	public class SimJsonGachaLineupDataSerializer {

		public SimJsonGachaLineupDataSerializer() {
		}

		public static SimJsonGachaLineupData Deserialize(string __jsonText) {
			SysJsonData __jsonData = SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(__jsonData);
		}
		public static string Serialize(SimJsonGachaLineupData __data) {
			return SerializeJsonData(__data).ToString(true, true);
		}

		/// <summary>
		/// Reads lineupId, title, isOpen and gacha in that order; any key left over is seen by
		/// VerifyEmptyObject.
		/// </summary>
		public static SimJsonGachaLineupData DeserializeJsonData(SysJsonData __jsonData) {
			SimJsonGachaLineupData __data = new SimJsonGachaLineupData();
			SysJsonData __data_0 = __jsonData.Pickout("lineupId");
			if (SysJsonUtil.Verify("SimJsonGachaLineupData.lineupId", ref __data_0, SysJsonType.Long, true)) {
				__data.lineupId = (int) __data_0.GetLong();
			}
			SysJsonData __data_8 = __jsonData.Pickout("title");
			if (SysJsonUtil.Verify("SimJsonGachaLineupData.title", ref __data_8, SysJsonType.String, true)) {
				__data.title = __data_8.GetString();
			}
			SysJsonData __data_15 = __jsonData.Pickout("isOpen");
			if (SysJsonUtil.Verify("SimJsonGachaLineupData.isOpen", ref __data_15, SysJsonType.Bool, true)) {
			__data.isOpen = __data_15.GetBool();
			}
			SysJsonData __data_23 = __jsonData.Pickout("gacha");
			if (SysJsonUtil.Verify("SimJsonGachaLineupData.gacha", ref __data_23, SysJsonType.List, true)) {
				// Each element goes through SimJsonGachaDataSerializer. An empty JSON list yields
				// an empty array, not null.
				__data.gacha = new SimJsonGachaData[__data_23.Count];
				for (int __cur_id = 0; __cur_id < __data_23.Count; ++__cur_id) {
					__data.gacha[__cur_id] = SimJsonGachaDataSerializer.DeserializeJsonData(__data_23[__cur_id]);
				}
			}
			SysJsonUtil.VerifyEmptyObject("SimJsonGachaLineupData", __jsonData);
			return __data;
		}
		/// <summary>
		/// The gacha key only comes into being through the Add calls in the loop, so nothing here
		/// writes it when there are no entries.
		/// </summary>
		public static SysJsonData SerializeJsonData(SimJsonGachaLineupData __data) {
			SysJsonData __jsonData = SysJsonData.CreateDictionary();
			__jsonData["lineupId"] = (long) __data.lineupId;
			__jsonData["title"] = __data.title;
			__jsonData["isOpen"] = __data.isOpen;
			{
				foreach (SimJsonGachaData __cur_data in __data.gacha) {
					__jsonData["gacha"].Add(SimJsonGachaDataSerializer.Serialize(__cur_data));
				}
			}
			return __jsonData;
		}
	}
}
