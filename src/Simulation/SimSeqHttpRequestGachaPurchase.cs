/*
 * Request for the gacha purchase endpoint, carrying the optional form fields gachaId and multi.
 * Replies are handled as in the lineup request: client_wait goes into the static
 * SimSeqHttpRequestManager.client_wait, and the rest goes into jsonResult via
 * SimJsonGachaPurchaseSerializer. cmdDummyServer builds its reply with
 * SimSeqDummyServerGachaPurchase.
 */
using DRAROTEC;
namespace Simulation {
	public class SimSeqHttpRequestGachaPurchase : SimSeqHttpRequestBase {

		private int __gachaId;
		/// <summary>
		/// Records that the setter ran, so a value of 0 that was set can be told apart from one
		/// never set.
		/// </summary>
		private bool __gachaId__set = false;
		public int gachaId {
			get { return __gachaId; }
			set {
				__gachaId = value;
				__gachaId__set = true;
			}
		}
		private int __multi;
		private bool __multi__set = false;
		public int multi {
			get { return __multi; }
			set {
				__multi = value;
				__multi__set = true;
			}
		}
		private SimJsonGachaPurchase __jsonResult;

		private SysCommandRequest request_;
		public SimJsonGachaPurchase jsonResult {
			get { return __jsonResult; }
		}
		protected override string url {
			get { return "/socialsv/game/gacha/GachaPurchase.do"; }
		}
		protected override void setupField_(SysHttpRequest httpRequest) {
			// A field is sent only after its setter has run: with gachaId = 1002 and multi never
			// set, only gachaId with the text 1002 is added.
			if (__gachaId__set) {
				httpRequest.AddField("gachaId", __gachaId.ToString());
			}
			if (__multi__set) {
				httpRequest.AddField("multi", __multi.ToString());
			}
		}

		protected override object Deserialize(string __jsonText) {
			SysJsonData __jsonData = SysJsonData.CreateFromJsonText(__jsonText);
			SysJsonData __nextTimeData = __jsonData.Find("client_wait");
			if (__nextTimeData != null) {
				SimSeqHttpRequestManager.client_wait = __nextTimeData.intValue;
			}
			__jsonResult = SimJsonGachaPurchaseSerializer.DeserializeJsonData(__jsonData);
			return __jsonResult;
		}
		protected override void cmdDummyServer() {
			switch (phase) {
			// Phase 0 starts the dummy server and waits on it; when cmdDummyServer runs with phase
			// 1, it reads that result and finishes.
			case 0:
				WaitSequence(setupDummyServer_(new SimSeqDummyServerGachaPurchase(this)));
				++phase;
				break;
			case 1:
				__jsonResult = lastRequest.result as SimJsonGachaPurchase;
				Done(__jsonResult);
				break;
			}
		}
		protected override int GetResCode() {
			if (__jsonResult == null) return -1;
			return __jsonResult.res;
		}
		protected override string GetErrorMessage() {
			if (__jsonResult == null) return string.Empty;
			return __jsonResult.msg;
		}
		protected override int GetResStatus() {
			if (__jsonResult == null) return -1;
			return __jsonResult.stat;
		}
	}
}
