/*
 * Bind condition for a monster: activation sets Attribute and its icon to 3 and freezes the
 * monster with OnFreeze and IdleAction. Inactivation resets the attribute and icon to 0 and, if
 * the monster is alive, returns it to OnDamaged and ControlAction.
 */
using System;


namespace Rpg.Battle.Condition
{
/// <summary>
/// モンスター：拘束.
/// </summary>
public class MonsterBind : MonsterBase
{
	/// <summary>
	/// Initializes a new instance of the
	/// <see cref="Rpg.Battle.Condition.MonsterBind"/> class.
	/// </summary>
	public MonsterBind()
		: base(Monster.ConditionFactor.Bind, true, "CONDITION_BIND")
	{
	}


	// 特殊仕様　拘束時は属性は意味を持たない
	protected override void OnInactivateSelf(
		BattleMaster battleMaster,
		Monster      monster,
		ConditionSet<Monster.ConditionFactor>.FactorInfo info)
	{
		monster.Attribute = 0;
		// A dead monster keeps its state and activity; only the attribute and icon are reset.
		if (monster.Status.IsAlive) {
			monster.SetState(battleMaster, "OnDamaged");
			monster.SetActivity(battleMaster, "ControlAction");
		}
		monster.View.ShowAttrIcon( 0 );
	}


	// 特殊仕様　拘束時は属性は意味を持たない
	protected override void OnActivateSelf(
		BattleMaster battleMaster,
		Monster      monster,
		ConditionSet<Monster.ConditionFactor>.FactorInfo info)
	{
		monster.Attribute = 3;	//木
		monster.SetState(battleMaster, "OnFreeze");
		monster.SetActivity(battleMaster, "IdleAction");
		monster.View.ShowAttrIcon( 3 );
	}
}
}
