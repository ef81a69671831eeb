namespace Simulation {


/// 他のギルド情報取得
public class SimJsonGetOtherGuildData {
	/// <summary>
	/// Defaults keep guildData non-null when the response leaves it out.
	/// </summary>
	public SimJsonGetOtherGuildData() {}

	/// true
	public int res;
	/// 1:okのほか、0:error
	public int stat;
	/// エラー時のメッセージ
	public string msg = string.Empty;
	/// ギルドデータ
	public SimJsonGuildData guildData = new SimJsonGuildData();
}


} // Simulation
