/*
 * Result of a guild deny request: code, message and status.
 */
namespace Simulation
{
public class SimJsonGuildDeny
{
	public int res; // 返却コード。(0:正常終了)
	public string msg = string.Empty; // エラーメッセージ
	public int stat;
}
}
