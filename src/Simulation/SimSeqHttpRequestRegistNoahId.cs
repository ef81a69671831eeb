/*
 * Sends RegistNoahId with an optional noah_id and maps the reply into SimJsonRegistNoahId.
 * Deserialize records client_wait and then delegates to the serializer. cmdDummyServer gets the
 * same kind of result from SimSeqDummyServerRegistNoahId over two phases.
 */
using Simulation;
using DRAROTEC;

namespace Simulation {
	public class SimSeqHttpRequestRegistNoahId : SimSeqHttpRequestBase {
		private string __noah_id;
		/// <summary>
		/// パラメータ noah_id がセットされているか.
		/// </summary>
		private bool __noah_id__set;
		public string noah_id
		{
			get {
				return this.__noah_id;
			}
			set {
				this.__noah_id = value;
				this.__noah_id__set = true;
			}
		}
		private SimJsonRegistNoahId __jsonResult;
		private SysCommandRequest request_;
		public SimJsonRegistNoahId jsonResult {
			get {
				return this.__jsonResult;
			}
		}
		protected override string url {
			get { return "/socialsv/game/account/RegistNoahId.do"; }
		}
		protected override void setupField_(SysHttpRequest httpRequest) {
			// noah_id is sent only after its setter has run, and then it must be non-null because
			// ToString is called on it.
			if( this.__noah_id__set ) {
				httpRequest.AddField("noah_id", this.__noah_id.ToString());
			}
		}
		protected override object Deserialize(string __jsonText) {
			SysJsonData json = SysJsonData.CreateFromJsonText(__jsonText);
			{
				// A client_wait key in the reply overwrites the static value shared by every
				// request; without the key, the old value stays.
				SysJsonData data = json.Find("client_wait");
				if (data != null) {
					SimSeqHttpRequestManager.client_wait = data.intValue;
				}
			}
			__jsonResult = SimJsonRegistNoahIdSerializer.DeserializeJsonData(json);
			return __jsonResult;
		}
		protected override void cmdDummyServer() {
			switch (phase) {
			case 0:
				// phase is advanced right after the dummy server starts, so the next call reads
				// its result instead of starting another one.
				WaitSequence(setupDummyServer_(new SimSeqDummyServerRegistNoahId(this)));
				phase++;
				break;
			case 1:
				__jsonResult = lastRequest.result as SimJsonRegistNoahId;
				Done(__jsonResult);
				break;
			}
		}
		protected override int GetResCode() {
			// These getters fall back to -1, string.Empty and -1 while __jsonResult is null, for
			// example when the dummy result was not a SimJsonRegistNoahId.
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
