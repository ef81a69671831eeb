/*
 * Dummy server for the debug user-name registration. cmdEntry passes Done a new
 * SimJsonDebugUserNameRegist whose res and stat are 0 and whose msg is empty.
 */
namespace Simulation {
	[ System.Serializable ]
	public class SimSeqDummyServerDebugUserNameRegist : DRAROTEC.SimSeqHttpDummyServerBase {
		public SimSeqDummyServerDebugUserNameRegist( SimSeqHttpRequestDebugUserNameRegist request ) {
			request_ = request;
		}

		protected override void cmdEntry() {
			SimJsonDebugUserNameRegist json = new SimJsonDebugUserNameRegist();
			Done( json );
		}

		private	SimSeqHttpRequestDebugUserNameRegist	request_;
	}
}
