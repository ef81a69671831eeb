/*
 * Drives the guild-offered call at /socialsv/game/guild/GuildOffered.do, which sends no form
 * fields. When given reply text, Deserialize updates the shared
 * SimSeqHttpRequestManager.client_wait and then fills __jsonResult through
 * SimJsonGuildOfferedSerializer. In dummy mode, cmdDummyServer takes the result from
 * SimSeqDummyServerGuildOffered instead. All three getters read from __jsonResult.
 */
namespace Simulation
{
    public class SimSeqHttpRequestGuildOffered : SimSeqHttpRequestBase
    {
        private SimJsonGuildOffered __jsonResult;

        public SimJsonGuildOffered jsonResult
        {
            get { return __jsonResult; }
        }

        protected override string url
        {
            get { return "/socialsv/game/guild/GuildOffered.do"; }
        }

        protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest)
        {
        }

        protected override object Deserialize(string __jsonText)
        {
            var __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
            // client_wait goes into a static shared by every request before the body is converted,
            // so it is applied even if the conversion below throws.
            var clientWait = __jsonData.Find("client_wait");
            if (clientWait != null)
            {
                SimSeqHttpRequestManager.client_wait = clientWait.intValue;
            }
            __jsonResult = SimJsonGuildOfferedSerializer.DeserializeJsonData(__jsonData);
            return __jsonResult;
        }

        protected override void cmdDummyServer()
        {
            switch (phase)
            {
                case 0:
                    WaitSequence(setupDummyServer_(new SimSeqDummyServerGuildOffered(this)));
                    phase++;
                    break;
                case 1:
                    // as yields null when the result is not a SimJsonGuildOffered, and the getters
                    // then report -1, -1 and an empty message.
                    __jsonResult = lastRequest.result as SimJsonGuildOffered;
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
