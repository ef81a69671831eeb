/*
 * Answers a SimSeqHttpRequestGearIsNewOff locally: cmdEntry calls Done at once with a newly
 * constructed SimJsonGearIsNewOff.
 */
namespace Simulation {
	public class SimSeqDummyServerGearIsNewOff : DRAROTEC.SimSeqHttpDummyServerBase {
		private SimSeqHttpRequestGearIsNewOff request_;
		
		public SimSeqDummyServerGearIsNewOff(SimSeqHttpRequestGearIsNewOff request) {
			request_ = request;
		}
		
		protected override void cmdEntry() {
			SimJsonGearIsNewOff __result = new SimJsonGearIsNewOff();
			Done(__result);
		}
	}
}
