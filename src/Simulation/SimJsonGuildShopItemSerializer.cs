//
// Json Serializer for SimJsonGuildShopItem
//
// This file is auto-generated.
//
// So, do not touch this file.
//
using System;
using DRAROTEC;
namespace Simulation
{
    /// <summary>
    /// Maps SimJsonGuildShopItem to and from SysJsonData; the catalog serializer calls it for each
    /// entry of item_list.
    /// </summary>
    public class SimJsonGuildShopItemSerializer
    {
        public SimJsonGuildShopItemSerializer()
        {
        }

        /// <summary>
        /// Parses the text into a SysJsonData tree, then maps it with DeserializeJsonData.
        /// </summary>
        public static SimJsonGuildShopItem Deserialize(string __jsonText)
        {
            SysJsonData jsonData = SysJsonData.CreateFromJsonText(__jsonText);
            return DeserializeJsonData(jsonData);
        }

        public static string Serialize(SimJsonGuildShopItem __data)
        {
            SysJsonData jsonData = SerializeJsonData(__data);
            return jsonData.ToString(true, true);
        }

        /// <summary>
        /// Each of the three keys is taken with Pickout and type-checked by Verify. A key that
        /// fails the check leaves the class default in place: an empty type and zero for id and
        /// val.
        /// </summary>
        public static SimJsonGuildShopItem DeserializeJsonData(SysJsonData __jsonData)
        {
            SimJsonGuildShopItem data = new SimJsonGuildShopItem();
            {
                SysJsonData __key = __jsonData.Pickout("type");
                if (SysJsonUtil.Verify("SimJsonGuildShopItem.type", ref __key, SysJsonType.String, true))
                {
                    data.type = __key.GetString();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("id");
                if (SysJsonUtil.Verify("SimJsonGuildShopItem.id", ref __key, SysJsonType.Long, true))
                {
                    // id and val arrive as long and are cast to Int32.
                    data.id = (Int32)__key.GetLong();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("val");
                if (SysJsonUtil.Verify("SimJsonGuildShopItem.val", ref __key, SysJsonType.Long, true))
                {
                    data.val = (Int32)__key.GetLong();
                }
            }
            // This runs after type, id and val have been taken out, so it checks only what remains
            // in the object.
            SysJsonUtil.VerifyEmptyObject("SimJsonGuildShopItem", __jsonData);
            return data;
        }

        public static SysJsonData SerializeJsonData(SimJsonGuildShopItem __data)
        {
            SysJsonData __jsonData = SysJsonData.CreateDictionary();
            __jsonData["type"] = (SysJsonData)__data.type;
            // id and val are widened to Int64 to match how they are read back.
            __jsonData["id"] = (SysJsonData)(Int64)__data.id;
            __jsonData["val"] = (SysJsonData)(Int64)__data.val;
            return __jsonData;
        }
    }
}
