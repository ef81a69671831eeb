/*
 * Converts SimJsonBanner objects to and from JSON with three string keys: filename, md5 and url.
 * Deserialize parses the text into a SysJsonData tree and hands it to DeserializeJsonData, which
 * takes out each key, checks it as a String and copies it into a new SimJsonBanner. After that it
 * checks for keys left over. Serialize goes the other way: SerializeJsonData builds a dictionary
 * with the same three keys, which is then turned into text. The key strings are written out in
 * both methods, so a renamed key has to change in both places.
 */
using System;

namespace Simulation
{
    /// <summary>
    /// Converts SimJsonBanner to and from JSON. All three keys are verified with the flag set to
    /// true.
    /// </summary>
    public class SimJsonBannerSerializer
    {
        /// <summary>
        /// Parsing and checking are split, so a caller that already holds a SysJsonData can call
        /// DeserializeJsonData directly.
        /// </summary>
        public static SimJsonBanner Deserialize(string __jsonText) {
            DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
            return DeserializeJsonData(jsonData);
        }

        public static string Serialize(SimJsonBanner __data) {
            return SerializeJsonData(__data).ToString(true, true);
        }

        /// <summary>
        /// On a failed check the field keeps string.Empty, not null.
        /// </summary>
        public static SimJsonBanner DeserializeJsonData(DRAROTEC.SysJsonData __jsonData) {
            SimJsonBanner __result = new SimJsonBanner();

            DRAROTEC.SysJsonData __filename = __jsonData.Pickout("filename");
            if(DRAROTEC.SysJsonUtil.Verify("SimJsonBanner.filename", ref __filename, DRAROTEC.SysJsonType.String, true, double.MinValue, double.MaxValue, null))
            {
                __result.filename = __filename.GetString();
            }

            // This key is md5, while SimJsonBannerData uses hash for its matching field, so the
            // two types cannot read each other's JSON.
            DRAROTEC.SysJsonData __md5 = __jsonData.Pickout("md5");
            if(DRAROTEC.SysJsonUtil.Verify("SimJsonBanner.md5", ref __md5, DRAROTEC.SysJsonType.String, true, double.MinValue, double.MaxValue, null))
            {
                __result.md5 = __md5.GetString();
            }

            DRAROTEC.SysJsonData __url = __jsonData.Pickout("url");
            if(DRAROTEC.SysJsonUtil.Verify("SimJsonBanner.url", ref __url, DRAROTEC.SysJsonType.String, true, double.MinValue, double.MaxValue, null))
            {
                __result.url = __url.GetString();
            }

            // Run last, after the three known keys have been picked out.
            DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonBanner", __jsonData);
            return __result;
        }

        public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonBanner __data) {
            DRAROTEC.SysJsonData __result = DRAROTEC.SysJsonData.CreateDictionary();

            // No checks run on the way out, so the fields are written exactly as they are held.
            __result["filename"] = (DRAROTEC.SysJsonData)(__data.filename);
            __result["md5"] = (DRAROTEC.SysJsonData)(__data.md5);
            __result["url"] = (DRAROTEC.SysJsonData)(__data.url);
            return __result;
        }
    }
}
