/*
 * Sends RestoreInGame with an optional fbUserId and reads the reply into SimJsonRestoreInGame. The
 * GetRes* overrides expose res, msg and stat from it. cmdDummyServer takes the result from
 * SimSeqDummyServerRestoreInGame over two phases instead.
 */
using Simulation;
using DRAROTEC;

namespace Simulation {
	public class SimSeqHttpRequestRestoreInGame : SimSeqHttpRequestBase {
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
		private SimJsonRestoreInGame __jsonResult;
		private SysCommandRequest request_;
		public SimJsonRestoreInGame jsonResult {
			get {
				return this.__jsonResult;
			}
		}
		protected override string url {
			get { return "/socialsv/game/account/RestoreInGame.do"; }
		}
		protected override void setupField_(SysHttpRequest httpRequest) {
			// fbUserId is added only once assigned, and a value that was set must be non-null
			// since ToString is called on it.
			if( this.__fbUserId__set ) {
				httpRequest.AddField("fbUserId", this.__fbUserId.ToString());
			}
		}
		protected override object Deserialize(string __jsonText) {
			SysJsonData json = SysJsonData.CreateFromJsonText(__jsonText);
			{
				// The shared static client_wait changes only when the reply includes that key; the
				// latest reply wins.
				SysJsonData data = json.Find("client_wait");
				if (data != null) {
					SimSeqHttpRequestManager.client_wait = data.intValue;
				}
			}
			__jsonResult = SimJsonRestoreInGameSerializer.DeserializeJsonData(json);
			return __jsonResult;
		}
		protected override void cmdDummyServer() {
			switch (phase) {
			case 0:
				WaitSequence(setupDummyServer_(new SimSeqDummyServerRestoreInGame(this)));
				phase++;
				break;
			case 1:
				// Phase 1 runs on the call after the dummy server was started. A result of another
				// type leaves __jsonResult null.
				__jsonResult = lastRequest.result as SimJsonRestoreInGame;
				Done(__jsonResult);
				break;
			}
		}
		protected override int GetResCode() {
			// A null result yields -1 here and in GetResStatus, and string.Empty for the message.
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
