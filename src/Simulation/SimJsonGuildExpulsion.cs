/*
 * Result of a guild expulsion: code, error message and status.
 */
namespace Simulation
{
public class SimJsonGuildExpulsion
{
	public int res; // 返却コード。(0:正常終了)
	public string msg = string.Empty; // エラーメッセージ
	public int stat;
}
}
