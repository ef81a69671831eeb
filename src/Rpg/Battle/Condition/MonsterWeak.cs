namespace Rpg.Battle.Condition
{
/// <summary>
/// モンスター：猛毒.
/// </summary>
public class MonsterWeak : MonsterBase
{
	/// <summary>
	/// Initializes a new instance of the
	/// <see cref="Rpg.Battle.Condition.MonsterWeak"/> class.
	/// </summary>
	public MonsterWeak()
		: base(Monster.ConditionFactor.Weak, true, "CONDITION_WEAK")
	{
	}
}
}
