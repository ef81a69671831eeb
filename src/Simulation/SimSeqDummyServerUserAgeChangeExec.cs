/*
 * Answers a user age change request during simulation without a network call. cmdEntry builds a
 * response in which every field is left at its default and passes it to Done.
 */
namespace Simulation {
	//------------------------------------------------------------------------------
	// SIMULATION OBJECT CLASS.
	//------------------------------------------------------------------------------
	public class SimSeqDummyServerUserAgeChangeExec : DRAROTEC.SimSeqHttpDummyServerBase {
		//--------------------------------------------------------------------------
		// MEMBER VARIABLES.

		//--------------------------------------------------------------------------
		// REQUEST.
		private SimSeqHttpRequestUserAgeChangeExec request_;

		//--------------------------------------------------------------------------
		// MEMBER FUNCTIONS.
		public SimSeqDummyServerUserAgeChangeExec(SimSeqHttpRequestUserAgeChangeExec request) : base() {
			request_ = request;
		}

		//--------------------------------------------------------------------------
		// SIMULATION COMMAND.
		protected override void cmdEntry() {
			// The response keeps res 0, stat 0, an empty msg and limit 0, since nothing is
			// assigned after construction.
			var __result = new SimJsonUserAgeChangeExec();
			Done(__result);
		}
	}
}
