/*
 * Sends a request without fields to the OrbRecipeIsNewOff path and stores the reply as a
 * SimJsonOrbRecipeIsNewOff. When the reply has a client_wait entry, Deserialize updates the static
 * SimSeqHttpRequestManager.client_wait, then fills __jsonResult, which the result-code, message
 * and status getters read. cmdDummyServer replaces the network round trip with
 * SimSeqDummyServerOrbRecipeIsNewOff.
 */
namespace Simulation
{
    public class SimSeqHttpRequestOrbRecipeIsNewOff : SimSeqHttpRequestBase
    {

        // for Result
        private SimJsonOrbRecipeIsNewOff __jsonResult; public SimJsonOrbRecipeIsNewOff jsonResult { get { return __jsonResult; } }

        private DRAROTEC.SysCommandRequest request_;

        protected override string url	{ get { return "/socialsv/game/equip/OrbRecipeIsNewOff.do"; } }

        protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest)
        {
        }

        protected override object Deserialize(string __jsonText)
        {
            var __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);

            // When the reply has no client_wait entry, the null check skips the assignment and the
            // shared value is left as it was.
            var __waitData = __jsonData.Find("client_wait");
            if(__waitData != null) SimSeqHttpRequestManager.client_wait = __waitData.intValue;

            __jsonResult = SimJsonOrbRecipeIsNewOffSerializer.DeserializeJsonData(__jsonData);
            return __jsonResult;
        }

        // デバッグサーバシミュレーション
        protected override void cmdDummyServer()
        {
            switch((SeqPhase)phase) {
            case SeqPhase.DUMMY_SERVER:
                WaitSequence(setupDummyServer_(new SimSeqDummyServerOrbRecipeIsNewOff(this)));
                ++phase;
                break;
                case SeqPhase.DONE:
                __jsonResult = lastRequest.result as SimJsonOrbRecipeIsNewOff;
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
            // Returns string.Empty rather than null when no result is stored, matching the msg
            // field's own default.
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
