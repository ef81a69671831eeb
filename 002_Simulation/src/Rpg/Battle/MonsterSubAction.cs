namespace Rpg.Battle
{
	/// <summary>
	/// モンスターのサブアクション (MonsterStatus.SubAction): 1 and 4 open the weak point, 4 with
	/// a heart chance. Hits during either count as weak-point damage.
	/// </summary>
	public enum MonsterSubAction
	{
		Weaken			= 1,	// 弱点 (怯み)
		SlightWeaken	= 4,	// 弱点, ハート出現
	}
}
