/*
 * Issues the profile request and turns its reply into a SimJsonProfile. Deserialize parses the
 * text, copies an optional client_wait value into the shared static
 * SimSeqHttpRequestManager.client_wait, then reads the same root as a profile. cmdDummyServer
 * instead runs the local dummy server in two phases. The three getters report res, msg and stat
 * from the stored result.
 */
using System;
using DRAROTEC;
using Object = System.Object;
using Random = UnityEngine.Random;

namespace Simulation
{
	public class SimSeqHttpRequestProfile : SimSeqHttpRequestBase
	{
		private DRAROTEC.SysCommandRequest request_;
		private SimJsonProfile __jsonResult;
		public SimJsonProfile jsonResult
		{
			get {return __jsonResult;}
		}
		
		public SimSeqHttpRequestProfile()
		{
		
		}
		
		protected override string url
		{
			get { return "/socialsv/game/option/Profile.do";  }
		}
		protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest)
		{
		}
		protected override object Deserialize(string __jsonText)
		{
			SysJsonData dataRoot = SysJsonData.CreateFromJsonText(__jsonText);
			
			SysJsonData e0 = dataRoot.Find("client_wait");
			if(e0 != null){
				SimSeqHttpRequestManager.client_wait = e0.intValue;
			}
			
			__jsonResult = SimJsonProfileSerializer.DeserializeJsonData(dataRoot);
			return __jsonResult;
		}
		protected override void cmdDummyServer()
		{
			switch(phase)
			{
			case 0:
				{
					WaitSequence(setupDummyServer_(new SimSeqDummyServerProfile(this)));
				}
				++phase;
				break;
			case 1:
				{
					// The as cast yields null when the result is not a SimJsonProfile, and the
					// getters then report -1, an empty string and -1.
					__jsonResult = lastRequest.result as SimJsonProfile;
					Done(__jsonResult);
				}
				break;
			}
		}
		
		protected override int GetResCode()
		{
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
