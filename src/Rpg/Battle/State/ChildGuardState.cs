/*
 * Runs a monster's guard action as a sequential motion: it creates a shield effect during the B
 * phases and hands it to the monster's Substitute condition in phase C. OnChildGuardEnter runs
 * first; it sets the damage threshold, starts the motion and returns a cleanup action.
 * OnChildGuard runs afterwards, and the effectNode field is the state the two methods share to
 * track whether the effect still belongs to this state.
 */
using System;
using UnityEngine;
using Simulation;
using Rpg.Battle.Data;


namespace Rpg.Battle.State
{
    /// <summary>
    /// 子エピデス固有攻撃専用ステート。
    /// </summary>
    public class ChildGuardState : MonsterStateBase
    {
        /// <summary>
        /// Non-null only from effect creation in phase B until handover in phase C.
        /// </summary>
        BattleEffectNode effectNode;

        /// <summary>
        /// Computed on enter with multiplication before integer division, e.g. MaxLife 5000 and
        /// extraParam1 20 give 5000*20/100 = 1000, with fractions truncated.
        /// </summary>
        int abortDamage;

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public ChildGuardState()
        {
        }

        /// <summary>
        /// 子エピデス固有攻撃ステート開始時処理。
        /// </summary>
        public Action OnChildGuardEnter(BattleMaster battleMaster, Monster monster,
                                        SimJsonMonsterActionParamData actionParam)
        {
            var status = monster.Status;
            status.NowCapability = MonsterStatus.Capability.Attack;

            // 付与する [代償の盾] の中断ダメージ計算
            abortDamage = monster.Status.MaxLife * actionParam.extraParam1 / 100;

            InitSequentialMotion(battleMaster, monster, actionParam);

            // If the state ends before the shield is handed over, its effect is removed so no
            // orphaned node remains.
            return () =>
            {
                if (effectNode != null)
                {	// 中断した場合は取り除く
                    effectNode.Purge();
                    effectNode = null;
                }
            };
        }

        /// <summary>
        /// 子エピデス固有攻撃ステート処理。
        /// </summary>
        public void OnChildGuard(BattleMaster battleMaster, Monster monster,
                                 SimJsonMonsterActionParamData actionParam)
        {
            var view = monster.View;
            // With no current view state the phase handling is skipped, but the motion below still
            // advances.
            if (view.CurrentState != null)
            {
                switch (phase)
                {
                    case (int)SequentialMotion.B:
                    case (int)SequentialMotion.B_lp:
                        {
                            // 「代償の盾」エフェクトが未生成なら生成する
                            if (effectNode == null)
                            {
                                var effectSpec = EffectBaseData.Instance.GetEffectSpec(BattlerType.Monster, "EF_MON_GDRG00_CHILD");
                                // Only the first node returned by CreateEffect is kept.
                                effectNode = battleMaster.Effector.CreateEffect(battleMaster, monster, effectSpec, true)[0];
                                // Guards against a spec with no animations, which would otherwise
                                // index out of range.
                                if (effectNode.Animations.Length > 0)
                                {
                                    effectNode.Animations[0].Play("mo_1160000_hold");
                                }
                            }
                            break;
                        }
                    case (int)SequentialMotion.C:
                        {
                            // 「代償の盾」エフェクトを親にバインドし移動する
                            if (effectNode != null)
                            {
                                // Ownership of the node passes to the condition flag, so the field
                                // is cleared and the exit action no longer purges it.
                                monster.ConditionFlag.Activate(Monster.ConditionFlagFactor.Substitute, abortDamage, effectNode);

                                effectNode.TargetNode = null; // 切り離しにより移動する
                                effectNode = null;
                            }
                            break;
                        }
                }
            }

            // A false result means the motion has finished; the phase C handover above has already
            // run by then.
            if (!PlaySequentialMotion(battleMaster, monster, actionParam))
            {
                monster.SetState(battleMaster, "OnIdle");
            }
        }
    }
}
