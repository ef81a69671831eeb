/*
 * Dummy-server sequence for SimSeqHttpRequestEventMissionRewardGet. cmdEntry finishes at once by
 * passing Done a default SimJsonEventMissionRewardGet, whose msg is empty and whose eventMission
 * is not null.
 */
namespace Simulation {
    public class SimSeqDummyServerEventMissionRewardGet : DRAROTEC.SimSeqHttpDummyServerBase {
        private SimSeqHttpRequestEventMissionRewardGet	request_;

        public SimSeqDummyServerEventMissionRewardGet(SimSeqHttpRequestEventMissionRewardGet request) {
            this.request_ = request;
        }
        protected override void cmdEntry() {
            var result = new SimJsonEventMissionRewardGet();
            Done(result);
        }
    }
}
