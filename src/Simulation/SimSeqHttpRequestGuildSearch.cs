/*
 * Builds the guild search request for /socialsv/game/guild/GuildSearch.do from four optional
 * parameters and reads the reply into SimJsonGuildSearch. Each setter stores the value and raises
 * a matching __set flag, and setupField_ adds a form field only for flagged values. An unset
 * parameter is therefore left out entirely, while one set to 0 is sent as "0". Replies come either
 * as text through Deserialize or, in dummy mode, from SimSeqDummyServerGuildSearch through
 * cmdDummyServer.
 */
namespace Simulation
{
    public class SimSeqHttpRequestGuildSearch : SimSeqHttpRequestBase
    {
        private string __name;
        /// <summary>
        /// Flags are never cleared, so a parameter set once stays in every later setupField_ call
        /// on this instance.
        /// </summary>
        private bool __name__set;
        private int __guildType;
        private bool __guildType__set;
        private int __MemberNum;
        private bool __MemberNum__set;
        private int __hallLevel;
        private bool __hallLevel__set;
        private SimJsonGuildSearch __jsonResult;

        public string name
        {
            get { return __name; }
            set
            {
                __name = value;
                __name__set = true;
            }
        }

        public int guildType
        {
            get { return __guildType; }
            set
            {
                __guildType = value;
                __guildType__set = true;
            }
        }

        public int MemberNum
        {
            get { return __MemberNum; }
            set
            {
                __MemberNum = value;
                __MemberNum__set = true;
            }
        }

        public int hallLevel
        {
            get { return __hallLevel; }
            set
            {
                __hallLevel = value;
                __hallLevel__set = true;
            }
        }

        public SimJsonGuildSearch jsonResult
        {
            get { return __jsonResult; }
        }

        protected override string url
        {
            get { return "/socialsv/game/guild/GuildSearch.do"; }
        }

        protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest)
        {
            if (__name__set)
            {
                // name must not be null once set, since ToString is called on it.
                httpRequest.AddField("name", __name.ToString());
            }
            if (__guildType__set)
            {
                httpRequest.AddField("guildType", __guildType.ToString());
            }
            if (__MemberNum__set)
            {
                httpRequest.AddField("MemberNum", __MemberNum.ToString());
            }
            if (__hallLevel__set)
            {
                httpRequest.AddField("hallLevel", __hallLevel.ToString());
            }
        }

        protected override object Deserialize(string __jsonText)
        {
            var __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
            // Captured into the static SimSeqHttpRequestManager.client_wait before conversion, so
            // it survives a failure in DeserializeJsonData.
            var clientWait = __jsonData.Find("client_wait");
            if (clientWait != null)
            {
                SimSeqHttpRequestManager.client_wait = clientWait.intValue;
            }
            __jsonResult = SimJsonGuildSearchSerializer.DeserializeJsonData(__jsonData);
            return __jsonResult;
        }

        protected override void cmdDummyServer()
        {
            switch (phase)
            {
                case 0:
                    // Phase 0 starts the dummy server and waits on it; the next call, in phase 1,
                    // picks up lastRequest.result.
                    WaitSequence(setupDummyServer_(new SimSeqDummyServerGuildSearch(this)));
                    phase++;
                    break;
                case 1:
                    // A result of another type becomes null here, and GetResCode and GetResStatus
                    // then return -1.
                    __jsonResult = lastRequest.result as SimJsonGuildSearch;
                    Done(__jsonResult);
                    break;
            }
        }

        protected override int GetResCode()
        {
            if (__jsonResult == null)
            {
                // -1 marks that no reply has been stored, as distinct from the 0 that a default
                // SimJsonGuildSearch carries.
                return -1;
            }
            return __jsonResult.res;
        }

        protected override string GetErrorMessage()
        {
            if (__jsonResult == null)
            {
                return string.Empty;
            }
            return __jsonResult.msg;
        }

        protected override int GetResStatus()
        {
            if (__jsonResult == null)
            {
                return -1;
            }
            return __jsonResult.stat;
        }
    }
}
