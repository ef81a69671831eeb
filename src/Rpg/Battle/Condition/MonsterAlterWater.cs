/*
 * Switches a monster's attribute: activation sets Attribute and the shown icon to 2, and
 * inactivation sets both to 0. There is no OnActiveSelf override, so through MonsterBase it runs
 * only while effectTime remains.
 */
using System;


namespace Rpg.Battle.Condition
{
/// <summary>
/// モンスター：属性変更（水）.
/// </summary>
public class MonsterAlterWater : MonsterBase
{
	/// <summary>
	/// Initializes a new instance of the
	/// <see cref="Rpg.Battle.Condition.MonsterAlterWater"/> class.
	/// </summary>
	public MonsterAlterWater()
		: base(Monster.ConditionFactor.AlterWater, false, "CONDITION_ALTER_WATER")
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
		monster.Attribute = 2;
		monster.View.ShowAttrIcon( 2 );
	}
}
}
