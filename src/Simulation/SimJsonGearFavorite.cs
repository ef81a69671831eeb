/*
 * Holds the reply to a gear favorite request, which carries only res, stat and msg, and converts
 * it to and from SysJsonData. SimSeqHttpRequestGearFavorite parses replies through
 * DeserializeJsonData and reads res, stat and msg for its result code, status and error message.
 */
namespace Simulation {
	public class SimJsonGearFavorite {
		public int res;
		public int stat;
		/// <summary>
		/// msg starts as an empty string, so a reply without a usable msg still yields a non-null
		/// string.
		/// </summary>
		public string msg = string.Empty;
	}

	public class SimJsonGearFavoriteSerializer {
		public SimJsonGearFavoriteSerializer() {
			
		}
		public static SimJsonGearFavorite Deserialize(string __jsonText) {
			DRAROTEC.SysJsonData jsonData_ = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(jsonData_);
		}

		public static string Serialize(SimJsonGearFavorite __data) {
			return SerializeJsonData(__data).ToString(true, true);
		}

		public static SimJsonGearFavorite DeserializeJsonData(DRAROTEC.SysJsonData __jsonData) {
			SimJsonGearFavorite data_ = new SimJsonGearFavorite();
			
			DRAROTEC.SysJsonData jsonDataRes_ = __jsonData.Pickout("res");
			// res is the only key checked with true as the fourth Verify argument. msg is checked
			// as a String and stat as a Long, both with false.
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearFavorite.res", ref jsonDataRes_, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				data_.res = (int)jsonDataRes_.GetLong();
			}
			DRAROTEC.SysJsonData jsonDataMsg_ = __jsonData.Pickout("msg");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearFavorite.msg", ref jsonDataMsg_, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null)) {
				data_.msg = jsonDataMsg_.GetString();
			}
			DRAROTEC.SysJsonData jsonDataStat_ = __jsonData.Pickout("stat");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearFavorite.stat", ref jsonDataStat_, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)) {
				data_.stat = (int)jsonDataStat_.GetLong();
			}
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonGearFavorite", __jsonData);
			return data_;
		}

		/// <summary>
		/// Writes the three keys in the same order they are read.
		/// </summary>
		public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonGearFavorite __data) {
			DRAROTEC.SysJsonData jsonData_ = DRAROTEC.SysJsonData.CreateDictionary();
			jsonData_["res"] = (DRAROTEC.SysJsonData)__data.res;
			jsonData_["msg"] = (DRAROTEC.SysJsonData)__data.msg;
			jsonData_["stat"] = (DRAROTEC.SysJsonData)__data.stat;
			return jsonData_;
		}
	}
}
