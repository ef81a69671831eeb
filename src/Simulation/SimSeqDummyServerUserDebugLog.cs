/*
 * Answers a user debug log request during simulation without a network call. cmdEntry builds a
 * response with default fields and passes it to Done.
 */
namespace Simulation {
	//------------------------------------------------------------------------------
	// SIMULATION OBJECT CLASS.
	//------------------------------------------------------------------------------
	public class SimSeqDummyServerUserDebugLog : DRAROTEC.SimSeqHttpDummyServerBase {
		//--------------------------------------------------------------------------
		// MEMBER VARIABLES.

		//--------------------------------------------------------------------------
		// REQUEST.
		private SimSeqHttpRequestUserDebugLog request_;

		//--------------------------------------------------------------------------
		// MEMBER FUNCTIONS.
		public SimSeqDummyServerUserDebugLog(SimSeqHttpRequestUserDebugLog request) : base() {
			request_ = request;
		}

		//--------------------------------------------------------------------------
		// SIMULATION COMMAND.
		protected override void cmdEntry() {
			// The response keeps res 0, stat 0 and an empty msg, since nothing is assigned after
			// construction.
			var __result = new SimJsonUserDebugLog();
			Done(__result);
		}
	}
}
