/*
 * Sends the equip-set call to a fixed URL, posting idx only when it was assigned, and parses the
 * JSON reply into SimJsonEquipSet. In dummy-server mode, cmdDummyServer runs
 * SimSeqDummyServerEquipSet instead and adopts its result. Both paths store the reply in
 * __jsonResult, which the result getters read.
 */
using DRAROTEC;

namespace Simulation {
    public class SimSeqHttpRequestEquipSet : SimSeqHttpRequestBase {
        private int __idx;
        private bool __idx__set;
        private SimJsonEquipSet __jsonResult;
        /// <summary>
        /// Assigning idx, even to 0, sets __idx__set, so setupField_ sends the field; an idx that
        /// was never assigned is left out.
        /// </summary>
        public int idx { get { return __idx; } set { __idx=value; __idx__set=true; } }
        public SimJsonEquipSet jsonResult { get { return __jsonResult; } }
        private SysCommandRequest	request_;

        public SimSeqHttpRequestEquipSet() {
        }
        protected override string url { get { return "/socialsv/game/tutorial/EquipSet.do"; } }
        protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest) {
            if (__idx__set) { httpRequest.AddField("idx", __idx.ToString()); }
        }
        protected override object Deserialize(string __jsonText) {
            SysJsonData jsonData = SysJsonData.CreateFromJsonText(__jsonText);
            SysJsonData clientWaitData = jsonData.Find("client_wait");
            if (clientWaitData != null) {
                SimSeqHttpRequestManager.client_wait=clientWaitData.intValue;
            }
            __jsonResult = SimJsonEquipSetSerializer.DeserializeJsonData(jsonData);
            return __jsonResult;
        }
        protected override void cmdDummyServer() {
            // Phase 0 starts the dummy server and waits on it. Phase 1 takes lastRequest.result,
            // where the as-cast yields null for any other type, so GetResCode and GetResStatus
            // then return -1.
            switch (phase) {
            case 0:
                WaitSequence(setupDummyServer_(new SimSeqDummyServerEquipSet(this)));
                ++phase;
                break;
            case 1:
                __jsonResult = lastRequest.result as SimJsonEquipSet;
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
