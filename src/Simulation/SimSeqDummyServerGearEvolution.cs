/*
 * Answers a gear evolution request locally: cmdEntry calls Done at once with a newly constructed
 * SimJsonGearEvolution.
 */
namespace Simulation {
	public class SimSeqDummyServerGearEvolution : DRAROTEC.SimSeqHttpDummyServerBase {
		private SimSeqHttpRequestGearEvolution request_;
		
		public SimSeqDummyServerGearEvolution(SimSeqHttpRequestGearEvolution request) {
			request_ = request;
		}
		
		protected override void cmdEntry() {
			SimJsonGearEvolution __result = new SimJsonGearEvolution();
			Done(__result);
		}
	}
}
