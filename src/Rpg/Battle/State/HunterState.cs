/*
 * Holds the handlers for a hunter's non-attack states: idle, hit reactions, status effects, death,
 * capture by a monster, moving and celebrating. Each Enter method sets capability flags and starts
 * a motion. Some Enter methods return a delegate that undoes policy flags, view pauses or
 * reparenting. The matching update method polls the animation, a condition or a timer and calls
 * SetState to leave. The phase, passTime and startPos fields are scratch values shared by several
 * states, so an Enter resets the ones its update reads, or phase 0 fills them.
 */
namespace Rpg.Battle.State
{
    using System;
    using Rpg.Battle.Data;
    using UnityEngine;

    /// <summary>
    /// ハンターのステート
    /// </summary>
    public class HunterState
    {
        /// <summary> Phase </summary>
        int phase;
        /// <summary> Pass time </summary>
        float passTime;
        /// <summary> Start position </summary>
        Vector3 startPos;
        /// <summary> Constructor. </summary>
        public HunterState()
        {
        }

        /// <summary>On idle enter.</summary>
        public void OnIdleEnter(BattleMaster battleMaster, Hunter hunter)
        {
            // 状態設定
            var status = hunter.Status;
            // Idle is the only state here that grants attack and defence plus both inputs.
            status.NowCapability = HunterStatus.Capability.Attack | HunterStatus.Capability.AttackInput |
                                         HunterStatus.Capability.Defence | HunterStatus.Capability.DefenceInput;

            // 攻撃変数クリア
            hunter.ClearBiAttack();

            // 位置初期化
            hunter.View.CachedTrans.localPosition = Vector3.zero;

            // アイドルモーションチェンジ
            hunter.ChangeMotionCrossFade(battleMaster, "idle", 1.0f, 0.15f, WrapMode.Loop);

            // The idle tutorial trigger fires only for the owned hunter.
            if (hunter.Status.IsMyOwn)
            {
                TutorialEventHandler.Trigger(TutorialEventTrigger.OnIdleEnter);
            }
        }

        /// <summary>On idle.</summary>
        public void OnIdle(BattleMaster battleMaster, Hunter hunter)
        {
        }

        /// <summary>On damaged enter.</summary>
        public Action OnDamagedEnter(BattleMaster battleMaster, Hunter hunter)
        {
            var status = hunter.Status;

            // 状態設定
            status.NowCapability = HunterStatus.Capability.None;
            // Or-ing the flag keeps the other policy bits; the returned delegate masks out only
            // this bit.
            status.NowActionPolicy |= HunterStatus.ActionPolicy.NoCancelAction;

            // ダメージモーションチェンジ
            hunter.ChangeMotion(battleMaster, "damage", 1.0f, WrapMode.ClampForever);

            // ダメージ終了時の処理
            return () =>
            {
                status.NowActionPolicy &= ~HunterStatus.ActionPolicy.NoCancelAction;
            };
        }

        /// <summary>On damaged.</summary>
        public void OnDamaged(BattleMaster battleMaster, Hunter hunter)
        {
            // ダメージ中は抜ける
            var view = hunter.View;
            // Leaves for idle as soon as the one-shot damage motion stops.
            if (view.IsAnimating)
            {
                return;
            }

            hunter.SetState(battleMaster, "OnIdle");
        }

        /// <summary>On down enter.</summary>
        public Action OnDownEnter(BattleMaster battleMaster, Hunter hunter)
        {
            // Phase 0 waits for the first down motion; the reset keeps a phase value left by
            // another state from skipping it.
            phase = 0;
            var status = hunter.Status;

            // 状態設定
            status.NowCapability = HunterStatus.Capability.TargetArmor;
            status.NowActionPolicy |= HunterStatus.ActionPolicy.NoCancelAction;

            // ダウンモーションチェンジ
            hunter.ChangeMotion(battleMaster, "down_A", 1.0f, WrapMode.ClampForever);

            // ダウンエフェクト
            hunter.Effector.EffDown(battleMaster, hunter);

            // ダウン終了時の処理
            return () =>
            {
                status.NowActionPolicy &= ~HunterStatus.ActionPolicy.NoCancelAction;
            };
        }

