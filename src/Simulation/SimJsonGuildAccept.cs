namespace Simulation {


/// ギルドへの申請を許可/却下する
public class SimJsonGuildAccept {
	/// <summary>
	/// Only the status fields come back; msg defaults to empty so it is never null.
	/// </summary>
	public SimJsonGuildAccept() {}

	/// true
	public int res;
	/// 1:okのほか、0:error
	public int stat;
	/// エラー時のメッセージ
	public string msg = string.Empty;
}


} // Simulation
