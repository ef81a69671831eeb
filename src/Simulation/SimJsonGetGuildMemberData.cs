/*
 * Holds the guild-member response: res, stat, msg, the member's guild data and player data, each
 * starting at zero, empty or a new object.
 */
namespace Simulation {


/// ギルドメンバー情報を取得
public class SimJsonGetGuildMemberData {
	public SimJsonGetGuildMemberData() {}

	/// true
	public int res;
	/// 1:okのほか、0:error
	public int stat;
	/// エラー時のメッセージ
	public string msg = string.Empty;
	/// メンバーギルド情報
	public SimJsonGuildMemberData guildMemberData = new SimJsonGuildMemberData();
	/// プレイヤーデータ
	public SimJsonPlayerData playerData = new SimJsonPlayerData();
}


} // Simulation
