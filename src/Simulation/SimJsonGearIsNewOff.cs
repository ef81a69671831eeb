/*
 * Converts the reply for clearing a gear's new flag between JSON text and an object with res, stat
 * and msg. Deserialize parses text into a SysJsonData tree and hands it to DeserializeJsonData,
 * which takes out each known key, checks its type and copies it over. Serialize goes the other
 * way: SerializeJsonData builds a dictionary that is then rendered to text.
 */
namespace Simulation {
	/// <summary>
	/// Reply for clearing a gear's new flag; it carries status fields only.
	/// </summary>
	public class SimJsonGearIsNewOff {
		public int res;
		public int stat;
		/// <summary>
		/// Starts empty, so a reply without msg gives an empty string, not null.
		/// </summary>
		public string msg = string.Empty;
	}

	public class SimJsonGearIsNewOffSerializer {
		public SimJsonGearIsNewOffSerializer() {
			
		}
		public static SimJsonGearIsNewOff Deserialize(string __jsonText) {
			DRAROTEC.SysJsonData jsonData_ = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(jsonData_);
		}

		public static string Serialize(SimJsonGearIsNewOff __data) {
			return SerializeJsonData(__data).ToString(true, true);
		}

		/// <summary>
		/// Only res is required; msg and stat keep their defaults when absent.
		/// </summary>
		public static SimJsonGearIsNewOff DeserializeJsonData(DRAROTEC.SysJsonData __jsonData) {
			SimJsonGearIsNewOff data_ = new SimJsonGearIsNewOff();
			
			DRAROTEC.SysJsonData jsonDataRes_ = __jsonData.Pickout("res");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearIsNewOff.res", ref jsonDataRes_, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				// The long value is narrowed to int, so a value outside int range wraps.
				data_.res = (int)jsonDataRes_.GetLong();
			}
			DRAROTEC.SysJsonData jsonDataMsg_ = __jsonData.Pickout("msg");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearIsNewOff.msg", ref jsonDataMsg_, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null)) {
				data_.msg = jsonDataMsg_.GetString();
			}
			DRAROTEC.SysJsonData jsonDataStat_ = __jsonData.Pickout("stat");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearIsNewOff.stat", ref jsonDataStat_, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)) {
				data_.stat = (int)jsonDataStat_.GetLong();
			}
			// Runs after every Pickout, so only keys left unread reach this check.
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonGearIsNewOff", __jsonData);
			return data_;
		}

		public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonGearIsNewOff __data) {
			DRAROTEC.SysJsonData jsonData_ = DRAROTEC.SysJsonData.CreateDictionary();
			// All three keys are always written, even when msg is empty or stat is 0, so the
			// output can be read back by DeserializeJsonData.
			jsonData_["res"] = (DRAROTEC.SysJsonData)__data.res;
			jsonData_["msg"] = (DRAROTEC.SysJsonData)__data.msg;
			jsonData_["stat"] = (DRAROTEC.SysJsonData)__data.stat;
			return jsonData_;
		}
	}
}
