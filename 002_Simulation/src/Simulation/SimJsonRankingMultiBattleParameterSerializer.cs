using System;
using System.Collections.Generic;
using DRAROTEC;
namespace Simulation
{
    /// <summary>
    /// Converts SimJsonRankingMultiBattleParameter between JSON text, SysJsonData and the class.
    /// </summary>
    public class SimJsonRankingMultiBattleParameterSerializer
    {
        public static SimJsonRankingMultiBattleParameter Deserialize(string __jsonText)
        {
            SysJsonData jsonData = SysJsonData.CreateFromJsonText(__jsonText);
            SimJsonRankingMultiBattleParameter data = DeserializeJsonData(jsonData);
            return data;
        }

        public static string Serialize(SimJsonRankingMultiBattleParameter __data)
        {
            SysJsonData jsonData = SerializeJsonData(__data);
            return jsonData.ToString(true, true);
        }

        public static SimJsonRankingMultiBattleParameter DeserializeJsonData(SysJsonData __jsonData)
        {
            SimJsonRankingMultiBattleParameter data = new SimJsonRankingMultiBattleParameter();
            {
                SysJsonData __key = __jsonData.Pickout("res");
                if (SysJsonUtil.Verify("SimJsonRankingMultiBattleParameter.res", ref __key, SysJsonType.Long, true))
                {
                    data.res = (Int32)__key.GetLong();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("msg");
                if (SysJsonUtil.Verify("SimJsonRankingMultiBattleParameter.msg", ref __key, SysJsonType.String, false))
                {
                    data.msg = __key.GetString();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("stat");
                if (SysJsonUtil.Verify("SimJsonRankingMultiBattleParameter.stat", ref __key, SysJsonType.Long, false))
                {
                    data.stat = (Int32)__key.GetLong();
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("battleParameter");
                if (SysJsonUtil.Verify("SimJsonRankingMultiBattleParameter.battleParameter", ref __key, SysJsonType.Dictionary, true))
                {
                    data.battleParameter = SimJsonBattleParameterDataSerializer.DeserializeJsonData(__key);
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("cp");
                if (SysJsonUtil.Verify("SimJsonRankingMultiBattleParameter.cp", ref __key, SysJsonType.Long, true))
                {
                    data.cp = (Int32)__key.GetLong();
                }
            }
            SysJsonUtil.VerifyEmptyObject("SimJsonRankingMultiBattleParameter", __jsonData);
            return data;
        }

        public static SysJsonData SerializeJsonData(SimJsonRankingMultiBattleParameter __data)
        {
            SysJsonData __jsonData = SysJsonData.CreateDictionary();
            __jsonData["res"] = (SysJsonData)(Int64)__data.res;
            __jsonData["msg"] = (SysJsonData)__data.msg;
            __jsonData["stat"] = (SysJsonData)(Int64)__data.stat;
            __jsonData["battleParameter"] = (SysJsonData)SimJsonBattleParameterDataSerializer.Serialize(__data.battleParameter);
            __jsonData["cp"] = (SysJsonData)(Int64)__data.cp;
            return __jsonData;
        }
    }
}
