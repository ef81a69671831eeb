/*
 * Builds a SimJsonRankingMultiBattleParameter from a parsed JSON object. It reads the status keys
 * res, msg and stat, then battleParameter, which must verify as a Dictionary and is passed whole
 * to SimJsonBattleParameterDataSerializer. Last comes cp, read as a Long and narrowed to Int32.
 * Each field is written only when Verify accepts its key; otherwise the class initializer stays,
 * such as a fresh SimJsonBattleParameterData for battleParameter.
 */
using System;
using System.Collections.Generic;
using DRAROTEC;
namespace Simulation
{
    /// <summary>
    /// Reads SimJsonRankingMultiBattleParameter from SysJsonData.
    /// </summary>
    public class SimJsonRankingMultiBattleParameterSerializer
    {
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
                    // The nested result replaces the initializer object; it is not merged into it.
                    data.battleParameter = SimJsonBattleParameterDataSerializer.DeserializeJsonData(__key);
                }
            }
            {
                SysJsonData __key = __jsonData.Pickout("cp");
                if (SysJsonUtil.Verify("SimJsonRankingMultiBattleParameter.cp", ref __key, SysJsonType.Long, true))
                {
                    // Like res, cp passes true to Verify; the (Int32) cast keeps only the low 32
                    // bits of the Long.
                    data.cp = (Int32)__key.GetLong();
                }
            }
            // Runs last, once res, msg, stat, battleParameter and cp have all gone through
            // Pickout.
            SysJsonUtil.VerifyEmptyObject("SimJsonRankingMultiBattleParameter", __jsonData);
            return data;
        }
    }
}
