/*
 * Converts SimJsonBattleDetail to and from JSON with three keys: res and stat as integers, and msg
 * as a string. Deserialize parses the text and passes the tree to DeserializeJsonData, which takes
 * each key out, checks its type and copies it into a new SimJsonBattleDetail. It then checks for
 * leftover keys. Serialize builds a dictionary through SerializeJsonData and turns it into text.
 * The keys and checks match the res, msg and stat part of SimJsonBadgeInfo, but this type has no
 * nested payload.
 */
using System;

namespace Simulation
{
    /// <summary>
    /// Converts SimJsonBattleDetail to and from JSON.
    /// </summary>
    public class SimJsonBattleDetailSerializer
    {
        public static SimJsonBattleDetail Deserialize(string __jsonText) {
            DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
            return DeserializeJsonData(jsonData);
        }

        public static string Serialize(SimJsonBattleDetail __data) {
            return SerializeJsonData(__data).ToString(true, true);
        }

        public static SimJsonBattleDetail DeserializeJsonData(DRAROTEC.SysJsonData __jsonData) {
            SimJsonBattleDetail __result = new SimJsonBattleDetail();

            DRAROTEC.SysJsonData __res = __jsonData.Pickout("res");
            // res passes true to Verify while msg and stat pass false. A failed check leaves the
            // default 0 or empty string.
            if(DRAROTEC.SysJsonUtil.Verify("SimJsonBattleDetail.res", ref __res, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
            {
                // The cast from long to int is unchecked, so a res of 2147483648 wraps to
                // -2147483648.
                __result.res = (int)__res.GetLong();
            }

            DRAROTEC.SysJsonData __msg = __jsonData.Pickout("msg");
            if(DRAROTEC.SysJsonUtil.Verify("SimJsonBattleDetail.msg", ref __msg, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null))
            {
                // A msg that is present but not a string fails the check and leaves the default.
                __result.msg = __msg.GetString();
            }

            DRAROTEC.SysJsonData __stat = __jsonData.Pickout("stat");
            if(DRAROTEC.SysJsonUtil.Verify("SimJsonBattleDetail.stat", ref __stat, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
            {
                __result.stat = (int)__stat.GetLong();
            }

            // Run last so that only keys this type does not read are left.
            DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonBattleDetail", __jsonData);
            return __result;
        }

        public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonBattleDetail __data) {
            DRAROTEC.SysJsonData __result = DRAROTEC.SysJsonData.CreateDictionary();

            // res and stat are widened to long so that they pass the Long check when they are read
            // back.
            __result["res"] = (DRAROTEC.SysJsonData)((long)__data.res);
            __result["msg"] = (DRAROTEC.SysJsonData)(__data.msg);
            __result["stat"] = (DRAROTEC.SysJsonData)((long)__data.stat);
            return __result;
        }
    }
}
