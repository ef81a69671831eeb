/*
 * Starts a Google in-app purchase on the server. The caller assigns lang, platform, store,
 * bundle_id and product_id, and setupField_ turns each assigned one into a form field. Deserialize
 * keeps the SimJsonStartIapPurchaseGoogle built from the reply for jsonResult and the res, msg and
 * stat getters. Until a reply is deserialized, those getters give -1, an empty string and -1.
 */
namespace Simulation
{
    /// <summary>
    /// Starts a Google purchase: each field is sent only if assigned.
    /// </summary>
    public class SimSeqHttpRequestStartIapPurchaseGoogle : SimSeqHttpRequestBase
    {
        // for Request
        private int __lang; public int lang { get { return __lang; } set { __lang = value; __lang__set = true; } } private bool __lang__set;
        private int __platform; public int platform { get { return __platform; } set { __platform = value; __platform__set = true; } } private bool __platform__set;
        private int __store; public int store { get { return __store; } set { __store = value; __store__set = true; } } private bool __store__set;
        /// <summary>
        /// The string fields follow the same flag rule as the ints. Assigning null still marks the
        /// field as set, so setupField_ passes that null on to AddField.
        /// </summary>
        private string __bundle_id; public string bundle_id { get { return __bundle_id; } set { __bundle_id = value; __bundle_id__set = true; } } private bool __bundle_id__set;
        private string __product_id; public string product_id { get { return __product_id; } set { __product_id = value; __product_id__set = true; } } private bool __product_id__set;

        // for Result
        private SimJsonStartIapPurchaseGoogle __jsonResult; public SimJsonStartIapPurchaseGoogle jsonResult { get { return __jsonResult; } }

        protected override string url	{ get { return "/socialsv/iap/google/StartIapPurchaseGoogle.do"; } }

        protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest)
        {
            // The int fields go out as their ToString text, so lang = 1 and store = 2 send "1" and
            // "2". Fields never assigned, such as platform here, are not added at all.
            if(__lang__set) httpRequest.AddField("lang", __lang.ToString());
            if(__platform__set) httpRequest.AddField("platform", __platform.ToString());
            if(__store__set) httpRequest.AddField("store", __store.ToString());
            if(__bundle_id__set) httpRequest.AddField("bundle_id", __bundle_id);
            if(__product_id__set) httpRequest.AddField("product_id", __product_id);
        }

        protected override object Deserialize(string __jsonText)
        {
            var __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);

            // When present, client_wait replaces the shared static on SimSeqHttpRequestManager.
            var __waitData = __jsonData.Find("client_wait");
            if(__waitData != null) SimSeqHttpRequestManager.client_wait = __waitData.intValue;

            __jsonResult = SimJsonStartIapPurchaseGoogleSerializer.DeserializeJsonData(__jsonData);
            return __jsonResult;
        }

        protected override int GetResCode()
        {
            if(__jsonResult == null) return -1;
            return __jsonResult.res;
        }

        protected override string GetErrorMessage()
        {
            if(__jsonResult == null) return string.Empty;
            return __jsonResult.msg;
        }

        protected override int GetResStatus()
        {
            if(__jsonResult == null) return -1;
            return __jsonResult.stat;
        }
    }
}
