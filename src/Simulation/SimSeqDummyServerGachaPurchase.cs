/*
 * Answers the gacha purchase request locally with a fixed reply: one capsule, marked new, whose
 * gear has id 123456, with every other field left at its default.
 */
namespace Simulation {
	public class SimSeqDummyServerGachaPurchase : global::DRAROTEC.SimSeqHttpDummyServerBase {
		private SimSeqHttpRequestGachaPurchase request_;

		public SimSeqDummyServerGachaPurchase(SimSeqHttpRequestGachaPurchase request) {
			request_ = request;
		}

		protected override void cmdEntry() {
			SimJsonGachaPurchase result = new SimJsonGachaPurchase{ capsule = new SimJsonGachaCapsuleData[]{
				new SimJsonGachaCapsuleData{ isNew = true, gear = new SimJsonGearData{ id = 123456 } }
			} };
			Done(result);
		}
	}
}
