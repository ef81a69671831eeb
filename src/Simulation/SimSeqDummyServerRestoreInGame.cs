/*
 * Answers a RestoreInGame request locally, completing at once with a new SimJsonRestoreInGame
 * whose numbers are 0 and strings empty.
 */
using Simulation;
using DRAROTEC;

namespace Simulation {
	public class SimSeqDummyServerRestoreInGame : SimSeqHttpDummyServerBase {
		private SimSeqHttpRequestRestoreInGame request_;
		public SimSeqDummyServerRestoreInGame(SimSeqHttpRequestRestoreInGame request) {
			this.request_ = request;
		}
		protected override void cmdEntry() {
			SimJsonRestoreInGame result = new SimJsonRestoreInGame();
			Done(result);
		}
	}
}
