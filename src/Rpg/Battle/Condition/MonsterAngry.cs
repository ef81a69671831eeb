namespace Rpg.Battle.Condition
{
/// <summary>
/// モンスター：怒り.
/// </summary>
public class MonsterAngry : MonsterBase
{
	/// <summary>
	/// Initializes a new instance of the
	/// <see cref="Rpg.Battle.Condition.MonsterAngry"/> class.
	/// </summary>
	public MonsterAngry()
		: base(Monster.ConditionFactor.Angry, true, "CONDITION_ANGRY")
	{
	}


	protected override void OnInactivateSelf(
		BattleMaster battleMaster,
		Monster      monster,
		ConditionSet<Monster.ConditionFactor>.FactorInfo info)
	{
		// Both the actual and the estimated anger rates are reset, so a new anger starts from
		// zero.
		battleMaster.MonsterCommon.AngryRate = 0;
		battleMaster.MonsterCommon.EstimateAngryRate = 0;
	}


	/// <summary>
	/// No extra work here; the effect and the change of action order come from the base class.
	/// </summary>
	protected override void OnActivateSelf(
		BattleMaster battleMaster,
		Monster      monster,
		ConditionSet<Monster.ConditionFactor>.FactorInfo info)
	{
	}
}
}
