/*
 * Sends a Restore request with optional account, password and fbUserId and turns the reply into
 * SimJsonRestore. Each setter flags its parameter, setupField_ adds only the flagged ones, and
 * Deserialize records client_wait before mapping the body. With the dummy server, cmdDummyServer
 * runs SimSeqDummyServerRestore in phase 0 and takes its result in phase 1.
 */
using Simulation;
using DRAROTEC;

namespace Simulation {
	public class SimSeqHttpRequestRestore : SimSeqHttpRequestBase {
		private string __account;
		/// <summary>
		/// パラメータ account がセットされているか.
		/// </summary>
		private bool __account__set;
		public string account
		{
			get {
				return this.__account;
			}
			set {
				this.__account = value;
				this.__account__set = true;
			}
		}
		private string __password;
		/// <summary>
		/// パラメータ password がセットされているか.
		/// </summary>
		private bool __password__set;
		public string password
		{
			get {
				return this.__password;
			}
			set {
				this.__password = value;
				this.__password__set = true;
			}
		}
		private string __fbUserId;
		/// <summary>
		/// パラメータ fbUserId がセットされているか.
		/// </summary>
		private bool __fbUserId__set;
		public string fbUserId
		{
			get {
				return this.__fbUserId;
			}
			set {
				this.__fbUserId = value;
				this.__fbUserId__set = true;
			}
		}
		private SimJsonRestore __jsonResult;
		private SysCommandRequest request_;
		public SimJsonRestore jsonResult {
			get {
				return this.__jsonResult;
			}
		}
		protected override string url {
			get { return "/socialsv/game/account/Restore.do"; }
		}
		protected override void setupField_(SysHttpRequest httpRequest) {
			// Only assigned parameters are sent, in the order account, password, fbUserId; setting
			// just account and password sends two fields. A value that was set must be non-null
			// because ToString is called on it.
			if( this.__account__set ) {
				httpRequest.AddField("account", this.__account.ToString());
			}
			if( this.__password__set ) {
				httpRequest.AddField("password", this.__password.ToString());
			}
			if( this.__fbUserId__set ) {
				httpRequest.AddField("fbUserId", this.__fbUserId.ToString());
			}
		}
		protected override object Deserialize(string __jsonText) {
			SysJsonData json = SysJsonData.CreateFromJsonText(__jsonText);
			{
				// A client_wait key in the reply overwrites the static
				// SimSeqHttpRequestManager.client_wait for all requests.
				SysJsonData data = json.Find("client_wait");
				if (data != null) {
					SimSeqHttpRequestManager.client_wait = data.intValue;
				}
			}
			__jsonResult = SimJsonRestoreSerializer.DeserializeJsonData(json);
			return __jsonResult;
		}
		protected override void cmdDummyServer() {
			switch (phase) {
			case 0:
				WaitSequence(setupDummyServer_(new SimSeqDummyServerRestore(this)));
				phase++;
				break;
			case 1:
				// The as cast yields null if the dummy server's result is not a SimJsonRestore,
				// and that null is what Done receives.
				__jsonResult = lastRequest.result as SimJsonRestore;
				Done(__jsonResult);
				break;
			}
		}
		protected override int GetResCode() {
			// Before any reply, or after a null cast, these methods return -1, -1 and
			// string.Empty.
			if (__jsonResult==null) return -1;
			return __jsonResult.res;
		}
		protected override string GetErrorMessage() {
			if (__jsonResult==null) return string.Empty;
			return __jsonResult.msg;
		}
		protected override int GetResStatus() {
			if (__jsonResult==null) return -1;
			return __jsonResult.stat;
		}
	}
}
