namespace Simulation
{
  /// <summary>
  /// モンスター詳細のJSONデータ
  /// </summary>
  public class SimJsonMonsterOptionData
  {
    /// <summary>
    /// モンスターID
    /// </summary>
    public int monsterId = 0;

    /// <summary>
    /// アニメプレフィックス
    /// </summary>
    public string animPrefix = string.Empty;

    /// <summary>
    /// 使用モデル名
    /// </summary>
    public string baseModel = string.Empty;

    /// <summary>
    /// 使用モデル名(浮種のみ)
    /// </summary>
    public string model = string.Empty;

    /// <summary>
    /// 自動で鳴らすSE
    /// </summary>
    public string seName = string.Empty;

    /// <summary>
    /// モンスターの大きさ
    /// </summary>
    public string size = string.Empty;

    /// <summary>
    /// モンスターのスケール値
    /// </summary>
    public float scale = 0.0f;

    /// <summary>
    /// X方向オフセット値
    /// </summary>
    public float offsetX = 0.0f;

    /// <summary>
    /// Y方向オフセット値
    /// </summary>
    public float offsetY = 0.0f;

    /// <summary>
    /// Z方向オフセット値
    /// </summary>
    public float offsetZ = 0.0f;

    /// <summary>
    /// 初期アニメ番号
    /// </summary>
    public int startAction = 0;

    /// <summary>
    /// エフェクトアタッチノード
    /// </summary>
    public string[] effectNodes = new string[0];

    /// <summary>
    /// 部位破壊可能ノード
    /// </summary>
    public string[] weakNodes = new string[0];

    /// <summary>
    /// 各モンスター特性フラグ達
    /// </summary>
    public int propertyFlag = 0;
  }
}
