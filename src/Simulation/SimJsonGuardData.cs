namespace Simulation {


/// ガードデータ
public class SimJsonGuardData {
	/// <summary>
	/// Lists and strings start empty so an object that was never filled serializes without null
	/// values.
	/// </summary>
	public SimJsonGuardData() {}

	/// ガードID
	public int id;
	/// ガード名
	public string name = string.Empty;
	/// OrbList
	public SimJsonOrbData[] orb = new SimJsonOrbData[]{};
	/// レベル→アサイン時のレベル
	public int level;
	/// コスト
	public int cost;
	/// HP
	public int hp;
	/// 火ステータス
	public int fire;
	/// 水ステータス
	public int water;
	/// 木ステータス
	public int wood;
	/// 光ステータス
	public int light;
	/// 闇ステータス
	public int dark;
	/// レアリティ
	public int rarity;
	/// 種別
	public int type;
	/// 種別テキスト
	public string typeText = string.Empty;
	/// 装備テキスト
	public string gearText = string.Empty;
	/// ガードアビリティテキスト
	public string abilityText = string.Empty;
	/// 説明文
	public string text = string.Empty;
	/// 限界突破可能回数
	public int exceedLimit;
	/// 最大何回まで限界突破できるか
	public int exceedLimitMax;
	/// クラス
	public int classis;
	/// クラステキスト
	public string classisText = string.Empty;
	/// ファミリア
	public int familia;
	/// ファミリアテキスト
	public string familiaText = string.Empty;
}


} // Simulation
