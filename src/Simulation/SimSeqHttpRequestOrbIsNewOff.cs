/*
 * Sends a request with no fields to the OrbIsNewOff path and keeps its reply as a
 * SimJsonOrbIsNewOff. Deserialize copies any client_wait value into the static
 * SimSeqHttpRequestManager.client_wait before converting the rest. The three Get methods read res,
 * msg and stat from that stored result.
 */
namespace Simulation
{
    public class SimSeqHttpRequestOrbIsNewOff : SimSeqHttpRequestBase
    {

        // for Result
        private SimJsonOrbIsNewOff __jsonResult; public SimJsonOrbIsNewOff jsonResult { get { return __jsonResult; } }

        private DRAROTEC.SysCommandRequest request_;

        protected override string url	{ get { return "/socialsv/game/equip/OrbIsNewOff.do"; } }

        protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest)
        {
        }

        protected override object Deserialize(string __jsonText)
        {
            var __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);

            var __waitData = __jsonData.Find("client_wait");
            if(__waitData != null) SimSeqHttpRequestManager.client_wait = __waitData.intValue;

            __jsonResult = SimJsonOrbIsNewOffSerializer.DeserializeJsonData(__jsonData);
            return __jsonResult;
        }

        // デバッグサーバシミュレーション
        protected override void cmdDummyServer()
        {
            switch((SeqPhase)phase) {
            case SeqPhase.DUMMY_SERVER:
                WaitSequence(setupDummyServer_(new SimSeqDummyServerOrbIsNewOff(this)));
                // Advancing the phase keeps the next pass from matching DUMMY_SERVER again and
                // starting a second dummy server.
                ++phase;
                break;
                case SeqPhase.DONE:
                __jsonResult = lastRequest.result as SimJsonOrbIsNewOff;
                Done(__jsonResult);
                break;
            }
        }

        protected override int GetResCode()
        {
            // -1 marks that no result is stored, either before any reply or after the as cast in
            // the DONE case gave null.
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
