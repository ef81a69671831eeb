/*
 * Sends a guild shop purchase to /socialsv/shop/GuildShopBuy.do with one optional id field and
 * reads the reply into SimJsonGuildShopBuy. Deserialize stores client_wait in the shared
 * SimSeqHttpRequestManager.client_wait before converting the reply. cmdDummyServer gets its reply
 * from SimSeqDummyServerGuildShopBuy over two phases. The three getters read res, msg and stat
 * from the stored result.
 */
namespace Simulation
{
    public class SimSeqHttpRequestGuildShopBuy : SimSeqHttpRequestBase
    {
        private int __id;
        /// <summary>
        /// Set only by the id setter; without it setupField_ sends no id at all rather than 0.
        /// </summary>
        private bool __id__set;
        private SimJsonGuildShopBuy __jsonResult;

        public int id
        {
            get { return __id; }
            set
            {
                __id = value;
                __id__set = true;
            }
        }

        public SimJsonGuildShopBuy jsonResult
        {
            get { return __jsonResult; }
        }

        protected override string url
        {
            get { return "/socialsv/shop/GuildShopBuy.do"; }
        }

        protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest)
        {
            if (__id__set)
            {
                httpRequest.AddField("id", __id.ToString());
            }
        }

        protected override object Deserialize(string __jsonText)
        {
            var __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
            var clientWait = __jsonData.Find("client_wait");
            if (clientWait != null)
            {
                SimSeqHttpRequestManager.client_wait = clientWait.intValue;
            }
            __jsonResult = SimJsonGuildShopBuySerializer.DeserializeJsonData(__jsonData);
            return __jsonResult;
        }

        protected override void cmdDummyServer()
        {
            switch (phase)
            {
                case 0:
                    WaitSequence(setupDummyServer_(new SimSeqDummyServerGuildShopBuy(this)));
                    phase++;
                    break;
                case 1:
                    // A result of a non-matching type leaves __jsonResult null, so GetResCode and
                    // GetResStatus return -1 and GetErrorMessage returns an empty string.
                    __jsonResult = lastRequest.result as SimJsonGuildShopBuy;
                    Done(__jsonResult);
                    break;
            }
        }

        protected override int GetResCode()
        {
            if (__jsonResult == null)
            {
                // -1 distinguishes "no result" from the 0 that a default-constructed reply
                // carries, such as the one the dummy server sends.
                return -1;
            }
            return __jsonResult.res;
        }

        protected override string GetErrorMessage()
        {
            if (__jsonResult == null)
            {
                return string.Empty;
            }
            return __jsonResult.msg;
        }

        protected override int GetResStatus()
        {
            if (__jsonResult == null)
            {
                return -1;
            }
            return __jsonResult.stat;
        }
    }
}
