/*
 * Sleep condition for a hunter: it sets the OnSleep state and heals a share of MaxLife once per
 * accumulated second. It keeps running only while time remains and the hunter's DamageCount stays
 * below a limit that is set when the condition is checked.
 */
using Rpg.Battle.Command;


namespace Rpg.Battle.Condition
{
/// <summary>
/// ハンター：睡眠.
/// </summary>
public class HunterSleep : HunterBase
{
	private int		limitDamage;
	private float	intervalTime;


	/// <summary>
	/// Initializes a new instance of the
	/// <see cref="Rpg.Battle.Condition.HunterSleep"/> class.
	/// </summary>
	public HunterSleep()
		: base(Hunter.ConditionFactor.Sleep, true, "CONDITION_SLEEP")
	{
	}


	protected override void OnUpdateCheckSelf(
		BattleMaster battleMaster,
		Hunter       hunter,
		ConditionSet<Hunter.ConditionFactor>.FactorInfo info)
	{
		if (Check) {
			intervalTime = 0;
			HunterStatus status = hunter.Status;
			status.DamageCount = 0;
			// The limit is a percentage of MaxLife in integer math, multiplied before dividing:
			// MaxLife 3000 with optionValue 30 gives 900.
			limitDamage = status.MaxLife * info.optionValue / 100;
		}
	}


	protected override void OnActivateSelf(
		BattleMaster battleMaster,
		Hunter       hunter,
		ConditionSet<Hunter.ConditionFactor>.FactorInfo info)
	{
		hunter.SetState(battleMaster, "OnSleep");
	}


	protected override bool OnActiveSelf(
		BattleMaster battleMaster,
		Hunter       hunter,
		ConditionSet<Hunter.ConditionFactor>.FactorInfo info)
	{
		HunterStatus status = hunter.Status;
		intervalTime += UnityEngine.Time.deltaTime;
		if (intervalTime >= 1.0f) {
			int hp = status.MaxLife * info.effectValue / 100;
			battleMaster.JudgeHunterHeal(null, hunter, hp);
			--intervalTime;
		}
		if ((info.effectTime > 0) && (status.DamageCount < limitDamage))
			return true;
		// Zeroing effectTime means a stop caused by the damage limit leaves no time behind.
		info.effectTime = 0;
		return false;
	}
}
}
