/*
 * Builds one SimJsonRankingListData slice from a Long headRank and a List rankingList. Each
 * element of rankingList goes through SimJsonRankingDataSerializer. Both keys pass true to Verify,
 * and a rejected key leaves its initializer, 0 or an empty array. The ranking view serializer uses
 * this for each of its three slices.
 */
using System;
using System.Collections.Generic;
using DRAROTEC;
namespace Simulation
{
    /// <summary>
    /// Reads SimJsonRankingListData from SysJsonData.
    /// </summary>
    public class SimJsonRankingListDataSerializer
    {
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
                    // Sized from __key.Count, so a list of 3 entries fills indexes 0 to 2 in JSON
                    // order, and an empty list yields a zero-length array.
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
    }
}
