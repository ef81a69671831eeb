/*
 * Describes the guild expulsion call: its url, an optional expulsionUserId form field, and how the
 * reply becomes a SimJsonGuildExpulsion. Deserialize copies any client_wait into the static
 * SimSeqHttpRequestManager.client_wait before typed parsing. cmdDummyServer gets the reply from
 * SimSeqDummyServerGuildExpulsion instead. The getters read res, msg and stat from __jsonResult.
 */
namespace Simulation
{
	public class SimSeqHttpRequestGuildExpulsion : SimSeqHttpRequestBase
	{
		private DRAROTEC.SysCommandRequest request_;
		
		private int __expulsionUserId;
		private bool __expulsionUserId__set;
		private SimJsonGuildExpulsion __jsonResult;
		
		public SimSeqHttpRequestGuildExpulsion() {}
		
		/// <summary>
		/// The setter also raises __expulsionUserId__set, so an explicitly set 0 is still sent
		/// while a never-set id adds no field.
		/// </summary>
		public int expulsionUserId { get { return __expulsionUserId; } set { __expulsionUserId = value; __expulsionUserId__set = true; } }
		public SimJsonGuildExpulsion jsonResult { get { return __jsonResult; } }
	
		protected override string url { get { return "/socialsv/game/guild/GuildExpulsion.do"; } }
		
		protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest)
		{
			if(__expulsionUserId__set == true)
			{
				httpRequest.AddField("expulsionUserId", __expulsionUserId.ToString());
			}
		}
		
		protected override object Deserialize(string __jsonText)
		{
			DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			
			//サーバ側から制御時間をとる.
			
			DRAROTEC.SysJsonData obj_client_wait_ = __jsonData.Find("client_wait");
			if(null != obj_client_wait_){
				SimSeqHttpRequestManager.client_wait = obj_client_wait_.intValue;
			}
			
			__jsonResult = SimJsonGuildExpulsionSerializer.DeserializeJsonData(__jsonData);
			return __jsonResult;
		}
		
		protected override void cmdDummyServer()
		{
			switch(phase)
			{
				case 0:
					WaitSequence(setupDummyServer_(new SimSeqDummyServerGuildExpulsion(this)));
					++phase;
					break;
				case 1:
					// Phase 1 runs on a later call; the as cast leaves __jsonResult null if
					// lastRequest.result has another type, and the getters then give -1 and an
					// empty message.
					__jsonResult = lastRequest.result as SimJsonGuildExpulsion;
					Done(__jsonResult);
					break;
			}
		}
		
		protected override int GetResCode() { return __jsonResult == null ? -1 : __jsonResult.res; }
		protected override string GetErrorMessage()  { return __jsonResult == null ? string.Empty : __jsonResult.msg; }
		protected override int GetResStatus() { return __jsonResult == null ? -1 : __jsonResult.stat; }
	}
}