        /// <summary>On down.</summary>
        public void OnDown(BattleMaster battleMaster, Hunter hunter)
        {
            var view = hunter.View;
            switch (phase)
            {
                // 着地中
                case 0:
                {
                    // When down_A ends, down_C starts and phase moves to 1, which the default
                    // branch handles on later updates.
                    if (!view.IsAnimating)
                    {
                        hunter.ChangeMotion(battleMaster, "down_C", 1.0f, WrapMode.ClampForever);
                        phase = 1;
                    }
                    break;
                }

                // ダウン中
                default:
                {
                    // ダウン中は抜ける
                    if (view.IsAnimating)
                    {
                        return;
                    }

                    // Any phase other than 0 waits for down_C to finish, then returns to idle.
                    hunter.SetState(battleMaster, "OnIdle");
                    break;
                }
            }
        }

        /// <summary>On resist enter.</summary>
        public void OnResistEnter(BattleMaster battleMaster, Hunter hunter)
        {
            var status = hunter.Status;

            // 状態設定
            status.NowCapability = HunterStatus.Capability.None;

            // レジストモーションチェンジ
            hunter.ChangeMotionCrossFade(battleMaster, "resist", 1.0f, 0.15f, WrapMode.Loop);
        }

        /// <summary>On resist.</summary>
        public void OnResist(BattleMaster battleMaster, Hunter hunter)
        {
            // Resist lasts as long as the Quake condition holds, not as long as the looping
            // motion.
            if (hunter.Condition.Check(Hunter.ConditionFactor.Quake))
            {
                return;
            }

            hunter.SetState(battleMaster, "OnIdle");
        }

        /// <summary>On stun enter.</summary>
        public Action OnStunEnter(BattleMaster battleMaster, Hunter hunter)
        {
            var status = hunter.Status;

            // 状態設定
            status.NowCapability = HunterStatus.Capability.TargetArmor;
            status.NowActionPolicy |= HunterStatus.ActionPolicy.NoCancelAction;

            // スタンモーションチェンジ
            hunter.ChangeMotion(battleMaster, "stun", 1.0f, WrapMode.Loop);

            // スタン終了時の処理
            return () =>
            {
                status.NowActionPolicy &= ~HunterStatus.ActionPolicy.NoCancelAction;
            };
        }

        /// <summary>On stun.</summary>
        public void OnStun(BattleMaster battleMaster, Hunter hunter)
        {
            // Stun, flames and sleep follow the same pattern: the looping motion runs until the
            // named condition is no longer active.
            if (hunter.Condition.Check(Hunter.ConditionFactor.Stun))
            {
                return;
            }

            hunter.SetState(battleMaster, "OnIdle");
        }

        /// <summary>On flames enter.</summary>
        public void OnFlamesEnter(BattleMaster battleMaster, Hunter hunter)
        {
            var status = hunter.Status;

            // 状態設定
            status.NowCapability = HunterStatus.Capability.TargetArmor;

            // 炎上モーションチェンジ
            hunter.ChangeMotion(battleMaster, "burn", 1.0f, WrapMode.Loop);
        }

        /// <summary>OnFlames.</summary>
        public void OnFlames(BattleMaster battleMaster, Hunter hunter)
        {
            if (hunter.Condition.Check(Hunter.ConditionFactor.Flames))
            {
                return;
            }

            hunter.SetState(battleMaster, "OnIdle");
        }

        /// <summary>On sleep enter.</summary>
        public void OnSleepEnter(BattleMaster battleMaster, Hunter hunter)
        {
            var status = hunter.Status;

            // 状態設定
            status.NowCapability = HunterStatus.Capability.TargetArmor;

            // 気絶モーションチェンジ
            hunter.ChangeMotion(battleMaster, "sleep", 1.0f, WrapMode.Loop);
        }

        /// <summary>OnSleep.</summary>
        public void OnSleep(BattleMaster battleMaster, Hunter hunter)
        {
            if (hunter.Condition.Check(Hunter.ConditionFactor.Sleep))
            {
                return;
            }

            hunter.SetState(battleMaster, "OnIdle");
        }

        /// <summary>On heat enter.</summary>
        public void OnHeatEnter(BattleMaster battleMaster, Hunter hunter)
        {
            var status = hunter.Status;

            // 状態設定
            status.NowCapability = HunterStatus.Capability.TargetArmor;

            // 加熱モーションチェンジ
            hunter.ChangeMotion(battleMaster, "heat", 1.0f, WrapMode.ClampForever);
        }

