/*
 * Moves SimJsonEndTutorial between JSON text and objects. DeserializeJsonData picks out res, msg,
 * stat and nextTutorialId in that order and assigns each one Verify accepts; SerializeJsonData
 * writes all four back.
 */
using System;

namespace Simulation {
	//! チュートリアル終了
	public class SimJsonEndTutorialSerializer {
		/// Jsonからデシリアライズする
		public static SimJsonEndTutorial Deserialize(string __jsonText) {
			DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(__jsonData);
		}

		/// Jsonにシリアライズする
		public static string Serialize(SimJsonEndTutorial __data) {
			return SerializeJsonData(__data).ToString(true, true);
		}

		/// Jsonから復元する
		public static SimJsonEndTutorial DeserializeJsonData(DRAROTEC.SysJsonData __jsonData) {
			// Fields start at 0 and an empty string, and those values remain for any key Verify
			// rejects. A missing or rejected nextTutorialId therefore reads the same as 0.
			SimJsonEndTutorial __data = new SimJsonEndTutorial();
			{
				DRAROTEC.SysJsonData jsonItem = __jsonData.Pickout("res");
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonEndTutorial.res", ref jsonItem, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue, null)) {
					__data.res = (int)jsonItem.GetLong();
				}
			}
			{
				DRAROTEC.SysJsonData jsonItem = __jsonData.Pickout("msg");
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonEndTutorial.msg", ref jsonItem, DRAROTEC.SysJsonType.String, false, Double.MinValue, Double.MaxValue, null)) {
					__data.msg = jsonItem.GetString();
				}
			}
			{
				DRAROTEC.SysJsonData jsonItem = __jsonData.Pickout("stat");
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonEndTutorial.stat", ref jsonItem, DRAROTEC.SysJsonType.Long, false, Double.MinValue, Double.MaxValue, null)) {
					__data.stat = (int)jsonItem.GetLong();
				}
			}
			{
				DRAROTEC.SysJsonData jsonItem = __jsonData.Pickout("nextTutorialId");
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonEndTutorial.nextTutorialId", ref jsonItem, DRAROTEC.SysJsonType.Long, false, Double.MinValue, Double.MaxValue, null)) {
					// nextTutorialId goes through the same unchecked long-to-int narrowing, so
					// out-of-range values wrap instead of throwing.
					__data.nextTutorialId = (int)jsonItem.GetLong();
				}
			}
			// Runs after the fourth Pickout, so it sees the object after all expected keys.
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonEndTutorial", __jsonData);
			return __data;
		}

		/// JsonData構造体にシリアライズする
		public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonEndTutorial __data) {
			DRAROTEC.SysJsonData __json = DRAROTEC.SysJsonData.CreateDictionary();
			__json["res"] = (long)__data.res;
			__json["msg"] = __data.msg;
			__json["stat"] = (long)__data.stat;
			// Widened to long to match the Long type the reader expects. A value of 3 is written
			// as 3 and read back as 3.
			__json["nextTutorialId"] = (long)__data.nextTutorialId;
			return __json;
		}
	}
}
