/*
 * Holds the guild-effect response fields res, stat, msg and nested effect data, starting at zero,
 * empty string and a new object.
 */
namespace Simulation {


/// ギルド効果を取得
public class SimJsonGetGuildEffectData {
	public SimJsonGetGuildEffectData() {}

	/// true
	public int res;
	/// 1:okのほか、0:error
	public int stat;
	/// エラー時のメッセージ
	public string msg = string.Empty;
	/// ギルド効果データ
	public SimJsonGuildEffectData guildEffectData = new SimJsonGuildEffectData();
}


} // Simulation
