/*
 * Converts SimJsonBadgeInfo to and from JSON, passing the nested badgeData object to
 * SimJsonBadgeDataSerializer at the tree level so both levels work on one parsed SysJsonData tree.
 */
using System;
using System.Collections.Generic;

namespace Simulation
{
    public class SimJsonBadgeInfoSerializer
    {
        public static SimJsonBadgeInfo Deserialize(string __jsonText) {
            DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
            return DeserializeJsonData(jsonData);
        }

        public static string Serialize(SimJsonBadgeInfo __data) {
            return SerializeJsonData(__data).ToString(true, true);
        }

        /// <summary>
        /// Follows the same pattern as the badge data reader, except that res and badgeData are
        /// verified with the fourth argument set to true, while msg and stat pass false. A field
        /// that fails Verify keeps its default, so a bad badgeData leaves the empty instance from
        /// the field initializer rather than null.
        /// </summary>
        public static SimJsonBadgeInfo DeserializeJsonData(DRAROTEC.SysJsonData __jsonData) {
            SimJsonBadgeInfo __result = new SimJsonBadgeInfo();

            DRAROTEC.SysJsonData __res = __jsonData.Pickout("res");
            if(DRAROTEC.SysJsonUtil.Verify("SimJsonBadgeInfo.res", ref __res, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null))
            {
                __result.res = (int)__res.GetLong();
            }

            DRAROTEC.SysJsonData __msg = __jsonData.Pickout("msg");
            if(DRAROTEC.SysJsonUtil.Verify("SimJsonBadgeInfo.msg", ref __msg, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null))
            {
                __result.msg = __msg.GetString();
            }

            DRAROTEC.SysJsonData __stat = __jsonData.Pickout("stat");
            if(DRAROTEC.SysJsonUtil.Verify("SimJsonBadgeInfo.stat", ref __stat, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
            {
                __result.stat = (int)__stat.GetLong();
            }

            DRAROTEC.SysJsonData __badgeData = __jsonData.Pickout("badgeData");
            if(DRAROTEC.SysJsonUtil.Verify("SimJsonBadgeInfo.badgeData", ref __badgeData, DRAROTEC.SysJsonType.Dictionary, true, double.MinValue, double.MaxValue, null))
            {
                // The child tree goes straight to DeserializeJsonData, whose own VerifyEmptyObject
                // call then covers the nested keys.
                __result.badgeData = SimJsonBadgeDataSerializer.DeserializeJsonData(__badgeData);
            }

            DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonBadgeInfo", __jsonData);
            return __result;
        }

        /// <summary>
        /// Always writes all four keys. badgeData is built as a nested dictionary by
        /// SimJsonBadgeDataSerializer.SerializeJsonData, which reads its fields, so badgeData must
        /// not be null here.
        /// </summary>
        public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonBadgeInfo __data) {
            DRAROTEC.SysJsonData __result = DRAROTEC.SysJsonData.CreateDictionary();

            __result["res"] = (DRAROTEC.SysJsonData)((long)__data.res);
            __result["msg"] = (DRAROTEC.SysJsonData)(__data.msg);
            __result["stat"] = (DRAROTEC.SysJsonData)((long)__data.stat);
            __result["badgeData"] = SimJsonBadgeDataSerializer.SerializeJsonData(__data.badgeData);
            return __result;
        }
    }
}
