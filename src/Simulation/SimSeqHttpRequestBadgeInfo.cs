/*
 * Requests badge info with no form fields and exposes the reply as a SimJsonBadgeInfo through
 * jsonResult. The result is set either by Deserialize from reply text or, in cmdDummyServer, from
 * the SimSeqDummyServerBadgeInfo sequence. Until then jsonResult is null, and the code and status
 * getters return -1.
 */
namespace Simulation
{
    public class SimSeqHttpRequestBadgeInfo : SimSeqHttpRequestBase
    {
		private SimJsonBadgeInfo __jsonResult;

		public SimJsonBadgeInfo jsonResult {
			get {
				return __jsonResult;
			}
		}

        protected override string url {
            get {
                return "/socialsv/game/home/BadgeInfo.do";
            }
        }

        /// <summary>
        /// Empty because this call sends no parameters.
        /// </summary>
        protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest)
        {
        }

        protected override object Deserialize(string __jsonText)
        {
            DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
            DRAROTEC.SysJsonData clientWaitTemp = jsonData.Find("client_wait");
            if (clientWaitTemp != null) {
                SimSeqHttpRequestManager.client_wait = clientWaitTemp.intValue;
            }
            
            __jsonResult = SimJsonBadgeInfoSerializer.DeserializeJsonData(jsonData);
            return __jsonResult;
        }

        private DRAROTEC.SysCommandRequest request_;

        /// <summary>
        /// Two-step phase machine: phase 0 starts the dummy server sequence with this request and
        /// advances, and phase 1 takes lastRequest.result. The as cast gives null if that result is
        /// of another type, and the getters then report -1 and an empty message.
        /// </summary>
        protected override void cmdDummyServer()
        {
            switch(phase)
            {
                case 0:
                {
                    WaitSequence(setupDummyServer_(new SimSeqDummyServerBadgeInfo(this)));
                    ++phase;
                }
                break;

                case 1:
                {
                    __jsonResult = lastRequest.result as SimJsonBadgeInfo;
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

        public SimSeqHttpRequestBadgeInfo()
        {
        }
    }
}
