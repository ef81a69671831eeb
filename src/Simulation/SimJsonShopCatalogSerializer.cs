/*
 * Maps SimJsonShopCatalog, including its nested item array, to and from SysJsonData.
 * DeserializeJsonData picks out goods_id, category, price, bought, limit, start, end, title and
 * text, then item_list. It checks each with SysJsonUtil.Verify and sets the field only when the
 * check passes. Each list element goes through SimJsonShopItemSerializer.DeserializeJsonData, so
 * every item is checked by that serializer's own Verify and VerifyEmptyObject calls.
 * SerializeJsonData mirrors this, writing the scalar keys and then appending the serialized items.
 */
namespace Simulation {
public class SimJsonShopCatalogSerializer {
	public SimJsonShopCatalogSerializer() {
	}

	public static SimJsonShopCatalog Deserialize(string __jsonText) {
		DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
		return DeserializeJsonData(jsonData);
	}

	public static string Serialize(SimJsonShopCatalog __data) {
		DRAROTEC.SysJsonData jsonData = SerializeJsonData(__data);
		return jsonData.ToString(true, true);
	}

	public static SimJsonShopCatalog DeserializeJsonData(DRAROTEC.SysJsonData __jsonData) {
		SimJsonShopCatalog data = new SimJsonShopCatalog();
		{
			DRAROTEC.SysJsonData jsonData;
			jsonData = __jsonData.Pickout("goods_id");
			// Every Verify call in this method passes true as its flag and the full double range
			// as bounds.
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonShopCatalog.goods_id", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				// The value is narrowed to int, so in an unchecked context a goods_id of
				// 4294967297 is stored as 1.
				data.goods_id = (int)jsonData.GetLong();
			}
		}
		{
			DRAROTEC.SysJsonData jsonData;
			jsonData = __jsonData.Pickout("category");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonShopCatalog.category", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				data.category = (int)jsonData.GetLong();
			}
		}
		{
			DRAROTEC.SysJsonData jsonData;
			jsonData = __jsonData.Pickout("price");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonShopCatalog.price", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				data.price = (int)jsonData.GetLong();
			}
		}
		{
			DRAROTEC.SysJsonData jsonData;
			jsonData = __jsonData.Pickout("bought");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonShopCatalog.bought", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				data.bought = (int)jsonData.GetLong();
			}
		}
		{
			DRAROTEC.SysJsonData jsonData;
			jsonData = __jsonData.Pickout("limit");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonShopCatalog.limit", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				data.limit = (int)jsonData.GetLong();
			}
		}
		{
			DRAROTEC.SysJsonData jsonData;
			jsonData = __jsonData.Pickout("start");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonShopCatalog.start", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				// start and end are long fields, so the value is kept without narrowing.
				data.start = jsonData.GetLong();
			}
		}
		{
			DRAROTEC.SysJsonData jsonData;
			jsonData = __jsonData.Pickout("end");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonShopCatalog.end", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				data.end = jsonData.GetLong();
			}
		}
		{
			DRAROTEC.SysJsonData jsonData;
			jsonData = __jsonData.Pickout("title");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonShopCatalog.title", ref jsonData, DRAROTEC.SysJsonType.String, true, double.MinValue, double.MaxValue, null)) {
				data.title = jsonData.GetString();
			}
		}
		{
			DRAROTEC.SysJsonData jsonData;
			jsonData = __jsonData.Pickout("text");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonShopCatalog.text", ref jsonData, DRAROTEC.SysJsonType.String, true, double.MinValue, double.MaxValue, null)) {
				data.text = jsonData.GetString();
			}
		}
		{
			DRAROTEC.SysJsonData jsonData;
			jsonData = __jsonData.Pickout("item_list");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonShopCatalog.item_list", ref jsonData, DRAROTEC.SysJsonType.List, true, double.MinValue, double.MaxValue, null)) {
				// The array is sized from the JSON list, so a list of 3 objects yields an array of
				// length 3 filled in index order. If Verify fails, the empty default array stays.
				data.item_list = new SimJsonShopItem[jsonData.Count];
				for (int i = 0; i < jsonData.Count; ++i)
					data.item_list[i] = SimJsonShopItemSerializer.DeserializeJsonData(jsonData[i]);
			}
		}
		// This is called once every key, item_list included, has gone through Pickout.
		DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonShopCatalog", __jsonData);
		return data;
	}

	public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonShopCatalog __data) {
		DRAROTEC.SysJsonData jsonData;
		jsonData = DRAROTEC.SysJsonData.CreateDictionary();
		// int fields are widened to long before conversion, matching the GetLong reads in
		// DeserializeJsonData.
		jsonData["goods_id"] = (DRAROTEC.SysJsonData)(long)__data.goods_id;
		jsonData["category"] = (DRAROTEC.SysJsonData)(long)__data.category;
		jsonData["price"] = (DRAROTEC.SysJsonData)(long)__data.price;
		jsonData["bought"] = (DRAROTEC.SysJsonData)(long)__data.bought;
		jsonData["limit"] = (DRAROTEC.SysJsonData)(long)__data.limit;
		jsonData["start"] = (DRAROTEC.SysJsonData)__data.start;
		jsonData["end"] = (DRAROTEC.SysJsonData)__data.end;
		jsonData["title"] = (DRAROTEC.SysJsonData)__data.title;
		jsonData["text"] = (DRAROTEC.SysJsonData)__data.text;
		// Each item is serialized to SysJsonData before
		// being appended to "item_list". No empty list is written when item_list has no elements.
		foreach (var i in __data.item_list) {
			// Items are appended in array order, so item_list[i] becomes element i of the JSON
			// list.
			jsonData["item_list"].Add(SimJsonShopItemSerializer.SerializeJsonData(i));
		}
		return jsonData;
	}
}
}
