/*
 * Builds a SimJsonSoulIsNewOff reply that holds only the common status keys. res is read as a
 * Long, narrowed to Int32 and checked with the flag true, while msg and stat pass false. A key
 * that Verify rejects leaves its field as the constructor set it.
 */
using System;
using System.Collections.Generic;
using DRAROTEC;
namespace Simulation
{
    /// <summary>
    /// Reads SimJsonSoulIsNewOff from SysJsonData.
    /// </summary>
    public class SimJsonSoulIsNewOffSerializer
    {
        public static SimJsonSoulIsNewOff DeserializeJsonData(SysJsonData __jsonData)
        {
            SimJsonSoulIsNewOff data = new SimJsonSoulIsNewOff();
            {
                SysJsonData __key = __jsonData.Pickout("res");
                if (SysJsonUtil.Verify("SimJsonSoulIsNewOff.res", ref __key, SysJsonType.Long, true))
                {
                    // In the default unchecked context, a Long above Int32 range wraps here
                    // instead of failing.
                    data.res = (Int32)__key.GetLong();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("msg");
                if (SysJsonUtil.Verify("SimJsonSoulIsNewOff.msg", ref __key, SysJsonType.String, false))
                {
                    data.msg = __key.GetString();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("stat");
                if (SysJsonUtil.Verify("SimJsonSoulIsNewOff.stat", ref __key, SysJsonType.Long, false))
                {
                    data.stat = (Int32)__key.GetLong();
                }
            }
            // Runs last, so it sees __jsonData only after res, msg and stat have gone through
            // Pickout.
            SysJsonUtil.VerifyEmptyObject("SimJsonSoulIsNewOff", __jsonData);
            return data;
        }
    }
}
