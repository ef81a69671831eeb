/*
 * Builds the ranking multi battle result request from two optional long fields, damageDealt and
 * damageReceived. Each is sent only if its setter ran. The JSON reply becomes
 * SimJsonResultRankingMultiBattle via Deserialize, which also refreshes the shared client_wait. In
 * the dummy-server path, cmdDummyServer takes the result from the last request instead. The
 * getters report res, msg and stat, or -1, empty and -1 when no result is held.
 */
namespace Simulation {

// SimSeqHttpRequestResultRankingMultiBattle

public class SimSeqHttpRequestResultRankingMultiBattle : SimSeqHttpRequestBase
{
    /// <summary>
    /// These are long fields, so damage totals beyond int range keep every digit when sent;
    /// ToString of 5000000000 gives "5000000000".
    /// </summary>
    private long   __damageDealt;     private bool __damageDealt__set;
    private long   __damageReceived;  private bool __damageReceived__set;
    private SimJsonResultRankingMultiBattle __jsonResult;
    private DRAROTEC.SysCommandRequest request_;

    public SimSeqHttpRequestResultRankingMultiBattle()
    {
        
    }

    /// <summary>
    /// [Long] 与ダメージ
    /// </summary>
    public long damageDealt { get { return __damageDealt; } set { __damageDealt = value; __damageDealt__set = true; } } 
    /// <summary>
    /// [Long] 被ダメージ
    /// </summary>
    public long damageReceived { get { return __damageReceived; } set { __damageReceived = value; __damageReceived__set = true; } } 

    public        SimJsonResultRankingMultiBattle   jsonResult { get { return __jsonResult; } }

    protected override string url { get { return "/socialsv/game/result/ResultRankingMultiBattle.do"; } }

    protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest)
    {
        // Only assigned values are sent; with neither property set, the request carries no form
        // fields.
        if (this.__damageDealt__set    != false) httpRequest.AddField("damageDealt", this.__damageDealt.ToString());
        if (this.__damageReceived__set != false) httpRequest.AddField("damageReceived", this.__damageReceived.ToString());
    }

    protected override object Deserialize(string __jsonText)
    {
        var __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
        var client_wait_jsonData = __jsonData.Find("client_wait");
        if (client_wait_jsonData != null)
        {
            // Written to a static, so the latest reply's client_wait replaces any earlier value.
            SimSeqHttpRequestManager.client_wait = client_wait_jsonData.intValue;
        }

        this.__jsonResult = SimJsonResultRankingMultiBattleSerializer.DeserializeJsonData(__jsonData);
        return this.__jsonResult;
    }

    protected override void cmdDummyServer()
    {
        switch (phase)
        {
            case 0:
                // Starts the dummy server with this request, waits on it, and moves to phase 1 for
                // the next call.
                WaitSequence(setupDummyServer_(new SimSeqDummyServerResultRankingMultiBattle(this)));
                phase++;
                break;
            case 1:
                // A result of another type becomes null through as, and the getters below then
                // return their -1 and empty fallbacks.
                this.__jsonResult = this.lastRequest.result as SimJsonResultRankingMultiBattle;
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
