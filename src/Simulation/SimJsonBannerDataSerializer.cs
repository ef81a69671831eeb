/*
 * Maps SimJsonBannerData to and from JSON with the same parse, verify and copy steps as the badge
 * serializers, one key per field.
 */
using System;

namespace Simulation
{
    public class SimJsonBannerDataSerializer
    {
        /// <summary>
        /// Parses the text, then defers to DeserializeJsonData.
        /// </summary>
        public static SimJsonBannerData Deserialize(string __jsonText) {
            DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
            return DeserializeJsonData(jsonData);
        }

        public static string Serialize(SimJsonBannerData __data) {
            return SerializeJsonData(__data).ToString(true, true);
        }

        /// <summary>
        /// filename is the only field verified with the fourth argument true; hash, url and jump
        /// pass false. A string that fails Verify stays as the empty string set by its field
        /// initializer, and jump stays 0.
        /// </summary>
        public static SimJsonBannerData DeserializeJsonData(DRAROTEC.SysJsonData __jsonData) {
            SimJsonBannerData __result = new SimJsonBannerData();

            DRAROTEC.SysJsonData __filename = __jsonData.Pickout("filename");
            if(DRAROTEC.SysJsonUtil.Verify("SimJsonBannerData.filename", ref __filename, DRAROTEC.SysJsonType.String, true, double.MinValue, double.MaxValue, null))
            {
                __result.filename = __filename.GetString();
            }

            DRAROTEC.SysJsonData __hash = __jsonData.Pickout("hash");
            if(DRAROTEC.SysJsonUtil.Verify("SimJsonBannerData.hash", ref __hash, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null))
            {
                __result.hash = __hash.GetString();
            }

            DRAROTEC.SysJsonData __url = __jsonData.Pickout("url");
            if(DRAROTEC.SysJsonUtil.Verify("SimJsonBannerData.url", ref __url, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null))
            {
                __result.url = __url.GetString();
            }

            DRAROTEC.SysJsonData __jump = __jsonData.Pickout("jump");
            if(DRAROTEC.SysJsonUtil.Verify("SimJsonBannerData.jump", ref __jump, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null))
            {
                // Narrowed from long; a value beyond int range keeps only its low 32 bits in an
                // unchecked context.
                __result.jump = (int)__jump.GetLong();
            }

            // Kept after all four Pickout calls, as in the other serializers.
            DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonBannerData", __jsonData);
            return __result;
        }

        /// <summary>
        /// Writes all four keys; jump is widened to long to match the Long type read back above.
        /// </summary>
        public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonBannerData __data) {
            DRAROTEC.SysJsonData __result = DRAROTEC.SysJsonData.CreateDictionary();

            __result["filename"] = (DRAROTEC.SysJsonData)(__data.filename);
            __result["hash"] = (DRAROTEC.SysJsonData)(__data.hash);
            __result["url"] = (DRAROTEC.SysJsonData)(__data.url);
            __result["jump"] = (DRAROTEC.SysJsonData)((long)__data.jump);
            return __result;
        }
    }
}
