/*
 * Flames condition for a monster: activation sets Attribute and the icon to 1 and sets the
 * OnFlames state. Inactivation resets the attribute and icon to 0 but leaves the state unchanged.
 */
using System;


namespace Rpg.Battle.Condition
{
/// <summary>
/// モンスター：炎上（火）.
/// </summary>
public class MonsterFlames : MonsterBase
{
	/// <summary>
	/// Initializes a new instance of the
	/// <see cref="Rpg.Battle.Condition.MonsterFlames"/> class.
	/// </summary>
	public MonsterFlames()
		: base(Monster.ConditionFactor.Flames, true, "CONDITION_FLAMES")
	{
	}


	protected override void OnInactivateSelf(
		BattleMaster battleMaster,
		Monster      monster,
		ConditionSet<Monster.ConditionFactor>.FactorInfo info)
	{
		// This resets to 0, not to the attribute held before activation.
		monster.Attribute = 0;
		monster.View.ShowAttrIcon( 0 );
	}


	protected override void OnActivateSelf(
		BattleMaster battleMaster,
		Monster      monster,
		ConditionSet<Monster.ConditionFactor>.FactorInfo info)
	{
		monster.Attribute = 1;
		monster.SetState(battleMaster, "OnFlames");
		monster.View.ShowAttrIcon( 1 );
	}
}
}
