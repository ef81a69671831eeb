/*
 * Answers a Restore request locally: cmdEntry completes at once with a new SimJsonRestore whose
 * fields are all defaults.
 */
using Simulation;
using DRAROTEC;

namespace Simulation {
	public class SimSeqDummyServerRestore : SimSeqHttpDummyServerBase {
		private SimSeqHttpRequestRestore request_;
		public SimSeqDummyServerRestore(SimSeqHttpRequestRestore request) {
			this.request_ = request;
		}
		protected override void cmdEntry() {
			SimJsonRestore result = new SimJsonRestore();
			Done(result);
		}
	}
}