        /// <summary>OnHeat.</summary>
        public void OnHeat(BattleMaster battleMaster, Hunter hunter)
        {
            var view = hunter.View;
            // Heat and cold end with their one-shot motion rather than with a condition.
            if (view.IsAnimating)
            {
                return;
            }

            hunter.SetState(battleMaster, "OnIdle");
        }

        /// <summary>On cold enter.</summary>
        public void OnColdEnter(BattleMaster battleMaster, Hunter hunter)
        {
            var status = hunter.Status;

            // 状態設定
            status.NowCapability = HunterStatus.Capability.TargetArmor;

            // 冷却モーションチェンジ
            hunter.ChangeMotion(battleMaster, "freeze", 1.0f, WrapMode.ClampForever);
        }

        /// <summary>OnCold.</summary>
        public void OnCold(BattleMaster battleMaster, Hunter hunter)
        {
            var view = hunter.View;
            if (view.IsAnimating)
            {
                return;
            }

            hunter.SetState(battleMaster, "OnIdle");
        }

        /// <summary>On dead enter.</summary>
        public void OnDeadEnter(BattleMaster battleMaster, Hunter hunter)
        {
            // Death sets NonTarget, resets conditions and plays a cross-faded motion; OnDead is
            // empty, so nothing in this class leaves the dead state.
            var status = hunter.Status;

            // 状態設定
            status.NowCapability = HunterStatus.Capability.NonTarget;

            // 状態リセット
            hunter.ResetCondition();

            // 死亡モーションチェンジ
            hunter.ChangeMotionCrossFade(battleMaster, "dead", 1.0f, 0.3f, WrapMode.ClampForever);

            // 死亡エフェクト
            hunter.Effector.EffDead(battleMaster, hunter);
        }

        /// <summary>OnDead.</summary>
        public void OnDead(BattleMaster battleMaster, Hunter hunter)
        {
        }

        /// <summary>Ons the captured enter.</summary>
        public Action OnCapturedEnter(BattleMaster battleMaster, Hunter hunter, Monster monster, BattlerView.EffectNodeId nodeId)
        {
            var status = hunter.Status;
            var view = hunter.View;

            // 状態設定
            status.NowCapability = HunterStatus.Capability.TargetNoDamage;
            // IsCaptured stays true until the returned delegate clears it.
            status.IsCaptured = true;

            // ステータス異常の強制解除
            hunter.Condition.Deactivate(Hunter.ConditionFactor.Stun);
            // Seven conditions are lifted on capture, so none of them stays active while the
            // hunter hangs from the monster.
            hunter.Condition.Deactivate(Hunter.ConditionFactor.Petrify);
            hunter.Condition.Deactivate(Hunter.ConditionFactor.Shock);
            hunter.Condition.Deactivate(Hunter.ConditionFactor.Sleep);
            hunter.Condition.Deactivate(Hunter.ConditionFactor.Bind);
            hunter.Condition.Deactivate(Hunter.ConditionFactor.Freeze);
            hunter.Condition.Deactivate(Hunter.ConditionFactor.Flames);

            // 親設定
            view.ShowShadow(false);
            view.ShowInfo(false);
            var hunterTran = hunter.View.CachedTrans;
            var parentTran = monster.View.GetEffectNode(nodeId);
            // The monster's effect node gets RecpScale as its local scale before the hunter is
            // attached to it.
            parentTran.localScale = monster.View.RecpScale;
            // Setting Transform.parent keeps the world transform, so the hunter's local scale is
            // saved and put back after reparenting, and local position and rotation are reset so
            // the hunter sits exactly on the node.
            var scale = hunterTran.localScale;
            hunterTran.parent = parentTran;
            hunterTran.localPosition = Vector3.zero;
            hunterTran.localRotation = Quaternion.identity;
            hunterTran.localScale = scale;

            // The capture motion loops and OnCaptured is empty, so the hunter stays attached until
            // another state replaces this one.
            hunter.ChangeMotion(battleMaster, "capture", 1.0f, WrapMode.Loop);
            hunter.Effector.EffCaptured(battleMaster, hunter);

            // 放り投げキャンセル
            return () =>
            {
                status.IsCaptured = false;
            };
        }

