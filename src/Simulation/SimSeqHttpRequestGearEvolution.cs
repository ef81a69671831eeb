/*
 * Sends a gear evolution request with optional target and sacrifice fields and turns the JSON
 * reply into a SimJsonGearEvolution. A field is sent only if its setter was called. Deserialize
 * copies any client_wait value into the shared SimSeqHttpRequestManager.client_wait before parsing
 * the reply. cmdDummyServer instead takes the reply from SimSeqDummyServerGearEvolution over two
 * phases.
 */
namespace Simulation {
	public class SimSeqHttpRequestGearEvolution : SimSeqHttpRequestBase {
		private long __target;
		private bool __target__set;
		private string __sacrifice;
		private bool __sacrifice__set;
		private SimJsonGearEvolution __jsonResult;

		private DRAROTEC.SysCommandRequest request_;
		public SimSeqHttpRequestGearEvolution() {
			
		}

		/// <summary>
		/// The setter also marks the field as set. Assigning 0 therefore still sends target=0,
		/// while never assigning sends no target field at all.
		/// </summary>
		public long target {
			set {
				__target = value;
				__target__set = true;
			}
			get {
				return __target;
			}
		}

		public string sacrifice {
			set {
				__sacrifice = value;
				__sacrifice__set = true;
			}
			get {
				return __sacrifice;
			}
		}

		public SimJsonGearEvolution jsonResult {
			get {
				return __jsonResult;
			}
		}

		protected override string url {
			get {
				return "/socialsv/game/equip/GearEvolution.do";
			}
		}
		
		protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest) {
			if(__target__set) {
				httpRequest.AddField("target", __target.ToString());
			}
			if(__sacrifice__set) {
				httpRequest.AddField("sacrifice", __sacrifice.ToString());
			}
		}
		
		protected override object Deserialize(string __jsonText) {
			DRAROTEC.SysJsonData jsonData_ = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			DRAROTEC.SysJsonData jsonDataClientWait_ = jsonData_.Find("client_wait");
			if(jsonDataClientWait_!=null) {
				SimSeqHttpRequestManager.client_wait = jsonDataClientWait_.intValue;
			}
			__jsonResult = SimJsonGearEvolutionSerializer.DeserializeJsonData(jsonData_);
			return __jsonResult;
		}
		
		protected override void cmdDummyServer() {
			switch(phase) {
			case 0:
				WaitSequence(setupDummyServer_(new SimSeqDummyServerGearEvolution(this)));
				++phase;
				break;
			case 1:
				// Phase 1 runs after the dummy sequence has finished. If the result is of another
				// type, the as cast leaves __jsonResult null and GetResCode then returns -1.
				__jsonResult = lastRequest.result as SimJsonGearEvolution;
				Done(__jsonResult);
				break;
			}
		}
		
		/// <summary>
		/// Until a reply is stored, the code and status are -1 and the message is an empty string.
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
