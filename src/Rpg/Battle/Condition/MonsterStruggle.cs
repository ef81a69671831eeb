namespace Rpg.Battle.Condition
{
/// <summary>
/// モンスター：抵抗.
/// </summary>
public class MonsterStruggle : MonsterBase
{
	/// <summary>
	/// Initializes a new instance of the
	/// <see cref="Rpg.Battle.Condition.MonsterStruggle"/> class.
	/// </summary>
	public MonsterStruggle()
		: base(Monster.ConditionFactor.Struggle, true, "CONDITION_STRUGGLE")
	{
	}


	protected override void OnActivateSelf(
		BattleMaster battleMaster,
		Monster      monster,
		ConditionSet<Monster.ConditionFactor>.FactorInfo info)
	{
		monster.SetState(battleMaster, "OnStruggle");
	}
}
}
