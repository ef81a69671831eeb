/*
 * Converts a ranking addend point between SysJsonData and the object. Reading picks out type and
 * point, takes each only after Verify accepts it as a Long, and then hands the rest of the object
 * to VerifyEmptyObject. Writing builds a dictionary of both fields widened to Int64, and Serialize
 * turns that dictionary into a string.
 */
using System;
using System.Collections.Generic;
using DRAROTEC;
namespace Simulation
{
    /// <summary>
    /// Reads SimJsonRankingAddendPoint from SysJsonData and writes it back as JSON.
    /// </summary>
    public class SimJsonRankingAddendPointSerializer
    {
        public static string Serialize(SimJsonRankingAddendPoint __data)
        {
            SysJsonData jsonData = SerializeJsonData(__data);
            return jsonData.ToString(true, true);
        }

        public static SimJsonRankingAddendPoint DeserializeJsonData(SysJsonData __jsonData)
        {
            SimJsonRankingAddendPoint data = new SimJsonRankingAddendPoint();
            {
                SysJsonData __key = __jsonData.Pickout("type");
                if (SysJsonUtil.Verify("SimJsonRankingAddendPoint.type", ref __key, SysJsonType.Long, true))
                {
                    // A key that fails Verify leaves the field at 0. In an unchecked context, a
                    // Long outside the Int32 range keeps only its low 32 bits.
                    data.type = (Int32)__key.GetLong();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("point");
                if (SysJsonUtil.Verify("SimJsonRankingAddendPoint.point", ref __key, SysJsonType.Long, true))
                {
                    data.point = (Int32)__key.GetLong();
                }
            }
            SysJsonUtil.VerifyEmptyObject("SimJsonRankingAddendPoint", __jsonData);
            return data;
        }

        public static SysJsonData SerializeJsonData(SimJsonRankingAddendPoint __data)
        {
            SysJsonData __jsonData = SysJsonData.CreateDictionary();
            __jsonData["type"] = (SysJsonData)(Int64)__data.type;
            __jsonData["point"] = (SysJsonData)(Int64)__data.point;
            return __jsonData;
        }
    }
}
