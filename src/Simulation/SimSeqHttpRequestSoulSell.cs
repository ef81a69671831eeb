/*
 * Sells a soul. The caller assigns soulId and num, setupField_ adds each assigned one as a form
 * field, and Deserialize turns the JSON reply into the SimJsonSoulSell that jsonResult and the
 * status getters read.
 */
namespace Simulation
{
    /// <summary>
    /// Sell request: soulId and num are each sent only if assigned.
    /// </summary>
    public class SimSeqHttpRequestSoulSell : SimSeqHttpRequestBase
    {
        // for Request
        private int __soulId; public int soulId { get { return __soulId; } set { __soulId = value; __soulId__set = true; } } private bool __soulId__set;
        /// <summary>
        /// Each setter also raises its __set flag, and nothing here clears it. So a value once
        /// assigned, even 0, is sent on every later setup of this object.
        /// </summary>
        private int __num; public int num { get { return __num; } set { __num = value; __num__set = true; } } private bool __num__set;

        // for Result
        private SimJsonSoulSell __jsonResult; public SimJsonSoulSell jsonResult { get { return __jsonResult; } }

        protected override string url	{ get { return "/socialsv/game/equip/SoulSell.do"; } }

        protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest)
        {
            // For example, soulId = 12 with num never assigned adds only soulId=12. Num is left
            // out, not sent as 0.
            if(__soulId__set) httpRequest.AddField("soulId", __soulId.ToString());
            if(__num__set) httpRequest.AddField("num", __num.ToString());
        }

        protected override object Deserialize(string __jsonText)
        {
            var __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);

            var __waitData = __jsonData.Find("client_wait");
            if(__waitData != null) SimSeqHttpRequestManager.client_wait = __waitData.intValue;

            __jsonResult = SimJsonSoulSellSerializer.DeserializeJsonData(__jsonData);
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
