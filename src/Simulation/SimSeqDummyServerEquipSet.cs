/*
 * Dummy-server sequence for SimSeqHttpRequestEquipSet. cmdEntry passes a newly constructed
 * SimJsonEquipSet, with every field at its default, straight to Done.
 */
namespace Simulation {
    public class SimSeqDummyServerEquipSet : DRAROTEC.SimSeqHttpDummyServerBase {
        private SimSeqHttpRequestEquipSet	request_;

        public SimSeqDummyServerEquipSet(SimSeqHttpRequestEquipSet request) {
            this.request_ = request;
        }
        protected override void cmdEntry() {
            var result = new SimJsonEquipSet();
            Done(result);
        }
    }
}
