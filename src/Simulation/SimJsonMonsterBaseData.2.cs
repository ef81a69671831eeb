namespace Simulation
{
  /// <summary>
  /// モンスターベースデータのJSONデータ
  /// </summary>
  public class SimJsonMonsterBaseData
  {
    /// <summary>
    /// モンスターID
    /// </summary>
    public int monsterId = 0;

    /// <summary>
    /// モンスター名
    /// </summary>
    public string name = string.Empty;

    /// <summary>
    /// レアリティ
    /// </summary>
    public int rarity = 0;

    /// <summary>
    /// 属性番号
    /// </summary>
    public int property = 0;

    /// <summary>
    /// 大分類
    /// </summary>
    public int classis = 0;

    /// <summary>
    /// 大分類テキスト
    /// </summary>
    public string classisText = string.Empty;

    /// <summary>
    /// 小分類
    /// </summary>
    public int familia = 0;

    /// <summary>
    /// 小分類テキスト
    /// </summary>
    public string familiaText = string.Empty;

    /// <summary>
    /// アイコン画像の種類
    /// </summary>
    public int fgType = 0;

    /// <summary>
    /// 図鑑順
    /// </summary>
    public int listNo = 0;

    /// <summary>
    /// 図鑑コンプリート報酬
    /// </summary>
    public int gearCompleteId = 0;

    /// <summary>
    /// ダミーフラグ
    /// </summary>
    public bool isDummy = false;
  }
}
