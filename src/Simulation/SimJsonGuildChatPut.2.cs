namespace Simulation
{
/// <summary>
/// チャット書き込み結果
/// </summary>
public class SimJsonGuildChatPut
{
	/// <summary>
	/// res is the field callers branch on; the request class reports it through GetResCode.
	/// </summary>
	public int res; // 返却コード。(0:成功、-1:効果なし)
	public string msg = string.Empty; // エラーメッセージ
	public int stat; // ステータス
}
}
