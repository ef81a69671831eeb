/*
 * Moves SimJsonDegreeRead between JSON text and objects. The reader picks out res, msg and stat in
 * that order and keeps each one Verify accepts; the writer emits the same three keys.
 */
using System;

namespace Simulation {
	//! 称号取得通知読直し
	public class SimJsonDegreeReadSerializer {
		/// Jsonからデシリアライズする
		public static SimJsonDegreeRead Deserialize(string __jsonText) {
			DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(__jsonData);
		}

		/// Jsonにシリアライズする
		public static string Serialize(SimJsonDegreeRead __data) {
			return SerializeJsonData(__data).ToString(true, true);
		}

		/// Jsonから復元する
		public static SimJsonDegreeRead DeserializeJsonData(DRAROTEC.SysJsonData __jsonData) {
			SimJsonDegreeRead __data = new SimJsonDegreeRead();
			{
				DRAROTEC.SysJsonData jsonItem = __jsonData.Pickout("res");
				// res is the only key here verified with the flag true. Any key Verify rejects
				// leaves its field at 0 or empty.
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonDegreeRead.res", ref jsonItem, DRAROTEC.SysJsonType.Long, true, Double.MinValue, Double.MaxValue, null)) {
					__data.res = (int)jsonItem.GetLong();
				}
			}
			{
				DRAROTEC.SysJsonData jsonItem = __jsonData.Pickout("msg");
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonDegreeRead.msg", ref jsonItem, DRAROTEC.SysJsonType.String, false, Double.MinValue, Double.MaxValue, null)) {
					__data.msg = jsonItem.GetString();
				}
			}
			{
				DRAROTEC.SysJsonData jsonItem = __jsonData.Pickout("stat");
				if (DRAROTEC.SysJsonUtil.Verify("SimJsonDegreeRead.stat", ref jsonItem, DRAROTEC.SysJsonType.Long, false, Double.MinValue, Double.MaxValue, null)) {
					// The long is cast to int unchecked by default, so a stat of 4294967296 would
					// arrive as 0.
					__data.stat = (int)jsonItem.GetLong();
				}
			}
			// Placed after the last Pickout so it checks the object once all expected keys have
			// been taken.
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonDegreeRead", __jsonData);
			return __data;
		}

		/// JsonData構造体にシリアライズする
		public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonDegreeRead __data) {
			DRAROTEC.SysJsonData __json = DRAROTEC.SysJsonData.CreateDictionary();
			// Cast to long to match the Long type the reader verifies.
			__json["res"] = (long)__data.res;
			__json["msg"] = __data.msg;
			__json["stat"] = (long)__data.stat;
			return __json;
		}
	}
}
