/*
 * Converts deck records between JSON text, the SysJsonData tree and SimJsonDeckData. Deserialize
 * parses text and hands the tree to DeserializeJsonData, which copies deckId and passes each
 * hunterData element to SimJsonHunterDataSerializer; Serialize goes the other way through
 * SerializeJsonData.
 */
using System;

namespace Simulation {
	/// デッキ情報
	public class SimJsonDeckDataSerializer {
		/// Jsonからデシリアライズする
		public static SimJsonDeckData Deserialize(string __jsonText) {
			DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(__jsonData);
		}

		/// Jsonにシリアライズする
		public static string Serialize(SimJsonDeckData __data) {
			return SerializeJsonData(__data).ToString(true, true);
		}

		/// Jsonから復元する
		public static SimJsonDeckData DeserializeJsonData(DRAROTEC.SysJsonData __jsonData) {
			SimJsonDeckData __data = new SimJsonDeckData();
			{
				DRAROTEC.SysJsonData jsonItem = __jsonData.Pickout("deckId");
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonDeckData.deckId", ref jsonItem, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue, null)) {
					// The long is narrowed to int. In C#'s default unchecked context an
					// out-of-range value wraps, so 2147483648 arrives as -2147483648.
					__data.deckId = (int)jsonItem.GetLong();
				}
			}
			{
				DRAROTEC.SysJsonData jsonItem = __jsonData.Pickout("hunterData");
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonDeckData.hunterData", ref jsonItem, DRAROTEC.SysJsonType.List, true, Double.MinValue, Double.MaxValue, null)) {
					// The array is sized from the list count, so three list entries give three
					// hunters in source order. If Verify rejects the item, the empty default array
					// stays.
					__data.hunterData = new SimJsonHunterData[jsonItem.Count];
					for (int i = 0 ; i < jsonItem.Count ; i++) {
						__data.hunterData[i] = SimJsonHunterDataSerializer.DeserializeJsonData(jsonItem[i]);
					}
				}
			}
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonDeckData", __jsonData);
			return __data;
		}

		/// JsonData構造体にシリアライズする
		public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonDeckData __data) {
			DRAROTEC.SysJsonData __json = DRAROTEC.SysJsonData.CreateDictionary();
			__json["deckId"] = (long)__data.deckId;
			// hunterData is only touched inside the loop. An empty array writes nothing for that
			// key, and a null array makes foreach throw NullReferenceException.
			foreach (SimJsonHunterData __var in __data.hunterData) {
				__json["hunterData"].Add(SimJsonHunterDataSerializer.SerializeJsonData(__var));
			}
			return __json;
		}
	}
}
