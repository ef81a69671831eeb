/*
 * Maps SimJsonShopItem to and from SysJsonData, and SimJsonShopCatalogSerializer calls its
 * DeserializeJsonData and SerializeJsonData once per item_list element. Deserialization picks out
 * type, id and val, checks each with SysJsonUtil.Verify (the flag is true for all three), assigns
 * only on success, then runs VerifyEmptyObject. Serialization writes the three keys into a new
 * dictionary.
 */
namespace Simulation {
public class SimJsonShopItemSerializer {
	public SimJsonShopItemSerializer() {
	}

	public static SimJsonShopItem Deserialize(string __jsonText) {
		DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
		return DeserializeJsonData(jsonData);
	}

	public static string Serialize(SimJsonShopItem __data) {
		DRAROTEC.SysJsonData jsonData = SerializeJsonData(__data);
		return jsonData.ToString(true, true);
	}

	public static SimJsonShopItem DeserializeJsonData(DRAROTEC.SysJsonData __jsonData) {
		SimJsonShopItem data = new SimJsonShopItem();
		{
			DRAROTEC.SysJsonData jsonData;
			jsonData = __jsonData.Pickout("type");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonShopItem.type", ref jsonData, DRAROTEC.SysJsonType.String, true, double.MinValue, double.MaxValue, null)) {
				// A rejected type leaves data.type as string.Empty.
				data.type = jsonData.GetString();
			}
		}
		{
			DRAROTEC.SysJsonData jsonData;
			jsonData = __jsonData.Pickout("id");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonShopItem.id", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				data.id = (int)jsonData.GetLong();
			}
		}
		{
			DRAROTEC.SysJsonData jsonData;
			jsonData = __jsonData.Pickout("val");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonShopItem.val", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				// The value is narrowed to int, so in an unchecked context a val of 2147483648
				// becomes -2147483648.
				data.val = (int)jsonData.GetLong();
			}
		}
		// This runs only after type, id and val have all gone through Pickout.
		DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonShopItem", __jsonData);
		return data;
	}

	public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonShopItem __data) {
		DRAROTEC.SysJsonData jsonData;
		jsonData = DRAROTEC.SysJsonData.CreateDictionary();
		jsonData["type"] = (DRAROTEC.SysJsonData)__data.type;
		jsonData["id"] = (DRAROTEC.SysJsonData)(long)__data.id;
		jsonData["val"] = (DRAROTEC.SysJsonData)(long)__data.val;
		return jsonData;
	}
}
}
