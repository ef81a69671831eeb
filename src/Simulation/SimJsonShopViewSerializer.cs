/*
 * Maps SimJsonShopView to and from SysJsonData. DeserializeJsonData picks out res, msg and stat,
 * assigns each only when SysJsonUtil.Verify accepts it, and then calls VerifyEmptyObject on the
 * remainder. SerializeJsonData writes the same three keys into a new dictionary, with res and stat
 * widened to long.
 */
namespace Simulation {
public class SimJsonShopViewSerializer {
	public SimJsonShopViewSerializer() {
	}

	public static SimJsonShopView Deserialize(string __jsonText) {
		DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
		return DeserializeJsonData(jsonData);
	}

	public static string Serialize(SimJsonShopView __data) {
		DRAROTEC.SysJsonData jsonData = SerializeJsonData(__data);
		return jsonData.ToString(true, true);
	}

	public static SimJsonShopView DeserializeJsonData(DRAROTEC.SysJsonData __jsonData) {
		SimJsonShopView data = new SimJsonShopView();
		{
			DRAROTEC.SysJsonData jsonData;
			jsonData = __jsonData.Pickout("res");
			// The flag is true for res and false for msg and stat, and the bounds span the full
			// double range.
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonShopView.res", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				// The value is narrowed to int, so in an unchecked context 2147483648 becomes
				// -2147483648.
				data.res = (int)jsonData.GetLong();
			}
		}
		{
			DRAROTEC.SysJsonData jsonData;
			jsonData = __jsonData.Pickout("msg");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonShopView.msg", ref jsonData, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null)) {
				// A rejected msg leaves the string.Empty default.
				data.msg = jsonData.GetString();
			}
		}
		{
			DRAROTEC.SysJsonData jsonData;
			jsonData = __jsonData.Pickout("stat");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonShopView.stat", ref jsonData, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)) {
				data.stat = (int)jsonData.GetLong();
			}
		}
		// This runs after res, msg and stat have been picked out.
		DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonShopView", __jsonData);
		return data;
	}

	public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonShopView __data) {
		DRAROTEC.SysJsonData jsonData;
		jsonData = DRAROTEC.SysJsonData.CreateDictionary();
		jsonData["res"] = (DRAROTEC.SysJsonData)(long)__data.res;
		jsonData["msg"] = (DRAROTEC.SysJsonData)__data.msg;
		jsonData["stat"] = (DRAROTEC.SysJsonData)(long)__data.stat;
		return jsonData;
	}
}
}
