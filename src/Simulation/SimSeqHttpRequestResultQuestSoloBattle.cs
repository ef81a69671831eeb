/*
 * Builds the solo quest battle result request. Six optional form fields, each with its own set
 * flag, are sent to a fixed URL, and the JSON reply becomes SimJsonResultQuestSoloBattle.
 * Properties must be assigned before setupField_ runs, because it reads the flags to fill the HTTP
 * request. Deserialize also updates the shared client_wait. In the dummy-server path,
 * cmdDummyServer waits on a local reply sequence and adopts the last request's result. res, msg
 * and stat are read back through the three getters.
 */
namespace Simulation {

// SimSeqHttpRequestResultQuestSoloBattle

public class SimSeqHttpRequestResultQuestSoloBattle : SimSeqHttpRequestBase
{
    /// <summary>
    /// Each value has a paired flag that only its property setter turns on. Nothing here turns it
    /// off, so an assignment stays sent for the object's lifetime.
    /// </summary>
    private int    __result;         private bool __result__set;
    private int    __score;          private bool __score__set;
    private int    __clearTime;      private bool __clearTime__set;
    private string __items;          private bool __items__set;
    private string __roundResult;    private bool __roundResult__set;
    private int    __isContinue;     private bool __isContinue__set;
    private SimJsonResultQuestSoloBattle __jsonResult;
    private DRAROTEC.SysCommandRequest request_;

    public SimSeqHttpRequestResultQuestSoloBattle()
    {
        
    }

    /// <summary>
    /// [BattleResult] 戦闘結果
    /// </summary>
    public int result { get { return __result; } set { __result = value; __result__set = true; } } 
    /// <summary>
    /// [Int] 獲得スコア
    /// <example>
    /// 200
    /// </example>
    /// </summary>
    public int score { get { return __score; } set { __score = value; __score__set = true; } } 
    /// <summary>
    /// [Int] 掛かったクリアタイム
    /// <example>
    /// 315
    /// </example>
    /// </summary>
    public int clearTime { get { return __clearTime; } set { __clearTime = value; __clearTime__set = true; } } 
    /// <summary>
    /// [Items] 獲得アイテム
    /// <example>
    /// [{"itemId":2010001,"num":5}]
    /// </example>
    /// </summary>
    public string items { get { return __items; } set { __items = value; __items__set = true; } } 
    /// <summary>
    /// [R_RoundResult] 各ラウンドの結果
    /// <example>
    /// [{"totalDamage":0,"myHp":3100,"enemyHp":0}]
    /// </example>
    /// </summary>
    public string roundResult { get { return __roundResult; } set { __roundResult = value; __roundResult__set = true; } } 
    /// <summary>
    /// [Int] コンティニューしたか
    /// <example>
    /// 1
    /// </example>
    /// </summary>
    public int isContinue { get { return __isContinue; } set { __isContinue = value; __isContinue__set = true; } } 

    public        SimJsonResultQuestSoloBattle   jsonResult { get { return __jsonResult; } }

    protected override string url { get { return "/socialsv/game/result/ResultQuestSoloBattle.do"; } }

    protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest)
    {
        // A field is sent whenever its setter ran, even with a default value: score = 0 adds
        // score=0, while an untouched score adds nothing.
        if (this.__result__set      != false) httpRequest.AddField("result", this.__result.ToString());
        if (this.__score__set       != false) httpRequest.AddField("score", this.__score.ToString());
        if (this.__clearTime__set   != false) httpRequest.AddField("clearTime", this.__clearTime.ToString());
        // items and roundResult are strings, so once assigned they must be non-null, because
        // ToString is called on them here.
        if (this.__items__set       != false) httpRequest.AddField("items", this.__items.ToString());
        if (this.__roundResult__set != false) httpRequest.AddField("roundResult", this.__roundResult.ToString());
        if (this.__isContinue__set  != false) httpRequest.AddField("isContinue", this.__isContinue.ToString());
    }

    protected override object Deserialize(string __jsonText)
    {
        var __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
        var client_wait_jsonData = __jsonData.Find("client_wait");
        if (client_wait_jsonData != null)
        {
            // client_wait is a static on the manager, so this reply's value replaces any earlier
            // one for every reader of that field.
            SimSeqHttpRequestManager.client_wait = client_wait_jsonData.intValue;
        }

        this.__jsonResult = SimJsonResultQuestSoloBattleSerializer.DeserializeJsonData(__jsonData);
        return this.__jsonResult;
    }

    protected override void cmdDummyServer()
    {
        switch (phase)
        {
            case 0:
                // Phase 0 hands this request to the dummy server, waits on that sequence and
                // advances phase, so the next call runs case 1.
                WaitSequence(setupDummyServer_(new SimSeqDummyServerResultQuestSoloBattle(this)));
                phase++;
                break;
            case 1:
                // lastRequest.result is cast with as; a mismatched type gives null, which
                // GetResCode and GetResStatus report as -1.
                this.__jsonResult = this.lastRequest.result as SimJsonResultQuestSoloBattle;
                Done(this.__jsonResult);
                break;
        }
    }

    protected override int GetResCode()
    {
        if (this.__jsonResult == null)
        {
            // -1 marks that no result has been stored yet, which keeps it apart from a parsed res
            // of 0.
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
