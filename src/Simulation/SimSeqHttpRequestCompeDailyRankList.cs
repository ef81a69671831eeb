/*
 * Request for the daily ranking call; it sends no form fields. Deserialize parses the reply,
 * copies an optional client_wait into the static SimSeqHttpRequestManager.client_wait, and hands
 * the same tree to SimJsonCompeDailyRankListSerializer to build jsonResult. cmdDummyServer starts
 * the local responder in phase 0 and takes its result in phase 1.
 */
using DRAROTEC;

namespace Simulation
{
	public class SimSeqHttpRequestCompeDailyRankList : SimSeqHttpRequestBase
	{
		private SimJsonCompeDailyRankList                __jsonResult;
		private SysCommandRequest                        request_;
	
		public SimSeqHttpRequestCompeDailyRankList ()
		{
		}

		public SimJsonCompeDailyRankList jsonResult
		{
			get{ return __jsonResult;}
		}

		protected override string url
		{
			get{ return "/socialsv/game/compe/CompeDailyRankList.do"; }
		}
	
		protected override void setupField_ (SysHttpRequest httpRequest)
		{
		}
	
		protected override object Deserialize (string __jsonText)
		{
			DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText (__jsonText);
			SysJsonData clientWait = jsonData.Find ("client_wait");
			if (clientWait != null)
			{
				// Set before the result fields are read, and left unchanged when the reply has no
				// client_wait.
				SimSeqHttpRequestManager.client_wait = clientWait.intValue;
			}
			__jsonResult = SimJsonCompeDailyRankListSerializer.DeserializeJsonData (jsonData);
			return __jsonResult;
		}
	
		protected override void cmdDummyServer ()
		{
			switch (phase)
			{
			case 0:
				WaitSequence (setupDummyServer_ (new SimSeqDummyServerCompeDailyRankList (this)));
				
				++phase;
				break;
				
			case 1:
				// A result of another type gives null here; GetResCode and GetResStatus then
				// return -1, and GetErrorMessage returns an empty string.
				__jsonResult = lastRequest.result as SimJsonCompeDailyRankList;
				Done (__jsonResult);
				break;
			}
		}
		protected override int GetResCode ()
		{
			if (__jsonResult == null)
			{
				return -1;	// タイムアウトやネットワークが利用できない場合考慮
			}
			return __jsonResult.res;
		}

		protected override string GetErrorMessage ()
		{
			if (__jsonResult == null)
			{
				return string.Empty;	// タイムアウトやネットワークが利用できない場合考慮
			}
			return __jsonResult.msg;
		}

		protected override int GetResStatus ()
		{
			if (__jsonResult == null)
			{
				return -1;	// タイムアウトやネットワークが利用できない場合考慮
			}
			return __jsonResult.stat;
		}
	}
}
