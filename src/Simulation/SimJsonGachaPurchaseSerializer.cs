/*
 * Converts the gacha purchase response between JSON and SimJsonGachaPurchase. DeserializeJsonData
 * picks out res, msg, stat, the capsule list, effect and nextTutorialId, verifies each and copies
 * it only when Verify returns true. Capsule elements go to SimJsonGachaCapsuleDataSerializer.
 * SerializeJsonData writes all six keys back. SimSeqHttpRequestGachaPurchase calls
 * DeserializeJsonData on every parsed reply.
 */
using DRAROTEC;
namespace Simulation {
	public class SimJsonGachaPurchaseSerializer {

		public SimJsonGachaPurchaseSerializer() {
		}

		public static SimJsonGachaPurchase Deserialize(string __jsonText) {
			SysJsonData __jsonData = SysJsonData.CreateFromJsonText(__jsonText);
			SimJsonGachaPurchase __data = DeserializeJsonData(__jsonData);
			return __data;
		}
		public static string Serialize(SimJsonGachaPurchase __data) {
			return SerializeJsonData(__data).ToString(true, true);
		}

		public static SimJsonGachaPurchase DeserializeJsonData(SysJsonData __jsonData) {
			// A key that fails Verify keeps the class default: 0, an empty msg or a zero-length
			// capsule array.
			SimJsonGachaPurchase __data = new SimJsonGachaPurchase();
			SysJsonData __data_2 = __jsonData.Pickout("res");
			// res, capsule and effect pass true as Verify's last argument; msg, stat and
			// nextTutorialId pass false.
			if (SysJsonUtil.Verify("SimJsonGachaPurchase.res", ref __data_2, SysJsonType.Long, true)) {
				__data.res = (int) __data_2.GetLong();
			}
			SysJsonData __data_5 = __jsonData.Pickout("msg");
			if (SysJsonUtil.Verify("SimJsonGachaPurchase.msg", ref __data_5, SysJsonType.String, false)) {
				__data.msg = __data_5.GetString();
			}
			SysJsonData __data_13 = __jsonData.Pickout("stat");
			if (SysJsonUtil.Verify("SimJsonGachaPurchase.stat", ref __data_13, SysJsonType.Long, false)) {
				__data.stat = (int) __data_13.GetLong();
			}
			SysJsonData __data_25 = __jsonData.Pickout("capsule");
			if (SysJsonUtil.Verify("SimJsonGachaPurchase.capsule", ref __data_25, SysJsonType.List, true)) {
				// The array is sized from the JSON list's Count and filled by index, so three JSON
				// capsules give a three-element array in the same order.
				__data.capsule = new SimJsonGachaCapsuleData[__data_25.Count];
				for (int __cur_id = 0; __cur_id < __data_25.Count; ++__cur_id) {
					__data.capsule[__cur_id] = SimJsonGachaCapsuleDataSerializer.DeserializeJsonData(__data_25[__cur_id]);
				}
			}
			SysJsonData __data_33 = __jsonData.Pickout("effect");
			if (SysJsonUtil.Verify("SimJsonGachaPurchase.effect", ref __data_33, SysJsonType.Long, true)) {
				__data.effect = (int) __data_33.GetLong();
			}
			SysJsonData __data_40 = __jsonData.Pickout("nextTutorialId");
			if (SysJsonUtil.Verify("SimJsonGachaPurchase.nextTutorialId", ref __data_40, SysJsonType.Long, false)) {
				__data.nextTutorialId = (int) __data_40.GetLong();
			}
			// Runs only after all six keys have been picked out.
			SysJsonUtil.VerifyEmptyObject("SimJsonGachaPurchase", __jsonData);
			return __data;
		}
		public static SysJsonData SerializeJsonData(SimJsonGachaPurchase __data) {
			SysJsonData __jsonData = SysJsonData.CreateDictionary();
			__jsonData["res"] = (long) __data.res;
			__jsonData["msg"] = __data.msg;
			__jsonData["stat"] = (long) __data.stat;
			{
				foreach (SimJsonGachaCapsuleData __cur_data in __data.capsule) {
					__jsonData["capsule"].Add(SimJsonGachaCapsuleDataSerializer.Serialize(__cur_data));
				}
			}
			__jsonData["effect"] = (long) __data.effect;
			__jsonData["nextTutorialId"] = (long) __data.nextTutorialId;
			return __jsonData;
		}
	}
}
