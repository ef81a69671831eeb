/*
 * Sends a gear awake request to the equip endpoint and turns the reply into a SimJsonGearAwake.
 * The reply comes either from JSON text or from SimSeqDummyServerGearAwake. The result getters
 * return -1 or string.Empty while no reply is stored.
 */
namespace Simulation {
	public class SimSeqHttpRequestGearAwake : SimSeqHttpRequestBase {
		private long __target;
		private bool __target__set=false;
		private SimJsonGearAwake __jsonResult;
		private DRAROTEC.SysCommandRequest request_;
		/// <summary>
		/// Any assignment marks target as set, including an assignment of 0. setupField_ posts the
		/// field only after such an assignment.
		/// </summary>
		public long target { get { return __target; } set { __target=value; __target__set=true; } }
		public SimJsonGearAwake jsonResult { get { return __jsonResult; } }
		public SimSeqHttpRequestGearAwake() {
		}
		// HttpRequest用の定義.
		protected override string url { get { return "/socialsv/game/equip/GearAwake.do"; } }
		protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest) {
			// Postフィールドを追加.
			if(__target__set) {
				httpRequest.AddField("target", __target.ToString());
			}
		}
		protected override object Deserialize(string __jsonText) {
			DRAROTEC.SysJsonData __workRoot = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			DRAROTEC.SysJsonData __workClientWait = __workRoot.Find("client_wait");
			if(__workClientWait!=null) {
				// client_wait is copied into a shared static on SimSeqHttpRequestManager before
				// parsing. The whole root, client_wait included, is then handed to the serializer.
				SimSeqHttpRequestManager.client_wait = __workClientWait.intValue;
			}
			__jsonResult = SimJsonGearAwakeSerializer.DeserializeJsonData(__workRoot);
			return __jsonResult;
		}
		// ダミーサーバのセットアップ.
		protected override void cmdDummyServer() {
			switch(phase) {
			case 0:
				// Phase 0 starts the dummy server and waits for it, and phase 1 runs after that
				// sequence has finished.
				WaitSequence(setupDummyServer_(new SimSeqDummyServerGearAwake(this)));
				phase++;
				break;
			case 1:
				// The as cast yields null when the stored result is not a SimJsonGearAwake. The
				// getters then report -1 and an empty message.
				__jsonResult = lastRequest.result as SimJsonGearAwake;
				Done(__jsonResult);
				break;
			}
		}
		protected override int GetResCode() {
			if(__jsonResult==null) { return -1; }
			return __jsonResult.res;
		}
		protected override string GetErrorMessage() {
			if(__jsonResult==null) { return string.Empty; }
			return __jsonResult.msg;
		}
		protected override int GetResStatus() {
			if(__jsonResult==null) { return -1; }
			return __jsonResult.stat;
		}
	}
}
