/*
 * Maps SimJsonShopList, with its three nested arrays, to and from SysJsonData. DeserializeJsonData
 * picks out res, msg and stat, then list, cpBonusList and banners, and finally isItemBadge. Array
 * elements are handed one by one to SimJsonShopCatalogSerializer, SimJsonCpShopBonusSerializer and
 * SimJsonBannerDataSerializer. A field is assigned only when SysJsonUtil.Verify accepts its value,
 * and VerifyEmptyObject runs last. SerializeJsonData writes the scalars, appends each array's
 * serialized elements, then writes isItemBadge.
 */
namespace Simulation {
public class SimJsonShopListSerializer {
	public SimJsonShopListSerializer() {
	}

	public static SimJsonShopList Deserialize(string __jsonText) {
		DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
		return DeserializeJsonData(jsonData);
	}

	public static string Serialize(SimJsonShopList __data) {
		DRAROTEC.SysJsonData jsonData = SerializeJsonData(__data);
		return jsonData.ToString(true, true);
	}

	public static SimJsonShopList DeserializeJsonData(DRAROTEC.SysJsonData __jsonData) {
		SimJsonShopList data = new SimJsonShopList();
		{
			DRAROTEC.SysJsonData jsonData;
			jsonData = __jsonData.Pickout("res");
			// Verify gets true for res, list and cpBonusList and false for msg, stat, banners and
			// isItemBadge.
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonShopList.res", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				data.res = (int)jsonData.GetLong();
			}
		}
		{
			DRAROTEC.SysJsonData jsonData;
			jsonData = __jsonData.Pickout("msg");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonShopList.msg", ref jsonData, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null)) {
				data.msg = jsonData.GetString();
			}
		}
		{
			DRAROTEC.SysJsonData jsonData;
			jsonData = __jsonData.Pickout("stat");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonShopList.stat", ref jsonData, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)) {
				data.stat = (int)jsonData.GetLong();
			}
		}
		{
			DRAROTEC.SysJsonData jsonData;
			jsonData = __jsonData.Pickout("list");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonShopList.list", ref jsonData, DRAROTEC.SysJsonType.List, true, double.MinValue, double.MaxValue, null)) {
				// The array length follows the JSON list count, and each catalog entry is
				// deserialized through SimJsonShopCatalogSerializer, which builds its own item
				// arrays. So a list of 2 catalogs with 3 items each yields 2 entries holding 3
				// items apiece.
				data.list = new SimJsonShopCatalog[jsonData.Count];
				for (int i = 0; i < jsonData.Count; ++i)
					data.list[i] = SimJsonShopCatalogSerializer.DeserializeJsonData(jsonData[i]);
			}
		}
		{
			DRAROTEC.SysJsonData jsonData;
			jsonData = __jsonData.Pickout("cpBonusList");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonShopList.cpBonusList", ref jsonData, DRAROTEC.SysJsonType.List, true, double.MinValue, double.MaxValue, null)) {
				data.cpBonusList = new SimJsonCpShopBonus[jsonData.Count];
				for (int i = 0; i < jsonData.Count; ++i)
					data.cpBonusList[i] = SimJsonCpShopBonusSerializer.DeserializeJsonData(jsonData[i]);
			}
		}
		{
			DRAROTEC.SysJsonData jsonData;
			jsonData = __jsonData.Pickout("banners");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonShopList.banners", ref jsonData, DRAROTEC.SysJsonType.List, false, double.MinValue, double.MaxValue, null)) {
				// If banners is rejected, data.banners stays the empty default array.
				data.banners = new SimJsonBannerData[jsonData.Count];
				for (int i = 0; i < jsonData.Count; ++i)
					data.banners[i] = SimJsonBannerDataSerializer.DeserializeJsonData(jsonData[i]);
			}
		}
		{
			DRAROTEC.SysJsonData jsonData;
			jsonData = __jsonData.Pickout("isItemBadge");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonShopList.isItemBadge", ref jsonData, DRAROTEC.SysJsonType.Bool, false, double.MinValue, double.MaxValue, null)) {
				// The value is read as Bool, and when rejected the field stays false.
				data.isItemBadge = jsonData.GetBool();
			}
		}
		// This is called only after all seven keys have gone through Pickout.
		DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonShopList", __jsonData);
		return data;
	}

	public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonShopList __data) {
		DRAROTEC.SysJsonData jsonData;
		jsonData = DRAROTEC.SysJsonData.CreateDictionary();
		jsonData["res"] = (DRAROTEC.SysJsonData)(long)__data.res;
		jsonData["msg"] = (DRAROTEC.SysJsonData)__data.msg;
		jsonData["stat"] = (DRAROTEC.SysJsonData)(long)__data.stat;
		// Each nested element is converted into SysJsonData by its own serializer before
		// being appended. Arrays with no elements leave their key unwritten.
		foreach (var i in __data.list) {
			jsonData["list"].Add(SimJsonShopCatalogSerializer.SerializeJsonData(i));
		}
		foreach (var i in __data.cpBonusList) {
			jsonData["cpBonusList"].Add(SimJsonCpShopBonusSerializer.SerializeJsonData(i));
		}
		foreach (var i in __data.banners) {
			jsonData["banners"].Add(SimJsonBannerDataSerializer.SerializeJsonData(i));
		}
		// isItemBadge is written after the arrays, the same order in which it is read.
		jsonData["isItemBadge"] = (DRAROTEC.SysJsonData)__data.isItemBadge;
		return jsonData;
	}
}
}
