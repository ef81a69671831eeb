/*
 * Issues the quest-continue request and turns its reply into a SimJsonQuestContinue. Deserialize
 * parses the text, stores an optional client_wait value in the shared static
 * SimSeqHttpRequestManager.client_wait, then reads the same root. cmdDummyServer starts the local
 * dummy server in phase 0 and takes its result in phase 1.
 */
using System;
using DRAROTEC;
using Object = System.Object;
using Random = UnityEngine.Random;

namespace Simulation
{
	public class SimSeqHttpRequestQuestContinue : SimSeqHttpRequestBase
	{
		private DRAROTEC.SysCommandRequest request_;
		private SimJsonQuestContinue __jsonResult;
		public SimJsonQuestContinue jsonResult
		{
			get {return __jsonResult;}
		}
		
		public SimSeqHttpRequestQuestContinue()
		{
		
		}
		
		protected override string url
		{
			get { return "/socialsv/game/quest/QuestContinue.do";  }
		}
		protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest)
		{
		}
		protected override object Deserialize(string __jsonText)
		{
			SysJsonData dataRoot = SysJsonData.CreateFromJsonText(__jsonText);
			
			// client_wait is looked up with Find, not Pickout, before the root goes to the reply
			// deserializer.
			SysJsonData e0 = dataRoot.Find("client_wait");
			if(e0 != null){
				SimSeqHttpRequestManager.client_wait = e0.intValue;
			}
			
			__jsonResult = SimJsonQuestContinueSerializer.DeserializeJsonData(dataRoot);
			return __jsonResult;
		}
		protected override void cmdDummyServer()
		{
			switch(phase)
			{
			case 0:
				{
					WaitSequence(setupDummyServer_(new SimSeqDummyServerQuestContinue(this)));
				}
				++phase;
				break;
			case 1:
				{
					__jsonResult = lastRequest.result as SimJsonQuestContinue;
					Done(__jsonResult);
				}
				break;
			}
		}
		
		protected override int GetResCode()
		{
			// A null result means no reply has been stored yet, or the dummy result was not a
			// SimJsonQuestContinue; -1 marks that case.
			if(__jsonResult == null)
			{
				return -1;
			}
			
			return __jsonResult.res;
		}
		protected override string GetErrorMessage()
		{
			if(__jsonResult == null)
			{
				return string.Empty;
			}
			
			return __jsonResult.msg;
		}
		protected override int GetResStatus()
		{
			if(__jsonResult == null)
			{
				return -1;
			}
			
			return __jsonResult.stat;
		}
	}
}
