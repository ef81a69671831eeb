/*
 * Poison for a monster: each accumulated second it deals Poison damage as a share of MaxLife.
 * Since OnActiveSelf returns false, it lasts only while effectTime remains.
 */
using Rpg.Battle.Command;


namespace Rpg.Battle.Condition
{
/// <summary>
/// モンスター：毒.
/// </summary>
public class MonsterPoison : MonsterBase
{
	private float	intervalTime;


	/// <summary>
	/// Initializes a new instance of the
	/// <see cref="Rpg.Battle.Condition.MonsterPoison"/> class.
	/// </summary>
	public MonsterPoison()
		: base(Monster.ConditionFactor.Poison, true, "CONDITION_POISON")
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


	protected override bool OnActiveSelf(
		BattleMaster battleMaster,
		Monster      monster,
		ConditionSet<Monster.ConditionFactor>.FactorInfo info)
	{
		intervalTime += UnityEngine.Time.deltaTime;
		if (intervalTime >= 1.0f) {
			// effectValue is in hundredths of a percent: MaxLife 200000 with effectValue 50 gives
			// 1000 per tick.
			int damage = monster.Status.MaxLife * info.effectValue / 10000;
			battleMaster.JudgeMonsterDamage(null, DamageType.Poison, damage);
			--intervalTime;
		}
		return false;
	}
}
}
