/*
 * Maps 称号 records between JSON and SimJsonDegreeData. DeserializeJsonData picks out each of the
 * ten keys in turn and assigns a field only when Verify accepts the item as the expected type. The
 * nested reward dictionary goes to SimJsonRewardDataSerializer. SerializeJsonData writes every
 * field back, widening each int to long. VerifyEmptyObject runs last, after all keys have been
 * picked out.
 */
using System;

namespace Simulation {
	/// 称号データ
	public class SimJsonDegreeDataSerializer {
		/// Jsonからデシリアライズする
		public static SimJsonDegreeData Deserialize(string __jsonText) {
			DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(__jsonData);
		}

		/// Jsonにシリアライズする
		public static string Serialize(SimJsonDegreeData __data) {
			return SerializeJsonData(__data).ToString(true, true);
		}

		/// Jsonから復元する
		public static SimJsonDegreeData DeserializeJsonData(DRAROTEC.SysJsonData __jsonData) {
			// The fresh object supplies the fallbacks. Any field whose Verify call returns false
			// keeps 0, false, an empty string or a new SimJsonRewardData.
			SimJsonDegreeData __data = new SimJsonDegreeData();
			{
				DRAROTEC.SysJsonData jsonItem = __jsonData.Pickout("id");
				// The flag passed to Verify differs per key: true for name and rarity, false for
				// the other keys in this method. So the keys are not all checked alike. The bounds
				// passed are the whole double range.
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonDegreeData.id", ref jsonItem, DRAROTEC.SysJsonType.Long, false, Double.MinValue, Double.MaxValue, null)) {
					// The long is narrowed to int unchecked by default, so values outside int
					// range wrap instead of throwing.
					__data.id = (int)jsonItem.GetLong();
				}
			}
			{
				DRAROTEC.SysJsonData jsonItem = __jsonData.Pickout("name");
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonDegreeData.name", ref jsonItem, DRAROTEC.SysJsonType.String, true, Double.MinValue, Double.MaxValue, null)) {
					__data.name = jsonItem.GetString();
				}
			}
			{
				DRAROTEC.SysJsonData jsonItem = __jsonData.Pickout("rarity");
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonDegreeData.rarity", ref jsonItem, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue, null)) {
					__data.rarity = (int)jsonItem.GetLong();
				}
			}
			{
				DRAROTEC.SysJsonData jsonItem = __jsonData.Pickout("category");
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonDegreeData.category", ref jsonItem, DRAROTEC.SysJsonType.Long, false, Double.MinValue, Double.MaxValue, null)) {
					__data.category = (int)jsonItem.GetLong();
				}
			}
			{
				DRAROTEC.SysJsonData jsonItem = __jsonData.Pickout("condition");
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonDegreeData.condition", ref jsonItem, DRAROTEC.SysJsonType.String, false, Double.MinValue, Double.MaxValue, null)) {
					__data.condition = jsonItem.GetString();
				}
			}
			{
				DRAROTEC.SysJsonData jsonItem = __jsonData.Pickout("isNew");
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonDegreeData.isNew", ref jsonItem, DRAROTEC.SysJsonType.Bool, false, Double.MinValue, Double.MaxValue, null)) {
					// GetBool is reached only after Verify has accepted the item as Bool.
					__data.isNew = jsonItem.GetBool();
				}
			}
			{
				DRAROTEC.SysJsonData jsonItem = __jsonData.Pickout("progress");
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonDegreeData.progress", ref jsonItem, DRAROTEC.SysJsonType.Long, false, Double.MinValue, Double.MaxValue, null)) {
					__data.progress = (int)jsonItem.GetLong();
				}
			}
			{
				DRAROTEC.SysJsonData jsonItem = __jsonData.Pickout("progressBase");
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonDegreeData.progressBase", ref jsonItem, DRAROTEC.SysJsonType.Long, false, Double.MinValue, Double.MaxValue, null)) {
					__data.progressBase = (int)jsonItem.GetLong();
				}
			}
			{
				DRAROTEC.SysJsonData jsonItem = __jsonData.Pickout("reward");
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonDegreeData.reward", ref jsonItem, DRAROTEC.SysJsonType.Dictionary, false, Double.MinValue, Double.MaxValue, null)) {
					// If Verify rejects the item, reward keeps the default empty SimJsonRewardData
					// from the initializer rather than becoming null.
					__data.reward = SimJsonRewardDataSerializer.DeserializeJsonData(jsonItem);
				}
			}
			{
				DRAROTEC.SysJsonData jsonItem = __jsonData.Pickout("obtainTime");
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonDegreeData.obtainTime", ref jsonItem, DRAROTEC.SysJsonType.Long, false, Double.MinValue, Double.MaxValue, null)) {
					__data.obtainTime = (int)jsonItem.GetLong();
				}
			}
			// Called after every Pickout, so it sees the object as those calls left it.
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonDegreeData", __jsonData);
			return __data;
		}

		/// JsonData構造体にシリアライズする
		public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonDegreeData __data) {
			DRAROTEC.SysJsonData __json = DRAROTEC.SysJsonData.CreateDictionary();
			// Each int is cast to long to match the Long type that DeserializeJsonData verifies. A
			// round trip keeps the value: id 42 goes out as 42L and comes back as 42.
			__json["id"] = (long)__data.id;
			__json["name"] = __data.name;
			__json["rarity"] = (long)__data.rarity;
			__json["category"] = (long)__data.category;
			__json["condition"] = __data.condition;
			__json["isNew"] = __data.isNew;
			__json["progress"] = (long)__data.progress;
			__json["progressBase"] = (long)__data.progressBase;
			// reward is stored here as a nested dictionary, which is what DeserializeJsonData expects.
			__json["reward"] = SimJsonRewardDataSerializer.SerializeJsonData(__data.reward);
			__json["obtainTime"] = (long)__data.obtainTime;
			return __json;
		}
	}
}
