/*
 * Sleep for a monster: it sets OnSleep and heals MaxLife times effectValue percent each
 * accumulated second. It keeps running only while effectTime remains and the CommonStatus
 * DamageCount stays under a MaxLife percentage set at check time.
 */
using Rpg.Battle.Command;


namespace Rpg.Battle.Condition
{
/// <summary>
/// モンスター：睡眠.
/// </summary>
public class MonsterSleep : MonsterBase
{
	private int		limitDamage;
	private float	intervalTime;


	/// <summary>
	/// Initializes a new instance of the
	/// <see cref="Rpg.Battle.Condition.MonsterSleep"/> class.
	/// </summary>
	public MonsterSleep()
		: base(Monster.ConditionFactor.Sleep, true, "CONDITION_SLEEP")
	{
	}


	protected override void OnUpdateCheckSelf(
		BattleMaster battleMaster,
		Monster      monster,
		ConditionSet<Monster.ConditionFactor>.FactorInfo info)
	{
		if (Check) {
			intervalTime = 0;
			MonsterCommonStatus	status = monster.Status.CommonStatus;
			status.DamageCount = 0;
			// This is a percent of MaxLife in integer math: MaxLife 8000 with optionValue 25 gives
			// 2000. The DamageCount it is compared to is also reset by the aura conditions.
			limitDamage = status.MaxLife * info.optionValue / 100;
		}
	}


	protected override void OnActivateSelf(
		BattleMaster battleMaster,
		Monster      monster,
		ConditionSet<Monster.ConditionFactor>.FactorInfo info)
	{
		monster.SetState(battleMaster, "OnSleep");
	}


	protected override bool OnActiveSelf(
		BattleMaster battleMaster,
		Monster      monster,
		ConditionSet<Monster.ConditionFactor>.FactorInfo info)
	{
		MonsterCommonStatus	status = monster.Status.CommonStatus;
		intervalTime += UnityEngine.Time.deltaTime;
		if (intervalTime >= 1.0f) {
			// MaxLife 8000 with effectValue 5 heals 400 per tick.
			int hp = status.MaxLife * info.effectValue / 100;
			battleMaster.JudgeMonsterHeal(null, hp);
			--intervalTime;
		}
		if ((info.effectTime > 0) && (status.DamageCount < limitDamage))
			return true;
		info.effectTime = 0;
		return false;
	}
}
}
