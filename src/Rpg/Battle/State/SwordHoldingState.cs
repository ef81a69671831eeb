/*
 * Drives a hunter's charge (hold) attack. On entry it checks the combo, records the start time and
 * per-level charge time, and starts the loop motion and charge effects. On each tick it raises
 * AttackGrade once per charge interval, up to the rule's maximum, and releases the attack when the
 * maximum is reached or input stops. The returned action ends the charge effect.
 */
using UnityEngine;
using System;
using Rpg.Battle.Command;
using Rpg.Battle.Data;
using Simulation;


namespace Rpg.Battle.State
{
    /// <summary>
    /// 太刀溜めステート。
    /// </summary>
    public class SwordHoldingState
    {
        /// <summary>
        /// Seconds needed to gain one charge level, read from the combo option for the first combo
        /// count.
        /// </summary>
        float attackTime;       //攻撃溜め時間
        float actionStartTime;  //溜め開始時間
        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public SwordHoldingState()
        {
        }

        #region 溜めステート処理
        /// <summary>
        /// 溜め開始時処理。
        /// </summary>
        public Action OnHoldingEnter(BattleMaster battleMaster, Hunter hunter, Tuple<int, int> biAttackIndex)
        {
            var status = hunter.Status;
            status.NowCapability = HunterStatus.Capability.AttackInput;
            var combo = status.BiAttackData.GetCombo(biAttackIndex);
            var param = combo != null ? status.BiAttackData.GetParam(combo.actionType) : null;
            // With no combo or no parameter for it, the hunter goes idle and null is returned, so
            // no exit action is set up.
            if (param == null)
            {
                //指定の２回攻撃がない
                hunter.SetState(battleMaster, "OnIdle");
                return null;
            }
            //二回攻撃の設定
            status.BiAttackIndex = biAttackIndex;
            status.AttackGrade = 0;
            actionStartTime = Time.time;
            var option = status.BiAttackData.GetOption(status.FirstComboCount);
            attackTime = option.optionParam;
            hunter.ChangeMotionCrossFade(battleMaster, "attack_07", 1.0f, 0.15f, WrapMode.Loop);
            //チャージエフェクト開始
            hunter.Effector.EffBeginCharge(battleMaster, hunter);
            hunter.Effector.EffCharge(battleMaster, hunter);
			
            return () =>
            {
                hunter.Effector.EffEndCharge(battleMaster, hunter);
            };
        }

        /// <summary>
        /// 溜め中処理。
        /// </summary>
        public void OnHolding(BattleMaster battleMaster, Hunter hunter, Tuple<int, int> biAttackIndex)
        {
            var status = hunter.Status;
            var rules = BattleRules.Instance;
            //溜め中
            if (status.AttackGrade < rules.holdingMaxCount)
            {
                //溜め時間経過時
                if (Time.time - actionStartTime > attackTime)
                {
                    // The start time moves forward by one interval rather than to now, so extra
                    // time carries over. For example, with a 0.5 interval, a start of 10.0 and a
                    // tick at 10.6, the grade rises to 1 and the new start is 10.5.
                    actionStartTime += attackTime;
                    status.AttackGrade++;

                    //チャージエフェクト
                    hunter.Effector.EffCharge(battleMaster, hunter);
                }
            }
			
            //攻撃解放
            if (status.AttackGrade >= rules.holdingMaxCount || !status.IsSpPress
                || (status.IsMyOwn && !Input.GetMouseButton(0) && !TutorialFlag.GetFlag(TutorialFlagType.ForceHolding)))
            {
                // The charge level reached is handed to the release action before it is issued.
                hunter.SetReleaseAction(status.AttackGrade);
                hunter.IssueAction(battleMaster, true);

                // Any release at grade 1 or higher counts as a max-hold attack for the tutorial
                // events; grade 0 counts as a short hold.
                if (status.AttackGrade >= 1)
                {
                    TutorialEventHandler.Trigger(TutorialEventTrigger.MaxHoldingAttack);
                }
                else
                {
                    TutorialEventHandler.Trigger(TutorialEventTrigger.LessHoldingAttack);
                }
            }
        }
        #endregion
    }
}
