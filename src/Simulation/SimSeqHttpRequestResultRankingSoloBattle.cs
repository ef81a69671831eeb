/*
 * Builds the ranking solo battle result request from six optional fields (result, clearTime,
 * roundResult, isContinue and two damage totals), each sent only if its setter ran. Deserialize
 * parses the JSON reply and refreshes the shared client_wait. It then stores a
 * SimJsonResultRankingSoloBattle in __jsonResult, which the three getters read. In the
 * dummy-server path, cmdDummyServer runs two phases and adopts the last request's result.
 */
namespace Simulation {

// SimSeqHttpRequestResultRankingSoloBattle

public class SimSeqHttpRequestResultRankingSoloBattle : SimSeqHttpRequestBase
{
    /// <summary>
    /// Six value/flag pairs mix int, string and long. The flag only records that the setter ran,
    /// independent of the value assigned.
    /// </summary>
    private int  __result;            private bool __result__set;
    private int  __clearTime;         private bool __clearTime__set;
    private string __roundResult;     private bool __roundResult__set;
    private int  __isContinue;        private bool __isContinue__set;
    private long __damageDealt;       private bool __damageDealt__set;
    private long __damageReceived;   private bool __damageReceived__set;
    private SimJsonResultRankingSoloBattle __jsonResult;
    private DRAROTEC.SysCommandRequest request_;

    public SimSeqHttpRequestResultRankingSoloBattle()
    {
        
    }

    /// <summary>
    /// [BattleResult] 戦闘結果
    /// </summary>
    public int    result { get { return __result; } set { __result = value; __result__set = true; } } 
    /// <summary>
    /// [Int] 掛かったクリアタイム
    /// </summary>
    public int    clearTime { get { return __clearTime; } set { __clearTime = value; __clearTime__set = true; } } 
    /// <summary>
    /// [R_RoundResult] 各ラウンドの結果
    /// <example>
    /// [{"totalDamage":0,"myHp":3100,"enemyHp":0}]
    /// </example>
    /// </summary>
    public string roundResult { get { return __roundResult; } set { __roundResult = value; __roundResult__set = true; } } 
    /// <summary>
    /// [Int] コンティニューしたか
    /// </summary>
    public int    isContinue { get { return __isContinue; } set { __isContinue = value; __isContinue__set = true; } } 
    /// <summary>
    /// [Long] 与ダメージ
    /// </summary>
    public long   damageDealt { get { return __damageDealt; } set { __damageDealt = value; __damageDealt__set = true; } } 
    /// <summary>
    /// [Long] 被ダメージ
    /// </summary>
    public long damageReceived { get { return __damageReceived; } set { __damageReceived = value; __damageReceived__set = true; } } 

    public        SimJsonResultRankingSoloBattle   jsonResult { get { return __jsonResult; } }

    protected override string url { get { return "/socialsv/game/result/ResultRankingSoloBattle.do"; } }

    protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest)
    {
        // Fields are added in this order, each only if its setter ran; result = 0 still sends
        // result=0.
        if (this.__result__set         != false) httpRequest.AddField("result", this.__result.ToString());
        if (this.__clearTime__set      != false) httpRequest.AddField("clearTime", this.__clearTime.ToString());
        // roundResult must be non-null once assigned, since ToString is called on it.
        if (this.__roundResult__set    != false) httpRequest.AddField("roundResult", this.__roundResult.ToString());
        if (this.__isContinue__set     != false) httpRequest.AddField("isContinue", this.__isContinue.ToString());
        if (this.__damageDealt__set    != false) httpRequest.AddField("damageDealt", this.__damageDealt.ToString());
        // damageReceived is a long, so 3000000000 is sent as its full digits instead of wrapping.
        if (this.__damageReceived__set != false) httpRequest.AddField("damageReceived", this.__damageReceived.ToString());
    }

    protected override object Deserialize(string __jsonText)
    {
        var __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
        var client_wait_jsonData = __jsonData.Find("client_wait");
        if (client_wait_jsonData != null)
        {
            // Updates a static shared across requests; a reply without client_wait leaves the
            // previous value in place.
            SimSeqHttpRequestManager.client_wait = client_wait_jsonData.intValue;
        }

        // The parsed result is kept in __jsonResult before it is returned, so the getters can read
        // res, msg and stat afterwards.
        this.__jsonResult = SimJsonResultRankingSoloBattleSerializer.DeserializeJsonData(__jsonData);
        return this.__jsonResult;
    }

    protected override void cmdDummyServer()
    {
        switch (phase)
        {
            case 0:
                // Phase 0 starts the dummy server sequence with this request, waits on it and
                // advances, so the following call reaches case 1.
                WaitSequence(setupDummyServer_(new SimSeqDummyServerResultRankingSoloBattle(this)));
                phase++;
                break;
            case 1:
                // as gives null for a result of any other type, and Done then receives null.
                this.__jsonResult = this.lastRequest.result as SimJsonResultRankingSoloBattle;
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
            // When no result is held, the message is empty rather than null.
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
