/*
 * Builds the SimJsonSoulSell reply, which carries only res, msg and stat. Each key is taken with
 * Pickout and checked by Verify; res passes true and the other two pass false. When Verify rejects
 * a key, the field keeps its initializer: 0 for res and stat, String.Empty for msg.
 * VerifyEmptyObject runs once all three keys have been taken.
 */
using System;
using System.Collections.Generic;
using DRAROTEC;
namespace Simulation
{
    /// <summary>
    /// Reads SimJsonSoulSell from SysJsonData.
    /// </summary>
    public class SimJsonSoulSellSerializer
    {
        public static SimJsonSoulSell DeserializeJsonData(SysJsonData __jsonData)
        {
            SimJsonSoulSell data = new SimJsonSoulSell();
            {
                SysJsonData __key = __jsonData.Pickout("res");
                if (SysJsonUtil.Verify("SimJsonSoulSell.res", ref __key, SysJsonType.Long, true))
                {
                    // Narrowed from the 64-bit GetLong value; values out of Int32 range wrap in
                    // the default unchecked context.
                    data.res = (Int32)__key.GetLong();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("msg");
                if (SysJsonUtil.Verify("SimJsonSoulSell.msg", ref __key, SysJsonType.String, false))
                {
                    data.msg = __key.GetString();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("stat");
                if (SysJsonUtil.Verify("SimJsonSoulSell.stat", ref __key, SysJsonType.Long, false))
                {
                    data.stat = (Int32)__key.GetLong();
                }
            }
            SysJsonUtil.VerifyEmptyObject("SimJsonSoulSell", __jsonData);
            return data;
        }
    }
}
