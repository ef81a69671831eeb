/*
 * Request for the gacha lineup endpoint; it sends no form fields. Deserialize parses the reply and
 * copies any client_wait value into the static SimSeqHttpRequestManager.client_wait. It then fills
 * jsonResult through SimJsonGachaLineupSerializer. cmdDummyServer gets its result from
 * SimSeqDummyServerGachaLineup instead.
 */
using DRAROTEC;
namespace Simulation {
	public class SimSeqHttpRequestGachaLineup : SimSeqHttpRequestBase {

		private SimJsonGachaLineup __jsonResult;

		private SysCommandRequest request_;
		public SimJsonGachaLineup jsonResult {
			get { return __jsonResult; }
		}
		protected override string url {
			get { return "/socialsv/game/gacha/GachaLineup.do"; }
		}
		protected override void setupField_(SysHttpRequest httpRequest) {
		}

		protected override object Deserialize(string __jsonText) {
			SysJsonData __jsonData = SysJsonData.CreateFromJsonText(__jsonText);
			SysJsonData __nextTimeData = __jsonData.Find("client_wait");
			if (__nextTimeData != null) {
				SimSeqHttpRequestManager.client_wait = __nextTimeData.intValue;
			}
			__jsonResult = SimJsonGachaLineupSerializer.DeserializeJsonData(__jsonData);
			return __jsonResult;
		}
		protected override void cmdDummyServer() {
			switch (phase) {
			case 0:
				WaitSequence(setupDummyServer_(new SimSeqDummyServerGachaLineup(this)));
				++phase;
				break;
			case 1:
				// The as cast yields null when the result is missing or of another type;
				// GetResCode and GetResStatus then return -1, and GetErrorMessage returns an empty
				// string.
				__jsonResult = lastRequest.result as SimJsonGachaLineup;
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
