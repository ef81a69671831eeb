namespace Rpg.Battle.Condition
{
/// <summary>
/// モンスター：抵抗終了.
/// </summary>
public class MonsterStruggleOut : MonsterBase
{
	/// <summary>
	/// Initializes a new instance of the
	/// <see cref="Rpg.Battle.Condition.MonsterStruggleOut"/> class.
	/// </summary>
	public MonsterStruggleOut()
		: base(Monster.ConditionFactor.StruggleOut, true, "CONDITION_STRUGGLE")
	{
	}


	protected override void OnActivateSelf(
		BattleMaster battleMaster,
		Monster      monster,
		ConditionSet<Monster.ConditionFactor>.FactorInfo info)
	{
		// This uses the same effect key as Struggle, but a state of its own.
		monster.SetState(battleMaster, "OnStruggleOut");
	}
}
}
