/*
 * Describes the guild friend search call: its url, a friend_code form field sent only once the
 * property is set, and parsing of the reply into SimJsonGuildFriendSearch. Replies come either
 * from JSON text via Deserialize or, under cmdDummyServer, from
 * SimSeqDummyServerGuildFriendSearch. Both paths store the object in __jsonResult for the getters.
 */
namespace Simulation
{
	public class SimSeqHttpRequestGuildFriendSearch : SimSeqHttpRequestBase
	{
		private DRAROTEC.SysCommandRequest request_;
		
		private int __friend_code;
		private bool __friend_code__set;
		private SimJsonGuildFriendSearch __jsonResult;
		
		public SimSeqHttpRequestGuildFriendSearch() {}
		
		public int friend_code { get { return __friend_code; } set { __friend_code = value; __friend_code__set = true; } }
		public SimJsonGuildFriendSearch jsonResult { get { return __jsonResult; } }
	
		protected override string url { get { return "/socialsv/game/guild/GuildFriendSearch.do"; } }
		
		protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest)
		{
			if(__friend_code__set == true)
			{
				httpRequest.AddField("friend_code", __friend_code.ToString());
			}
		}
		
		protected override object Deserialize(string __jsonText)
		{
			DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			
			//サーバ側から制御時間をとる.
			
			DRAROTEC.SysJsonData obj_client_wait_ = __jsonData.Find("client_wait");
			// client_wait is read from the raw tree before typed parsing and written to a static,
			// so the last reply carrying it sets the value seen by every request.
			if(null != obj_client_wait_){
				SimSeqHttpRequestManager.client_wait = obj_client_wait_.intValue;
			}
			
			__jsonResult = SimJsonGuildFriendSearchSerializer.DeserializeJsonData(__jsonData);
			return __jsonResult;
		}
		
		protected override void cmdDummyServer()
		{
			switch(phase)
			{
				case 0:
					WaitSequence(setupDummyServer_(new SimSeqDummyServerGuildFriendSearch(this)));
					++phase;
					break;
				case 1:
					__jsonResult = lastRequest.result as SimJsonGuildFriendSearch;
					Done(__jsonResult);
					break;
			}
		}
		
		/// <summary>
		/// Before any reply, or after a failed cast, __jsonResult is null and these report -1, an
		/// empty message and -1.
		/// </summary>
		protected override int GetResCode() { return __jsonResult == null ? -1 : __jsonResult.res; }
		protected override string GetErrorMessage()  { return __jsonResult == null ? string.Empty : __jsonResult.msg; }
		protected override int GetResStatus() { return __jsonResult == null ? -1 : __jsonResult.stat; }
	}
}