        /// <summary>On captured.</summary>
        public void OnCaptured(BattleMaster battleMaster, Hunter hunter, Monster monster, BattlerView.EffectNodeId nodeId)
        {
        }

        /// <summary>Ons the captured bounce enter.</summary>
        public Action OnCapturedBounceEnter(BattleMaster battleMaster, Hunter hunter, Monster monster, BattlerView.EffectNodeId nodeId, float bounceTime)
        {
            var status = hunter.Status;
            var view = hunter.View;

            // 状態設定
            status.NowCapability = HunterStatus.Capability.TargetNoDamage;
            status.IsCaptured = true;

            // ステータス異常の強制解除
            hunter.Condition.Deactivate(Hunter.ConditionFactor.Stun);
            hunter.Condition.Deactivate(Hunter.ConditionFactor.Petrify);
            hunter.Condition.Deactivate(Hunter.ConditionFactor.Shock);
            hunter.Condition.Deactivate(Hunter.ConditionFactor.Sleep);
            hunter.Condition.Deactivate(Hunter.ConditionFactor.Bind);
            hunter.Condition.Deactivate(Hunter.ConditionFactor.Freeze);
            hunter.Condition.Deactivate(Hunter.ConditionFactor.Flames);

            // ハンター移動用変数
            startPos = view.CachedTrans.localPosition;
            // The bounce timer starts here; OnCapturedBounce divides passTime by bounceTime.
            passTime = 0;

            // エフェクト表示変更
            view.ShowShadow(false);
            view.ShowInfo(false);

            hunter.ChangeMotion(battleMaster, "capture", 1.0f, WrapMode.Loop);

            // 跳ね上げキャンセル
            return () =>
            {
                status.IsCaptured = false;
            };
        }

        /// <summary>On captured bounce.</summary>
        public void OnCapturedBounce(BattleMaster battleMaster, Hunter hunter, Monster monster, BattlerView.EffectNodeId nodeId, float bounceTime)
        {
            // ParentTrans, the hunter's usual parent, is where the arc starts, and the monster's
            // effect node is where it ends.
            var parent = hunter.View.ParentTrans;
            var hunterTran = hunter.View.CachedTrans;
            var parentTran = monster.View.GetEffectNode(nodeId);

            passTime += Time.deltaTime;

            // Normalized progress: while t is below 0.5 the hunter flies from the usual parent to
            // a midpoint raised to height 1.0, while t is below 1 it flies from that midpoint to
            // the node, and after that it snaps. A zero bounceTime gives infinity or NaN, which
            // fail both comparisons and go straight to the snap.
            var t = passTime / bounceTime;
            if(t < 0.5f)
            {
                // モンスター手前に移動
                var center = (parentTran.position + parent.position) * 0.5f;
                center = new Vector3(center.x, 1.0f, center.z);  // 移動の放物線は高めに
                // Horizontal position moves linearly and reaches the midpoint at t = 0.5 (t * 2 =
                // 1), while height follows sin(PI * t), which peaks there. At t = 0.25 the hunter
                // is halfway across and about 71 percent of the way up.
                hunterTran.position = parent.position + new Vector3((center.x - parent.position.x) * t * 2, (center.y - parent.position.y) * Mathf.Sin(Mathf.PI * t), (center.z - parent.position.z) * t * 2);
            }
            else if(t < 1.0f)
            {
                // 放り投げ場所に移動
                var center = (parentTran.position + parent.position) * 0.5f;
                center = new Vector3(center.x, 1.0f, center.z);  // 移動の放物線は高めに
                // Mirroring t makes the second half run from the midpoint at t = 0.5 down to the
                // node at t = 1, so the two halves meet at the midpoint.
                t = 1.0f - t;
                hunterTran.position = parentTran.position + new Vector3((center.x - parentTran.position.x) * t * 2, (center.y - parentTran.position.y) * Mathf.Sin(Mathf.PI * t), (center.z - parentTran.position.z) * t * 2);
            }
            else
            {
                // Once the arc ends, the hunter is placed on effect node 06 rather than on the
                // node passed in.
                hunterTran.position = monster.View.GetEffectNode(BattlerView.EffectNodeId.EffectNode06).position;
            }
        }

