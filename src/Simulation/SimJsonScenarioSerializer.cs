/*
 * Maps SimJsonScenario to and from a SysJsonData tree. Deserialize parses text with
 * CreateFromJsonText and passes the result to DeserializeJsonData. That method picks out res, msg,
 * stat and scenario in turn, checks each with SysJsonUtil.Verify, and copies it only when the
 * check passes, so a rejected key leaves the field's default. VerifyEmptyObject then runs on what
 * is left. Serialize builds a dictionary with the same four keys and renders it with ToString.
 */
namespace Simulation {
public class SimJsonScenarioSerializer {
	public SimJsonScenarioSerializer() {
	}

	public static SimJsonScenario Deserialize(string __jsonText) {
		DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
		return DeserializeJsonData(jsonData);
	}

	public static string Serialize(SimJsonScenario __data) {
		DRAROTEC.SysJsonData jsonData = SerializeJsonData(__data);
		return jsonData.ToString(true, true);
	}

	public static SimJsonScenario DeserializeJsonData(DRAROTEC.SysJsonData __jsonData) {
		SimJsonScenario data = new SimJsonScenario();
		{
			DRAROTEC.SysJsonData jsonData;
			jsonData = __jsonData.Pickout("res");
			// The flag passed to Verify is true for res and scenario and false for msg and stat,
			// and the bounds span the whole double range.
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonScenario.res", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				// The cast narrows the long to int, so in an unchecked context 2147483648 becomes
				// -2147483648.
				data.res = (int)jsonData.GetLong();
			}
		}
		{
			DRAROTEC.SysJsonData jsonData;
			jsonData = __jsonData.Pickout("msg");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonScenario.msg", ref jsonData, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null)) {
				data.msg = jsonData.GetString();
			}
		}
		{
			DRAROTEC.SysJsonData jsonData;
			jsonData = __jsonData.Pickout("stat");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonScenario.stat", ref jsonData, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)) {
				data.stat = (int)jsonData.GetLong();
			}
		}
		{
			DRAROTEC.SysJsonData jsonData;
			jsonData = __jsonData.Pickout("scenario");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonScenario.scenario", ref jsonData, DRAROTEC.SysJsonType.String, true, double.MinValue, double.MaxValue, null)) {
				data.scenario = jsonData.GetString();
			}
		}
		// This runs after all four Pickout calls, so it sees the object as they leave it.
		DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonScenario", __jsonData);
		return data;
	}

	public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonScenario __data) {
		DRAROTEC.SysJsonData jsonData;
		jsonData = DRAROTEC.SysJsonData.CreateDictionary();
		jsonData["res"] = (DRAROTEC.SysJsonData)(long)__data.res;
		jsonData["msg"] = (DRAROTEC.SysJsonData)__data.msg;
		jsonData["stat"] = (DRAROTEC.SysJsonData)(long)__data.stat;
		jsonData["scenario"] = (DRAROTEC.SysJsonData)__data.scenario;
		return jsonData;
	}
}
}
