/*
 * Cold aura for a monster, built per size string. Activation plays the start effect and a message
 * with effectValue and optionValue, MonsterBase creates the loop effect, and inactivation plays
 * the end effect. Each active frame it spreads the Cold condition to hunters, and returning false
 * leaves its lifetime to effectTime.
 */
using Rpg.Battle.Command;
using Rpg.Battle.Data;


namespace Rpg.Battle.Condition
{
/// <summary>
/// モンスター：冷気のオーラ.
/// </summary>
public class MonsterAuraCold : MonsterBase
{
	private EffectPack	stPack;
	private EffectPack	edPack;


	public MonsterAuraCold(string size) :
		base(Monster.ConditionFactor.AuraCold, false, "MON_COLD_AURA_LP_" + size)
	{
		stPack = MonsterBaseData.Instance.GetEffectPack("MON_COLD_AURA_ST_" + size);
		edPack = MonsterBaseData.Instance.GetEffectPack("MON_COLD_AURA_ED_" + size);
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
		string text = DRAROTEC.SysTextData.GetText( "battle_msg_monster_aura_cold", new string[]{ info.effectValue.ToString(), info.optionValue.ToString() } );
		monster.View.DispAuraStatus( text );
	}


	protected override bool OnActiveSelf(
		BattleMaster battleMaster,
		Monster      monster,
		ConditionSet<Monster.ConditionFactor>.FactorInfo info)
	{
		// Skipped hunters are dead ones, those for which HasAbility with these arguments is true,
		// and those already Cold; a hunter whose Cold has lapsed is therefore applied again on a
		// later frame.
		foreach (Hunter hunter in battleMaster.HunterList) {
			if (!hunter.Status.IsAlive) continue;
			if (hunter.Ability.HasAbility(
					monster,
					34,
					15)) continue;
			if (hunter.Condition.Check(Hunter.ConditionFactor.Cold)) continue;
			// The aura's remaining effectTime is passed on, so a hunter first reached with 6
			// seconds left is passed 6.
			AffectDispatcher.AffectHunterCondition(
				battleMaster,
				monster,
				hunter,
				Hunter.ConditionFactor.Cold,
				0, 0,
				info.effectValue, info.optionValue,
				info.effectTime,
				true);
		}
		return false;
	}
}
}
