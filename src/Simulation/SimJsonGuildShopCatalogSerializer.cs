//
// Json Serializer for SimJsonGuildShopCatalog
//
// This file is auto-generated.
//
// So, do not touch this file.
//
using System;
using System.Collections.Generic;
using DRAROTEC;
namespace Simulation
{
    /// <summary>
    /// Converts SimJsonGuildShopCatalog to and from SysJsonData and JSON text. Each item_list entry
    /// is handed to SimJsonGuildShopItemSerializer, and SimJsonGuildShopListSerializer calls this
    /// class once for each catalog in its list.
    /// </summary>
    public class SimJsonGuildShopCatalogSerializer
    {
        public SimJsonGuildShopCatalogSerializer()
        {
        }

        /// <summary>
        /// Parses the text into a SysJsonData tree, then maps that tree field by field through
        /// DeserializeJsonData.
        /// </summary>
        public static SimJsonGuildShopCatalog Deserialize(string __jsonText)
        {
            SysJsonData jsonData = SysJsonData.CreateFromJsonText(__jsonText);
            return DeserializeJsonData(jsonData);
        }

        /// <summary>
        /// Builds the tree with SerializeJsonData and then renders it to text.
        /// </summary>
        public static string Serialize(SimJsonGuildShopCatalog __data)
        {
            SysJsonData jsonData = SerializeJsonData(__data);
            return jsonData.ToString(true, true);
        }

        /// <summary>
        /// Each expected key is taken with Pickout and checked by Verify against its JSON type. A
        /// field is written only when Verify returns true; otherwise it keeps the value the new
        /// object was constructed with.
        /// </summary>
        public static SimJsonGuildShopCatalog DeserializeJsonData(SysJsonData __jsonData)
        {
            SimJsonGuildShopCatalog data = new SimJsonGuildShopCatalog();
            {
                SysJsonData __key = __jsonData.Pickout("goods_id");
                // The Int32 fields are read as long and cast down. In an unchecked context the
                // cast keeps only the low 32 bits, so 4294967297 would become 1.
                if (SysJsonUtil.Verify("SimJsonGuildShopCatalog.goods_id", ref __key, SysJsonType.Long, true))
                {
                    data.goods_id = (Int32)__key.GetLong();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("category");
                if (SysJsonUtil.Verify("SimJsonGuildShopCatalog.category", ref __key, SysJsonType.Long, true))
                {
                    data.category = (Int32)__key.GetLong();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("price");
                if (SysJsonUtil.Verify("SimJsonGuildShopCatalog.price", ref __key, SysJsonType.Long, true))
                {
                    data.price = (Int32)__key.GetLong();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("bought");
                if (SysJsonUtil.Verify("SimJsonGuildShopCatalog.bought", ref __key, SysJsonType.Long, true))
                {
                    data.bought = (Int32)__key.GetLong();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("limit");
                if (SysJsonUtil.Verify("SimJsonGuildShopCatalog.limit", ref __key, SysJsonType.Long, true))
                {
                    data.limit = (Int32)__key.GetLong();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("start");
                if (SysJsonUtil.Verify("SimJsonGuildShopCatalog.start", ref __key, SysJsonType.Long, true))
                {
                    // start and end are stored as the full long with no narrowing, unlike the
                    // Int32 fields above.
                    data.start = __key.GetLong();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("end");
                if (SysJsonUtil.Verify("SimJsonGuildShopCatalog.end", ref __key, SysJsonType.Long, true))
                {
                    data.end = __key.GetLong();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("title");
                if (SysJsonUtil.Verify("SimJsonGuildShopCatalog.title", ref __key, SysJsonType.String, true))
                {
                    data.title = __key.GetString();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("text");
                if (SysJsonUtil.Verify("SimJsonGuildShopCatalog.text", ref __key, SysJsonType.String, true))
                {
                    data.text = __key.GetString();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("item_list");
                if (SysJsonUtil.Verify("SimJsonGuildShopCatalog.item_list", ref __key, SysJsonType.List, true))
                {
                    // The array is sized from the list's Count, so an empty JSON list gives a
                    // zero-length array. Element i is mapped from JSON element i by the item
                    // serializer.
                    data.item_list = new SimJsonGuildShopItem[__key.Count];
                    for (int __i0 = 0; __i0 < __key.Count; __i0++)
                    {
                        data.item_list[__i0] = SimJsonGuildShopItemSerializer.DeserializeJsonData(__key[__i0]);
                    }
                }
            }
            // This runs after every expected key has been taken with Pickout, so it examines only
            // what those calls left in the object.
            SysJsonUtil.VerifyEmptyObject("SimJsonGuildShopCatalog", __jsonData);
            return data;
        }

        public static SysJsonData SerializeJsonData(SimJsonGuildShopCatalog __data)
        {
            SysJsonData __jsonData = SysJsonData.CreateDictionary();
            // Int32 values are widened to Int64 before conversion, matching the GetLong reads in
            // DeserializeJsonData.
            __jsonData["goods_id"] = (SysJsonData)(Int64)__data.goods_id;
            __jsonData["category"] = (SysJsonData)(Int64)__data.category;
            __jsonData["price"] = (SysJsonData)(Int64)__data.price;
            __jsonData["bought"] = (SysJsonData)(Int64)__data.bought;
            __jsonData["limit"] = (SysJsonData)(Int64)__data.limit;
            // start and end are already long, so they are converted without a widening cast.
            __jsonData["start"] = (SysJsonData)__data.start;
            __jsonData["end"] = (SysJsonData)__data.end;
            __jsonData["title"] = (SysJsonData)__data.title;
            __jsonData["text"] = (SysJsonData)__data.text;
            // item_list starts as an empty list; entries are added to __jsonData["item_list"]
            // one at a time.
            __jsonData["item_list"] = SysJsonData.CreateList();
            foreach (SimJsonGuildShopItem __e in __data.item_list)
            {
                // Each element is converted to a JSON object by SerializeJsonData.
                __jsonData["item_list"].Add(SimJsonGuildShopItemSerializer.SerializeJsonData(__e));
            }
            return __jsonData;
        }
    }
}
