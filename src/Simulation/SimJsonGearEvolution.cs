/*
 * Holds the reply to a gear evolution request and converts it to and from SysJsonData. Besides
 * res, stat and msg, the reply carries a full gear record. DeserializeJsonData and
 * SerializeJsonData hand that record to SimJsonGearDataSerializer as a nested dictionary.
 * SimSeqHttpRequestGearEvolution reads its reply through this serializer.
 */
namespace Simulation {
	public class SimJsonGearEvolution {
		public int res;
		public int stat;
		public string msg = string.Empty;
		/// <summary>
		/// gear starts as an empty record and msg as an empty string, so a reply whose gear or msg
		/// check fails still leaves non-null values.
		/// </summary>
		public SimJsonGearData gear = new SimJsonGearData();
	}

	public class SimJsonGearEvolutionSerializer {
		public SimJsonGearEvolutionSerializer() {
			
		}
		public static SimJsonGearEvolution Deserialize(string __jsonText) {
			DRAROTEC.SysJsonData jsonData_ = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(jsonData_);
		}

		public static string Serialize(SimJsonGearEvolution __data) {
			return SerializeJsonData(__data).ToString(true, true);
		}

		public static SimJsonGearEvolution DeserializeJsonData(DRAROTEC.SysJsonData __jsonData) {
			SimJsonGearEvolution data_ = new SimJsonGearEvolution();
			
			DRAROTEC.SysJsonData jsonDataRes_ = __jsonData.Pickout("res");
			// Only res and gear pass true as the fourth Verify argument; msg and stat pass false.
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearEvolution.res", ref jsonDataRes_, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				data_.res = (int)jsonDataRes_.GetLong();
			}
			DRAROTEC.SysJsonData jsonDataMsg_ = __jsonData.Pickout("msg");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearEvolution.msg", ref jsonDataMsg_, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null)) {
				data_.msg = jsonDataMsg_.GetString();
			}
			DRAROTEC.SysJsonData jsonDataStat_ = __jsonData.Pickout("stat");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearEvolution.stat", ref jsonDataStat_, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)) {
				data_.stat = (int)jsonDataStat_.GetLong();
			}
			DRAROTEC.SysJsonData jsonDataGear_ = __jsonData.Pickout("gear");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonGearEvolution.gear", ref jsonDataGear_, DRAROTEC.SysJsonType.Dictionary, true, double.MinValue, double.MaxValue, null)) {
				// The gear node must verify as a Dictionary before the gear serializer reads its
				// keys.
				data_.gear = SimJsonGearDataSerializer.DeserializeJsonData(jsonDataGear_);
			}
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonGearEvolution", __jsonData);
			return data_;
		}

		public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonGearEvolution __data) {
			DRAROTEC.SysJsonData jsonData_ = DRAROTEC.SysJsonData.CreateDictionary();
			jsonData_["res"] = (DRAROTEC.SysJsonData)__data.res;
			jsonData_["msg"] = (DRAROTEC.SysJsonData)__data.msg;
			jsonData_["stat"] = (DRAROTEC.SysJsonData)__data.stat;
			// Uses the same nested serializer, so __data.gear is passed straight to
			// SimJsonGearDataSerializer.SerializeJsonData.
			jsonData_["gear"] = SimJsonGearDataSerializer.SerializeJsonData(__data.gear);
			return jsonData_;
		}
	}
}
