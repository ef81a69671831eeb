/*
 * Describes the guild level-up call: its url, a buildingNum field added only after the property is
 * assigned, and conversion of the reply to SimJsonGuildLevelUp. Deserialize stores any client_wait
 * in the shared static first, then fills __jsonResult. cmdDummyServer gets the result from
 * SimSeqDummyServerGuildLevelUp instead. The getters fall back to -1 or empty when no result is
 * held.
 */
namespace Simulation
{
	public class SimSeqHttpRequestGuildLevelUp : SimSeqHttpRequestBase
	{
		private DRAROTEC.SysCommandRequest request_;
		
		private int __buildingNum;
		private bool __buildingNum__set;
		private SimJsonGuildLevelUp __jsonResult;
		
		public SimSeqHttpRequestGuildLevelUp() {}
		
		public int buildingNum { get { return __buildingNum; } set { __buildingNum = value; __buildingNum__set = true; } }
		public SimJsonGuildLevelUp jsonResult { get { return __jsonResult; } }
	
		protected override string url { get { return "/socialsv/game/guild/GuildLevelUp.do"; } }
		
		protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest)
		{
			// The flag, not the value, decides inclusion: buildingNum 0 set through the property
			// is sent as "0", but left unset it is omitted.
			if(__buildingNum__set == true)
			{
				httpRequest.AddField("buildingNum", __buildingNum.ToString());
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
			
			__jsonResult = SimJsonGuildLevelUpSerializer.DeserializeJsonData(__jsonData);
			return __jsonResult;
		}
		
		protected override void cmdDummyServer()
		{
			switch(phase)
			{
				// Phase 0 starts the local server sequence with this request, waits on it and
				// advances, so the result is read only on a later call.
				case 0:
					WaitSequence(setupDummyServer_(new SimSeqDummyServerGuildLevelUp(this)));
					++phase;
					break;
				case 1:
					__jsonResult = lastRequest.result as SimJsonGuildLevelUp;
					Done(__jsonResult);
					break;
			}
		}
		
		protected override int GetResCode() { return __jsonResult == null ? -1 : __jsonResult.res; }
		protected override string GetErrorMessage()  { return __jsonResult == null ? string.Empty : __jsonResult.msg; }
		protected override int GetResStatus() { return __jsonResult == null ? -1 : __jsonResult.stat; }
	}
}
