/*
 * Maps SimJsonShopBuy to and from a SysJsonData tree. Deserialize parses text with
 * CreateFromJsonText and defers to DeserializeJsonData. That method takes out each of the six keys
 * with Pickout and passes it to SysJsonUtil.Verify with the expected type. It assigns the field
 * only when Verify returns true, so a rejected key leaves the class default. VerifyEmptyObject is
 * called last on the remaining object. Serialize goes through SerializeJsonData, which writes the
 * same six keys into a new dictionary.
 */
namespace Simulation {
public class SimJsonShopBuySerializer {
	public SimJsonShopBuySerializer() {
	}

	public static SimJsonShopBuy Deserialize(string __jsonText) {
		DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
		return DeserializeJsonData(jsonData);
	}

	public static string Serialize(SimJsonShopBuy __data) {
		DRAROTEC.SysJsonData jsonData = SerializeJsonData(__data);
		return jsonData.ToString(true, true);
	}

	public static SimJsonShopBuy DeserializeJsonData(DRAROTEC.SysJsonData __jsonData) {
		SimJsonShopBuy data = new SimJsonShopBuy();
		{
			DRAROTEC.SysJsonData jsonData;
			jsonData = __jsonData.Pickout("res");
			// Verify gets true here and for old_val and new_val, but false for msg, stat and
			// effect_msg, and the bounds cover the whole double range.
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonShopBuy.res", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				data.res = (int)jsonData.GetLong();
			}
		}
		{
			DRAROTEC.SysJsonData jsonData;
			jsonData = __jsonData.Pickout("msg");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonShopBuy.msg", ref jsonData, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null)) {
				// If msg is rejected, data.msg keeps its string.Empty default rather than null.
				data.msg = jsonData.GetString();
			}
		}
		{
			DRAROTEC.SysJsonData jsonData;
			jsonData = __jsonData.Pickout("stat");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonShopBuy.stat", ref jsonData, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)) {
				data.stat = (int)jsonData.GetLong();
			}
		}
		{
			DRAROTEC.SysJsonData jsonData;
			jsonData = __jsonData.Pickout("effect_msg");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonShopBuy.effect_msg", ref jsonData, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null)) {
				data.effect_msg = jsonData.GetString();
			}
		}
		{
			DRAROTEC.SysJsonData jsonData;
			jsonData = __jsonData.Pickout("old_val");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonShopBuy.old_val", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				// The long is narrowed to int, so in an unchecked context an old_val of 2147483648
				// is stored as -2147483648.
				data.old_val = (int)jsonData.GetLong();
			}
		}
		{
			DRAROTEC.SysJsonData jsonData;
			jsonData = __jsonData.Pickout("new_val");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonShopBuy.new_val", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				data.new_val = (int)jsonData.GetLong();
			}
		}
		// This is called only after all six keys have gone through Pickout.
		DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonShopBuy", __jsonData);
		return data;
	}

	public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonShopBuy __data) {
		DRAROTEC.SysJsonData jsonData;
		jsonData = DRAROTEC.SysJsonData.CreateDictionary();
		// int fields are widened to long, matching the GetLong reads in DeserializeJsonData.
		jsonData["res"] = (DRAROTEC.SysJsonData)(long)__data.res;
		jsonData["msg"] = (DRAROTEC.SysJsonData)__data.msg;
		jsonData["stat"] = (DRAROTEC.SysJsonData)(long)__data.stat;
		jsonData["effect_msg"] = (DRAROTEC.SysJsonData)__data.effect_msg;
		jsonData["old_val"] = (DRAROTEC.SysJsonData)(long)__data.old_val;
		jsonData["new_val"] = (DRAROTEC.SysJsonData)(long)__data.new_val;
		return jsonData;
	}
}
}
