/*
 * Requests the monster list from /socialsv/game/monster/MonsterList.do with no form fields.
 * Deserialize parses once, copies client_wait into SimSeqHttpRequestManager.client_wait when it is
 * present, and then builds jsonResult from the same tree. Dummy mode runs
 * SimSeqDummyServerMonsterList and stores its result. The three getters expose res, msg and stat,
 * returning -1, an empty string and -1 before any result exists.
 */
using DRAROTEC;

namespace Simulation
{
  /// <summary>
  /// モンスター一覧リクエスト
  /// </summary>
  public class SimSeqHttpRequestMonsterList : SimSeqHttpRequestBase
  {

    private SimJsonMonsterList __jsonResult;
    // リクエスト
    private SysCommandRequest request_;

    /// <summary>
    /// JSON結果
    /// </summary>
    public SimJsonMonsterList jsonResult { get { return __jsonResult; } }

    /// <summary>
    /// URLを取得する
    /// </summary>
    protected override string url { get { return "/socialsv/game/monster/MonsterList.do"; } }


    /// <summary>
    /// HTTPのリクエストに、フィールドを設定
    /// </summary>
    protected override void setupField_(SysHttpRequest httpRequest)
    {
    }

    /// <summary>
    /// Jsonテキストをデシリアライズ
    /// </summary>
    protected override object Deserialize(string __jsonText)
    {
      // ウェイト時間
      SysJsonData jsonData = SysJsonData.CreateFromJsonText(__jsonText);
      SysJsonData jsonWaitTime = jsonData.Find("client_wait");
      if (jsonWaitTime != null)
      {
        // This is a static field, so it is shared with the detail request, which sets it the same
        // way. The last response that carries client_wait decides its value.
        SimSeqHttpRequestManager.client_wait = jsonWaitTime.intValue;
      }

      __jsonResult = SimJsonMonsterListSerializer.DeserializeJsonData(jsonData);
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
          // WaitSequence is called before phase advances, so the next pass, in phase 1, is the one
          // that reads the result.
          WaitSequence(setupDummyServer_(new SimSeqDummyServerMonsterList(this)));
          ++phase;
          break;

        case 1:
          __jsonResult = lastRequest.result as SimJsonMonsterList;
          // If the dummy result is not a SimJsonMonsterList, the cast gives null and Done receives
          // null.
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
      // stat is 0 whenever the response's stat was not accepted by Verify, so 0 here can mean
      // either an explicit 0 or an absent value.
      return __jsonResult.stat;
    }
  }
}
