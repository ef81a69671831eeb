/*
 * Drives the guild-remove call at /socialsv/game/guild/GuildRemove.do, which sends no form fields.
 * When given reply text, Deserialize records client_wait in the shared static and then fills
 * __jsonResult through SimJsonGuildRemoveSerializer. In dummy mode, cmdDummyServer gets the result
 * from SimSeqDummyServerGuildRemove over two phases.
 */
namespace Simulation
{
    public class SimSeqHttpRequestGuildRemove : SimSeqHttpRequestBase
    {
        private SimJsonGuildRemove __jsonResult;

        public SimJsonGuildRemove jsonResult
        {
            get { return __jsonResult; }
        }

        protected override string url
        {
            get { return "/socialsv/game/guild/GuildRemove.do"; }
        }

        protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest)
        {
        }

        protected override object Deserialize(string __jsonText)
        {
            var __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
            // Stored in the static SimSeqHttpRequestManager.client_wait before the body is
            // converted, so the value takes effect even if DeserializeJsonData throws.
            var clientWait = __jsonData.Find("client_wait");
            if (clientWait != null)
            {
                SimSeqHttpRequestManager.client_wait = clientWait.intValue;
            }
            __jsonResult = SimJsonGuildRemoveSerializer.DeserializeJsonData(__jsonData);
            return __jsonResult;
        }

        protected override void cmdDummyServer()
        {
            switch (phase)
            {
                case 0:
                    WaitSequence(setupDummyServer_(new SimSeqDummyServerGuildRemove(this)));
                    phase++;
                    break;
                case 1:
                    // A result of any other type becomes null here, so GetResCode and GetResStatus
                    // return -1 and GetErrorMessage returns an empty string.
                    __jsonResult = lastRequest.result as SimJsonGuildRemove;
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
