/*
 * Answers a gear favorite request locally: cmdEntry calls Done at once with a newly constructed
 * SimJsonGearFavorite.
 */
namespace Simulation {
	public class SimSeqDummyServerGearFavorite : DRAROTEC.SimSeqHttpDummyServerBase {
		private SimSeqHttpRequestGearFavorite request_;
		
		public SimSeqDummyServerGearFavorite(SimSeqHttpRequestGearFavorite request) {
			request_ = request;
		}
		
		protected override void cmdEntry() {
			SimJsonGearFavorite __result = new SimJsonGearFavorite();
			Done(__result);
		}
	}
}
