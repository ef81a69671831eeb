/*
 * Converts SimJsonSystemInfo in both directions. DeserializeJsonData reads realTime as a 64-bit
 * Long with the flag true. It reads sp_delegation as a Bool and the three other sp_ settings as
 * Longs narrowed to Int32, all with the flag false, and then runs VerifyEmptyObject.
 * SerializeJsonData builds a new dictionary holding all five fields under the same key names, and
 * Serialize turns that dictionary into text. A dictionary from SerializeJsonData therefore has
 * every key that DeserializeJsonData reads.
 */
using System;
using System.Collections.Generic;
using DRAROTEC;
namespace Simulation
{
    /// <summary>
    /// Reads SimJsonSystemInfo from SysJsonData and writes it back as JSON.
    /// </summary>
    public class SimJsonSystemInfoSerializer
    {
        public static string Serialize(SimJsonSystemInfo __data)
        {
            SysJsonData jsonData = SerializeJsonData(__data);
            // Only adds the text step to SerializeJsonData; callers that need the tree instead of
            // a string call SerializeJsonData directly.
            return jsonData.ToString(true, true);
        }

        public static SimJsonSystemInfo DeserializeJsonData(SysJsonData __jsonData)
        {
            SimJsonSystemInfo data = new SimJsonSystemInfo();
            {
                SysJsonData __key = __jsonData.Pickout("realTime");
                if (SysJsonUtil.Verify("SimJsonSystemInfo.realTime", ref __key, SysJsonType.Long, true))
                {
                    // There is no cast, since realTime is Int64, so the whole GetLong value is
                    // kept.
                    data.realTime = __key.GetLong();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("sp_delegation");
                if (SysJsonUtil.Verify("SimJsonSystemInfo.sp_delegation", ref __key, SysJsonType.Bool, false))
                {
                    // Stays false, the Boolean default, when Verify rejects the key.
                    data.sp_delegation = __key.GetBool();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("sp_frequency");
                if (SysJsonUtil.Verify("SimJsonSystemInfo.sp_frequency", ref __key, SysJsonType.Long, false))
                {
                    data.sp_frequency = (Int32)__key.GetLong();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("sp_threshold");
                if (SysJsonUtil.Verify("SimJsonSystemInfo.sp_threshold", ref __key, SysJsonType.Long, false))
                {
                    data.sp_threshold = (Int32)__key.GetLong();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("sp_range");
                if (SysJsonUtil.Verify("SimJsonSystemInfo.sp_range", ref __key, SysJsonType.Long, false))
                {
                    data.sp_range = (Int32)__key.GetLong();
                }
            }
            SysJsonUtil.VerifyEmptyObject("SimJsonSystemInfo", __jsonData);
            return data;
        }

        public static SysJsonData SerializeJsonData(SimJsonSystemInfo __data)
        {
            SysJsonData __jsonData = SysJsonData.CreateDictionary();
            // realTime and sp_delegation are already Int64 and Boolean and convert directly; the
            // Int32 fields below are widened to Int64 first.
            __jsonData["realTime"] = (SysJsonData)__data.realTime;
            __jsonData["sp_delegation"] = (SysJsonData)__data.sp_delegation;
            // Widening cannot lose data, so a value such as 500 written here comes back as 500
            // through DeserializeJsonData.
            __jsonData["sp_frequency"] = (SysJsonData)(Int64)__data.sp_frequency;
            __jsonData["sp_threshold"] = (SysJsonData)(Int64)__data.sp_threshold;
            __jsonData["sp_range"] = (SysJsonData)(Int64)__data.sp_range;
            return __jsonData;
        }
    }
}
