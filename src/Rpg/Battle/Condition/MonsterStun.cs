/*
 * Stun for a monster: activation sets the OnStun state and fires the tutorial Stun trigger, and
 * inactivation zeroes StunRate on battleMaster.MonsterCommon. Its lifetime comes from effectTime
 * through MonsterBase.
 */
using Rpg.Battle.Data;


namespace Rpg.Battle.Condition
{
/// <summary>
/// モンスター：スタン.
/// </summary>
public class MonsterStun : MonsterBase
{
	/// <summary>
	/// Initializes a new instance of the
	/// <see cref="Rpg.Battle.Condition.MonsterStun"/> class.
	/// </summary>
	public MonsterStun()
		: base(Monster.ConditionFactor.Stun, true, "CONDITION_STUN")
	{
	}


	protected override void OnInactivateSelf(
		BattleMaster battleMaster,
		Monster      monster,
		ConditionSet<Monster.ConditionFactor>.FactorInfo info)
	{
		battleMaster.MonsterCommon.StunRate = 0;
	}


	protected override void OnActivateSelf(
		BattleMaster battleMaster,
		Monster      monster,
		ConditionSet<Monster.ConditionFactor>.FactorInfo info)
	{
		monster.SetState(battleMaster, "OnStun");
		TutorialEventHandler.Trigger(TutorialEventTrigger.Stun);
	}
}
}
