/*
 * Holds a result code, a message, a status, and gold and medal amounts. Deserialize parses text
 * into a DRAROTEC.SysJsonData tree, and DeserializeJsonData copies five keys into a new instance
 * before calling VerifyEmptyObject. SerializeJsonData writes the same five keys back in the same
 * order, and Serialize turns that tree into text. Fields that are not read keep their defaults of
 * 0 or string.Empty.
 */
using System;

namespace Simulation
{
    public class SimJsonOrbSell
    {
        public int res;
        public string msg = string.Empty;
        public int stat;
        public int gold;
        public int medal;
    }
    
    public class SimJsonOrbSellSerializer
    {
        public static SimJsonOrbSell Deserialize(string __jsonText)
        {
            var __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
            return DeserializeJsonData(__jsonData);
        }

        public static string Serialize(SimJsonOrbSell __data)
        {
            return SerializeJsonData(__data).ToString(true, true);
        }

        public static SimJsonOrbSell DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
        {
            var __data = new SimJsonOrbSell();

            {
            var __jsonDataElm = __jsonData.Pickout("res");
            if(DRAROTEC.SysJsonUtil.Verify("SimJsonOrbSell.res", ref __jsonDataElm, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
            __data.res = (int)__jsonDataElm.GetLong();
            }}

            {
            var __jsonDataElm = __jsonData.Pickout("msg");
            if(DRAROTEC.SysJsonUtil.Verify("SimJsonOrbSell.msg", ref __jsonDataElm, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null)) {
            __data.msg = __jsonDataElm.GetString();
            }}

            {
            var __jsonDataElm = __jsonData.Pickout("stat");
            if(DRAROTEC.SysJsonUtil.Verify("SimJsonOrbSell.stat", ref __jsonDataElm, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)) {
            __data.stat = (int)__jsonDataElm.GetLong();
            }}

            {
            var __jsonDataElm = __jsonData.Pickout("gold");
            // gold and medal pass the same fourth Verify argument as res, true, while msg and stat
            // pass false.
            if(DRAROTEC.SysJsonUtil.Verify("SimJsonOrbSell.gold", ref __jsonDataElm, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
            // The long is cast down to int, so values outside the int range wrap in the default
            // unchecked context; 2147483648 would become -2147483648.
            __data.gold = (int)__jsonDataElm.GetLong();
            }}

            {
            var __jsonDataElm = __jsonData.Pickout("medal");
            if(DRAROTEC.SysJsonUtil.Verify("SimJsonOrbSell.medal", ref __jsonDataElm, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
            __data.medal = (int)__jsonDataElm.GetLong();
            }}


            // Runs after all five keys have been picked out.
            DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonOrbSell", __jsonData);
            return __data;
        }
        public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonOrbSell __data)
        {
            var __jsonData = DRAROTEC.SysJsonData.CreateDictionary();

            __jsonData["res"] = (long)__data.res;
            __jsonData["msg"] = __data.msg;
            __jsonData["stat"] = (long)__data.stat;
            // gold and medal are widened to long on the way out, mirroring the GetLong reads
            // above.
            __jsonData["gold"] = (long)__data.gold;
            __jsonData["medal"] = (long)__data.medal;

            return __jsonData;
        }
    }
}
