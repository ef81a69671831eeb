/*
 * Converts SimJsonEquipList to and from JSON. The scalar fields res, msg and stat are copied
 * directly. Each element of the equipSet list is handed in order to
 * SimJsonTutorialDeckDataSerializer, both when reading and when writing.
 */
using System;

namespace Simulation {
	//! PlayerInfo情報取得
	public class SimJsonEquipListSerializer {
		/// Jsonからデシリアライズする
		public static SimJsonEquipList Deserialize(string __jsonText) {
			DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(__jsonData);
		}

		/// Jsonにシリアライズする
		public static string Serialize(SimJsonEquipList __data) {
			return SerializeJsonData(__data).ToString(true, true);
		}

		/// Jsonから復元する
		public static SimJsonEquipList DeserializeJsonData(DRAROTEC.SysJsonData __jsonData) {
			// Defaults are 0, an empty string and an empty equipSet array. They stay for any key
			// that Verify rejects.
			SimJsonEquipList __data = new SimJsonEquipList();
			{
				DRAROTEC.SysJsonData jsonItem = __jsonData.Pickout("res");
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonEquipList.res", ref jsonItem, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue, null)) {
					__data.res = (int)jsonItem.GetLong();
				}
			}
			{
				DRAROTEC.SysJsonData jsonItem = __jsonData.Pickout("msg");
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonEquipList.msg", ref jsonItem, DRAROTEC.SysJsonType.String, false, Double.MinValue, Double.MaxValue, null)) {
					__data.msg = jsonItem.GetString();
				}
			}
			{
				DRAROTEC.SysJsonData jsonItem = __jsonData.Pickout("stat");
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonEquipList.stat", ref jsonItem, DRAROTEC.SysJsonType.Long, false, Double.MinValue, Double.MaxValue, null)) {
					__data.stat = (int)jsonItem.GetLong();
				}
			}
			{
				DRAROTEC.SysJsonData jsonItem = __jsonData.Pickout("equipSet");
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonEquipList.equipSet", ref jsonItem, DRAROTEC.SysJsonType.List, true, Double.MinValue, Double.MaxValue, null)) {
					// The array length follows the list count, so a two-entry list gives a
					// two-element array whose index 0 comes from the first entry.
					__data.equipSet = new SimJsonTutorialDeckData[jsonItem.Count];
					for (int i = 0 ; i < jsonItem.Count ; i++) {
						__data.equipSet[i] = SimJsonTutorialDeckDataSerializer.DeserializeJsonData(jsonItem[i]);
					}
				}
			}
			// Called after all four Pickout calls on the same object.
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonEquipList", __jsonData);
			return __data;
		}

		/// JsonData構造体にシリアライズする
		public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonEquipList __data) {
			DRAROTEC.SysJsonData __json = DRAROTEC.SysJsonData.CreateDictionary();
			__json["res"] = (long)__data.res;
			__json["msg"] = __data.msg;
			__json["stat"] = (long)__data.stat;
			// equipSet is only reached inside the loop. An empty array leaves the key untouched,
			// and a null array makes foreach throw NullReferenceException.
			foreach (SimJsonTutorialDeckData __var in __data.equipSet) {
				__json["equipSet"].Add(SimJsonTutorialDeckDataSerializer.SerializeJsonData(__var));
			}
			return __json;
		}
	}
}
