/*
 * Dummy server for account creation. cmdEntry passes a new SimJsonCreate to Done, with res and
 * stat at 0 and empty strings.
 */
namespace Simulation {
	[ System.Serializable ]
	public class SimSeqDummyServerCreate : DRAROTEC.SimSeqHttpDummyServerBase {
		public SimSeqDummyServerCreate( SimSeqHttpRequestCreate request ) {
			request_ = request;
		}

		protected override void cmdEntry() {
			SimJsonCreate json = new SimJsonCreate();
			Done( json );
		}

		private	SimSeqHttpRequestCreate	request_;
	}
}
