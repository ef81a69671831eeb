/*
 * Maps SimJsonShopItemBaseData to and from SysJsonData. DeserializeJsonData picks out effect_type
 * and price, checks each as a Long with SysJsonUtil.Verify, assigns only on success, then calls
 * VerifyEmptyObject. SerializeJsonData writes both fields back as longs into a new dictionary.
 */
namespace Simulation {
public class SimJsonShopItemBaseDataSerializer {
	public SimJsonShopItemBaseDataSerializer() {
	}

	public static SimJsonShopItemBaseData Deserialize(string __jsonText) {
		DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
		return DeserializeJsonData(jsonData);
	}

	public static string Serialize(SimJsonShopItemBaseData __data) {
		DRAROTEC.SysJsonData jsonData = SerializeJsonData(__data);
		return jsonData.ToString(true, true);
	}

	public static SimJsonShopItemBaseData DeserializeJsonData(DRAROTEC.SysJsonData __jsonData) {
		SimJsonShopItemBaseData data = new SimJsonShopItemBaseData();
		{
			DRAROTEC.SysJsonData jsonData;
			jsonData = __jsonData.Pickout("effect_type");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonShopItemBaseData.effect_type", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				// The value is narrowed to int, so in an unchecked context an effect_type of
				// 4294967296 is stored as 0.
				data.effect_type = (int)jsonData.GetLong();
			}
		}
		{
			DRAROTEC.SysJsonData jsonData;
			jsonData = __jsonData.Pickout("price");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonShopItemBaseData.price", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				data.price = (int)jsonData.GetLong();
			}
		}
		// This runs after both keys have been picked out.
		DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonShopItemBaseData", __jsonData);
		return data;
	}

	public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonShopItemBaseData __data) {
		DRAROTEC.SysJsonData jsonData;
		jsonData = DRAROTEC.SysJsonData.CreateDictionary();
		jsonData["effect_type"] = (DRAROTEC.SysJsonData)(long)__data.effect_type;
		jsonData["price"] = (DRAROTEC.SysJsonData)(long)__data.price;
		return jsonData;
	}
}
}
