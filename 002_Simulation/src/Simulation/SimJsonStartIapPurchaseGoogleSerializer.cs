using System;
using System.Collections.Generic;
using DRAROTEC;
namespace Simulation
{
    /// <summary>
    /// Converts SimJsonStartIapPurchaseGoogle between JSON text, SysJsonData and the class.
    /// </summary>
    public class SimJsonStartIapPurchaseGoogleSerializer
    {
        public static SimJsonStartIapPurchaseGoogle Deserialize(string __jsonText)
        {
            SysJsonData jsonData = SysJsonData.CreateFromJsonText(__jsonText);
            SimJsonStartIapPurchaseGoogle data = DeserializeJsonData(jsonData);
            return data;
        }

        public static string Serialize(SimJsonStartIapPurchaseGoogle __data)
        {
            SysJsonData jsonData = SerializeJsonData(__data);
            return jsonData.ToString(true, true);
        }

        public static SimJsonStartIapPurchaseGoogle DeserializeJsonData(SysJsonData __jsonData)
        {
            SimJsonStartIapPurchaseGoogle data = new SimJsonStartIapPurchaseGoogle();
            {
                SysJsonData __key = __jsonData.Pickout("res");
                if (SysJsonUtil.Verify("SimJsonStartIapPurchaseGoogle.res", ref __key, SysJsonType.Long, true))
                {
                    data.res = (Int32)__key.GetLong();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("msg");
                if (SysJsonUtil.Verify("SimJsonStartIapPurchaseGoogle.msg", ref __key, SysJsonType.String, false))
                {
                    data.msg = __key.GetString();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("stat");
                if (SysJsonUtil.Verify("SimJsonStartIapPurchaseGoogle.stat", ref __key, SysJsonType.Long, false))
                {
                    data.stat = (Int32)__key.GetLong();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("need_parental_confirm");
                if (SysJsonUtil.Verify("SimJsonStartIapPurchaseGoogle.need_parental_confirm", ref __key, SysJsonType.Long, false))
                {
                    data.need_parental_confirm = (Int32)__key.GetLong();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("item_id");
                if (SysJsonUtil.Verify("SimJsonStartIapPurchaseGoogle.item_id", ref __key, SysJsonType.String, true))
                {
                    data.item_id = __key.GetString();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("uniq_id");
                if (SysJsonUtil.Verify("SimJsonStartIapPurchaseGoogle.uniq_id", ref __key, SysJsonType.String, true))
                {
                    data.uniq_id = __key.GetString();
                }
            }
            SysJsonUtil.VerifyEmptyObject("SimJsonStartIapPurchaseGoogle", __jsonData);
            return data;
        }

        public static SysJsonData SerializeJsonData(SimJsonStartIapPurchaseGoogle __data)
        {
            SysJsonData __jsonData = SysJsonData.CreateDictionary();
            __jsonData["res"] = (SysJsonData)(Int64)__data.res;
            __jsonData["msg"] = (SysJsonData)__data.msg;
            __jsonData["stat"] = (SysJsonData)(Int64)__data.stat;
            __jsonData["need_parental_confirm"] = (SysJsonData)(Int64)__data.need_parental_confirm;
            __jsonData["item_id"] = (SysJsonData)__data.item_id;
            __jsonData["uniq_id"] = (SysJsonData)__data.uniq_id;
            return __jsonData;
        }
    }
}
