/*
 * Describes one user name registration call: its API path, an optional user_name form field, and
 * how its JSON reply becomes a SimJsonUserNameRegist, including nextTutorialId. Assigning
 * user_name marks it for sending. Deserialize parses the reply, copies any client_wait into a
 * static on SimSeqHttpRequestManager, and keeps the typed result, which jsonResult exposes. In
 * simulation, cmdDummyServer runs SimSeqDummyServerUserNameRegist and takes its result in place of
 * a network reply.
 */
namespace Simulation {
	//------------------------------------------------------------------------------
	// SIMULATION OBJECT CLASS.
	//------------------------------------------------------------------------------
	public class SimSeqHttpRequestUserNameRegist : SimSeqHttpRequestBase {
		//--------------------------------------------------------------------------
		// MEMBER VARIABLES.

		//--------------------------------------------------------------------------
		// REQUEST FIELD.
		private string __user_name;
		/// <summary>
		/// Becomes true on the first assignment to user_name and stays true.
		/// </summary>
		private bool __user_name__set = false;

		//--------------------------------------------------------------------------
		// RESPOND JSON.
		private SimJsonUserNameRegist __jsonResult;

		//--------------------------------------------------------------------------
		// REQUEST PROCESS.
		private DRAROTEC.SysCommandRequest request_;

		//--------------------------------------------------------------------------
		// MEMBER FUNCTIONS.
		public SimSeqHttpRequestUserNameRegist() : base() {
		}

		//--------------------------------------------------------------------------
		// REQUEST FIELD ACCESSORS.
		public string user_name {
			get { return __user_name; }
			set { __user_name = value; __user_name__set = true; }
		}

		//--------------------------------------------------------------------------
		// RESPOND JSON ACCESSOR.
		public SimJsonUserNameRegist jsonResult {
			get { return __jsonResult; }
		}

		//--------------------------------------------------------------------------
		// PROTECTED FUNCTIONS.
		//--------------------------------------------------------------------------
		// API URL.
		protected override string url {
			get { return "/socialsv/game/tutorial/UserNameRegist.do"; }
		}

		//--------------------------------------------------------------------------
		// REQUEST SETUP FIELD.
		protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest) {
			if (__user_name__set) {
				// The field is sent only when user_name was assigned, and an empty string is still
				// sent. A null assignment sets the flag too, and ToString on null would throw
				// here, so callers must not assign null.
				httpRequest.AddField("user_name", __user_name.ToString());
			}
		}

		//--------------------------------------------------------------------------
		// DESERIALIZE JSON.
		protected override System.Object Deserialize(System.String __jsonText) {
			var __respondJson = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			// Optional key. If present, it overwrites a static on SimSeqHttpRequestManager that
			// every request class shown here writes to.
			var __clientWait = __respondJson.Find("client_wait");
			if (__clientWait != null) {
				SimSeqHttpRequestManager.client_wait = __clientWait.intValue;
			}
			__jsonResult = SimJsonUserNameRegistSerializer.DeserializeJsonData(__respondJson);
			return __jsonResult;
		}

		//--------------------------------------------------------------------------
		// SIMULATION COMMAND.
		protected override void cmdDummyServer() {
			// Phase 0 starts the dummy server, waits on it and advances. Phase 1, on the next
			// call, takes the result and completes.
			switch(phase) {
			case 0:
				WaitSequence(setupDummyServer_(new SimSeqDummyServerUserNameRegist(this)));
				phase++;
				break;
			case 1:
				// The as cast yields null when the result is absent or of another type, and the
				// Get* methods then report -1 or an empty message.
				__jsonResult = lastRequest.result as SimJsonUserNameRegist;
				Done(__jsonResult);
				break;
			}
		}

		//--------------------------------------------------------------------------
		// COMMAND UTILITY.
		protected override System.Int32 GetResCode() {
			// -1 marks the absence of a result, which is distinct from res 0 in a default reply.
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
