using System;
using System.Collections.Generic;
using DRAROTEC;
namespace Simulation
{
    /// <summary>
    /// Converts SimJsonRankingEventRankingView between JSON text, SysJsonData and the class.
    /// </summary>
    public class SimJsonRankingEventRankingViewSerializer
    {
        public static SimJsonRankingEventRankingView Deserialize(string __jsonText)
        {
            SysJsonData jsonData = SysJsonData.CreateFromJsonText(__jsonText);
            SimJsonRankingEventRankingView data = DeserializeJsonData(jsonData);
            return data;
        }

        public static string Serialize(SimJsonRankingEventRankingView __data)
        {
            SysJsonData jsonData = SerializeJsonData(__data);
            return jsonData.ToString(true, true);
        }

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
                if (SysJsonUtil.Verify("SimJsonRankingEventRankingView.topRanking", ref __key, SysJsonType.Dictionary, true))
                {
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
            SysJsonUtil.VerifyEmptyObject("SimJsonRankingEventRankingView", __jsonData);
            return data;
        }

        public static SysJsonData SerializeJsonData(SimJsonRankingEventRankingView __data)
        {
            SysJsonData __jsonData = SysJsonData.CreateDictionary();
            __jsonData["res"] = (SysJsonData)(Int64)__data.res;
            __jsonData["msg"] = (SysJsonData)__data.msg;
            __jsonData["stat"] = (SysJsonData)(Int64)__data.stat;
            __jsonData["topRanking"] = (SysJsonData)SimJsonRankingListDataSerializer.Serialize(__data.topRanking);
            __jsonData["nearRanking"] = (SysJsonData)SimJsonRankingListDataSerializer.Serialize(__data.nearRanking);
            __jsonData["borderRanking"] = (SysJsonData)SimJsonRankingListDataSerializer.Serialize(__data.borderRanking);
            return __jsonData;
        }
    }
}
