/*
 * Carries a result code, a message and a status and maps them to and from JSON through
 * DRAROTEC.SysJsonData. Deserialize parses the text and passes the tree to DeserializeJsonData,
 * which reads res, msg and stat and then calls VerifyEmptyObject. Serialize renders the tree built
 * by SerializeJsonData, which writes the same three keys.
 */
using System;

namespace Simulation
{
    public class SimJsonOrbRecipeIsNewOff
    {
        public int res;
        public string msg = string.Empty;
        public int stat;
    }
    
    public class SimJsonOrbRecipeIsNewOffSerializer
    {
        public static SimJsonOrbRecipeIsNewOff Deserialize(string __jsonText)
        {
            var __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
            return DeserializeJsonData(__jsonData);
        }

        public static string Serialize(SimJsonOrbRecipeIsNewOff __data)
        {
            return SerializeJsonData(__data).ToString(true, true);
        }

        public static SimJsonOrbRecipeIsNewOff DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
        {
            var __data = new SimJsonOrbRecipeIsNewOff();

            {
            var __jsonDataElm = __jsonData.Pickout("res");
            // If Verify returns false the assignment is skipped, so res keeps its default of 0;
            // msg and stat fall back the same way to string.Empty and 0.
            if(DRAROTEC.SysJsonUtil.Verify("SimJsonOrbRecipeIsNewOff.res", ref __jsonDataElm, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
            __data.res = (int)__jsonDataElm.GetLong();
            }}

            {
            var __jsonDataElm = __jsonData.Pickout("msg");
            if(DRAROTEC.SysJsonUtil.Verify("SimJsonOrbRecipeIsNewOff.msg", ref __jsonDataElm, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null)) {
            __data.msg = __jsonDataElm.GetString();
            }}

            {
            var __jsonDataElm = __jsonData.Pickout("stat");
            if(DRAROTEC.SysJsonUtil.Verify("SimJsonOrbRecipeIsNewOff.stat", ref __jsonDataElm, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)) {
            __data.stat = (int)__jsonDataElm.GetLong();
            }}


            DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonOrbRecipeIsNewOff", __jsonData);
            return __data;
        }
        public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonOrbRecipeIsNewOff __data)
        {
            var __jsonData = DRAROTEC.SysJsonData.CreateDictionary();

            // Both ints are widened to long so they are stored as the same JSON type that GetLong
            // reads back.
            __jsonData["res"] = (long)__data.res;
            __jsonData["msg"] = __data.msg;
            __jsonData["stat"] = (long)__data.stat;

            return __jsonData;
        }
    }
}
