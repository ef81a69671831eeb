namespace Simulation
{
/// <summary>
/// ギルドレベルbuff効果
/// </summary>
public class SimJsonGuildEffectData
{
	/// <summary>
	/// All five values are required when deserializing.
	/// </summary>
	public int guildId; // ギルドID
	public int atk; // 攻撃力ギルドbuff
	public int exp; // 経験値ギルドbuff
	public int hp; // HPギルドbuff
	public int crt; // 会心ギルドbuff
}
}
