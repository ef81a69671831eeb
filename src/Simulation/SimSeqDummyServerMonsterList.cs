/*
 * Stands in for the server on monster list requests. cmdEntry builds a SimJsonMonsterList holding
 * only initializer values (res 0, stat 0, no monsters) and passes it to Done.
 */
namespace Simulation
{
  /// <summary>
  /// ダミーサーバシーケンス
  /// </summary>
  public class SimSeqDummyServerMonsterList : DRAROTEC.SimSeqHttpDummyServerBase
  {
    // リクエスト
    private SimSeqHttpRequestMonsterList request_;

    public SimSeqDummyServerMonsterList(SimSeqHttpRequestMonsterList request)
    {
      request_ = request;
    }

    /// <summary>
    /// シーケンスのコマンドを記述
    /// </summary>
    protected override void cmdEntry()
    {
      SimJsonMonsterList json = new SimJsonMonsterList();

      // 結果を返す
      Done(json);
    }
  }
}
