/*
 * Reads one ranking entry from SysJsonData, picking out userId, level, name and eventPoint, each
 * taken only after Verify accepts its type. A field whose check fails keeps its default, 0 or the
 * empty string. The object is then passed to VerifyEmptyObject with those keys already picked out.
 */
using System;
using System.Collections.Generic;
using DRAROTEC;
namespace Simulation
{
    /// <summary>
    /// Reads SimJsonRankingData from SysJsonData.
    /// </summary>
    public class SimJsonRankingDataSerializer
    {
        public static SimJsonRankingData DeserializeJsonData(SysJsonData __jsonData)
        {
            SimJsonRankingData data = new SimJsonRankingData();
            {
                SysJsonData __key = __jsonData.Pickout("userId");
                if (SysJsonUtil.Verify("SimJsonRankingData.userId", ref __key, SysJsonType.Long, true))
                {
                    // In an unchecked context, narrowing keeps only the low 32 bits of an
                    // out-of-range Long.
                    data.userId = (Int32)__key.GetLong();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("level");
                if (SysJsonUtil.Verify("SimJsonRankingData.level", ref __key, SysJsonType.Long, true))
                {
                    data.level = (Int32)__key.GetLong();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("name");
                if (SysJsonUtil.Verify("SimJsonRankingData.name", ref __key, SysJsonType.String, true))
                {
                    // name is the only String check; the other fields are Long values narrowed to
                    // Int32.
                    data.name = __key.GetString();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("eventPoint");
                if (SysJsonUtil.Verify("SimJsonRankingData.eventPoint", ref __key, SysJsonType.Long, true))
                {
                    data.eventPoint = (Int32)__key.GetLong();
                }
            }
            SysJsonUtil.VerifyEmptyObject("SimJsonRankingData", __jsonData);
            return data;
        }
    }
}
