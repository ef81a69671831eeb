/*
 * Applies a status ailment to a monster when a hunter ability fires. The ailment kind is fixed by
 * the id given at construction. Affect maps that id through a switch to a Monster.ConditionFactor,
 * and AffectCondition then draws a roulette value and passes everything to
 * AffectDispatcher.AffectMonsterCondition. Reset does nothing, because the only state is the id,
 * which never changes, so calls need no particular order.
 */
using Rpg.Battle;
using Simulation;

namespace Rpg.Battle.Ability
{
    /// <summary>
    /// ハンター能力効果関数(状態異常).
    /// </summary>
    public class HunterAffectCondition : IAbilityAffect
    {
        /// <summary>
        /// Fixed at construction. It selects which ailment Affect applies.
        /// </summary>
        private int affectId;

        // コンストラクタ
        public HunterAffectCondition(int affectId)
        {
            this.affectId = affectId;
        }

        // リセット処理
        public void Reset()
        {
        }

        // 能力効果処理
        public void Affect(BattleMaster battleMaster, Hunter hunter, Monster monster, int effectValue, AbilityBehaviour ability)
        {
            int affectId = this.affectId;

            // Ids not listed here are ignored without any effect.
            switch (affectId)
            {
                // Every case passes the same arguments and differs only in the ConditionFactor.
                // Supporting another ailment means adding a case that pairs its AbilityAffectDef
                // id with a matching factor.
                case AbilityAffectDef.ABILITY_AFFECT_POISON:         // 状態.毒
                    this.AffectCondition(battleMaster, hunter, monster, effectValue, ability, Monster.ConditionFactor.Poison);
                    break;
                case AbilityAffectDef.ABILITY_AFFECT_BLIND:         // 状態.暗闇
                    this.AffectCondition(battleMaster, hunter, monster, effectValue, ability, Monster.ConditionFactor.Blind);
                    break;
                case AbilityAffectDef.ABILITY_AFFECT_WEAK:        // 状態.衰弱
                    this.AffectCondition(battleMaster, hunter, monster, effectValue, ability, Monster.ConditionFactor.Weak);
                    break;
                case AbilityAffectDef.ABILITY_AFFECT_STUN:        // 状態.スタン
                    this.AffectCondition(battleMaster, hunter, monster, effectValue, ability, Monster.ConditionFactor.Stun);
                    break;
                case AbilityAffectDef.ABILITY_AFFECT_SLEEP:        // 状態.睡眠
                    this.AffectCondition(battleMaster, hunter, monster, effectValue, ability, Monster.ConditionFactor.Sleep);
                    break;
                case AbilityAffectDef.ABILITY_AFFECT_FLAMES:        // 状態.火炎
                    this.AffectCondition(battleMaster, hunter, monster, effectValue, ability, Monster.ConditionFactor.Flames);
                    break;
                case AbilityAffectDef.ABILITY_AFFECT_FREEZE:        // 状態.氷結
                    this.AffectCondition(battleMaster, hunter, monster, effectValue, ability, Monster.ConditionFactor.Freeze);
                    break;
                case AbilityAffectDef.ABILITY_AFFECT_BIND:        // 状態.拘束
                    this.AffectCondition(battleMaster, hunter, monster, effectValue, ability, Monster.ConditionFactor.Bind);
                    break;
                case AbilityAffectDef.ABILITY_AFFECT_SHOCK:        // 状態.感電
                    this.AffectCondition(battleMaster, hunter, monster, effectValue, ability, Monster.ConditionFactor.Shock);
                    break;
            }
        }

        /// <summary>
        /// Shared by all the ailment cases in Affect. It reads ability.BaseData and
        /// battleMaster.Judgment without checking them, so a null ability or battleMaster throws a
        /// NullReferenceException. The hunter and monster are passed through to the dispatcher
        /// unchecked.
        /// </summary>
        private void AffectCondition(
            BattleMaster battleMaster,
            Hunter hunter,
            Monster monster,
            int effectValue,
            AbilityBehaviour ability,
            Monster.ConditionFactor factor)
        {
            // The base data belongs to the ability instance that fired, so two abilities with the
            // same affect id can still differ in success rate and duration.
            SimJsonAbilityBaseData baseData = ability.BaseData;
            // A new roulette value is drawn on every call, so each application rolls separately
            // against affectRate.
            int playRoulette = battleMaster.Judgment.PlayRoulette();
            // Rate and duration come from the ability's base data. effectValue is passed through
            // unchanged.
            AffectDispatcher.AffectMonsterCondition(
                battleMaster,
                hunter,
                monster,
                factor,
                playRoulette,
                baseData.affectRate,
                effectValue,
                0,
                baseData.affectTime,
                false);
        }
    }
}
