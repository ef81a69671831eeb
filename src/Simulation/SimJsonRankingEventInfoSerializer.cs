/*
 * Builds a SimJsonRankingEventInfo from a parsed JSON object by handling each expected key in its
 * own block. Pickout takes the key, and SysJsonUtil.Verify checks it against a dotted label, an
 * expected SysJsonType and a flag. The value is copied into the field only when Verify returns
 * true. Scalars are read with GetLong, GetString or GetBool, and the two reward lists hand each
 * element to the serializer for its element type. VerifyEmptyObject runs once, on the same object,
 * after every key block, so it must stay last.
 */
using System;
using System.Collections.Generic;
using DRAROTEC;
namespace Simulation
{
    /// <summary>
    /// Reads SimJsonRankingEventInfo from SysJsonData.
    /// </summary>
    public class SimJsonRankingEventInfoSerializer
    {
        public static SimJsonRankingEventInfo DeserializeJsonData(SysJsonData __jsonData)
        {
            SimJsonRankingEventInfo data = new SimJsonRankingEventInfo();
            {
                SysJsonData __key = __jsonData.Pickout("res");
                // The flag is true for res, title, startTime, endTime, eventRank and eventPoint
                // and false for the other keys. When Verify returns false, the field keeps
                // whatever the constructor gave it. Verify receives __key by ref, so the value
                // read below is whatever Verify leaves there.
                if (SysJsonUtil.Verify("SimJsonRankingEventInfo.res", ref __key, SysJsonType.Long, true))
                {
                    // GetLong yields a 64-bit value, and in C#'s default unchecked context the
                    // (Int32) cast keeps only the low 32 bits, so 4294967297 would be stored as 1.
                    data.res = (Int32)__key.GetLong();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("msg");
                if (SysJsonUtil.Verify("SimJsonRankingEventInfo.msg", ref __key, SysJsonType.String, false))
                {
                    data.msg = __key.GetString();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("stat");
                if (SysJsonUtil.Verify("SimJsonRankingEventInfo.stat", ref __key, SysJsonType.Long, false))
                {
                    data.stat = (Int32)__key.GetLong();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("title");
                if (SysJsonUtil.Verify("SimJsonRankingEventInfo.title", ref __key, SysJsonType.String, true))
                {
                    data.title = __key.GetString();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("startTime");
                if (SysJsonUtil.Verify("SimJsonRankingEventInfo.startTime", ref __key, SysJsonType.Long, true))
                {
                    // There is no cast here, so the full 64-bit value reaches startTime; endTime
                    // below is read the same way.
                    data.startTime = __key.GetLong();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("endTime");
                if (SysJsonUtil.Verify("SimJsonRankingEventInfo.endTime", ref __key, SysJsonType.Long, true))
                {
                    data.endTime = __key.GetLong();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("eventRank");
                if (SysJsonUtil.Verify("SimJsonRankingEventInfo.eventRank", ref __key, SysJsonType.Long, true))
                {
                    data.eventRank = (Int32)__key.GetLong();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("inAggregate");
                if (SysJsonUtil.Verify("SimJsonRankingEventInfo.inAggregate", ref __key, SysJsonType.Bool, false))
                {
                    // inAggregate is the only key of this type that is checked as a Bool.
                    data.inAggregate = __key.GetBool();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("eventPoint");
                if (SysJsonUtil.Verify("SimJsonRankingEventInfo.eventPoint", ref __key, SysJsonType.Long, true))
                {
                    data.eventPoint = (Int32)__key.GetLong();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("eventPointNextReward");
                if (SysJsonUtil.Verify("SimJsonRankingEventInfo.eventPointNextReward", ref __key, SysJsonType.Long, false))
                {
                    data.eventPointNextReward = (Int32)__key.GetLong();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("rankRewards");
                if (SysJsonUtil.Verify("SimJsonRankingEventInfo.rankRewards", ref __key, SysJsonType.List, false))
                {
                    // The array is sized from __key.Count before it is filled, so an empty JSON
                    // list gives a zero-length array; entry i of the JSON list lands at index i.
                    data.rankRewards = new SimJsonRankingRankRewardData[__key.Count];
                    for (int __i0 = 0; __i0 < __key.Count; __i0++)
                    {
                        // Each element __key[__i0] is handed whole to the rank reward element
                        // serializer; pointRewards below does the same with
                        // SimJsonRankingPointRewardDataSerializer.
                        data.rankRewards[__i0] = SimJsonRankingRankRewardDataSerializer.DeserializeJsonData(__key[__i0]);
                    }
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("pointRewards");
                if (SysJsonUtil.Verify("SimJsonRankingEventInfo.pointRewards", ref __key, SysJsonType.List, false))
                {
                    data.pointRewards = new SimJsonRankingPointRewardData[__key.Count];
                    for (int __i0 = 0; __i0 < __key.Count; __i0++)
                    {
                        data.pointRewards[__i0] = SimJsonRankingPointRewardDataSerializer.DeserializeJsonData(__key[__i0]);
                    }
                }
            }
            // Called with the type name as label after the last Pickout; moving it above any key
            // block would run it while that key has not yet been taken.
            SysJsonUtil.VerifyEmptyObject("SimJsonRankingEventInfo", __jsonData);
            return data;
        }
    }
}
