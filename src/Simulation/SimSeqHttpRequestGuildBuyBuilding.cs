/*
 * Posts buildingId to /socialsv/game/guild/GuildBuyBuilding.do and keeps the parsed
 * SimJsonGuildBuyBuilding. cmdDummyServer can take the result from
 * SimSeqDummyServerGuildBuyBuilding instead, which yields an all-default result. The three Get
 * overrides read the stored result and fall back to -1 or empty when there is none.
 */
namespace Simulation {
	public class SimSeqHttpRequestGuildBuyBuilding : SimSeqHttpRequestBase {
		private int	__buildingId;
		private bool	__buildingId__set;
		private SimJsonGuildBuyBuilding	__jsonResult;
		private DRAROTEC.SysCommandRequest	request_;

		public SimSeqHttpRequestGuildBuyBuilding() {
		}
		public int	buildingId {
			get {
				return __buildingId;
			}
			set {
				// The flag records that an assignment happened, so buildingId = 0 is still sent,
				// and an untouched property adds no field.
				__buildingId = value;
				__buildingId__set = true;
			}
		}
		public SimJsonGuildBuyBuilding	jsonResult {
			get {
				return	__jsonResult;
			}
		}
		protected override string	url {
			get {
				return	"/socialsv/game/guild/GuildBuyBuilding.do";
			}
		}
		protected override void	setupField_(DRAROTEC.SysHttpRequest httpRequest) {
			if (__buildingId__set) {
				httpRequest.AddField("buildingId", __buildingId.ToString());
			}
		}
		protected override object	Deserialize(string __jsonText) {
			DRAROTEC.SysJsonData	json = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			// A client_wait key, when present, overwrites the static
			// SimSeqHttpRequestManager.client_wait that every request class shares, before the
			// serializer reads the rest.
			DRAROTEC.SysJsonData	key = json.Find("client_wait");
			if (key != null) {
				SimSeqHttpRequestManager.client_wait = key.intValue;
			}
			__jsonResult = SimJsonGuildBuyBuildingSerializer.DeserializeJsonData(json);
			return __jsonResult;
		}
		protected override void	cmdDummyServer() {
			switch (phase) {
			case 0: 
				// Phase goes to 1 right after the dummy sequence starts, so the next pass reads
				// its result instead of starting another dummy server.
				WaitSequence(setupDummyServer_(new SimSeqDummyServerGuildBuyBuilding(this)));
				++phase;
				break;
			case 1: 
				// as gives null when the dummy result has another type; Done then gets null and
				// the Get overrides report -1 or empty.
				__jsonResult = lastRequest.result as SimJsonGuildBuyBuilding;
				Done(__jsonResult);
				break;
			}
		}
		/// <summary>
		/// -1 means no result is stored yet, either before Deserialize or phase 1 has run, or after
		/// a null from the as cast.
		/// </summary>
		protected override int	GetResCode() {
			if (__jsonResult == null) return	-1;
			return	__jsonResult.res;
		}
		protected override string	GetErrorMessage() {
			if (__jsonResult == null) return	string.Empty;
			return	__jsonResult.msg;
		}
		protected override int	GetResStatus() {
			if (__jsonResult == null) return	-1;
			return	__jsonResult.stat;
		}
	}
}