        /// <summary>Ons the captured damage enter.</summary>
        public Action OnCapturedDamageEnter(BattleMaster battleMaster, Hunter hunter, Monster monster, int damageRate)
        {
            // Phase and timer are reset because OnCapturedDamage runs a three-phase sequence from
            // them.
            phase = 0;
            passTime = 0;

            // エフェクト表示変更
            return () =>
            {
                // The delegate repeats the reattach and shows info and shadow again, so the hunter
                // is restored even if the state is left before the fall finishes.
                var view = hunter.View;
                var hunterTran = view.CachedTrans;
                hunterTran.parent = view.ParentTrans;
                hunterTran.localPosition = Vector3.zero;
                hunterTran.localRotation = Quaternion.identity;
                hunterTran.localScale = BattleResources.Instance.hunterBaseScale * Vector3.one;
                view.ShowInfo(true);
                view.ShowShadow(true);

            };
        }

        /// <summary>Ons the captured damage.</summary>
        public void OnCapturedDamage(BattleMaster battleMaster, Hunter hunter, Monster monster, int damageRate)
        {
            var view = hunter.View;
            switch(phase)
            {
                case 0:
                    // Phase 0 reattaches the hunter to its usual parent. Because the parent setter
                    // keeps the world position, the current offset is taken as startPos, and case
                    // 1 runs in the same update.
                    var hunterTran = view.CachedTrans;
                    hunterTran.parent = view.ParentTrans;
                    hunterTran.localRotation = Quaternion.identity;
                    hunterTran.localScale = BattleResources.Instance.hunterBaseScale * Vector3.one;
                    startPos = hunterTran.localPosition;
                    goto case 1;

                case 1:
                    passTime += Time.deltaTime;
                    // The slide back to the origin lasts 0.2 s; with 0.05 s frames, t grows by
                    // 0.25 per update and reaches 1 after about four updates.
                    var t = passTime / 0.2f;
                    if (t < 1.0f)
                    {
                        view.CachedTrans.localPosition = Vector3.Lerp(startPos, Vector3.zero, t);
                    }
                    else
                    {
                        view.CachedTrans.localPosition = Vector3.zero;
                        // down_C starts here, so phase 2 waits for it before choosing idle or
                        // dead.
                        hunter.ChangeMotion(battleMaster, "down_C", 1.0f, WrapMode.ClampForever);
                        hunter.Effector.EffFlung(battleMaster, hunter);
                        view.ShowInfo(true);
                        view.ShowShadow(true);
                        phase = 2;

                        // Capture damage is judged once, when the slide completes, after phase has
                        // already moved to 2.
                        battleMaster.JudgeCaptureDamage(monster, hunter, damageRate);
                    }
                    break;

                case 2:
                    if (!view.IsAnimating)
                    {
                        // After the landing motion the hunter goes to idle if alive, otherwise to
                        // the dead state.
                        if (hunter.Status.IsAlive)
                        {
                            hunter.SetState(battleMaster, "OnIdle");
                        }
                        else
                        {
                            hunter.SetState(battleMaster, "OnDead");
                        }
                    }
                    break;
            }
        }

        /// <summary>Ons the captured escape enter.</summary>
        public Action OnCapturedEscapeEnter(BattleMaster battleMaster, Hunter hunter)
        {
            phase = 0;
            passTime = 0;

            // Escape plays a landing motion and, unlike capture damage, judges no damage when the
            // hunter reaches the origin.
            hunter.ChangeMotion(battleMaster, "landing", 1.0f, WrapMode.ClampForever);

            // エフェクト表示変更
            return () =>
            {
                var view = hunter.View;
                var hunterTran = view.CachedTrans;
                hunterTran.parent = view.ParentTrans;
                hunterTran.localPosition = Vector3.zero;
                hunterTran.localRotation = Quaternion.identity;
                hunterTran.localScale = BattleResources.Instance.hunterBaseScale * Vector3.one;
                view.ShowInfo(true);
                view.ShowShadow(true);
            };
        }

