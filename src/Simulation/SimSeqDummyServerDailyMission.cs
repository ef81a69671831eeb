/*
 * Dummy server for the daily-mission request. cmdEntry calls Done with a new SimJsonDailyMission
 * whose dailyMission holds an empty mission array.
 */
namespace Simulation {
	[ System.Serializable ]
	public class SimSeqDummyServerDailyMission : DRAROTEC.SimSeqHttpDummyServerBase {
		public SimSeqDummyServerDailyMission( SimSeqHttpRequestDailyMission request ) {
			request_ = request;
		}

		protected override void cmdEntry() {
			SimJsonDailyMission json = new SimJsonDailyMission();
			Done( json );
		}

		private	SimSeqHttpRequestDailyMission	request_;
	}
}
