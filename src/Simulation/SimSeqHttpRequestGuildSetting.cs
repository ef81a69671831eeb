/*
 * Sends guild settings to /socialsv/game/guild/GuildSetting.do and reads the reply into
 * SimJsonGuildSetting. name, guildType, comment and guildOfferType are each optional: a setter
 * stores the value and sets its __set flag. setupField_ then adds only the flagged values as form
 * fields, in that fixed order. Deserialize records client_wait and then converts the reply, while
 * cmdDummyServer instead takes a default reply from SimSeqDummyServerGuildSetting.
 */
namespace Simulation
{
    public class SimSeqHttpRequestGuildSetting : SimSeqHttpRequestBase
    {
        private string __name;
        /// <summary>
        /// Once true, the flag stays true for this instance, so the value is resent each time
        /// setupField_ runs.
        /// </summary>
        private bool __name__set;
        private int __guildType;
        private bool __guildType__set;
        private string __comment;
        private bool __comment__set;
        private int __guildOfferType;
        private bool __guildOfferType__set;
        private SimJsonGuildSetting __jsonResult;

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

        public string comment
        {
            get { return __comment; }
            set
            {
                __comment = value;
                __comment__set = true;
            }
        }

        public int guildOfferType
        {
            get { return __guildOfferType; }
            set
            {
                __guildOfferType = value;
                __guildOfferType__set = true;
            }
        }

        public SimJsonGuildSetting jsonResult
        {
            get { return __jsonResult; }
        }

        protected override string url
        {
            get { return "/socialsv/game/guild/GuildSetting.do"; }
        }

        protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest)
        {
            if (__name__set)
            {
                // name and comment must be non-null when set, because ToString is called on the
                // stored string.
                httpRequest.AddField("name", __name.ToString());
            }
            if (__guildType__set)
            {
                httpRequest.AddField("guildType", __guildType.ToString());
            }
            if (__comment__set)
            {
                httpRequest.AddField("comment", __comment.ToString());
            }
            if (__guildOfferType__set)
            {
                // A guildOfferType of 0 is still sent as "0" when set; leaving it unset omits the
                // field.
                httpRequest.AddField("guildOfferType", __guildOfferType.ToString());
            }
        }

        protected override object Deserialize(string __jsonText)
        {
            var __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
            // Updating the shared static first means client_wait takes effect even if the
            // serializer below throws.
            var clientWait = __jsonData.Find("client_wait");
            if (clientWait != null)
            {
                SimSeqHttpRequestManager.client_wait = clientWait.intValue;
            }
            __jsonResult = SimJsonGuildSettingSerializer.DeserializeJsonData(__jsonData);
            return __jsonResult;
        }

        protected override void cmdDummyServer()
        {
            switch (phase)
            {
                case 0:
                    WaitSequence(setupDummyServer_(new SimSeqDummyServerGuildSetting(this)));
                    phase++;
                    break;
                case 1:
                    // Phase 1 reads lastRequest.result. If it is not a SimJsonGuildSetting, the
                    // cast gives null and the getters fall back to -1, -1 and an empty message.
                    __jsonResult = lastRequest.result as SimJsonGuildSetting;
                    Done(__jsonResult);
                    break;
            }
        }

        protected override int GetResCode()
        {
            if (__jsonResult == null)
            {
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
