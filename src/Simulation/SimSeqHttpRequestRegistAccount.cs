/*
 * Builds the RegistAccount request and reads its reply. Each public setter stores a value and
 * marks it as set, and setupField_ sends only the marked parameters. Deserialize turns the
 * response into a SimJsonRegistAccount, which the GetRes* overrides read from. cmdDummyServer
 * instead takes the result from SimSeqDummyServerRegistAccount.
 */
using Simulation;
using DRAROTEC;

namespace Simulation {
	public class SimSeqHttpRequestRegistAccount : SimSeqHttpRequestBase {
		private int __platform;
		/// <summary>
		/// パラメータ platform がセットされているか.
		/// </summary>
		private bool __platform__set;
		/// <summary>
		/// テスト用 0:Android, 1:ios
		/// </summary>
		public int platform
		{
			get {
				return this.__platform;
			}
			// Setting marks the parameter as present even when the value is 0. So an explicit 0 is
			// sent, while a platform that was never set is left out.
			set {
				this.__platform = value;
				this.__platform__set = true;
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
		private int __lang;
		/// <summary>
		/// パラメータ lang がセットされているか.
		/// </summary>
		private bool __lang__set;
		public int lang
		{
			get {
				return this.__lang;
			}
			set {
				this.__lang = value;
				this.__lang__set = true;
			}
		}
		private SimJsonRegistAccount __jsonResult;
		private SysCommandRequest request_;
		public SimJsonRegistAccount jsonResult {
			get {
				return this.__jsonResult;
			}
		}
		protected override string url {
			get { return "/socialsv/game/account/RegistAccount.do"; }
		}
		/// <summary>
		/// Only parameters that were set are added. For example, platform = 1 with fbUserId and
		/// lang untouched sends just platform=1.
		/// </summary>
		protected override void setupField_(SysHttpRequest httpRequest) {
			if( this.__platform__set ) {
				httpRequest.AddField("platform", this.__platform.ToString());
			}
			if( this.__fbUserId__set ) {
				// An fbUserId that was set to null is sent as an empty field rather than left out.
				httpRequest.AddField("fbUserId", this.__fbUserId ?? string.Empty);
			}
			if( this.__lang__set ) {
				httpRequest.AddField("lang", this.__lang.ToString());
			}
		}
		protected override object Deserialize(string __jsonText) {
			SysJsonData json = SysJsonData.CreateFromJsonText(__jsonText);
			{
				// client_wait is copied into the static SimSeqHttpRequestManager.client_wait
				// before the body is mapped, so every request sees the last value received. A
				// reply without the key leaves the old value in place.
				SysJsonData data = json.Find("client_wait");
				if (data != null) {
					SimSeqHttpRequestManager.client_wait = data.intValue;
				}
			}
			__jsonResult = SimJsonRegistAccountSerializer.DeserializeJsonData(json);
			return __jsonResult;
		}
		protected override void cmdDummyServer() {
			// Phase 0 starts the dummy server and waits for it. On a later call, phase 1 reads
			// lastRequest.result; the as cast gives null if that result is of another type.
			switch (phase) {
			case 0:
				WaitSequence(setupDummyServer_(new SimSeqDummyServerRegistAccount(this)));
				phase++;
				break;
			case 1:
				__jsonResult = lastRequest.result as SimJsonRegistAccount;
				Done(__jsonResult);
				break;
			}
		}
		protected override int GetResCode() {
			// With no result the three getters return -1, -1 and string.Empty, so a missing reply
			// reads as a negative res.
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
