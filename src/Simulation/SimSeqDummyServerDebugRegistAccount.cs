/*
 * Dummy server for the debug account registration. cmdEntry calls Done right away with a new
 * SimJsonDebugRegistAccount, so res is 0 and account_id is empty.
 */
namespace Simulation {
	[ System.Serializable ]
	public class SimSeqDummyServerDebugRegistAccount : DRAROTEC.SimSeqHttpDummyServerBase {
		public SimSeqDummyServerDebugRegistAccount( SimSeqHttpRequestDebugRegistAccount request ) {
			request_ = request;
		}

		protected override void cmdEntry() {
			SimJsonDebugRegistAccount json = new SimJsonDebugRegistAccount();
			Done( json );
		}

		private	SimSeqHttpRequestDebugRegistAccount	request_;
	}
}
