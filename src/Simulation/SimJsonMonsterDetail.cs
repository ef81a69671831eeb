namespace Simulation
{
  /// <summary>
  /// モンスター詳細情報のJSONデータ
  /// </summary>
  public class SimJsonMonsterDetail
  {
    /// <summary>
    /// リザルトコード
    /// </summary>
    public int res = 0;

    /// <summary>
    /// エラー時のメッセージ
    /// </summary>
    public string msg = string.Empty;

    /// <summary>
    /// ステータス
    /// </summary>
    public int stat = 0;

    /// <summary>
    /// モンスター情報
    /// </summary>
    public SimJsonMonsterpediaData monster = new SimJsonMonsterpediaData();
  }
}
