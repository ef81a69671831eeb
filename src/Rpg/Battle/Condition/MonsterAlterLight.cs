/*
 * Switches a monster's attribute: activation sets Attribute and the shown icon to 4, and
 * inactivation sets both to 0. There is no OnActiveSelf override, so through MonsterBase it runs
 * only while effectTime remains.
 */
using System;


namespace Rpg.Battle.Condition
{
/// <summary>
/// モンスター：属性変更（光）.
/// </summary>
public class MonsterAlterLight : MonsterBase
{
	/// <summary>
	/// Initializes a new instance of the
	/// <see cref="Rpg.Battle.Condition.MonsterAlterLight"/> class.
	/// </summary>
	public MonsterAlterLight()
		: base(Monster.ConditionFactor.AlterLight, false, "CONDITION_ALTER_LIGHT")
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
		monster.Attribute = 4;
		monster.View.ShowAttrIcon( 4 );
	}
}
}
