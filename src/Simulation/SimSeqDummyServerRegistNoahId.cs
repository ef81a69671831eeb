/*
 * Answers a RegistNoahId request locally by completing at once with a default SimJsonRegistNoahId,
 * with res and stat at 0.
 */
using Simulation;
using DRAROTEC;

namespace Simulation {
	public class SimSeqDummyServerRegistNoahId : SimSeqHttpDummyServerBase {
		private SimSeqHttpRequestRegistNoahId request_;
		public SimSeqDummyServerRegistNoahId(SimSeqHttpRequestRegistNoahId request) {
			this.request_ = request;
		}
		protected override void cmdEntry() {
			SimJsonRegistNoahId result = new SimJsonRegistNoahId();
			Done(result);
		}
	}
}
