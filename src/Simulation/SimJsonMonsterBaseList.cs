namespace Simulation
{
  /// <summary>
  /// モンスターベースリストのJSONデータ
  /// </summary>
  public class SimJsonMonsterBaseList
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
    /// 図鑑ハッシュ
    /// </summary>
    public string hash = string.Empty;

    /// <summary>
    /// モンスターベース達
    /// </summary>
    public SimJsonMonsterBaseData[] monster = new SimJsonMonsterBaseData[0];
  }
}
