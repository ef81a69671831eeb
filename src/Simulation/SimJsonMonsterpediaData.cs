namespace Simulation
{
  /// <summary>
  /// 図鑑登録状況のJSONデータ
  /// </summary>
  public class SimJsonMonsterpediaData
  {
    /// <summary>
    /// モンスターID
    /// </summary>
    public int monsterId = 0;

    /// <summary>
    /// 撃破数
    /// </summary>
    public int killNum = 0;

    /// <summary>
    /// 全長
    /// </summary>
    public string lengthText = string.Empty;

    /// <summary>
    /// 体重
    /// </summary>
    public string weightText = string.Empty;

    /// <summary>
    /// 素材名
    /// </summary>
    public SimJsonMonsterpediaGearData[] gear = new SimJsonMonsterpediaGearData[0];

    /// <summary>
    /// クエストにてエンカウントするかフラグ
    /// </summary>
    public SimJsonQuestData[] questData = new SimJsonQuestData[0];

    /// <summary>
    /// フレーバーテキスト
    /// </summary>
    public string flavorText = string.Empty;
  }
}
