/*
 * Answers a ResultQuestMultiBattle request locally. It completes at once with a new
 * SimJsonResultQuestMultiBattle whose res and stat are 0 and whose questResult is a fresh default
 * object.
 */
using Simulation;
using DRAROTEC;

namespace Simulation {
	public class SimSeqDummyServerResultQuestMultiBattle : SimSeqHttpDummyServerBase {
		private SimSeqHttpRequestResultQuestMultiBattle request_;
		public SimSeqDummyServerResultQuestMultiBattle(SimSeqHttpRequestResultQuestMultiBattle request) {
			this.request_ = request;
		}
		protected override void cmdEntry() {
			SimJsonResultQuestMultiBattle result = new SimJsonResultQuestMultiBattle();
			Done(result);
		}
	}
}
