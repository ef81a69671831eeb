using System;
using System.Collections.Generic;
using DRAROTEC;
namespace Simulation
{
    /// <summary>
    /// Converts SimJsonRankingData between JSON text, SysJsonData and the class.
    /// </summary>
    public class SimJsonRankingDataSerializer
    {
        public static SimJsonRankingData Deserialize(string __jsonText)
        {
            SysJsonData jsonData = SysJsonData.CreateFromJsonText(__jsonText);
            SimJsonRankingData data = DeserializeJsonData(jsonData);
            return data;
        }

        public static string Serialize(SimJsonRankingData __data)
        {
            SysJsonData jsonData = SerializeJsonData(__data);
            return jsonData.ToString(true, true);
        }

        public static SimJsonRankingData DeserializeJsonData(SysJsonData __jsonData)
        {
            SimJsonRankingData data = new SimJsonRankingData();
            {
                SysJsonData __key = __jsonData.Pickout("userId");
                if (SysJsonUtil.Verify("SimJsonRankingData.userId", ref __key, SysJsonType.Long, true))
                {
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

        public static SysJsonData SerializeJsonData(SimJsonRankingData __data)
        {
            SysJsonData __jsonData = SysJsonData.CreateDictionary();
            __jsonData["userId"] = (SysJsonData)(Int64)__data.userId;
            __jsonData["level"] = (SysJsonData)(Int64)__data.level;
            __jsonData["name"] = (SysJsonData)__data.name;
            __jsonData["eventPoint"] = (SysJsonData)(Int64)__data.eventPoint;
            return __jsonData;
        }
    }
}
