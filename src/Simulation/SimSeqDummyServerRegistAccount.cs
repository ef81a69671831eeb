/*
 * Answers a RegistAccount request locally: cmdEntry completes at once with a new
 * SimJsonRegistAccount whose res and stat are 0.
 */
using Simulation;
using DRAROTEC;

namespace Simulation {
	public class SimSeqDummyServerRegistAccount : SimSeqHttpDummyServerBase {
		private SimSeqHttpRequestRegistAccount request_;
		public SimSeqDummyServerRegistAccount(SimSeqHttpRequestRegistAccount request) {
			this.request_ = request;
		}
		protected override void cmdEntry() {
			SimJsonRegistAccount result = new SimJsonRegistAccount();
			Done(result);
		}
	}
}
