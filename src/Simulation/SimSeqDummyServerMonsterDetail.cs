/*
 * Stands in for the server on monster detail requests. cmdEntry builds a SimJsonMonsterDetail
 * holding only initializer values (res 0, stat 0, an empty monster record) and passes it to Done.
 */
namespace Simulation
{
  /// <summary>
  /// ダミーサーバシーケンス
  /// </summary>
  public class SimSeqDummyServerMonsterDetail : DRAROTEC.SimSeqHttpDummyServerBase
  {
    // リクエスト
    private SimSeqHttpRequestMonsterDetail request_;

    public SimSeqDummyServerMonsterDetail(SimSeqHttpRequestMonsterDetail request)
    {
      request_ = request;
    }

    /// <summary>
    /// シーケンスのコマンドを記述
    /// </summary>
    protected override void cmdEntry()
    {
      SimJsonMonsterDetail json = new SimJsonMonsterDetail();

      // 結果を返す
      Done(json);
    }
  }
}
