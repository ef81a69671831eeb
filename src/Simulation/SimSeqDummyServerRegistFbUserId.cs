/*
 * Answers a RegistFbUserId request locally by completing at once with a default
 * SimJsonRegistFbUserId, with res and stat at 0.
 */
using Simulation;
using DRAROTEC;

namespace Simulation {
	public class SimSeqDummyServerRegistFbUserId : SimSeqHttpDummyServerBase {
		private SimSeqHttpRequestRegistFbUserId request_;
		public SimSeqDummyServerRegistFbUserId(SimSeqHttpRequestRegistFbUserId request) {
			this.request_ = request;
		}
		protected override void cmdEntry() {
			SimJsonRegistFbUserId result = new SimJsonRegistFbUserId();
			Done(result);
		}
	}
}
