/*
 * Sends a request to the OrbGrow path with an optional uniqueId field and turns the JSON reply
 * into a SimJsonOrbGrow. Deserialize records any client_wait value in the static
 * SimSeqHttpRequestManager.client_wait, which is shared across requests. It also keeps the parsed
 * result, which GetResCode, GetErrorMessage and GetResStatus read. On the dummy path,
 * cmdDummyServer runs a SimSeqDummyServerOrbGrow and takes its result instead.
 */
namespace Simulation
{
    public class SimSeqHttpRequestOrbGrow : SimSeqHttpRequestBase
    {
        // for Request
        private long __uniqueId; public long uniqueId { get { return __uniqueId; } set { __uniqueId = value; __uniqueId__set = true; } } private bool __uniqueId__set;

        // for Result
        private SimJsonOrbGrow __jsonResult; public SimJsonOrbGrow jsonResult { get { return __jsonResult; } }

        private DRAROTEC.SysCommandRequest request_;

        protected override string url	{ get { return "/socialsv/game/equip/OrbGrow.do"; } }

        protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest)
        {
            // The flag, not the value, decides: setting uniqueId = 0 explicitly still sends
            // uniqueId=0, while a uniqueId that was never set sends no field at all.
            if(__uniqueId__set) httpRequest.AddField("uniqueId", __uniqueId.ToString());
        }

        protected override object Deserialize(string __jsonText)
        {
            var __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);

            var __waitData = __jsonData.Find("client_wait");
            if(__waitData != null) SimSeqHttpRequestManager.client_wait = __waitData.intValue;

            __jsonResult = SimJsonOrbGrowSerializer.DeserializeJsonData(__jsonData);
            return __jsonResult;
        }

        // デバッグサーバシミュレーション
        protected override void cmdDummyServer()
        {
            switch((SeqPhase)phase) {
            case SeqPhase.DUMMY_SERVER:
                WaitSequence(setupDummyServer_(new SimSeqDummyServerOrbGrow(this)));
                ++phase;
                break;
                case SeqPhase.DONE:
                // as yields null if the result is not a SimJsonOrbGrow, and then GetResCode and
                // GetResStatus return -1.
                __jsonResult = lastRequest.result as SimJsonOrbGrow;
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
