/*
 * Handles the game base data request in the simulation. The request sends hash and lang only when
 * they were assigned. It then parses the reply or, in dummy mode, takes the dummy server's empty
 * SimJsonGameBaseData, and it exposes res, msg and stat from the stored result.
 */
using DRAROTEC;

namespace Simulation
{
	public class SimSeqDummyServerGameBaseData : SimSeqHttpDummyServerBase {
		private SimSeqHttpRequestGameBaseData request_ = null;
		public SimSeqDummyServerGameBaseData(SimSeqHttpRequestGameBaseData request) {
			this.request_ = request;
		}

		protected override void cmdEntry() {
			// The initializer is empty, so every field keeps its constructor default.
			SimJsonGameBaseData result_ = new SimJsonGameBaseData() {
			};
			
			Done(result_);
		}
	}
}

namespace Simulation
{

	using DRAROTEC;

	public class SimSeqHttpRequestGameBaseData : SimSeqHttpRequestBase {
		/// <summary>
		/// The set flag records only that the setter ran, whatever value was assigned.
		/// </summary>
		private bool __hash__set = false;
		private string __hash = string.Empty;

		public string hash {
			get { 
				return this.__hash; 
			}
			set { 
				this.__hash = value;
				this.__hash__set = true;
			}
		}

		private bool __lang__set = false;
		private int __lang = 0;

		public int lang {
			get { 
				return this.__lang; 
			}
			set { 
				this.__lang = value;
				this.__lang__set = true;
			}
		}

		private SimJsonGameBaseData __jsonResult;
		private SysCommandRequest request_ = null;
		public SimSeqHttpRequestGameBaseData() {
		}

		public SimJsonGameBaseData jsonResult {
			get { return this.__jsonResult; }
		}

		protected override string url {
			get { return "/socialsv/game/GameBaseData.do"; }
		}

		protected override void setupField_(SysHttpRequest httpRequest) {
			// A field is added only if its setter was called, so assigning lang = 0 still sends
			// lang as "0", while never assigning it sends nothing. Values are sent as their
			// ToString text.
			if(this.__hash__set) httpRequest.AddField("hash", this.__hash.ToString());
			if(this.__lang__set) httpRequest.AddField("lang", this.__lang.ToString());
		}

		protected override object Deserialize(string __jsonText) {
			SysJsonData json_ = SysJsonData.CreateFromJsonText(__jsonText);
			SysJsonData client_wait_ = json_.Find("client_wait");
			if(client_wait_ != null) {
				SimSeqHttpRequestManager.client_wait = client_wait_.intValue;
			}
			this.__jsonResult = SimJsonGameBaseDataSerializer.DeserializeJsonData(json_);
			return this.__jsonResult;
		}

		protected override void cmdDummyServer() {
			switch (phase) {
				case 0:
				WaitSequence(setupDummyServer_(new SimSeqDummyServerGameBaseData(this)));
				++phase;
				break;
				case 1:
				// A result of another type becomes null here, after which the getters return -1 or
				// an empty message.
				this.__jsonResult = this.lastRequest.result as SimJsonGameBaseData;
				Done(this.__jsonResult);
				break;
			}
		}

		protected override int GetResCode() {
			if(this.__jsonResult == null) return -1;
			return this.__jsonResult.res;
		}

		protected override string GetErrorMessage() {
			if(this.__jsonResult == null) return string.Empty;
			return this.__jsonResult.msg;
		}

		protected override int GetResStatus() {
			if(this.__jsonResult == null) return -1;
			return this.__jsonResult.stat;
		}
	}
}
