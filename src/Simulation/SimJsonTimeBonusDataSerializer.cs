/*
 * Converts one SimJsonTimeBonusData stage in both directions. DeserializeJsonData reads time and
 * color as Longs narrowed to Int32, both passing true to Verify, and then runs VerifyEmptyObject.
 * SerializeJsonData writes both back, widened to Int64, under the same keys, and Serialize returns
 * that dictionary as text. A stage with time 30000 and color 2 is written as those two numbers and
 * read back into the same fields.
 */
using System;
using System.Collections.Generic;
using DRAROTEC;
namespace Simulation
{
    /// <summary>
    /// Reads SimJsonTimeBonusData from SysJsonData and writes it back as JSON.
    /// </summary>
    public class SimJsonTimeBonusDataSerializer
    {
        public static string Serialize(SimJsonTimeBonusData __data)
        {
            SysJsonData jsonData = SerializeJsonData(__data);
            return jsonData.ToString(true, true);
        }

        public static SimJsonTimeBonusData DeserializeJsonData(SysJsonData __jsonData)
        {
            SimJsonTimeBonusData data = new SimJsonTimeBonusData();
            {
                SysJsonData __key = __jsonData.Pickout("time");
                if (SysJsonUtil.Verify("SimJsonTimeBonusData.time", ref __key, SysJsonType.Long, true))
                {
                    // The cast keeps only the low 32 bits of the Long; color below is narrowed the
                    // same way.
                    data.time = (Int32)__key.GetLong();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("color");
                if (SysJsonUtil.Verify("SimJsonTimeBonusData.color", ref __key, SysJsonType.Long, true))
                {
                    data.color = (Int32)__key.GetLong();
                }
            }
            SysJsonUtil.VerifyEmptyObject("SimJsonTimeBonusData", __jsonData);
            return data;
        }

        public static SysJsonData SerializeJsonData(SimJsonTimeBonusData __data)
        {
            SysJsonData __jsonData = SysJsonData.CreateDictionary();
            // Widened to Int64 to match the Long type that DeserializeJsonData checks for this
            // key.
            __jsonData["time"] = (SysJsonData)(Int64)__data.time;
            __jsonData["color"] = (SysJsonData)(Int64)__data.color;
            return __jsonData;
        }
    }
}
