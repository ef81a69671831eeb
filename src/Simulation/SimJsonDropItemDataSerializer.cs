/*
 * Turns a drop entry (item id, count and parameter) into JSON and back. Deserialize and Serialize
 * wrap the SysJsonData-level methods that do the field work.
 */
using System;

namespace Simulation {
	/// アイテムドロップ情報
	public class SimJsonDropItemDataSerializer {
		/// Jsonからデシリアライズする
		public static SimJsonDropItemData Deserialize(string __jsonText) {
			DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(__jsonData);
		}

		/// Jsonにシリアライズする
		public static string Serialize(SimJsonDropItemData __data) {
			return SerializeJsonData(__data).ToString(true, true);
		}

		/// Jsonから復元する
		public static SimJsonDropItemData DeserializeJsonData(DRAROTEC.SysJsonData __jsonData) {
			SimJsonDropItemData __data = new SimJsonDropItemData();
			{
				DRAROTEC.SysJsonData jsonItem = __jsonData.Pickout("itemId");
				// All three keys here pass true to Verify. A key that Verify rejects leaves its
				// field at 0.
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonDropItemData.itemId", ref jsonItem, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue, null)) {
					__data.itemId = (int)jsonItem.GetLong();
				}
			}
			{
				DRAROTEC.SysJsonData jsonItem = __jsonData.Pickout("itemNum");
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonDropItemData.itemNum", ref jsonItem, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue, null)) {
					// itemNum is narrowed from long to int, unchecked by default, so a count of
					// 4294967297 would arrive as 1.
					__data.itemNum = (int)jsonItem.GetLong();
				}
			}
			{
				DRAROTEC.SysJsonData jsonItem = __jsonData.Pickout("itemParameter");
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonDropItemData.itemParameter", ref jsonItem, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue, null)) {
					__data.itemParameter = (int)jsonItem.GetLong();
				}
			}
			// Checked last, once all three keys have been picked out of the object.
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonDropItemData", __jsonData);
			return __data;
		}

		/// JsonData構造体にシリアライズする
		public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonDropItemData __data) {
			DRAROTEC.SysJsonData __json = DRAROTEC.SysJsonData.CreateDictionary();
			// Widening to long loses nothing, so serializing and then deserializing returns the
			// same three ints.
			__json["itemId"] = (long)__data.itemId;
			__json["itemNum"] = (long)__data.itemNum;
			__json["itemParameter"] = (long)__data.itemParameter;
			return __json;
		}
	}
}
