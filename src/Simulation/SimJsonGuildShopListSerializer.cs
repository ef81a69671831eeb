//
// Json Serializer for SimJsonGuildShopList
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
    /// Maps SimJsonGuildShopList to and from SysJsonData. Each entry of list is handled by
    /// SimJsonGuildShopCatalogSerializer, and SimSeqHttpRequestGuildShopList calls
    /// DeserializeJsonData on the parsed reply.
    /// </summary>
    public class SimJsonGuildShopListSerializer
    {
        public SimJsonGuildShopListSerializer()
        {
        }

        /// <summary>
        /// Parses the text into a SysJsonData tree before mapping it.
        /// </summary>
        public static SimJsonGuildShopList Deserialize(string __jsonText)
        {
            SysJsonData jsonData = SysJsonData.CreateFromJsonText(__jsonText);
            return DeserializeJsonData(jsonData);
        }

        public static string Serialize(SimJsonGuildShopList __data)
        {
            SysJsonData jsonData = SerializeJsonData(__data);
            return jsonData.ToString(true, true);
        }

        /// <summary>
        /// Fields are filled only when Verify accepts the picked-out key. Otherwise they keep the
        /// class defaults: zero res and stat, an empty msg and a zero-length list.
        /// </summary>
        public static SimJsonGuildShopList DeserializeJsonData(SysJsonData __jsonData)
        {
            SimJsonGuildShopList data = new SimJsonGuildShopList();
            {
                SysJsonData __key = __jsonData.Pickout("res");
                if (SysJsonUtil.Verify("SimJsonGuildShopList.res", ref __key, SysJsonType.Long, true))
                {
                    data.res = (Int32)__key.GetLong();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("msg");
                // msg and stat pass false as Verify's last argument, while res and list pass true.
                if (SysJsonUtil.Verify("SimJsonGuildShopList.msg", ref __key, SysJsonType.String, false))
                {
                    data.msg = __key.GetString();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("stat");
                if (SysJsonUtil.Verify("SimJsonGuildShopList.stat", ref __key, SysJsonType.Long, false))
                {
                    data.stat = (Int32)__key.GetLong();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("list");
                if (SysJsonUtil.Verify("SimJsonGuildShopList.list", ref __key, SysJsonType.List, true))
                {
                    // One catalog is built per JSON element, in order; an empty JSON list gives a
                    // zero-length array.
                    data.list = new SimJsonGuildShopCatalog[__key.Count];
                    for (int __i0 = 0; __i0 < __key.Count; __i0++)
                    {
                        data.list[__i0] = SimJsonGuildShopCatalogSerializer.DeserializeJsonData(__key[__i0]);
                    }
                }
            }
            // This runs after res, msg, stat and list have been taken with Pickout, so it looks
            // only at what is left.
            SysJsonUtil.VerifyEmptyObject("SimJsonGuildShopList", __jsonData);
            return data;
        }

        public static SysJsonData SerializeJsonData(SimJsonGuildShopList __data)
        {
            SysJsonData __jsonData = SysJsonData.CreateDictionary();
            // res and stat are widened to Int64, matching the GetLong reads above.
            __jsonData["res"] = (SysJsonData)(Int64)__data.res;
            __jsonData["msg"] = (SysJsonData)__data.msg;
            __jsonData["stat"] = (SysJsonData)(Int64)__data.stat;
            // list is written one entry at a time, each as the catalog's JSON object.
            __jsonData["list"] = SysJsonData.CreateList();
            foreach (SimJsonGuildShopCatalog __e in __data.list)
            {
                __jsonData["list"].Add(SimJsonGuildShopCatalogSerializer.SerializeJsonData(__e));
            }
            return __jsonData;
        }
    }
}
