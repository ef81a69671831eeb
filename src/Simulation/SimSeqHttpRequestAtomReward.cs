/*
 * Sends the atom reward request with up to three optional form fields and turns the reply into a
 * SimJsonAtomReward. Each setter raises a set flag, and setupField_ adds only the flagged fields.
 * Deserialize stores any client_wait value in shared static state before mapping the reply. The
 * result getters report -1 or an empty message until a result exists, and cmdDummyServer takes the
 * result from a SimSeqDummyServerAtomReward sequence.
 */
namespace Simulation
{
    public class SimSeqHttpRequestAtomReward : SimSeqHttpRequestBase
    {
		/// <summary>
		/// Each value has a paired flag, so an unassigned field is left out of the request while an
		/// explicit 0 or empty string is still sent.
		/// </summary>
		private string __url_scheme;
		private bool __url_scheme__set = false;
		private int __platform;
		private bool __platform__set = false;
		private string __noah_id;
		private bool __noah_id__set = false;

		private SimJsonAtomReward __jsonResult;

		public string url_scheme
		{
			get {
				return __url_scheme;
			}
			set {
				__url_scheme = value;
				__url_scheme__set = true;
			}
		}

		public int platform
		{
			get {
				return __platform;
			}
			set {
				__platform = value;
				__platform__set = true;
			}
		}

		public string noah_id
		{
			get {
				return __noah_id;
			}
			set {
				__noah_id = value;
				__noah_id__set = true;
			}
		}

		public SimJsonAtomReward jsonResult {
			get {
				return __jsonResult;
			}
		}

        protected override string url {
            get {
                return "/socialsv/atom/AtomReward.do";
            }
        }

        /// <summary>
        /// Adds a field only when its setter ran. A null url_scheme or noah_id still counts as set,
        /// and ToString is called on it here, so only non-null strings should be assigned. For
        /// example, setting only platform = 3 sends one field, platform=3.
        /// </summary>
        protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest)
        {
			if (__url_scheme__set)
			{
				httpRequest.AddField("url_scheme", __url_scheme.ToString());
			}
			if (__platform__set)
			{
				httpRequest.AddField("platform", __platform.ToString());
			}
			if (__noah_id__set)
			{
				httpRequest.AddField("noah_id", __noah_id.ToString());
			}
        }

        protected override object Deserialize(string __jsonText)
        {
            DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
            // client_wait is read before the full mapping and written to a static on
            // SimSeqHttpRequestManager that all requests share; if the key is absent, the earlier
            // value stays.
            DRAROTEC.SysJsonData clientWaitTemp = jsonData.Find("client_wait");
            if (clientWaitTemp != null) {
                SimSeqHttpRequestManager.client_wait = clientWaitTemp.intValue;
            }
            
            __jsonResult = SimJsonAtomRewardSerializer.DeserializeJsonData(jsonData);
            return __jsonResult;
        }

        private DRAROTEC.SysCommandRequest request_;

        protected override void cmdDummyServer()
        {
            switch(phase)
            {
                case 0:
                {
                    WaitSequence(setupDummyServer_(new SimSeqDummyServerAtomReward(this)));
                    ++phase;
                }
                break;

                case 1:
                {
                    __jsonResult = lastRequest.result as SimJsonAtomReward;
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

        public SimSeqHttpRequestAtomReward()
        {
        }
    }
}
