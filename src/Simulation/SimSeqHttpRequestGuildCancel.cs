/*
 * Posts guildId to /socialsv/game/guild/GuildCancel.do and keeps the parsed SimJsonGuildCancel.
 * cmdDummyServer can take the result from SimSeqDummyServerGuildCancel instead, where res, stat
 * and msg are all defaults. The Get overrides return -1 or empty while no result is stored.
 */
namespace Simulation {
	public class SimSeqHttpRequestGuildCancel : SimSeqHttpRequestBase {
		private int	__guildId;
		private bool	__guildId__set;
		private SimJsonGuildCancel	__jsonResult;
		private DRAROTEC.SysCommandRequest	request_;

		public SimSeqHttpRequestGuildCancel() {
		}
		public int	guildId {
			get {
				return __guildId;
			}
			set {
				// Setting guildId also sets __guildId__set, so an assigned 0 is sent while an
				// unassigned id is left out of the request.
				__guildId = value;
				__guildId__set = true;
			}
		}
		public SimJsonGuildCancel	jsonResult {
			get {
				return	__jsonResult;
			}
		}
		protected override string	url {
			get {
				return	"/socialsv/game/guild/GuildCancel.do";
			}
		}
		protected override void	setupField_(DRAROTEC.SysHttpRequest httpRequest) {
			if (__guildId__set) {
				httpRequest.AddField("guildId", __guildId.ToString());
			}
		}
		protected override object	Deserialize(string __jsonText) {
			DRAROTEC.SysJsonData	json = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			// If the response carries client_wait, its int value replaces the static
			// SimSeqHttpRequestManager.client_wait, which all request classes share.
			DRAROTEC.SysJsonData	key = json.Find("client_wait");
			if (key != null) {
				SimSeqHttpRequestManager.client_wait = key.intValue;
			}
			__jsonResult = SimJsonGuildCancelSerializer.DeserializeJsonData(json);
			return __jsonResult;
		}
		protected override void	cmdDummyServer() {
			switch (phase) {
			case 0: 
				// The dummy server gets this request, and phase moves to 1 so the following pass
				// collects the result rather than starting a new server.
				WaitSequence(setupDummyServer_(new SimSeqDummyServerGuildCancel(this)));
				++phase;
				break;
			case 1: 
				// as yields null for a result of any other type, and GetResCode then reports -1.
				__jsonResult = lastRequest.result as SimJsonGuildCancel;
				Done(__jsonResult);
				break;
			}
		}
		/// <summary>
		/// -1 stands for no stored result, before Deserialize or phase 1 has set one or after a
		/// failed as cast.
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
