/*
 * Shock condition for a hunter: while active it holds the hunter in OnFreeze and IdleAction and
 * deals Thunder damage of effectValue once per accumulated second. When it ends, a living hunter
 * is returned to control. OnUpdateCheckSelf restarts the one-second timer, and OnActiveSelf
 * returns false every time.
 */
using Rpg.Battle.Command;


namespace Rpg.Battle.Condition
{
/// <summary>
/// ハンター：ショック.
/// </summary>
public class HunterShock : HunterBase
{
	private float	intervalTime;

	/// <summary>
	/// Initializes a new instance of the
	/// <see cref="Rpg.Battle.Condition.HunterShock"/> class.
	/// </summary>
	public HunterShock()
		: base(Hunter.ConditionFactor.Shock, true, "CONDITION_SHOCK")
	{
	}


	protected override void OnUpdateCheckSelf(
		BattleMaster battleMaster,
		Hunter       hunter,
		ConditionSet<Hunter.ConditionFactor>.FactorInfo info)
	{
		if (Check) {
			intervalTime = 0;
		}
	}


	protected override void OnInactivateSelf(
		BattleMaster battleMaster,
		Hunter       hunter,
		ConditionSet<Hunter.ConditionFactor>.FactorInfo info)
	{
		if (hunter.Status.IsAlive) {
			if (!hunter.Status.IsCaptured)
				hunter.SetState(battleMaster, "OnDamaged");
			hunter.SetActivity(battleMaster, "ControlAction");
		}
	}


	protected override void OnActivateSelf(
		BattleMaster battleMaster,
		Hunter       hunter,
		ConditionSet<Hunter.ConditionFactor>.FactorInfo info)
	{
		hunter.SetState(battleMaster, "OnFreeze");
		hunter.SetActivity(battleMaster, "IdleAction");
	}


	protected override bool OnActiveSelf(
		BattleMaster battleMaster,
		Hunter       hunter,
		ConditionSet<Hunter.ConditionFactor>.FactorInfo info)
	{
		intervalTime += UnityEngine.Time.deltaTime;
		if (intervalTime >= 1.0f) {
			battleMaster.JudgeHunterDamage(
				null,
				hunter,
				DamageType.Thunder,
				info.effectValue);
			// Subtracting one second instead of zeroing keeps the overshoot: a frame that reaches
			// 1.03 leaves 0.03, so the ticks average one per second even when frame times are
			// uneven.
			--intervalTime;
		}
		return false;
	}
}
}
