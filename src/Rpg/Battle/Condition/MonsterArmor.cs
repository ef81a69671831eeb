namespace Rpg.Battle.Condition
{
/// <summary>
/// モンスター：鎧化.
/// </summary>
public class MonsterArmor : MonsterBase
{
	/// <summary>
	/// Initializes a new instance of the
	/// <see cref="Rpg.Battle.Condition.MonsterArmor"/> class.
	/// </summary>
	public MonsterArmor()
		: base(Monster.ConditionFactor.Armor, true, "CONDITION_ARMOR")
	{
	}
}
}
