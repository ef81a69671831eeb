/*
 * Describes the guild member list call: its url, a guildId field sent only after the property is
 * set, and conversion of the reply into SimJsonGuildMemberList. Deserialize and the two-phase
 * cmdDummyServer both leave their result in __jsonResult, which the getters read.
 */
namespace Simulation
{
	public class SimSeqHttpRequestGuildMemberList : SimSeqHttpRequestBase
	{
		private DRAROTEC.SysCommandRequest request_;
		
		private int __guildId;
		private bool __guildId__set;
		private SimJsonGuildMemberList __jsonResult;
		
		public SimSeqHttpRequestGuildMemberList() {}
		
		public int guildId { get { return __guildId; } set { __guildId = value; __guildId__set = true; } }
		public SimJsonGuildMemberList jsonResult { get { return __jsonResult; } }
	
		protected override string url { get { return "/socialsv/game/guild/GuildMemberList.do"; } }
		
		protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest)
		{
			if(__guildId__set == true)
			{
				httpRequest.AddField("guildId", __guildId.ToString());
			}
		}
		
		protected override object Deserialize(string __jsonText)
		{
			DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			
			//サーバ側から制御時間をとる.
			
			DRAROTEC.SysJsonData obj_client_wait_ = __jsonData.Find("client_wait");
			// The intValue of any client_wait key goes to the static
			// SimSeqHttpRequestManager.client_wait, shared across requests, before the typed
			// serializer runs; without the key the static keeps its previous value.
			if(null != obj_client_wait_){
				SimSeqHttpRequestManager.client_wait = obj_client_wait_.intValue;
			}
			
			__jsonResult = SimJsonGuildMemberListSerializer.DeserializeJsonData(__jsonData);
			return __jsonResult;
		}
		
		protected override void cmdDummyServer()
		{
			switch(phase)
			{
				case 0:
					WaitSequence(setupDummyServer_(new SimSeqDummyServerGuildMemberList(this)));
					++phase;
					break;
				case 1:
					// The as cast yields null for a result of any other type, which the getters
					// turn into -1 and an empty message.
					__jsonResult = lastRequest.result as SimJsonGuildMemberList;
					Done(__jsonResult);
					break;
			}
		}
		
		protected override int GetResCode() { return __jsonResult == null ? -1 : __jsonResult.res; }
		protected override string GetErrorMessage()  { return __jsonResult == null ? string.Empty : __jsonResult.msg; }
		protected override int GetResStatus() { return __jsonResult == null ? -1 : __jsonResult.stat; }
	}
}
