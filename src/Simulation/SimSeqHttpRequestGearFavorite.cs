/*
 * Sends a gear favorite request with optional target and value fields and turns the reply into a
 * SimJsonGearFavorite. It follows the same pattern as the gear evolution request. Set flags decide
 * which fields are sent, and Deserialize updates the shared client_wait before parsing.
 * cmdDummyServer waits for SimSeqDummyServerGearFavorite in phase 0 and collects its result in
 * phase 1.
 */
namespace Simulation {
	public class SimSeqHttpRequestGearFavorite : SimSeqHttpRequestBase {
		private long __target;
		private bool __target__set;
		private int __value;
		private bool __value__set;
		private SimJsonGearFavorite __jsonResult;

		private DRAROTEC.SysCommandRequest request_;
		public SimSeqHttpRequestGearFavorite() {
			
		}

		public long target {
			set {
				__target = value;
				__target__set = true;
			}
			get {
				return __target;
			}
		}

		/// <summary>
		/// The property is itself named value, and inside its setter value is the assigned int, so
		/// __value = value stores that int.
		/// </summary>
		public int value {
			set {
				__value = value;
				__value__set = true;
			}
			get {
				return __value;
			}
		}

		public SimJsonGearFavorite jsonResult {
			get {
				return __jsonResult;
			}
		}

		protected override string url {
			get {
				return "/socialsv/game/equip/GearFavorite.do";
			}
		}

		protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest) {
			if(__target__set) {
				httpRequest.AddField("target", __target.ToString());
			}
			if(__value__set) {
				httpRequest.AddField("value", __value.ToString());
			}
		}

		protected override object Deserialize(string __jsonText) {
			DRAROTEC.SysJsonData jsonData_ = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			DRAROTEC.SysJsonData jsonDataClientWait_ = jsonData_.Find("client_wait");
			if(jsonDataClientWait_!=null) {
				SimSeqHttpRequestManager.client_wait = jsonDataClientWait_.intValue;
			}
			__jsonResult = SimJsonGearFavoriteSerializer.DeserializeJsonData(jsonData_);
			return __jsonResult;
		}

		protected override void cmdDummyServer() {
			switch(phase) {
			case 0:
				WaitSequence(setupDummyServer_(new SimSeqDummyServerGearFavorite(this)));
				++phase;
				break;
			case 1:
				// The as cast yields null if the dummy result is not a SimJsonGearFavorite, and
				// the getters below then fall back to their defaults.
				__jsonResult = lastRequest.result as SimJsonGearFavorite;
				Done(__jsonResult);
				break;
			}
		}

		/// <summary>
		/// Before any reply is stored, the code and status are -1 and the message is an empty
		/// string.
		/// </summary>
		protected override int GetResCode() {
			return (__jsonResult==null)?-1:__jsonResult.res;
		}
		protected override string GetErrorMessage() {
			return (__jsonResult==null)?string.Empty:__jsonResult.msg;
		}
		protected override int GetResStatus() {
			return (__jsonResult==null)?-1:__jsonResult.stat;
		}
	}
}
