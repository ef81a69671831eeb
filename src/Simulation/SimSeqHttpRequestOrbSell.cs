/*
 * Sends a request to the OrbSell path with up to three optional integer fields, orbId, level and
 * num, and keeps the reply as a SimJsonOrbSell, whose gold and medal values come back with the
 * result code. Each field has its own set flag, so only assigned values are sent. Deserialize
 * stores any client_wait value in the static SimSeqHttpRequestManager.client_wait before
 * converting the reply. cmdDummyServer substitutes SimSeqDummyServerOrbSell for the network.
 */
namespace Simulation
{
    public class SimSeqHttpRequestOrbSell : SimSeqHttpRequestBase
    {
        // for Request
        private int __orbId; public int orbId { get { return __orbId; } set { __orbId = value; __orbId__set = true; } } private bool __orbId__set;
        /// <summary>
        /// Setting level marks it for sending even if the value is 0, the same as orbId and num.
        /// </summary>
        private int __level; public int level { get { return __level; } set { __level = value; __level__set = true; } } private bool __level__set;
        private int __num; public int num { get { return __num; } set { __num = value; __num__set = true; } } private bool __num__set;

        // for Result
        private SimJsonOrbSell __jsonResult; public SimJsonOrbSell jsonResult { get { return __jsonResult; } }

        private DRAROTEC.SysCommandRequest request_;

        protected override string url	{ get { return "/socialsv/game/equip/OrbSell.do"; } }

        protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest)
        {
            // Fields are added in the order orbId, level, num, each only if set; with orbId = 12
            // and num = 3 assigned and level not, the request carries orbId=12 and num=3 only.
            if(__orbId__set) httpRequest.AddField("orbId", __orbId.ToString());
            if(__level__set) httpRequest.AddField("level", __level.ToString());
            if(__num__set) httpRequest.AddField("num", __num.ToString());
        }

        protected override object Deserialize(string __jsonText)
        {
            var __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);

            var __waitData = __jsonData.Find("client_wait");
            if(__waitData != null) SimSeqHttpRequestManager.client_wait = __waitData.intValue;

            __jsonResult = SimJsonOrbSellSerializer.DeserializeJsonData(__jsonData);
            return __jsonResult;
        }

        // デバッグサーバシミュレーション
        protected override void cmdDummyServer()
        {
            switch((SeqPhase)phase) {
            case SeqPhase.DUMMY_SERVER:
                WaitSequence(setupDummyServer_(new SimSeqDummyServerOrbSell(this)));
                ++phase;
                break;
                case SeqPhase.DONE:
                __jsonResult = lastRequest.result as SimJsonOrbSell;
                Done(__jsonResult);
                break;
            }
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
