/*
 * Posts guildId to /socialsv/game/guild/GuildChatGet.do and keeps the parsed SimJsonGuildChatGet,
 * chat list included. cmdDummyServer can take the result from SimSeqDummyServerGuildChatGet
 * instead, which has an empty chat list. The Get overrides return -1 or empty while no result is
 * stored.
 */
namespace Simulation {
	public class SimSeqHttpRequestGuildChatGet : SimSeqHttpRequestBase {
		private int	__guildId;
		private bool	__guildId__set;
		private SimJsonGuildChatGet	__jsonResult;
		private DRAROTEC.SysCommandRequest	request_;

		public SimSeqHttpRequestGuildChatGet() {
		}
		public int	guildId {
			get {
				return __guildId;
			}
			set {
				// The flag makes guildId optional on the wire: a set 0 is still sent, while an
				// unset id adds no field.
				__guildId = value;
				__guildId__set = true;
			}
		}
		public SimJsonGuildChatGet	jsonResult {
			get {
				return	__jsonResult;
			}
		}
		protected override string	url {
			get {
				return	"/socialsv/game/guild/GuildChatGet.do";
			}
		}
		protected override void	setupField_(DRAROTEC.SysHttpRequest httpRequest) {
			if (__guildId__set) {
				httpRequest.AddField("guildId", __guildId.ToString());
			}
		}
		protected override object	Deserialize(string __jsonText) {
			DRAROTEC.SysJsonData	json = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			// A client_wait value in the response overwrites the static
			// SimSeqHttpRequestManager.client_wait shared by every request class, before the chat
			// list is parsed.
			DRAROTEC.SysJsonData	key = json.Find("client_wait");
			if (key != null) {
				SimSeqHttpRequestManager.client_wait = key.intValue;
			}
			__jsonResult = SimJsonGuildChatGetSerializer.DeserializeJsonData(json);
			return __jsonResult;
		}
		protected override void	cmdDummyServer() {
			switch (phase) {
			case 0: 
				// Phase advances to 1 once the dummy sequence is waited on, so the next pass takes
				// its result.
				WaitSequence(setupDummyServer_(new SimSeqDummyServerGuildChatGet(this)));
				++phase;
				break;
			case 1: 
				// as gives null if the dummy result is not a SimJsonGuildChatGet, which leaves
				// jsonResult null and makes GetResCode return -1.
				__jsonResult = lastRequest.result as SimJsonGuildChatGet;
				Done(__jsonResult);
				break;
			}
		}
		/// <summary>
		/// -1 marks that no result is stored yet: before Deserialize or phase 1 has stored one, or
		/// when the as cast gave null.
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
