/*
 * Stands in for the server on monster base list requests. cmdEntry builds a SimJsonMonsterBaseList
 * holding only its initializer values (res 0, empty msg and hash, no monsters) and passes it to
 * Done.
 */
namespace Simulation
{
  /// <summary>
  /// ダミーサーバシーケンス
  /// </summary>
  public class SimSeqDummyServerMonsterBaseList : DRAROTEC.SimSeqHttpDummyServerBase
  {
    // リクエスト
    private SimSeqHttpRequestMonsterBaseList request_;

    public SimSeqDummyServerMonsterBaseList(SimSeqHttpRequestMonsterBaseList request)
    {
      request_ = request;
    }

    /// <summary>
    /// シーケンスのコマンドを記述
    /// </summary>
    protected override void cmdEntry()
    {
      SimJsonMonsterBaseList json = new SimJsonMonsterBaseList();

      // 結果を返す
      Done(json);
    }
  }
}
