/*
 * Sends a request to the OrbRemove path, adding uniqueId only if it was assigned, and keeps the
 * reply as a SimJsonOrbRemove. Deserialize sets the static SimSeqHttpRequestManager.client_wait
 * from any client_wait entry before the reply is converted. The three Get methods read res, msg
 * and stat from the stored result, falling back to -1, string.Empty and -1 when there is none.
 */
namespace Simulation
{
    public class SimSeqHttpRequestOrbRemove : SimSeqHttpRequestBase
    {
        // for Request
        private long __uniqueId; public long uniqueId { get { return __uniqueId; } set { __uniqueId = value; __uniqueId__set = true; } } private bool __uniqueId__set;

        // for Result
        private SimJsonOrbRemove __jsonResult; public SimJsonOrbRemove jsonResult { get { return __jsonResult; } }

        private DRAROTEC.SysCommandRequest request_;

        protected override string url	{ get { return "/socialsv/game/equip/OrbRemove.do"; } }

        protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest)
        {
            // For example, uniqueId = 42 adds the field uniqueId with the text 42; without an
            // assignment __uniqueId__set stays false and nothing is added.
            if(__uniqueId__set) httpRequest.AddField("uniqueId", __uniqueId.ToString());
        }

        protected override object Deserialize(string __jsonText)
        {
            var __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);

            var __waitData = __jsonData.Find("client_wait");
            if(__waitData != null) SimSeqHttpRequestManager.client_wait = __waitData.intValue;

            __jsonResult = SimJsonOrbRemoveSerializer.DeserializeJsonData(__jsonData);
            return __jsonResult;
        }

        // デバッグサーバシミュレーション
        protected override void cmdDummyServer()
        {
            switch((SeqPhase)phase) {
            case SeqPhase.DUMMY_SERVER:
                WaitSequence(setupDummyServer_(new SimSeqDummyServerOrbRemove(this)));
                ++phase;
                break;
                case SeqPhase.DONE:
                // The dummy server's result is read back from lastRequest and cast with as, which
                // gives null on a type mismatch.
                __jsonResult = lastRequest.result as SimJsonOrbRemove;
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
