/*
 * Result of a guild donation: code, error message and status.
 */
namespace Simulation
{
public class SimJsonGuildDonation
{
	public int res; // 返却コード。(0:成功、-1:効果なし)
	public string msg = string.Empty; // エラーメッセージ
	public int stat; // ステータス
}
}
