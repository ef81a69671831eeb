/*
 * Sends fid to /socialsv/game/guild/GuildAccept.do and keeps the parsed SimJsonGuildAccept.
 * Through cmdDummyServer it can instead take its result from SimSeqDummyServerGuildAccept.
 * GetResCode, GetErrorMessage and GetResStatus read whichever result was stored last.
 */
namespace Simulation {
	public class SimSeqHttpRequestGuildAccept : SimSeqHttpRequestBase {
		private int	__fid;
		private bool	__fid__set;
		private SimJsonGuildAccept	__jsonResult;
		private DRAROTEC.SysCommandRequest	request_;

		public SimSeqHttpRequestGuildAccept() {
		}
		public int	fid {
			get {
				return __fid;
			}
			// Assigning sets __fid__set, so even fid = 0 is sent, while a fid that is never
			// assigned adds no field at all.
			set {
				__fid = value;
				__fid__set = true;
			}
		}
		public SimJsonGuildAccept	jsonResult {
			get {
				return	__jsonResult;
			}
		}
		protected override string	url {
			get {
				return	"/socialsv/game/guild/GuildAccept.do";
			}
		}
		protected override void	setupField_(DRAROTEC.SysHttpRequest httpRequest) {
			if (__fid__set) {
				httpRequest.AddField("fid", __fid.ToString());
			}
		}
		protected override object	Deserialize(string __jsonText) {
			DRAROTEC.SysJsonData	json = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			// When client_wait is present, its int value is copied into the static
			// SimSeqHttpRequestManager.client_wait, so it is shared across request classes rather
			// than kept per request.
			DRAROTEC.SysJsonData	key = json.Find("client_wait");
			if (key != null) {
				SimSeqHttpRequestManager.client_wait = key.intValue;
			}
			__jsonResult = SimJsonGuildAcceptSerializer.DeserializeJsonData(json);
			return __jsonResult;
		}
		protected override void	cmdDummyServer() {
			switch (phase) {
			case 0: 
				WaitSequence(setupDummyServer_(new SimSeqDummyServerGuildAccept(this)));
				++phase;
				break;
			case 1: 
				// Phase 1 runs after the dummy sequence waited on in phase 0; as gives null if
				// lastRequest.result is another type, and GetResCode then reports -1.
				__jsonResult = lastRequest.result as SimJsonGuildAccept;
				Done(__jsonResult);
				break;
			}
		}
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
