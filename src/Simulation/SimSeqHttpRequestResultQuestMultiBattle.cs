/*
 * Sends the multi quest battle result request to its fixed URL with no form fields, and turns the
 * JSON reply into SimJsonResultQuestMultiBattle. Deserialize parses the reply, copies any
 * client_wait value into a static shared across requests, then keeps the parsed result in
 * __jsonResult. In the dummy-server path, cmdDummyServer runs a two-phase step and takes the
 * result from the last request. The three getters read res, msg and stat from that result.
 */
namespace Simulation {

// SimSeqHttpRequestResultQuestMultiBattle

public class SimSeqHttpRequestResultQuestMultiBattle : SimSeqHttpRequestBase
{
    private SimJsonResultQuestMultiBattle __jsonResult;
    private DRAROTEC.SysCommandRequest request_;

    public SimSeqHttpRequestResultQuestMultiBattle()
    {
        
    }

    public        SimJsonResultQuestMultiBattle   jsonResult { get { return __jsonResult; } }

    protected override string url { get { return "/socialsv/game/result/ResultQuestMultiBattle.do"; } }

    protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest)
    {
        
    }

    protected override object Deserialize(string __jsonText)
    {
        var __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
        var client_wait_jsonData = __jsonData.Find("client_wait");
        // A missing client_wait leaves the shared value from an earlier reply unchanged.
        if (client_wait_jsonData != null)
        {
            SimSeqHttpRequestManager.client_wait = client_wait_jsonData.intValue;
        }

        this.__jsonResult = SimJsonResultQuestMultiBattleSerializer.DeserializeJsonData(__jsonData);
        return this.__jsonResult;
    }

    protected override void cmdDummyServer()
    {
        switch (phase)
        {
            case 0:
                WaitSequence(setupDummyServer_(new SimSeqDummyServerResultQuestMultiBattle(this)));
                phase++;
                break;
            case 1:
                // as yields null for any other type; the getters then report -1, an empty message
                // and -1.
                this.__jsonResult = this.lastRequest.result as SimJsonResultQuestMultiBattle;
                Done(this.__jsonResult);
                break;
        }
    }

    protected override int GetResCode()
    {
        if (this.__jsonResult == null)
        {
            return -1;
        }
        else
        {
            return this.__jsonResult.res;
        }
    }

    protected override string GetErrorMessage()
    {
        if (this.__jsonResult == null)
        {
            return string.Empty;
        }
        else
        {
            return this.__jsonResult.msg;
        }
    }

    protected override int GetResStatus()
    {
        if (this.__jsonResult == null)
        {
            return -1;
        }
        else
        {
            return this.__jsonResult.stat;
        }
    }
}

}
