/*
 * Holds a hunter after a successful capture and drains its life over several loops of the grab
 * motion, ending in a finishing motion. Also handles the abort path and the failure path.
 * OnCaptureSucker hands control to the shared capture state with itself as the prefix, so capture
 * success and failure come back here as OnCaptureSuckerSuccess and OnCaptureSuckerFailure. Motion
 * suffixes mark the steps: _e is the drain loop, _f the finish, _g then _h the abort, and _d the
 * failure. The phase field orders the steps within each state.
 */
using System;
using UnityEngine;
using Simulation;
using Rpg.Battle.Command;
using Rpg.Battle.Data;


namespace Rpg.Battle.State
{
    /// <summary>
    /// 捕獲＆サッカー専用ステート。
    /// </summary>
    public class CaptureSuckerState
    {
        /// <summary>
        /// Step inside the current success or abort state; each Enter method sets it back to 0.
        /// </summary>
        protected int phase;

        /// <summary>
        /// Damage the monster must take during the hold before the hold is broken off.
        /// </summary>
        int abortDamage;

        int damageRate;

        int suckDamageRate;

        /// <summary>
        /// Drain loops left; it is lowered once per finished _e motion.
        /// </summary>
        int suckCount;

        public CaptureSuckerState()
        {
        }

        public void OnCaptureSucker(BattleMaster battleMaster, Monster monster, SimJsonMonsterActionParamData actionParam)
        {
            // "OnCaptureSucker" becomes the prefix that the capture state uses to name the success
            // and failure states.
            monster.SetState(battleMaster, "OnCapture", new object[] { "OnCaptureSucker", actionParam });
        }

        public Action OnCaptureSuckerSuccessEnter(BattleMaster battleMaster, Monster monster, Hunter[] targets,
                                                  SimJsonMonsterActionParamData actionParam)
        {
            var status = monster.Status;
            // Only the first target is held, so targets needs at least one element.
            var hunter = targets[0];

            //ダメージ蓄積リセット
            status.CommonStatus.DamageCount = 0;

            //フェーズ移行
            phase = 0;

            //中断ダメージ計算
            abortDamage = monster.Status.MaxLife * actionParam.extraParam1 / 100;
            damageRate = actionParam.extraParam2;
            suckDamageRate = actionParam.extraParam4;
            suckCount = actionParam.extraParam5;

            monster.ChangeMotion(battleMaster, actionParam.name + "_e",
                                 actionParam.effectName, actionParam.speed, WrapMode.ClampForever);
            // The captured hunter is attached to the monster at effect node 06.
            hunter.SetState(battleMaster, "OnCaptured", new object[] { monster, BattlerView.EffectNodeId.EffectNode06 });

            //ターゲット解除
            return () =>
            {
                // The returned action lets the hunter escape if it is still marked captured.
                if (hunter.Status.IsCaptured)
                {
                    hunter.SetState(battleMaster, "OnCapturedEscape");
                }
            };
        }

        public void OnCaptureSuckerSuccess(BattleMaster battleMaster, Monster monster, Hunter[] targets,
                                           SimJsonMonsterActionParamData actionParam)
        {
            var status = monster.Status;
            var view = monster.View;
            var hunter = targets[0];

            if (view.CurrentState != null)
            {
                switch (phase)
                {
                    case 0:
                        // The abort check runs on every tick of the drain phase, before the
                        // motion-end check, so enough damage breaks the hold even in the middle of
                        // a loop.
                        if (status.CommonStatus.DamageCount >= abortDamage)
                        {
                            monster.SetState(battleMaster, "OnCaptureSuckerAbort", new object[] { hunter, actionParam });
                        }
                        else
                        {
                            if (!view.IsAnimating)
                            {
                                // Each drain takes a percentage of the hunter's max life; for
                                // example 800 at a rate of 5 gives 40. That amount is dealt as
                                // normal damage and also passed to JudgeMonsterHeal.
                                var atk = hunter.Status.MaxLife * suckDamageRate / 100;
                                battleMaster.JudgeHunterDamage(monster, hunter, DamageType.Normal, atk);
                                battleMaster.JudgeMonsterHeal(hunter, atk);
                                suckCount--;
                                // With suckCount 3, drains happen at the end of three _e loops (2
                                // left, then 1, then 0) before _f starts. A start value of 0 or
                                // less still gives one drain.
                                if (suckCount > 0)
                                {
                                    monster.ChangeMotion(battleMaster, actionParam.name + "_e",
                                                         actionParam.effectName, actionParam.speed, WrapMode.ClampForever);
                                }
                                else
                                {
                                    monster.ChangeMotion(battleMaster, actionParam.name + "_f",
                                                         actionParam.effectName, actionParam.speed, WrapMode.ClampForever);
                                    // The finishing motion hands damageRate to the hunter's
                                    // OnCapturedDamage state, and phase 1 then waits for _f to
                                    // end.
                                    hunter.SetState(battleMaster, "OnCapturedDamage", new object[] { monster, damageRate });
                                    phase = 1;
                                }
                            }
                        }
                        break;
                    case 1:
                        if (!view.IsAnimating)
                        {
                            monster.SetState(battleMaster, "OnIdle");
                        }
                        break;
                }
            }
            else
            {
                // Without a current animation state, the monster goes straight back to idle.
                monster.SetState(battleMaster, "OnIdle");
            }
        }

        public void OnCaptureSuckerAbortEnter(
          BattleMaster battleMaster, Monster monster, Hunter hunter,
          SimJsonMonsterActionParamData actionParam)
        {
            //フェーズ移行
            phase = 0;

            monster.ChangeMotion(battleMaster, actionParam.name + "_g",
                                 actionParam.effectName, actionParam.speed, WrapMode.ClampForever);

            // Being aborted releases the hunter at once, while _g plays.
            hunter.SetState(battleMaster, "OnCapturedEscape");
        }

        public void OnCaptureSuckerAbort(BattleMaster battleMaster, Monster monster, Hunter hunter,
                                         SimJsonMonsterActionParamData actionParam)
        {
            var view = monster.View;
            if (view.CurrentState != null)
            {
                switch (phase)
                {
                    case 0:
                        if (!view.IsAnimating)
                        {
                            // After _g ends, the monster cross-fades into _h over 0.2 and then
                            // waits for _h to finish.
                            monster.ChangeMotionCrossFade(battleMaster,
                              actionParam.name + "_h", actionParam.effectName, actionParam.speed,
                                                          0.2f, WrapMode.ClampForever);
                            phase = 1;
                        }
                        break;
                    case 1:
                        if (!view.IsAnimating)
                        {
                            monster.SetState(battleMaster, "OnIdle");
                        }
                        break;
                }
            }
            else
            {
                monster.SetState(battleMaster, "OnIdle");
            }
        }

        public void OnCaptureSuckerFailureEnter(BattleMaster battleMaster, Monster monster,
                                                SimJsonMonsterActionParamData actionParam)
        {
            // Failure plays only the _d motion; no hunter is held.
            monster.ChangeMotion(battleMaster, actionParam.name + "_d",
                                 actionParam.effectName, actionParam.speed, WrapMode.ClampForever);
        }

        public void OnCaptureSuckerFailure(BattleMaster battleMaster, Monster monster,
                                           SimJsonMonsterActionParamData actionParam)
        {
            var view = monster.View;
            // The monster goes back to idle once _d stops.
            if (!view.IsAnimating)
            {
                monster.SetState(battleMaster, "OnIdle");
            }
        }
    }
}
