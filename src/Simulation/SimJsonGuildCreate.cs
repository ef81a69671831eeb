namespace Simulation
{
/// <summary>
/// ギルド作成結果
/// </summary>
public class SimJsonGuildCreate
{
	/// <summary>
	/// -95 and -99 are the failure codes specific to guild creation.
	/// </summary>
	public int res; // 返却コード。(0:成功、-1:作成できない、-95:ギルド所属済み、-99:パラメータ不正)
	public string msg = string.Empty; // エラーメッセージ
	public int stat; // ステータス
}
}
