/*
 * Holds a result code, a message and a status, and converts them to and from JSON through
 * DRAROTEC.SysJsonData. Deserialize parses the text and hands the tree to DeserializeJsonData.
 * Serialize builds a tree with SerializeJsonData and renders it. On the way in, each field is read
 * under its own key, and VerifyEmptyObject runs only after all three keys have been picked out.
 */
using System;

namespace Simulation
{
    public class SimJsonOrbIsNewOff
    {
        public int res;
        /// <summary>
        /// Starts as string.Empty, so a message that is not read stays empty rather than null.
        /// </summary>
        public string msg = string.Empty;
        public int stat;
    }
    
    public class SimJsonOrbIsNewOffSerializer
    {
        public static SimJsonOrbIsNewOff Deserialize(string __jsonText)
        {
            var __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
            return DeserializeJsonData(__jsonData);
        }

        public static string Serialize(SimJsonOrbIsNewOff __data)
        {
            return SerializeJsonData(__data).ToString(true, true);
        }

        public static SimJsonOrbIsNewOff DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
        {
            var __data = new SimJsonOrbIsNewOff();

            {
            var __jsonDataElm = __jsonData.Pickout("res");
            if(DRAROTEC.SysJsonUtil.Verify("SimJsonOrbIsNewOff.res", ref __jsonDataElm, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
            // The long is narrowed to int; in the default unchecked context a value such as
            // 2147483648 wraps to -2147483648.
            __data.res = (int)__jsonDataElm.GetLong();
            }}

            {
            var __jsonDataElm = __jsonData.Pickout("msg");
            if(DRAROTEC.SysJsonUtil.Verify("SimJsonOrbIsNewOff.msg", ref __jsonDataElm, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null)) {
            __data.msg = __jsonDataElm.GetString();
            }}

            {
            var __jsonDataElm = __jsonData.Pickout("stat");
            if(DRAROTEC.SysJsonUtil.Verify("SimJsonOrbIsNewOff.stat", ref __jsonDataElm, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)) {
            __data.stat = (int)__jsonDataElm.GetLong();
            }}


            DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonOrbIsNewOff", __jsonData);
            return __data;
        }
        public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonOrbIsNewOff __data)
        {
            var __jsonData = DRAROTEC.SysJsonData.CreateDictionary();

            __jsonData["res"] = (long)__data.res;
            __jsonData["msg"] = __data.msg;
            __jsonData["stat"] = (long)__data.stat;

            return __jsonData;
        }
    }
}
