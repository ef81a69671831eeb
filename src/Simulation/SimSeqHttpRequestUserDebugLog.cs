/*
 * Describes one user debug log call: its API path, a single optional debug text field, and how its
 * JSON reply becomes a SimJsonUserDebugLog. Assigning debug marks it for sending, and setupField_
 * adds it only then. Deserialize parses the reply, copies any client_wait into a static on
 * SimSeqHttpRequestManager, and stores the typed result. In simulation, cmdDummyServer runs
 * SimSeqDummyServerUserDebugLog and takes its result in place of a network reply.
 */
namespace Simulation {
	//------------------------------------------------------------------------------
	// SIMULATION OBJECT CLASS.
	//------------------------------------------------------------------------------
	public class SimSeqHttpRequestUserDebugLog : SimSeqHttpRequestBase {
		//--------------------------------------------------------------------------
		// MEMBER VARIABLES.

		//--------------------------------------------------------------------------
		// REQUEST FIELD.
		private string __debug;
		/// <summary>
		/// Set to true by the first assignment to debug and never cleared afterwards.
		/// </summary>
		private bool __debug__set = false;

		//--------------------------------------------------------------------------
		// RESPOND JSON.
		private SimJsonUserDebugLog __jsonResult;

		//--------------------------------------------------------------------------
		// REQUEST PROCESS.
		private DRAROTEC.SysCommandRequest request_;

		//--------------------------------------------------------------------------
		// MEMBER FUNCTIONS.
		public SimSeqHttpRequestUserDebugLog() : base() {
		}

		//--------------------------------------------------------------------------
		// REQUEST FIELD ACCESSORS.
		public string debug {
			get { return __debug; }
			set { __debug = value; __debug__set = true; }
		}

		//--------------------------------------------------------------------------
		// RESPOND JSON ACCESSOR.
		public SimJsonUserDebugLog jsonResult {
			get { return __jsonResult; }
		}

		//--------------------------------------------------------------------------
		// PROTECTED FUNCTIONS.
		//--------------------------------------------------------------------------
		// API URL.
		protected override string url {
			get { return "/socialsv/game/UserDebugLog.do"; }
		}

		//--------------------------------------------------------------------------
		// REQUEST SETUP FIELD.
		protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest) {
			if (__debug__set) {
				// If debug was never assigned, no field is sent. An empty string counts as
				// assigned and is sent. Assigning null also sets the flag and makes ToString throw
				// here, so callers must not assign null.
				httpRequest.AddField("debug", __debug.ToString());
			}
		}

		//--------------------------------------------------------------------------
		// DESERIALIZE JSON.
		protected override System.Object Deserialize(System.String __jsonText) {
			var __respondJson = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			// When the reply carries client_wait, its int value replaces a static on
			// SimSeqHttpRequestManager that is shared across requests; otherwise that static is
			// unchanged.
			var __clientWait = __respondJson.Find("client_wait");
			if (__clientWait != null) {
				SimSeqHttpRequestManager.client_wait = __clientWait.intValue;
			}
			__jsonResult = SimJsonUserDebugLogSerializer.DeserializeJsonData(__respondJson);
			return __jsonResult;
		}

		//--------------------------------------------------------------------------
		// SIMULATION COMMAND.
		protected override void cmdDummyServer() {
			// Phase 0 starts the dummy server, waits on it and moves to phase 1, which takes the
			// result and finishes on the next call.
			switch(phase) {
			case 0:
				WaitSequence(setupDummyServer_(new SimSeqDummyServerUserDebugLog(this)));
				phase++;
				break;
			case 1:
				// The as cast produces null for a missing or differently typed result, which the
				// Get* methods turn into -1 or an empty string.
				__jsonResult = lastRequest.result as SimJsonUserDebugLog;
				Done(__jsonResult);
				break;
			}
		}

		//--------------------------------------------------------------------------
		// COMMAND UTILITY.
		protected override System.Int32 GetResCode() {
			// -1 signals that there is no result yet, which differs from the 0 that an empty reply
			// holds.
			if (__jsonResult == null) { return -1; }
			return __jsonResult.res;
		}

		protected override System.String GetErrorMessage() {
			if (__jsonResult == null) { return string.Empty; }
			return __jsonResult.msg;
		}

		protected override System.Int32 GetResStatus() {
			if (__jsonResult == null) { return -1; }
			return __jsonResult.stat;
		}
	}
}
