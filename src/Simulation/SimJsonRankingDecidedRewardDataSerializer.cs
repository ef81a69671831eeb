/*
 * Converts the ranking result and its rewards between SysJsonData and the object. Reading takes
 * rank and the rankReward list, builds each reward through SimJsonRewardDataSerializer, and checks
 * that the object is left empty. Writing puts rank in a dictionary and appends each reward, and
 * Serialize makes a string of the result. Unlike the other ranking readers shown, both Verify
 * calls here pass false as the last argument.
 */
using System;
using System.Collections.Generic;
using DRAROTEC;
namespace Simulation
{
    /// <summary>
    /// Reads SimJsonRankingDecidedRewardData from SysJsonData and writes it back as JSON.
    /// </summary>
    public class SimJsonRankingDecidedRewardDataSerializer
    {
        public static string Serialize(SimJsonRankingDecidedRewardData __data)
        {
            SysJsonData jsonData = SerializeJsonData(__data);
            return jsonData.ToString(true, true);
        }

        public static SimJsonRankingDecidedRewardData DeserializeJsonData(SysJsonData __jsonData)
        {
            SimJsonRankingDecidedRewardData data = new SimJsonRankingDecidedRewardData();
            {
                SysJsonData __key = __jsonData.Pickout("rank");
                if (SysJsonUtil.Verify("SimJsonRankingDecidedRewardData.rank", ref __key, SysJsonType.Long, false))
                {
                    // Without a valid rank the field stays 0, the value that means there is no
                    // result to show.
                    data.rank = (Int32)__key.GetLong();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("rankReward");
                if (SysJsonUtil.Verify("SimJsonRankingDecidedRewardData.rankReward", ref __key, SysJsonType.List, false))
                {
                    // The array is sized to the list first; with no valid list the field stays the
                    // empty array.
                    data.rankReward = new SimJsonRewardData[__key.Count];
                    for (int __i0 = 0; __i0 < __key.Count; __i0++)
                    {
                        data.rankReward[__i0] = SimJsonRewardDataSerializer.DeserializeJsonData(__key[__i0]);
                    }
                }
            }
            SysJsonUtil.VerifyEmptyObject("SimJsonRankingDecidedRewardData", __jsonData);
            return data;
        }

        public static SysJsonData SerializeJsonData(SimJsonRankingDecidedRewardData __data)
        {
            SysJsonData __jsonData = SysJsonData.CreateDictionary();
            __jsonData["rank"] = (SysJsonData)(Int64)__data.rank;
            // Rewards are serialized in order; with none, the loop adds nothing.
            foreach (SimJsonRewardData __e in __data.rankReward)
            {
                __jsonData["rankReward"].Add((SysJsonData)SimJsonRewardDataSerializer.Serialize(__e));
            }
            return __jsonData;
        }
    }
}
