/*
 * Requests one monster's detail from /socialsv/game/monster/MonsterDetail.do, sending monsterId
 * only if it was assigned. Deserialize parses the response once, copies client_wait into the
 * shared SimSeqHttpRequestManager.client_wait, and then fills jsonResult from the same tree. In
 * dummy mode, cmdDummyServer runs SimSeqDummyServerMonsterDetail over two phases and stores its
 * result. GetResCode, GetErrorMessage and GetResStatus read res, msg and stat, falling back to -1,
 * an empty string and -1 when no result is stored.
 */
using DRAROTEC;

namespace Simulation
{
  /// <summary>
  /// モンスター詳細情報リクエスト
  /// </summary>
  public class SimSeqHttpRequestMonsterDetail : SimSeqHttpRequestBase
  {
    /// <summary>
    /// モンスターID
    /// </summary>
    /// <value>The monster identifier.</value>
    public int monsterId
    {
      get { return __monsterId; }
      set
      {
        __monsterId = value;
        // The flag separates never set from set to 0. Assigning 0 sends monsterId=0, while never
        // assigning it sends no monsterId field at all.
        __monsterId__set = true;
      }
    }
    private int __monsterId;
    private bool __monsterId__set;

    private SimJsonMonsterDetail __jsonResult;
    // リクエスト
    private SysCommandRequest request_;

    /// <summary>
    /// JSON結果
    /// </summary>
    public SimJsonMonsterDetail jsonResult { get { return __jsonResult; } }

    /// <summary>
    /// URLを取得する
    /// </summary>
    protected override string url { get { return "/socialsv/game/monster/MonsterDetail.do"; } }


    /// <summary>
    /// HTTPのリクエストに、フィールドを設定
    /// </summary>
    protected override void setupField_(SysHttpRequest httpRequest)
    {
      // モンスターID
      if (__monsterId__set)
      {
        httpRequest.AddField("monsterId", __monsterId.ToString());
      }
    }

    /// <summary>
    /// Jsonテキストをデシリアライズ
    /// </summary>
    protected override object Deserialize(string __jsonText)
    {
      // ウェイト時間
      SysJsonData jsonData = SysJsonData.CreateFromJsonText(__jsonText);
      // client_wait is read before the tree goes to the serializer, which has no field for it.
      SysJsonData jsonWaitTime = jsonData.Find("client_wait");
      if (jsonWaitTime != null)
      {
        SimSeqHttpRequestManager.client_wait = jsonWaitTime.intValue;
      }

      __jsonResult = SimJsonMonsterDetailSerializer.DeserializeJsonData(jsonData);
      return __jsonResult;
    }

    /// <summary>
    /// シーケンスのコマンドを記述
    /// </summary>
    protected override void cmdDummyServer()
    {
      switch (phase)
      {
        case 0:
          // WaitSequence is called before phase advances, so the phase 1 pass is the one that
          // reads lastRequest.result.
          WaitSequence(setupDummyServer_(new SimSeqDummyServerMonsterDetail(this)));
          ++phase;
          break;

        case 1:
          // If the dummy result is not a SimJsonMonsterDetail, the cast gives null. All three
          // getters then return their fallback values.
          __jsonResult = lastRequest.result as SimJsonMonsterDetail;
          Done(__jsonResult);
          break;
      }
    }
    /// <summary>
    /// レスポンスコードを取得
    /// </summary>
    protected override int GetResCode()
    {
      if (__jsonResult == null)
        return -1;
      return __jsonResult.res;
    }

    /// <summary>
    /// エラーメッセージを取得
    /// </summary>
    protected override string GetErrorMessage()
    {
      if (__jsonResult == null)
        return string.Empty;
      return __jsonResult.msg;
    }

    /// <summary>
    /// ステータス取得
    /// </summary>
    protected override int GetResStatus()
    {
      if (__jsonResult == null)
        return -1;
      return __jsonResult.stat;
    }
  }
}
