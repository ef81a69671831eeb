/*
 * Holds a result code, a message and a status and moves them between text, a DRAROTEC.SysJsonData
 * tree and this class. Reading goes through Deserialize into DeserializeJsonData, which takes res,
 * msg and stat under their own keys before VerifyEmptyObject. Writing goes through
 * SerializeJsonData, whose tree Serialize renders.
 */
using System;

namespace Simulation
{
    public class SimJsonOrbRemove
    {
        public int res;
        /// <summary>
        /// Initialized to string.Empty so a caller reading it after a failed msg check gets an
        /// empty string, not null.
        /// </summary>
        public string msg = string.Empty;
        public int stat;
    }
    
    public class SimJsonOrbRemoveSerializer
    {
        public static SimJsonOrbRemove Deserialize(string __jsonText)
        {
            var __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
            return DeserializeJsonData(__jsonData);
        }

        public static string Serialize(SimJsonOrbRemove __data)
        {
            return SerializeJsonData(__data).ToString(true, true);
        }

        public static SimJsonOrbRemove DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
        {
            var __data = new SimJsonOrbRemove();

            {
            var __jsonDataElm = __jsonData.Pickout("res");
            if(DRAROTEC.SysJsonUtil.Verify("SimJsonOrbRemove.res", ref __jsonDataElm, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
            __data.res = (int)__jsonDataElm.GetLong();
            }}

            {
            var __jsonDataElm = __jsonData.Pickout("msg");
            if(DRAROTEC.SysJsonUtil.Verify("SimJsonOrbRemove.msg", ref __jsonDataElm, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null)) {
            __data.msg = __jsonDataElm.GetString();
            }}

            {
            var __jsonDataElm = __jsonData.Pickout("stat");
            if(DRAROTEC.SysJsonUtil.Verify("SimJsonOrbRemove.stat", ref __jsonDataElm, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)) {
            // A JSON number above int.MaxValue wraps when cast in the default unchecked context;
            // 4294967297, for example, becomes 1.
            __data.stat = (int)__jsonDataElm.GetLong();
            }}


            // Called last, after res, msg and stat are picked out, with the type name as its
            // label.
            DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonOrbRemove", __jsonData);
            return __data;
        }
        public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonOrbRemove __data)
        {
            var __jsonData = DRAROTEC.SysJsonData.CreateDictionary();

            __jsonData["res"] = (long)__data.res;
            __jsonData["msg"] = __data.msg;
            __jsonData["stat"] = (long)__data.stat;

            return __jsonData;
        }
    }
}