        /// <summary>On captured escape.</summary>
        public void OnCapturedEscape(BattleMaster battleMaster, Hunter hunter)
        {
            var view = hunter.View;
            switch (phase)
            {
                case 0:
                    var hunterTran = view.CachedTrans;
                    hunterTran.parent = view.ParentTrans;
                    hunterTran.localRotation = Quaternion.identity;
                    hunterTran.localScale = BattleResources.Instance.hunterBaseScale * Vector3.one;
                    // Same reattach and 0.2 s slide to the origin as capture damage, without a
                    // motion change or a damage check at the end.
                    startPos = hunterTran.localPosition;
                    goto case 1;

                case 1:
                    passTime += Time.deltaTime;
                    var t = passTime / 0.2f;
                    if(t < 1.0f)
                    {
                        view.CachedTrans.localPosition = Vector3.Lerp(startPos, Vector3.zero, t);
                    }
                    else
                    {
                        view.CachedTrans.localPosition = Vector3.zero;
                        view.ShowInfo(true);
                        view.ShowShadow(true);
                        phase = 2;
                    }
                    break;

                case 2:
                    if (!view.IsAnimating)
                    {
                        if (hunter.Status.IsAlive)
                        {
                            hunter.SetState(battleMaster, "OnIdle");
                        }
                        else
                        {
                            hunter.SetState(battleMaster, "OnDead");
                        }
                    }
                    break;
            }
        }

        /// <summary>On move enter.</summary>
        public void OnMoveEnter(BattleMaster battleMaster, Hunter hunter)
        {
            var status = hunter.Status;

            // 状態設定
            status.NowCapability = HunterStatus.Capability.None;

            // 移動モーションチェンジ
            hunter.ChangeMotionCrossFade(battleMaster, "move", 1.0f, 0.15f, WrapMode.Loop);

            // Timer for the periodic move effect.
            passTime = 0;
        }

        /// <summary>On move.</summary>
        public void OnMove(BattleMaster battleMaster, Hunter hunter)
        {
            passTime += Time.deltaTime;
            // Fires once more than 0.3 s has passed and resets to zero, dropping the excess: with
            // 0.25 s frames it fires on every second update.
            if (passTime > 0.3f)
            {
                hunter.Effector.EffMove(battleMaster, hunter);
                passTime = 0;
            }
        }

        /// <summary>On joy enter.</summary>
        public void OnJoyEnter(BattleMaster battleMaster, Hunter hunter)
        {
            var status = hunter.Status;

            // 状態設定
            status.NowCapability = HunterStatus.Capability.None;

            // 喜びモーションチェンジ
            hunter.ChangeMotion(battleMaster, "joy_A", 1.0f, WrapMode.ClampForever);

            // Phase 0 waits for joy_A to end, then switches to the looping joy_B_lp; phase 1 has
            // no case and does nothing.
            phase = 0;
        }

        /// <summary>On joy.</summary>
        public void OnJoy(BattleMaster battleMaster, Hunter hunter)
        {
            switch (phase)
            {
                case 0:
                    var view = hunter.View;
                    if(!view.IsAnimating)
                    {
                        hunter.ChangeMotion(battleMaster, "joy_B_lp", 1.0f, WrapMode.Loop);
                        phase = 1;
                    }
                    break;
            }
        }

        /// <summary>OnFreeze</summary>
        public Action OnFreezeEnter(BattleMaster battleMaster, Hunter hunter)
        {
            var status = hunter.Status;

            // 状態設定
            status.NowCapability = HunterStatus.Capability.TargetArmor;

            // The view stays paused for the whole freeze; OnFreeze is empty, so only the returned
            // delegate resumes it.
            hunter.View.Pause();

            return () =>
            {
                hunter.View.Resume();
            };
        }

        /// <summary>OnFreeze.</summary>
        public void OnFreeze(BattleMaster battleMaster, Hunter hunter)
        {
        }

        /// <summary>OnPetrify</summary>
        public Action OnPetrifyEnter(BattleMaster battleMaster, Hunter hunter)
        {
            var status = hunter.Status;

            // 状態設定
            status.NowCapability = HunterStatus.Capability.TargetArmor;

            // 石化中は一時停止する.
            hunter.View.SetPetrifyMaterial();
            // The material swap and the pause are undone together by the returned delegate, which
            // restores the original material before resuming.
            hunter.View.Pause();

            return () =>
            {
                hunter.View.SetOriginalMaterial();
                hunter.View.Resume();
            };
        }

        /// <summary>OnPetrify.</summary>
        public void OnPetrify(BattleMaster battleMaster, Hunter hunter)
        {
        }

    }
}
