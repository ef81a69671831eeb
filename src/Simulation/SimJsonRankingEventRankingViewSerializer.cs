/*
 * Builds a SimJsonRankingEventRankingView from a parsed JSON object. The status keys res, msg and
 * stat are read as in the other replies here. The three ranking slices are each verified as a
 * Dictionary and passed to SimJsonRankingListDataSerializer. A field is overwritten only when
 * Verify accepts its key; otherwise it keeps its class initializer, which is String.Empty for msg,
 * 0 for the numbers and a fresh empty SimJsonRankingListData for each slice. VerifyEmptyObject
 * runs after all six keys have been taken.
 */
using System;
using System.Collections.Generic;
using DRAROTEC;
namespace Simulation
{
    /// <summary>
    /// Reads SimJsonRankingEventRankingView from SysJsonData.
    /// </summary>
    public class SimJsonRankingEventRankingViewSerializer
    {
        public static SimJsonRankingEventRankingView DeserializeJsonData(SysJsonData __jsonData)
        {
            SimJsonRankingEventRankingView data = new SimJsonRankingEventRankingView();
            {
                SysJsonData __key = __jsonData.Pickout("res");
                if (SysJsonUtil.Verify("SimJsonRankingEventRankingView.res", ref __key, SysJsonType.Long, true))
                {
                    data.res = (Int32)__key.GetLong();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("msg");
                if (SysJsonUtil.Verify("SimJsonRankingEventRankingView.msg", ref __key, SysJsonType.String, false))
                {
                    data.msg = __key.GetString();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("stat");
                if (SysJsonUtil.Verify("SimJsonRankingEventRankingView.stat", ref __key, SysJsonType.Long, false))
                {
                    data.stat = (Int32)__key.GetLong();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("topRanking");
                // The flag is true for all three slices, as it is for res, while msg and stat pass
                // false.
                if (SysJsonUtil.Verify("SimJsonRankingEventRankingView.topRanking", ref __key, SysJsonType.Dictionary, true))
                {
                    // The result replaces the SimJsonRankingListData from the field initializer,
                    // so headRank and rankingList come only from this sub-object.
                    data.topRanking = SimJsonRankingListDataSerializer.DeserializeJsonData(__key);
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("nearRanking");
                if (SysJsonUtil.Verify("SimJsonRankingEventRankingView.nearRanking", ref __key, SysJsonType.Dictionary, true))
                {
                    data.nearRanking = SimJsonRankingListDataSerializer.DeserializeJsonData(__key);
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("borderRanking");
                if (SysJsonUtil.Verify("SimJsonRankingEventRankingView.borderRanking", ref __key, SysJsonType.Dictionary, true))
                {
                    data.borderRanking = SimJsonRankingListDataSerializer.DeserializeJsonData(__key);
                }
            }
            // Must stay after the last Pickout so that it sees the object with every known key
            // already taken.
            SysJsonUtil.VerifyEmptyObject("SimJsonRankingEventRankingView", __jsonData);
            return data;
        }
    }
}
