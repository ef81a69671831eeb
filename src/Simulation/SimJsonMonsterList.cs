namespace Simulation
{
  /// <summary>
  /// モンスター一覧のJSONデータ
  /// </summary>
  public class SimJsonMonsterList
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
    /// このステータスがEND_DATAなら終了
    /// </summary>
    public int stat = 0;

    /// <summary>
    /// モンスターデータの配列
    /// </summary>
    public SimJsonMonsterpediaItemData[] monsters = new SimJsonMonsterpediaItemData[0];
  }
}
