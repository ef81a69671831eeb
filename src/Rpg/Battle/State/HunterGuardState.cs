/*
 * Runs guarding and the reflect after a blocked hit. Guard entry sets defence and the guard-action
 * flag, each update adds to status.GuardTime, and unguard returns to idle. The guard's end
 * delegate moves GuardTime into the guardTime field and zeroes it, and reflect entry writes it
 * back, so guard duration carries across a reflect only when that delegate runs before
 * OnReflectEnter. Reflect waits for any root motion to finish and then re-enters guard.
 */
namespace Rpg.Battle.State
{
    using System;
    using UnityEngine;
    using Rpg.Battle.Data;

    /// <summary>
    /// ハンターガードのステート
    /// </summary>
    public class HunterGuardState
    {
        /// <summary> Guard time </summary>
        float guardTime;
        /// <summary> Constructor. </summary>
        public HunterGuardState()
        {
        }

        /// <summary>On guard enter.</summary>
        public Action OnGuardEnter(BattleMaster battleMaster, Hunter hunter)
        {
            var status = hunter.Status;

            // 状態設定
            status.NowCapability = HunterStatus.Capability.Defence;
            // The policy bit is or-ed in here and masked out in the delegate, so other policy
            // flags survive.
            status.NowActionPolicy |= HunterStatus.ActionPolicy.GuardAction;

            // 連続攻撃のカウンターリセット
            hunter.ClearComboCount();

            // ガードモーションチェンジ
            hunter.ChangeMotionCrossFade(battleMaster, "guard", 1.0f, 0.15f, WrapMode.Loop);

            // ガード系エフェクト
            hunter.Effector.EffBeginGuard(battleMaster, hunter);

            // 終了時処理
            return () =>
            {
                guardTime = status.GuardTime;
                status.NowActionPolicy &= ~HunterStatus.ActionPolicy.GuardAction;
                status.GuardTime = 0;
            };
        }

        /// <summary>On guard.</summary>
        public void OnGuard(BattleMaster battleMaster, Hunter hunter)
        {
            var status = hunter.Status;
            status.GuardTime += Time.deltaTime;
        }

        /// <summary>On unguard.</summary>
        public void OnUnguard(BattleMaster battleMaster, Hunter hunter)
        {
            // The state change is requested before the end-guard effect plays.
            hunter.SetState(battleMaster, "OnIdle");
            hunter.Effector.EffEndGuard(battleMaster, hunter);
        }

        /// <summary>On reflect enter.</summary>
        public Action OnReflectEnter(BattleMaster battleMaster, Hunter hunter, bool isJustGuard)
        {
            var status = hunter.Status;
            var view = hunter.View;

            // 状態設定
            status.NowCapability = HunterStatus.Capability.DefenceInput;
            status.NowActionPolicy |= HunterStatus.ActionPolicy.GuardAction;
            status.GuardTime = guardTime;

            // Only a plain guard starts elastic root motion. A just guard starts none here, so
            // OnReflect can go back to guard on its first update if the view reports no root
            // motion.
            if(!isJustGuard)
            {
                // ガード時
                view.StartRootMotion(BattlerView.RootMotionType.Elastic);
            }

            // ガード系エフェクト
            hunter.Effector.EffReflect(battleMaster, hunter, isJustGuard);

            // チュートリアルかつガード成立イベント
            if (hunter.Status.IsMyOwn)
            {
                TutorialEventHandler.Trigger(TutorialEventTrigger.Guard);
            }

            return () =>
            {
                status.NowActionPolicy &= ~HunterStatus.ActionPolicy.GuardAction;
            };
        }

        /// <summary>On reflect.</summary>
        public void OnReflect(BattleMaster battleMaster, Hunter hunter, bool isJustGuard)
        {
            var status = hunter.Status;
            status.GuardTime += Time.deltaTime;

            if (hunter.View.InRootMotion)
            {
                return;
            }

            // Time keeps adding to GuardTime during the reflect, and the reflect's end delegate
            // does not zero it, so the re-entered guard continues the same count.
            hunter.SetState(battleMaster, "OnGuard");
        }
    }
}
