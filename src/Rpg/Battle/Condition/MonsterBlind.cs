namespace Rpg.Battle.Condition
{
/// <summary>
/// モンスター：暗闇.
/// </summary>
public class MonsterBlind : MonsterBase
{
	/// <summary>
	/// Initializes a new instance of the
	/// <see cref="Rpg.Battle.Condition.MonsterBlind"/> class.
	/// </summary>
	public MonsterBlind()
		: base(Monster.ConditionFactor.Blind, true, "CONDITION_BLIND")
	{
	}
}
}
