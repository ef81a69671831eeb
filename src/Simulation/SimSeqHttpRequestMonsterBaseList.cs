/*
 * Requests the monster base list from /socialsv/MonsterBaseList.do with no form fields. A real
 * response goes through Deserialize into jsonResult. In dummy mode, cmdDummyServer runs
 * SimSeqDummyServerMonsterBaseList and takes its result instead. GetResCode reads res from
 * whichever result was stored.
 */
using DRAROTEC;

namespace Simulation
{
  /// <summary>
  /// モンスターベースリストリクエスト
  /// </summary>
  public class SimSeqHttpRequestMonsterBaseList : SimSeqHttpRequestBase
  {

    private SimJsonMonsterBaseList __jsonResult;
    // リクエスト
    private SysCommandRequest request_;

    /// <summary>
    /// JSON結果
    /// </summary>
    public SimJsonMonsterBaseList jsonResult { get { return __jsonResult; } }

    /// <summary>
    /// URLを取得する
    /// </summary>
    protected override string url { get { return "/socialsv/MonsterBaseList.do"; } }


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
      // Unlike the detail and list requests, this one parses through the serializer's text entry
      // point and never looks for client_wait.
      __jsonResult = SimJsonMonsterBaseListSerializer.Deserialize(__jsonText);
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
          WaitSequence(setupDummyServer_(new SimSeqDummyServerMonsterBaseList(this)));
          ++phase;
          break;

        case 1:
          // The as cast yields null if the result is not a SimJsonMonsterBaseList, and GetResCode
          // then returns -1.
          __jsonResult = lastRequest.result as SimJsonMonsterBaseList;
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
  }
}
