/*
 * Builds a SimJsonStartIapPurchaseGoogle from the reply to starting a purchase. It reads the
 * common res, msg and stat keys, then need_parental_confirm as a Long, and item_id and uniq_id as
 * strings. res, item_id and uniq_id pass true to Verify, and the rest pass false. A rejected key
 * leaves the class initializer in place: 0 for the numbers and String.Empty for the strings.
 */
using System;
using System.Collections.Generic;
using DRAROTEC;
namespace Simulation
{
    /// <summary>
    /// Reads SimJsonStartIapPurchaseGoogle from SysJsonData.
    /// </summary>
    public class SimJsonStartIapPurchaseGoogleSerializer
    {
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
                    // If Verify rejects this key, the field stays 0, which looks the same as an
                    // explicit 0 from the server.
                    data.need_parental_confirm = (Int32)__key.GetLong();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("item_id");
                if (SysJsonUtil.Verify("SimJsonStartIapPurchaseGoogle.item_id", ref __key, SysJsonType.String, true))
                {
                    // Read with GetString; unlike msg, this key passes true to Verify, as uniq_id
                    // does below.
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
            // Must follow all six Pickout calls so that only keys outside this type are left when
            // it runs.
            SysJsonUtil.VerifyEmptyObject("SimJsonStartIapPurchaseGoogle", __jsonData);
            return data;
        }
    }
}
