/*
 * Describes one user age change call: its API path, optional year and month form fields, and how
 * its JSON reply becomes a SimJsonUserAgeChangeExec. Setting a property records that it was
 * assigned, and setupField_ sends only assigned fields. Deserialize parses the reply, copies any
 * client_wait into a static on SimSeqHttpRequestManager, and keeps the typed result. In
 * simulation, cmdDummyServer runs SimSeqDummyServerUserAgeChangeExec and adopts its result. The
 * Get* methods report from the stored result, or fall back when it is null.
 */
namespace Simulation {
	//------------------------------------------------------------------------------
	// SIMULATION OBJECT CLASS.
	//------------------------------------------------------------------------------
	public class SimSeqHttpRequestUserAgeChangeExec : SimSeqHttpRequestBase {
		//--------------------------------------------------------------------------
		// MEMBER VARIABLES.

		//--------------------------------------------------------------------------
		// REQUEST FIELD.
		private int __year;
		/// <summary>
		/// Becomes true on the first assignment and is never reset, so an explicit 0 still counts
		/// as set.
		/// </summary>
		private bool __year__set = false;
		private int __month;
		private bool __month__set = false;

		//--------------------------------------------------------------------------
		// RESPOND JSON.
		private SimJsonUserAgeChangeExec __jsonResult;

		//--------------------------------------------------------------------------
		// REQUEST PROCESS.
		private DRAROTEC.SysCommandRequest request_;

		//--------------------------------------------------------------------------
		// MEMBER FUNCTIONS.
		public SimSeqHttpRequestUserAgeChangeExec() : base() {
		}

		//--------------------------------------------------------------------------
		// REQUEST FIELD ACCESSORS.
		public int year {
			get { return __year; }
			set { __year = value; __year__set = true; }
		}

		public int month {
			get { return __month; }
			set { __month = value; __month__set = true; }
		}

		//--------------------------------------------------------------------------
		// RESPOND JSON ACCESSOR.
		public SimJsonUserAgeChangeExec jsonResult {
			get { return __jsonResult; }
		}

		//--------------------------------------------------------------------------
		// PROTECTED FUNCTIONS.
		//--------------------------------------------------------------------------
		// API URL.
		protected override string url {
			get { return "/socialsv/iap/UserAgeChangeExec.do"; }
		}

		//--------------------------------------------------------------------------
		// REQUEST SETUP FIELD.
		protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest) {
			// For example, if year is set to 2000 and month is never assigned, only the field
			// year=2000 is added. If both are set, year is added before month.
			if (__year__set) {
				httpRequest.AddField("year", __year.ToString());
			}
			if (__month__set) {
				httpRequest.AddField("month", __month.ToString());
			}
		}

		//--------------------------------------------------------------------------
		// DESERIALIZE JSON.
		protected override System.Object Deserialize(System.String __jsonText) {
			var __respondJson = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			// Optional key. When present, it overwrites a static on SimSeqHttpRequestManager that
			// other request classes also write; when absent, the earlier value is left in place.
			var __clientWait = __respondJson.Find("client_wait");
			if (__clientWait != null) {
				SimSeqHttpRequestManager.client_wait = __clientWait.intValue;
			}
			__jsonResult = SimJsonUserAgeChangeExecSerializer.DeserializeJsonData(__respondJson);
			return __jsonResult;
		}

		//--------------------------------------------------------------------------
		// SIMULATION COMMAND.
		protected override void cmdDummyServer() {
			// Phase 0 launches the dummy server, waits on it and advances the phase. Phase 1 runs
			// on the next call and completes with the result.
			switch(phase) {
			case 0:
				WaitSequence(setupDummyServer_(new SimSeqDummyServerUserAgeChangeExec(this)));
				phase++;
				break;
			case 1:
				// The as cast yields null when the last result is absent or of another type, and
				// the Get* methods then return -1 or an empty message.
				__jsonResult = lastRequest.result as SimJsonUserAgeChangeExec;
				Done(__jsonResult);
				break;
			}
		}

		//--------------------------------------------------------------------------
		// COMMAND UTILITY.
		protected override System.Int32 GetResCode() {
			// -1 means no result is stored, which a caller can tell apart from a reply whose res
			// is 0.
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
