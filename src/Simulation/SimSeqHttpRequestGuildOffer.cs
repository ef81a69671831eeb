/*
 * Describes the guild offer call: its url, a guildId form field, and parsing of the reply into
 * SimJsonGuildOffer. Deserialize takes any client_wait into the shared static before typed
 * parsing. cmdDummyServer obtains the reply from SimSeqDummyServerGuildOffer over two phases.
 * Results live in __jsonResult.
 */
namespace Simulation
{
	public class SimSeqHttpRequestGuildOffer : SimSeqHttpRequestBase
	{
		private DRAROTEC.SysCommandRequest request_;
		
		private int __guildId;
		private bool __guildId__set;
		private SimJsonGuildOffer __jsonResult;
		
		public SimSeqHttpRequestGuildOffer() {}
		
		/// <summary>
		/// Setting guildId raises __guildId__set, which setupField_ checks, so only an assigned id,
		/// 0 included, is added as a field.
		/// </summary>
		public int guildId { get { return __guildId; } set { __guildId = value; __guildId__set = true; } }
		public SimJsonGuildOffer jsonResult { get { return __jsonResult; } }
	
		protected override string url { get { return "/socialsv/game/guild/GuildOffer.do"; } }
		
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
			if(null != obj_client_wait_){
				SimSeqHttpRequestManager.client_wait = obj_client_wait_.intValue;
			}
			
			__jsonResult = SimJsonGuildOfferSerializer.DeserializeJsonData(__jsonData);
			return __jsonResult;
		}
		
		protected override void cmdDummyServer()
		{
			switch(phase)
			{
				case 0:
					WaitSequence(setupDummyServer_(new SimSeqDummyServerGuildOffer(this)));
					++phase;
					break;
				case 1:
					__jsonResult = lastRequest.result as SimJsonGuildOffer;
					Done(__jsonResult);
					break;
			}
		}
		
		/// <summary>
		/// Each getter guards against a null __jsonResult, returning -1 for code and status and an
		/// empty message.
		/// </summary>
		protected override int GetResCode() { return __jsonResult == null ? -1 : __jsonResult.res; }
		protected override string GetErrorMessage()  { return __jsonResult == null ? string.Empty : __jsonResult.msg; }
		protected override int GetResStatus() { return __jsonResult == null ? -1 : __jsonResult.stat; }
	}
}
