/*
 * Sends the battle detail request with up to nine optional int fields and reads the reply into a
 * SimJsonBattleDetail. Setters flag each assigned value, and setupField_ turns only flagged values
 * into form fields. Deserialize records client_wait in SimSeqHttpRequestManager and then maps the
 * reply. The res, msg and stat getters fall back to -1, an empty string and -1 while no result
 * exists, and cmdDummyServer gets the result from a SimSeqDummyServerBattleDetail sequence rather
 * than from reply text.
 */
namespace Simulation
{
    public class SimSeqHttpRequestBattleDetail : SimSeqHttpRequestBase
    {
		/// <summary>
		/// Every value below has a __set partner that its setter raises and that nothing here
		/// clears, so once a value is assigned it is sent whenever setupField_ runs.
		/// </summary>
		private int __order;
		private bool __order__set = false;
		private int __comboMax;
		private bool __comboMax__set = false;
		private int __mAttack;
		private bool __mAttack__set = false;
		private int __guard;
		private bool __guard__set = false;
		private int __justGuard;
		private bool __justGuard__set = false;
		private int __dmgMax;
		private bool __dmgMax__set = false;
		private int __stun;
		private bool __stun__set = false;
		private int __gbJoin;
		private bool __gbJoin__set = false;
		private int __counter;
		private bool __counter__set = false;

		private SimJsonBattleDetail __jsonResult;

		public int order
		{
			get {
				return __order;
			}
			set {
				__order = value;
				__order__set = true;
			}
		}

		public int comboMax
		{
			get {
				return __comboMax;
			}
			set {
				__comboMax = value;
				__comboMax__set = true;
			}
		}

		public int mAttack
		{
			get {
				return __mAttack;
			}
			set {
				__mAttack = value;
				__mAttack__set = true;
			}
		}

		public int guard
		{
			get {
				return __guard;
			}
			set {
				__guard = value;
				__guard__set = true;
			}
		}

		public int justGuard
		{
			get {
				return __justGuard;
			}
			set {
				__justGuard = value;
				__justGuard__set = true;
			}
		}

		public int dmgMax
		{
			get {
				return __dmgMax;
			}
			set {
				__dmgMax = value;
				__dmgMax__set = true;
			}
		}

		public int stun
		{
			get {
				return __stun;
			}
			set {
				__stun = value;
				__stun__set = true;
			}
		}

		public int gbJoin
		{
			get {
				return __gbJoin;
			}
			set {
				__gbJoin = value;
				__gbJoin__set = true;
			}
		}

		public int counter
		{
			get {
				return __counter;
			}
			set {
				__counter = value;
				__counter__set = true;
			}
		}

		public SimJsonBattleDetail jsonResult {
			get {
				return __jsonResult;
			}
		}

        protected override string url {
            get {
                return "/socialsv/game/result/BattleDetail.do";
            }
        }

        /// <summary>
        /// Fields are added in declaration order and only when flagged. With order = 2 and stun = 0
        /// assigned and the rest untouched, exactly two fields go out, order=2 and stun=0; the zero
        /// is sent because the flag decides, not the value.
        /// </summary>
        protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest)
        {
			if (__order__set)
			{
				httpRequest.AddField("order", __order.ToString());
			}
			if (__comboMax__set)
			{
				httpRequest.AddField("comboMax", __comboMax.ToString());
			}
			if (__mAttack__set)
			{
				httpRequest.AddField("mAttack", __mAttack.ToString());
			}
			if (__guard__set)
			{
				httpRequest.AddField("guard", __guard.ToString());
			}
			if (__justGuard__set)
			{
				httpRequest.AddField("justGuard", __justGuard.ToString());
			}
			if (__dmgMax__set)
			{
				httpRequest.AddField("dmgMax", __dmgMax.ToString());
			}
			if (__stun__set)
			{
				httpRequest.AddField("stun", __stun.ToString());
			}
			if (__gbJoin__set)
			{
				httpRequest.AddField("gbJoin", __gbJoin.ToString());
			}
			if (__counter__set)
			{
				httpRequest.AddField("counter", __counter.ToString());
			}
        }

        protected override object Deserialize(string __jsonText)
        {
            DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
            // Reads client_wait first into the static shared with every other request type; when
            // the key is absent, the previous value is kept.
            DRAROTEC.SysJsonData clientWaitTemp = jsonData.Find("client_wait");
            if (clientWaitTemp != null) {
                SimSeqHttpRequestManager.client_wait = clientWaitTemp.intValue;
            }
            
            __jsonResult = SimJsonBattleDetailSerializer.DeserializeJsonData(jsonData);
            return __jsonResult;
        }

        private DRAROTEC.SysCommandRequest request_;

        /// <summary>
        /// Phase 0 starts the dummy server sequence with this request and advances. On the next
        /// pass, phase 1 takes lastRequest.result, and if that is not a SimJsonBattleDetail, the as
        /// cast leaves __jsonResult null.
        /// </summary>
        protected override void cmdDummyServer()
        {
            switch(phase)
            {
                case 0:
                {
                    WaitSequence(setupDummyServer_(new SimSeqDummyServerBattleDetail(this)));
                    ++phase;
                }
                break;

                case 1:
                {
                    __jsonResult = lastRequest.result as SimJsonBattleDetail;
                    Done(__jsonResult);
                }
                break;
            }
        }

        /// <summary>
        /// -1 means no result has been stored yet, or the dummy result was of the wrong type.
        /// </summary>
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

        public SimSeqHttpRequestBattleDetail()
        {
        }
    }
}
