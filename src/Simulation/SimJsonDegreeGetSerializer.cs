/*
 * Converts SimJsonDegreeGet to and from JSON. Text is parsed into a SysJsonData tree, res, msg and
 * stat are picked out and verified one by one, and serialization writes the same three keys back.
 */
using System;

namespace Simulation {
	//! 称号取得通知
	public class SimJsonDegreeGetSerializer {
		/// Jsonからデシリアライズする
		public static SimJsonDegreeGet Deserialize(string __jsonText) {
			DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(__jsonData);
		}

		/// Jsonにシリアライズする
		public static string Serialize(SimJsonDegreeGet __data) {
			return SerializeJsonData(__data).ToString(true, true);
		}

		/// Jsonから復元する
		public static SimJsonDegreeGet DeserializeJsonData(DRAROTEC.SysJsonData __jsonData) {
			SimJsonDegreeGet __data = new SimJsonDegreeGet();
			{
				DRAROTEC.SysJsonData jsonItem = __jsonData.Pickout("res");
				// Only res passes true as Verify's flag; msg and stat pass false. A rejected item
				// leaves its field at 0 or an empty string.
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonDegreeGet.res", ref jsonItem, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue, null)) {
					__data.res = (int)jsonItem.GetLong();
				}
			}
			{
				DRAROTEC.SysJsonData jsonItem = __jsonData.Pickout("msg");
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonDegreeGet.msg", ref jsonItem, DRAROTEC.SysJsonType.String, false, Double.MinValue, Double.MaxValue, null)) {
					__data.msg = jsonItem.GetString();
				}
			}
			{
				DRAROTEC.SysJsonData jsonItem = __jsonData.Pickout("stat");
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonDegreeGet.stat", ref jsonItem, DRAROTEC.SysJsonType.Long, false, Double.MinValue, Double.MaxValue, null)) {
					__data.stat = (int)jsonItem.GetLong();
				}
			}
			// Runs after all three Pickout calls, on the same object.
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonDegreeGet", __jsonData);
			return __data;
		}

		/// JsonData構造体にシリアライズする
		public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonDegreeGet __data) {
			DRAROTEC.SysJsonData __json = DRAROTEC.SysJsonData.CreateDictionary();
			// Each int widens to long without loss, matching the Long type checked on read.
			__json["res"] = (long)__data.res;
			__json["msg"] = __data.msg;
			__json["stat"] = (long)__data.stat;
			return __json;
		}
	}
}
