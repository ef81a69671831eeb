/*
 * Calls the event mission reward endpoint at a fixed URL, sending missionId only if it was
 * assigned, and deserializes the reply into SimJsonEventMissionRewardGet. In dummy-server mode it
 * runs SimSeqDummyServerEventMissionRewardGet over two phases and adopts that result instead.
 * __jsonResult feeds the code, message and status getters. While it is null, they fall back to -1
 * and empty text.
 */
using DRAROTEC;

namespace Simulation {
    public class SimSeqHttpRequestEventMissionRewardGet : SimSeqHttpRequestBase {
        private int __missionId;
        private bool __missionId__set;
        private SimJsonEventMissionRewardGet __jsonResult;
        /// <summary>
        /// The setter also sets __missionId__set, so a missionId of 0 that was assigned is still
        /// sent, while one never assigned is omitted.
        /// </summary>
        public int missionId { get { return __missionId; } set { __missionId=value; __missionId__set=true; } }
        public SimJsonEventMissionRewardGet jsonResult { get { return __jsonResult; } }
        private SysCommandRequest	request_;

        public SimSeqHttpRequestEventMissionRewardGet() {
        }
        protected override string url { get { return "/socialsv/game/mission/EventMissionRewardGet.do"; } }
        protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest) {
            if (__missionId__set) { httpRequest.AddField("missionId", __missionId.ToString()); }
        }
        protected override object Deserialize(string __jsonText) {
            SysJsonData jsonData = SysJsonData.CreateFromJsonText(__jsonText);
            // When client_wait is present, it is written to the static
            // SimSeqHttpRequestManager.client_wait before the body is parsed.
            SysJsonData clientWaitData = jsonData.Find("client_wait");
            if (clientWaitData != null) {
                SimSeqHttpRequestManager.client_wait=clientWaitData.intValue;
            }
            __jsonResult = SimJsonEventMissionRewardGetSerializer.DeserializeJsonData(jsonData);
            return __jsonResult;
        }
        protected override void cmdDummyServer() {
            switch (phase) {
            case 0:
                WaitSequence(setupDummyServer_(new SimSeqDummyServerEventMissionRewardGet(this)));
                ++phase;
                break;
            case 1:
                // A result of any type other than SimJsonEventMissionRewardGet becomes null here,
                // and Done receives that null.
                __jsonResult = lastRequest.result as SimJsonEventMissionRewardGet;
                Done(__jsonResult);
                break;
            }
        }
        protected override int GetResCode() {
            return __jsonResult == null ? -1 : __jsonResult.res;
        }
        protected override string GetErrorMessage() {
            return __jsonResult == null ? string.Empty : __jsonResult.msg;
        }
        protected override int GetResStatus() {
            return __jsonResult == null ? -1 : __jsonResult.stat;
        }
    }
}
