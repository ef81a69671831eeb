using System;
using System.Collections.Generic;
using DRAROTEC;
namespace Simulation
{
    /// <summary>
    /// Converts SimJsonRankingListData between JSON text, SysJsonData and the class.
    /// </summary>
    public class SimJsonRankingListDataSerializer
    {
        public static SimJsonRankingListData Deserialize(string __jsonText)
        {
            SysJsonData jsonData = SysJsonData.CreateFromJsonText(__jsonText);
            SimJsonRankingListData data = DeserializeJsonData(jsonData);
            return data;
        }

        public static string Serialize(SimJsonRankingListData __data)
        {
            SysJsonData jsonData = SerializeJsonData(__data);
            return jsonData.ToString(true, true);
        }

        public static SimJsonRankingListData DeserializeJsonData(SysJsonData __jsonData)
        {
            SimJsonRankingListData data = new SimJsonRankingListData();
            {
                SysJsonData __key = __jsonData.Pickout("headRank");
                if (SysJsonUtil.Verify("SimJsonRankingListData.headRank", ref __key, SysJsonType.Long, true))
                {
                    data.headRank = (Int32)__key.GetLong();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("rankingList");
                if (SysJsonUtil.Verify("SimJsonRankingListData.rankingList", ref __key, SysJsonType.List, true))
                {
                    data.rankingList = new SimJsonRankingData[__key.Count];
                    for (int __i0 = 0; __i0 < __key.Count; __i0++)
                    {
                        data.rankingList[__i0] = SimJsonRankingDataSerializer.DeserializeJsonData(__key[__i0]);
                    }
                }
            }
            SysJsonUtil.VerifyEmptyObject("SimJsonRankingListData", __jsonData);
            return data;
        }

        public static SysJsonData SerializeJsonData(SimJsonRankingListData __data)
        {
            SysJsonData __jsonData = SysJsonData.CreateDictionary();
            __jsonData["headRank"] = (SysJsonData)(Int64)__data.headRank;
            foreach (SimJsonRankingData __e in __data.rankingList)
            {
                __jsonData["rankingList"].Add((SysJsonData)SimJsonRankingDataSerializer.Serialize(__e));
            }
            return __jsonData;
        }
    }
}
