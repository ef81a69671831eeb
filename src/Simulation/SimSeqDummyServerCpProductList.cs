/*
 * Dummy server for the product-list request. cmdEntry completes at once by passing a newly
 * constructed SimJsonCpProductList, with its default field values, to Done.
 */
namespace Simulation {
	[ System.Serializable ]
	public class SimSeqDummyServerCpProductList : DRAROTEC.SimSeqHttpDummyServerBase {
		public SimSeqDummyServerCpProductList( SimSeqHttpRequestCpProductList request ) {
			request_ = request;
		}

		protected override void cmdEntry() {
			SimJsonCpProductList json = new SimJsonCpProductList();
			Done( json );
		}

		private	SimSeqHttpRequestCpProductList	request_;
	}
}
