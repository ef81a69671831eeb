/*
 * Answers a user name registration request during simulation without a network call. cmdEntry
 * builds a response with default fields and passes it to Done.
 */
namespace Simulation {
	//------------------------------------------------------------------------------
	// SIMULATION OBJECT CLASS.
	//------------------------------------------------------------------------------
	public class SimSeqDummyServerUserNameRegist : DRAROTEC.SimSeqHttpDummyServerBase {
		//--------------------------------------------------------------------------
		// MEMBER VARIABLES.

		//--------------------------------------------------------------------------
		// REQUEST.
		private SimSeqHttpRequestUserNameRegist request_;

		//--------------------------------------------------------------------------
		// MEMBER FUNCTIONS.
		public SimSeqDummyServerUserNameRegist(SimSeqHttpRequestUserNameRegist request) : base() {
			request_ = request;
		}

		//--------------------------------------------------------------------------
		// SIMULATION COMMAND.
		protected override void cmdEntry() {
			// The response keeps res 0, stat 0, an empty msg and nextTutorialId 0, since nothing
			// is assigned after construction.
			var __result = new SimJsonUserNameRegist();
			Done(__result);
		}
	}
}
