/*
 * Shock for a monster: it holds the monster in OnFreeze and IdleAction and deals Thunder damage of
 * effectValue once per accumulated second. On inactivation it returns a living monster to
 * OnDamaged and ControlAction. OnUpdateCheckSelf restarts the timer, and the lifetime comes from
 * effectTime alone.
 */
using Rpg.Battle.Command;


namespace Rpg.Battle.Condition
{
/// <summary>
/// モンスター：ショック.
/// </summary>
public class MonsterShock : MonsterBase
{
	private float	intervalTime;


	/// <summary>
	/// Initializes a new instance of the
	/// <see cref="Rpg.Battle.Condition.MonsterShock"/> class.
	/// </summary>
	public MonsterShock()
		: base(Monster.ConditionFactor.Shock, true, "CONDITION_SHOCK")
	{
	}


	protected override void OnUpdateCheckSelf(
		BattleMaster battleMaster,
		Monster      monster,
		ConditionSet<Monster.ConditionFactor>.FactorInfo info)
	{
		if (Check) {
			intervalTime = 0;
		}
	}


	protected override void OnInactivateSelf(
		BattleMaster battleMaster,
		Monster      monster,
		ConditionSet<Monster.ConditionFactor>.FactorInfo info)
	{
		// Unlike the hunter version, this path has no captured check.
		if (monster.Status.IsAlive) {
			monster.SetState(battleMaster, "OnDamaged");
			monster.SetActivity(battleMaster, "ControlAction");
		}
	}


	protected override void OnActivateSelf(
		BattleMaster battleMaster,
		Monster      monster,
		ConditionSet<Monster.ConditionFactor>.FactorInfo info)
	{
		monster.SetState(battleMaster, "OnFreeze");
		monster.SetActivity(battleMaster, "IdleAction");
	}


	protected override bool OnActiveSelf(
		BattleMaster battleMaster,
		Monster      monster,
		ConditionSet<Monster.ConditionFactor>.FactorInfo info)
	{
		intervalTime += UnityEngine.Time.deltaTime;
		if (intervalTime >= 1.0f) {
			battleMaster.JudgeMonsterDamage(
				null,
				DamageType.Thunder,
				info.effectValue);
			// Subtracting one keeps the overshoot, so a frame reaching 1.2 leaves 0.2 toward the
			// next tick.
			--intervalTime;
		}
		return false;
	}
}
}
