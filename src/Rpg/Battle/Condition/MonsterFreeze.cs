/*
 * Freeze condition for a monster: activation sets Attribute and the icon to 2 and freezes the
 * monster with OnFreeze and IdleAction. Inactivation resets both to 0 and, for a living monster,
 * restores OnDamaged and ControlAction.
 */
using System;


namespace Rpg.Battle.Condition
{
/// <summary>
/// モンスター：氷結.
/// </summary>
public class MonsterFreeze : MonsterBase
{
	/// <summary>
	/// Initializes a new instance of the
	/// <see cref="Rpg.Battle.Condition.MonsterFreeze"/> class.
	/// </summary>
	public MonsterFreeze()
		: base(Monster.ConditionFactor.Freeze, true, "CONDITION_FREEZE")
	{
	}


	protected override void OnInactivateSelf(
		BattleMaster battleMaster,
		Monster      monster,
		ConditionSet<Monster.ConditionFactor>.FactorInfo info)
	{
		monster.Attribute = 0;
		// Dead monsters keep their current state and activity.
		if (monster.Status.IsAlive) {
			monster.SetState(battleMaster, "OnDamaged");
			monster.SetActivity(battleMaster, "ControlAction");
		}
		monster.View.ShowAttrIcon( 0 );
	}


	protected override void OnActivateSelf(
		BattleMaster battleMaster,
		Monster      monster,
		ConditionSet<Monster.ConditionFactor>.FactorInfo info)
	{
		monster.Attribute = 2;	//水
		monster.SetState(battleMaster, "OnFreeze");
		monster.SetActivity(battleMaster, "IdleAction");
		monster.View.ShowAttrIcon( 2 );
	}
}
}
