/*
 * Describes one profile update call: its API path, its optional form fields and how its JSON reply
 * becomes a SimJsonUpdateProfile. Callers set any of the four properties, and setupField_ later
 * adds only those that were assigned. Deserialize parses the reply, copies any client_wait value
 * into a static shared by SimSeqHttpRequestManager, and stores the typed result. In simulation,
 * cmdDummyServer runs a SimSeqDummyServerUpdateProfile instead and takes its result. The Get*
 * utilities read res, msg and stat from whichever result was stored.
 */
namespace Simulation {
	//------------------------------------------------------------------------------
	// SIMULATION OBJECT CLASS.
	//------------------------------------------------------------------------------
	public class SimSeqHttpRequestUpdateProfile : SimSeqHttpRequestBase {
		//--------------------------------------------------------------------------
		// MEMBER VARIABLES.

		//--------------------------------------------------------------------------
		// REQUEST FIELD.
		private string __userName;
		/// <summary>
		/// Each __set flag becomes true on the first assignment and is never cleared, so it records
		/// whether the caller ever set the field, even to its default value.
		/// </summary>
		private bool __userName__set = false;
		private int __degreeId;
		private bool __degreeId__set = false;
		private string __comment;
		private bool __comment__set = false;
		private string __battleComment;
		private bool __battleComment__set = false;

		//--------------------------------------------------------------------------
		// RESPOND JSON.
		private SimJsonUpdateProfile __jsonResult;

		//--------------------------------------------------------------------------
		// REQUEST PROCESS.
		private DRAROTEC.SysCommandRequest request_;

		//--------------------------------------------------------------------------
		// MEMBER FUNCTIONS.
		public SimSeqHttpRequestUpdateProfile() : base() {
		}

		//--------------------------------------------------------------------------
		// REQUEST FIELD ACCESSORS.
		public string userName {
			get { return __userName; }
			set { __userName = value; __userName__set = true; }
		}

		public int degreeId {
			get { return __degreeId; }
			set { __degreeId = value; __degreeId__set = true; }
		}

		public string comment {
			get { return __comment; }
			set { __comment = value; __comment__set = true; }
		}

		public string battleComment {
			get { return __battleComment; }
			set { __battleComment = value; __battleComment__set = true; }
		}

		//--------------------------------------------------------------------------
		// RESPOND JSON ACCESSOR.
		public SimJsonUpdateProfile jsonResult {
			get { return __jsonResult; }
		}

		//--------------------------------------------------------------------------
		// PROTECTED FUNCTIONS.
		//--------------------------------------------------------------------------
		// API URL.
		protected override string url {
			get { return "/socialsv/game/option/UpdateProfile.do"; }
		}

		//--------------------------------------------------------------------------
		// REQUEST SETUP FIELD.
		protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest) {
			if (__userName__set) {
				// Fields that were never assigned are left out of the request entirely, while a
				// field explicitly set to 0 is sent as "0". Assigning null to a string property
				// still sets its flag, and ToString on that null would throw here, so callers must
				// not assign null.
				httpRequest.AddField("userName", __userName.ToString());
			}
			if (__degreeId__set) {
				httpRequest.AddField("degreeId", __degreeId.ToString());
			}
			if (__comment__set) {
				httpRequest.AddField("comment", __comment.ToString());
			}
			if (__battleComment__set) {
				httpRequest.AddField("battleComment", __battleComment.ToString());
			}
		}

		//--------------------------------------------------------------------------
		// DESERIALIZE JSON.
		protected override System.Object Deserialize(System.String __jsonText) {
			var __respondJson = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			// client_wait is optional. When it is present, its int value overwrites a static on
			// SimSeqHttpRequestManager, which all request classes shown here write to. When it is
			// absent, the previous value stays.
			var __clientWait = __respondJson.Find("client_wait");
			if (__clientWait != null) {
				SimSeqHttpRequestManager.client_wait = __clientWait.intValue;
			}
			__jsonResult = SimJsonUpdateProfileSerializer.DeserializeJsonData(__respondJson);
			return __jsonResult;
		}

		//--------------------------------------------------------------------------
		// SIMULATION COMMAND.
		protected override void cmdDummyServer() {
			// Two-step phase machine. Phase 0 starts the dummy server, waits on it and advances;
			// the following call, in phase 1, takes its result and finishes.
			switch(phase) {
			case 0:
				WaitSequence(setupDummyServer_(new SimSeqDummyServerUpdateProfile(this)));
				phase++;
				break;
			case 1:
				// The as cast gives null if the last result is missing or of another type. In that
				// case the Get* utilities below report -1 and an empty message.
				__jsonResult = lastRequest.result as SimJsonUpdateProfile;
				Done(__jsonResult);
				break;
			}
		}

		//--------------------------------------------------------------------------
		// COMMAND UTILITY.
		protected override System.Int32 GetResCode() {
			// -1 marks that no result exists yet, which is distinct from the default res of 0 in
			// an empty reply.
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
