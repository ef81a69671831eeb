/*
 * Damage aura for a monster, built per size string. Activation plays the start effect and shows a
 * message with effectValue, MonsterBase then creates the loop effect, and inactivation plays the
 * end effect. The aura lasts while effectTime remains and the monster's DamageCount stays below
 * optionValue.
 */
using Rpg.Battle.Command;
using Rpg.Battle.Data;


namespace Rpg.Battle.Condition
{
/// <summary>
/// モンスター：ダメージのオーラ.
/// </summary>
public class MonsterAuraDamage : MonsterBase
{
	private EffectPack	stPack;
	private EffectPack	edPack;
	/// <summary>
	/// The DamageCount cap is read from optionValue at check time; with optionValue 0 the first
	/// OnActiveSelf call already fails.
	/// </summary>
	private int			limitDamage;

	public MonsterAuraDamage(string size) :
		base(Monster.ConditionFactor.AuraDamage, false, "MON_DAMAGE_AURA_LP_" + size)
	{
		stPack = MonsterBaseData.Instance.GetEffectPack("MON_DAMAGE_AURA_ST_" + size);
		edPack = MonsterBaseData.Instance.GetEffectPack("MON_DAMAGE_AURA_ED_" + size);
	}


	protected override void OnUpdateCheckSelf(
		BattleMaster battleMaster,
		Monster      monster,
		ConditionSet<Monster.ConditionFactor>.FactorInfo info)
	{
		if (Check) {
			MonsterCommonStatus	status = monster.Status.CommonStatus;
			// DamageCount lives on CommonStatus and is also reset by MonsterAuraBarrier and
			// MonsterSleep.
			status.DamageCount = 0;
			limitDamage = info.optionValue;
		}
	}


	protected override void OnInactivateSelf(
		BattleMaster battleMaster,
		Monster      monster,
		ConditionSet<Monster.ConditionFactor>.FactorInfo info)
	{
		monster.CreateEffect(
			battleMaster,
			edPack,
			(result) => {}
		);
	}


	protected override void OnActivateSelf(
		BattleMaster battleMaster,
		Monster      monster,
		ConditionSet<Monster.ConditionFactor>.FactorInfo info)
	{
		monster.CreateEffect(
			battleMaster,
			stPack,
			(result) => {}
		);

		// スキル発動テキスト更新
		string text = DRAROTEC.SysTextData.GetText( "battle_msg_monster_aura_damage", new string[]{ info.effectValue.ToString() });
		monster.View.DispAuraStatus( text );
	}


	protected override bool OnActiveSelf(
		BattleMaster battleMaster,
		Monster      monster,
		ConditionSet<Monster.ConditionFactor>.FactorInfo info)
	{
		MonsterCommonStatus	status = monster.Status.CommonStatus;
		if ((info.effectTime   > 0) &&
			 (status.DamageCount < limitDamage))
			return true;
		// Zeroing effectTime stops MonsterBase's effectTime test from keeping the aura going.
		info.effectTime = 0;
		return false;
	}
}
}
