/*
 * Holds a result code, a message, a status, a nested gear record and a remove value, and converts
 * them to and from JSON through DRAROTEC.SysJsonData. Deserialize parses text and passes the tree
 * to DeserializeJsonData. That method reads the flat keys directly and hands the gearData subtree
 * to SimJsonGearDataSerializer before VerifyEmptyObject checks the outer object. SerializeJsonData
 * mirrors this, building the gearData subtree with the same serializer, and Serialize renders the
 * result.
 */
using System;

namespace Simulation
{
    public class SimJsonOrbTryEquip
    {
        public int res;
        public string msg = string.Empty;
        public int stat;
        /// <summary>
        /// Starts as a new SimJsonGearData, so if the gearData check fails the field holds a
        /// default record rather than null.
        /// </summary>
        public SimJsonGearData gearData = new SimJsonGearData();
        public int remove;
    }
    
    public class SimJsonOrbTryEquipSerializer
    {
        public static SimJsonOrbTryEquip Deserialize(string __jsonText)
        {
            var __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
            return DeserializeJsonData(__jsonData);
        }

        public static string Serialize(SimJsonOrbTryEquip __data)
        {
            return SerializeJsonData(__data).ToString(true, true);
        }

        public static SimJsonOrbTryEquip DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
        {
            var __data = new SimJsonOrbTryEquip();

            {
            var __jsonDataElm = __jsonData.Pickout("res");
            if(DRAROTEC.SysJsonUtil.Verify("SimJsonOrbTryEquip.res", ref __jsonDataElm, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
            __data.res = (int)__jsonDataElm.GetLong();
            }}

            {
            var __jsonDataElm = __jsonData.Pickout("msg");
            if(DRAROTEC.SysJsonUtil.Verify("SimJsonOrbTryEquip.msg", ref __jsonDataElm, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null)) {
            __data.msg = __jsonDataElm.GetString();
            }}

            {
            var __jsonDataElm = __jsonData.Pickout("stat");
            if(DRAROTEC.SysJsonUtil.Verify("SimJsonOrbTryEquip.stat", ref __jsonDataElm, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)) {
            __data.stat = (int)__jsonDataElm.GetLong();
            }}

            {
            var __jsonDataElm = __jsonData.Pickout("gearData");
            // gearData is the only key here checked as a Dictionary; its element, not the whole
            // object, is passed on to the nested serializer.
            if(DRAROTEC.SysJsonUtil.Verify("SimJsonOrbTryEquip.gearData", ref __jsonDataElm, DRAROTEC.SysJsonType.Dictionary, true, double.MinValue, double.MaxValue, null)) {
            __data.gearData = SimJsonGearDataSerializer.DeserializeJsonData(__jsonDataElm);
            }}

            {
            var __jsonDataElm = __jsonData.Pickout("remove");
            if(DRAROTEC.SysJsonUtil.Verify("SimJsonOrbTryEquip.remove", ref __jsonDataElm, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
            // remove is read as a long and narrowed to int like res and stat, so out-of-range
            // values wrap in the default unchecked context.
            __data.remove = (int)__jsonDataElm.GetLong();
            }}


            // Called once the five outer keys are picked out; the gearData subtree was already
            // passed to its own serializer above.
            DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonOrbTryEquip", __jsonData);
            return __data;
        }
        public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonOrbTryEquip __data)
        {
            var __jsonData = DRAROTEC.SysJsonData.CreateDictionary();

            __jsonData["res"] = (long)__data.res;
            __jsonData["msg"] = __data.msg;
            __jsonData["stat"] = (long)__data.stat;
            // The nested gear data goes through its serializer's SerializeJsonData method before the cast
            // to DRAROTEC.SysJsonData.
            __jsonData["gearData"] = SimJsonGearDataSerializer.SerializeJsonData(__data.gearData);
            __jsonData["remove"] = (long)__data.remove;

            return __jsonData;
        }
    }
}
