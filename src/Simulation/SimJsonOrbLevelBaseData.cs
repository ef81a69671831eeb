/*
 * Describes one level entry with its level number, gold, price, medal, ability id, text and a list
 * of recipe records, and converts it to and from JSON. Deserialize parses text and passes the tree
 * to DeserializeJsonData. That method reads each key in turn, fills recipe by handing each list
 * element to SimJsonRecipeDataSerializer, then calls VerifyEmptyObject. SerializeJsonData writes
 * the same keys in the same order, nesting each recipe through the same serializer, and Serialize
 * renders that tree as text.
 */
using System;

namespace Simulation
{
    public class SimJsonOrbLevelBaseData
    {
        public int level;
        public int gold;
        public int price;
        public int medal;
        public int abilityId;
        public string text = string.Empty;
        /// <summary>
        /// Starts as an empty array, so a level whose recipe key is not read has zero recipes
        /// instead of a null array.
        /// </summary>
        public SimJsonRecipeData[] recipe = new SimJsonRecipeData[0];
    }
    
    public class SimJsonOrbLevelBaseDataSerializer
    {
        public static SimJsonOrbLevelBaseData Deserialize(string __jsonText)
        {
            var __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
            return DeserializeJsonData(__jsonData);
        }

        public static string Serialize(SimJsonOrbLevelBaseData __data)
        {
            return SerializeJsonData(__data).ToString(true, true);
        }

        public static SimJsonOrbLevelBaseData DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
        {
            var __data = new SimJsonOrbLevelBaseData();

            {
            var __jsonDataElm = __jsonData.Pickout("level");
            if(DRAROTEC.SysJsonUtil.Verify("SimJsonOrbLevelBaseData.level", ref __jsonDataElm, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
            __data.level = (int)__jsonDataElm.GetLong();
            }}

            {
            var __jsonDataElm = __jsonData.Pickout("text");
            if(DRAROTEC.SysJsonUtil.Verify("SimJsonOrbLevelBaseData.text", ref __jsonDataElm, DRAROTEC.SysJsonType.String, true, double.MinValue, double.MaxValue, null)) {
            __data.text = __jsonDataElm.GetString();
            }}

            {
            var __jsonDataElm = __jsonData.Pickout("recipe");
            if(DRAROTEC.SysJsonUtil.Verify("SimJsonOrbLevelBaseData.recipe", ref __jsonDataElm, DRAROTEC.SysJsonType.List, true, double.MinValue, double.MaxValue, null)) {
            // The array is sized from the list's Count before it is filled; a list of two entries
            // gives length 2 and the loop runs for indexes 0 and 1.
            __data.recipe = new SimJsonRecipeData[__jsonDataElm.Count];
            for (int __i = 0; __i < __jsonDataElm.Count; ++__i)
            {
            __data.recipe[__i] = SimJsonRecipeDataSerializer.DeserializeJsonData(__jsonDataElm[__i]);
            }
            }}
            {
            var __jsonDataElm = __jsonData.Pickout("gold");
            if(DRAROTEC.SysJsonUtil.Verify("SimJsonOrbLevelBaseData.gold", ref __jsonDataElm, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
            // Like every int field here, the value comes in as a long and is cast down, so numbers
            // beyond the int range wrap in the default unchecked context.
            __data.gold = (int)__jsonDataElm.GetLong();
            }}

            {
            var __jsonDataElm = __jsonData.Pickout("price");
            if(DRAROTEC.SysJsonUtil.Verify("SimJsonOrbLevelBaseData.price", ref __jsonDataElm, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
            __data.price = (int)__jsonDataElm.GetLong();
            }}

            {
            var __jsonDataElm = __jsonData.Pickout("medal");
            if(DRAROTEC.SysJsonUtil.Verify("SimJsonOrbLevelBaseData.medal", ref __jsonDataElm, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
            __data.medal = (int)__jsonDataElm.GetLong();
            }}

            {
            var __jsonDataElm = __jsonData.Pickout("abilityId");
            if(DRAROTEC.SysJsonUtil.Verify("SimJsonOrbLevelBaseData.abilityId", ref __jsonDataElm, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
            __data.abilityId = (int)__jsonDataElm.GetLong();
            }}


            // Runs only after all seven keys have been picked out, labelled with the type name.
            DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonOrbLevelBaseData", __jsonData);
            return __data;
        }
        public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonOrbLevelBaseData __data)
        {
            var __jsonData = DRAROTEC.SysJsonData.CreateDictionary();

            __jsonData["level"] = (long)__data.level;
            __jsonData["text"] = __data.text;
            // recipe must not be null, since foreach over a null array throws
            // NullReferenceException; with an empty array the body never runs, so
            // __jsonData["recipe"] is never accessed.
            foreach (var __value in __data.recipe)
            {
            __jsonData["recipe"].Add(SimJsonRecipeDataSerializer.SerializeJsonData(__value));
            }
            __jsonData["gold"] = (long)__data.gold;
            __jsonData["price"] = (long)__data.price;
            __jsonData["medal"] = (long)__data.medal;
            __jsonData["abilityId"] = (long)__data.abilityId;

            return __jsonData;
        }
    }
}
