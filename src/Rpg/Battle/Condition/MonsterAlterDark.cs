/*
 * Switches a monster's attribute: activation sets Attribute and the shown icon to 5, and
 * inactivation sets both to 0. There is no OnActiveSelf override, so through MonsterBase it runs
 * only while effectTime remains.
 */
using System;


namespace Rpg.Battle.Condition
{
/// <summary>
/// モンスター：属性変更（闇）.
/// </summary>
public class MonsterAlterDark : MonsterBase
{
	/// <summary>
	/// Initializes a new instance of the
	/// <see cref="Rpg.Battle.Condition.MonsterAlterDark"/> class.
	/// </summary>
	public MonsterAlterDark()
		: base(Monster.ConditionFactor.AlterDark, false, "CONDITION_ALTER_DARK")
	{
	}


	protected override void OnInactivateSelf(
		BattleMaster battleMaster,
		Monster      monster,
		ConditionSet<Monster.ConditionFactor>.FactorInfo info)
	{
		// This resets to 0, not to the attribute the monster held before activation.
		monster.Attribute = 0;
		monster.View.ShowAttrIcon( 0 );
	}


	protected override void OnActivateSelf(
		BattleMaster battleMaster,
		Monster      monster,
		ConditionSet<Monster.ConditionFactor>.FactorInfo info)
	{
		monster.Attribute = 5;
		monster.View.ShowAttrIcon( 5 );
	}
}
}
