/*
 * Converts one gacha lineup between JSON and SimJsonGachaLineupData. DeserializeJsonData picks out
 * lineupId, title, isOpen and the gacha list, checks each with SysJsonUtil.Verify and fills a
 * field only when the check passes. List elements go one by one to SimJsonGachaDataSerializer.
 * SimJsonGachaLineupSerializer calls both directions for each entry of its gachaLineup array.
 */
using DRAROTEC;
namespace Simulation {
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

		public static SimJsonGachaLineupData DeserializeJsonData(SysJsonData __jsonData) {
			SimJsonGachaLineupData __data = new SimJsonGachaLineupData();
			SysJsonData __lineupId = __jsonData.Pickout("lineupId");
			if (SysJsonUtil.Verify("SimJsonGachaLineupData.lineupId", ref __lineupId, SysJsonType.Long, true)) {
				__data.lineupId = (int) __lineupId.GetLong();
			}
			SysJsonData __title = __jsonData.Pickout("title");
			if (SysJsonUtil.Verify("SimJsonGachaLineupData.title", ref __title, SysJsonType.String, true)) {
				__data.title = __title.GetString();
			}
			SysJsonData __isOpen = __jsonData.Pickout("isOpen");
			if (SysJsonUtil.Verify("SimJsonGachaLineupData.isOpen", ref __isOpen, SysJsonType.Bool, true)) {
			__data.isOpen = __isOpen.GetBool();
			}
			SysJsonData __gacha = __jsonData.Pickout("gacha");
			if (SysJsonUtil.Verify("SimJsonGachaLineupData.gacha", ref __gacha, SysJsonType.List, true)) {
				// The array is sized from the JSON list's Count and filled by index, so it keeps
				// the JSON order; an empty list gives a zero-length array.
				__data.gacha = new SimJsonGachaData[__gacha.Count];
				for (int __cur_id = 0; __cur_id < __gacha.Count; ++__cur_id) {
					__data.gacha[__cur_id] = SimJsonGachaDataSerializer.DeserializeJsonData(__gacha[__cur_id]);
				}
			}
			SysJsonUtil.VerifyEmptyObject("SimJsonGachaLineupData", __jsonData);
			return __data;
		}
		public static SysJsonData SerializeJsonData(SimJsonGachaLineupData __data) {
			SysJsonData __jsonData = SysJsonData.CreateDictionary();
			__jsonData["lineupId"] = (long) __data.lineupId;
			__jsonData["title"] = __data.title;
			__jsonData["isOpen"] = __data.isOpen;
			{
				// Elements are added under the gacha key in array order; a zero-length array runs
				// no Add.
				foreach (SimJsonGachaData __cur_data in __data.gacha) {
					__jsonData["gacha"].Add(SimJsonGachaDataSerializer.Serialize(__cur_data));
				}
			}
			return __jsonData;
		}
	}
}
