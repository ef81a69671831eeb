namespace Simulation
{
/// <summary>
/// ギルドデータ一つ
/// </summary>
public class SimJsonGuildData
{
	/// <summary>
	/// Every field is required when deserializing; an absent key leaves the default and is reported
	/// by Verify.
	/// </summary>
	public int guildId; // ギルドID
	public string guildName = string.Empty; // ギルド名
	public string guildComment = string.Empty; // ギルドコメント
	public int memberNum; // ギルド人数
	public int guildType; // ギルドの種類
	public int guildOfferType; // 申請受諾
	public int officeLevel; // 事務所レベル
	public int lodgeLevel; // 宿場レベル
	public int hallLevel; // 食堂レベル
	/// <summary>
	/// The Japanese labels on these level fields do not follow the field names; go by the keys.
	/// </summary>
	public int shopLevel; // 牧場レベル
	public int questLevel; // 酒場レベル
	public int eventLevel; // ギルド会館レベル
	public int guildGold; // ギルドゴールド
	public int guildMedal; // ギルドメダル
	public int memberMax; // ギルド最大人数
	public int nextNeedGold; // 次必要ギルドゴールド
	public int nextNeedMedal; // 次必要ギルドメダル
	public int masterId; // ギルドマスターID
	public string masterName = string.Empty; // ギルドマスター名
}
}
