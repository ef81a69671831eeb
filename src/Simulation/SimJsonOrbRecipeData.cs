/*
 * Holds one recipe line with a receipt id, an id, a count and a new flag, and converts it to and
 * from JSON through DRAROTEC.SysJsonData. Deserialize parses text and passes the tree to
 * DeserializeJsonData, which reads the four keys in order and then runs VerifyEmptyObject.
 * SerializeJsonData writes them back in that order, and Serialize renders the result.
 */
namespace Simulation
{
    public class SimJsonOrbRecipeData
    {
        public int receiptId;
        public int id;
        public int num;
        /// <summary>
        /// Defaults to false and keeps that value whenever Verify for the isNew key returns false.
        /// </summary>
        public bool isNew;
    }
    
    public class SimJsonOrbRecipeDataSerializer
    {
        public static SimJsonOrbRecipeData Deserialize(string __jsonText)
        {
            var __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
            return DeserializeJsonData(__jsonData);
        }

        public static string Serialize(SimJsonOrbRecipeData __data)
        {
            return SerializeJsonData(__data).ToString(true, true);
        }

        public static SimJsonOrbRecipeData DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
        {
            var __data = new SimJsonOrbRecipeData();

            {
            var __jsonDataElm = __jsonData.Pickout("receiptId");
            if(DRAROTEC.SysJsonUtil.Verify("SimJsonOrbRecipeData.receiptId", ref __jsonDataElm, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
            __data.receiptId = (int)__jsonDataElm.GetLong();
            }}

            {
            var __jsonDataElm = __jsonData.Pickout("id");
            if(DRAROTEC.SysJsonUtil.Verify("SimJsonOrbRecipeData.id", ref __jsonDataElm, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
            __data.id = (int)__jsonDataElm.GetLong();
            }}

            {
            var __jsonDataElm = __jsonData.Pickout("num");
            if(DRAROTEC.SysJsonUtil.Verify("SimJsonOrbRecipeData.num", ref __jsonDataElm, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
            __data.num = (int)__jsonDataElm.GetLong();
            }}

            {
            var __jsonDataElm = __jsonData.Pickout("isNew");
            // isNew is the only key here checked as Bool and read with GetBool, and the only one
            // whose fourth Verify argument is false.
            if(DRAROTEC.SysJsonUtil.Verify("SimJsonOrbRecipeData.isNew", ref __jsonDataElm, DRAROTEC.SysJsonType.Bool, false, double.MinValue, double.MaxValue, null)) {
            __data.isNew = __jsonDataElm.GetBool();
            }}


            DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonOrbRecipeData", __jsonData);
            return __data;
        }
        public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonOrbRecipeData __data)
        {
            var __jsonData = DRAROTEC.SysJsonData.CreateDictionary();

            __jsonData["receiptId"] = (long)__data.receiptId;
            __jsonData["id"] = (long)__data.id;
            __jsonData["num"] = (long)__data.num;
            // The bool goes in as is, while the three int fields above are widened to long to
            // match the GetLong reads on the way in.
            __jsonData["isNew"] = __data.isNew;

            return __jsonData;
        }
    }
}
