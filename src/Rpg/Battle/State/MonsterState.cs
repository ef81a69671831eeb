/*
 * Runs the monster's battle states as pairs of methods: an Enter method sets capability flags,
 * action-policy bits and the opening motion, and an update method watches the animation or a
 * condition and moves the monster on through SetState, most often back to OnIdle. Several Enter
 * methods return a callback that undoes part of what they set, by clearing policy bits or resuming
 * a paused view. Attacks read the phase and hitCount kept by the base class, fire each hit once
 * its keyframe is reached, and warn living hunters beforehand through SendMessage. ResetStatus is
 * the shared step that puts the sub-action, ground and hit flags back to their defaults.
 */
using UnityEngine;
using Simulation;
using Rpg.Battle.Command;
using Rpg.Battle.Data;

namespace Rpg.Battle.State
{
    /// <summary>
    /// モンスター状態.
    /// </summary>
    public class MonsterState : MonsterStateBase
    {
        /// <summary>
        /// Running count of hits fired by OnAttack, passed to JudgeMonsterAttack with each hit;
        /// this class only ever increments it, so it keeps growing across attacks.
        /// </summary>
        private int attackNo = 0;
        /// <summary>
        /// True once hunters have been warned about the current hit; cleared on attack entry and
        /// after each hit lands, so every hit gets exactly one warning.
        /// </summary>
        private bool isNotice = false;

        /// <summary>
        /// [状態] 待機開始.
        /// </summary>
        public void OnIdleEnter(BattleMaster battleMaster, Monster monster)
        {
            MonsterStatus monsterStatus = monster.Status;
            BattleRules battleRules = BattleRules.Instance;

            // An angry burst starts only when the Angry condition is not already active and the
            // gauge has reached the rule maximum; otherwise the monster settles into a normal
            // idle.
            if (monster.Condition.Check(Monster.ConditionFactor.Angry) == false && monsterStatus.AngryRate >= battleRules.angryGaugeMax)
            {
                monster.SetState(battleMaster, "OnAngryBurst");
            }
            else
            {
                // Idle is the state in which the monster can both attack and accept attack input.
                monsterStatus.NowCapability = MonsterStatus.Capability.Attack | MonsterStatus.Capability.AttackInput;

                // Only a grounded monster resets its status and loops the idle motion; when not
                // grounded, only the capability above changes.
                if (monsterStatus.IsGround == true)
                {
                    ResetStatus(monster);
                    monster.ChangeMotion(battleMaster, "idle", null, 1.0f, WrapMode.Loop);
                }
                else
                {
                    // 水中.
                }
            }
        }

        /// <summary>
        /// [状態] 待機.
        /// </summary>
        public void OnIdle(BattleMaster battleMaster, Monster monster)
        {
        }

        /// <summary>
        /// [状態] 攻撃開始.
        /// </summary>
        public System.Action OnAttackEnter(BattleMaster battleMaster, Monster monster, SimJsonMonsterActionParamData actionParam)
        {
            MonsterStatus monsterStatus = monster.Status;

            // During an attack only the Attack capability stays set, so AttackInput is dropped
            // until the monster is idle again.
            monsterStatus.NowCapability = MonsterStatus.Capability.Attack;

            // Cleared here so the first hit of this attack sends its own warning in OnAttack.
            isNotice = false;
            InitSequentialMotion(battleMaster, monster, actionParam);

            // The early warning is sent only for attacks with no weak point and at least one hit
            // entry.
            if (actionParam.weakPoint == 0 && actionParam.hitInfos.Length > 0)
            {
                // Warning time is the length of the "_a" motion plus either "_b_lp" (when
                // loopCount is above zero) or "_b"; for example 0.8 s plus 0.5 s gives 1.3 s.
                float atkTime = monster.View.CalcMotionTime(actionParam.name + "_a") + ((actionParam.loopCount > 0) ? monster.View.CalcMotionTime(actionParam.name + "_b_lp") : monster.View.CalcMotionTime(actionParam.name + "_b"));
                foreach (var hunter in battleMaster.HunterList)
                {
                    if (hunter.Status.IsAlive)
                    {
                        hunter.SendMessage("OnNoticeBeforeMonsterAttack", atkTime);
                    }
                }
            }

            // Returned callback clears the monster's attack response and tells every living hunter
            // that the attack has finished.
            return () =>
            {
                monster.ClearAttackResponse();
                foreach (var hunter in battleMaster.HunterList)
                {
                    if (hunter.Status.IsAlive)
                    {
                        hunter.SendMessage("OnNoticeFinishMonsterAttack");
                    }
                }
            };
        }

        /// <summary> [状態] 攻撃.</summary>
        public void OnAttack(BattleMaster battleMaster, Monster monster, SimJsonMonsterActionParamData actionParam)
        {
            MonsterView monsterView = monster.View;

            if (monsterView.CurrentState != null)
            {
                // Current playback position in whole frames, truncated; for example 0.52 s at 30
                // fps gives frame 15.
                int frame = (int)(monsterView.CurrentState.time * monsterView.CurrentState.clip.frameRate);

                // Hits are processed only in the C and C_lp phases of the sequential motion; other
                // phases just fall through to playback.
                switch (phase)
                {
                    case (int)SequentialMotion.C:
                    case (int)SequentialMotion.C_lp:
                        // hitCount selects the next hit entry; a null result skips hit processing
                        // for this frame.
                        SimJsonMonsterAttackHitInfo hitInfo = actionParam.GetHitInfo(hitCount);
                        if (hitInfo != null)
                        {
                            // 攻撃処理.
                            if (isNotice == false)
                            {
                                // Seconds left until the hit keyframe, scaled by playback speed;
                                // for example hit frame 30 at 30 fps is 1.0 s, minus a current
                                // time of 0.4 s leaves 0.6 s, and at speed 2 the warning says 0.3
                                // s.
                                float atkTime = ((float)hitInfo.frame / monsterView.CurrentState.clip.frameRate - monsterView.CurrentState.time) / monsterView.NowSpeed;
                                foreach (var hunter in battleMaster.HunterList)
                                {
                                    if (hunter.Status.IsAlive)
                                    {
                                        hunter.SendMessage("OnNoticeBeforeMonsterAttack", atkTime);
                                    }
                                }

                                isNotice = true;
                            }

                            // Fires once the playback frame reaches the hit's keyframe, even if
                            // frames were skipped past it.
                            if (frame >= hitInfo.frame)
                            {
                                // One roulette value is drawn per hit and shared by every target,
                                // so all hunters are judged against the same roll.
                                int roulette = battleMaster.Judgment.PlayRouletteWithSeed();
                                // ターゲット選定.
                                foreach (var target in battleMaster.HunterList)
                                {
                                    if (target.Status.IsAlive)
                                        battleMaster.JudgeMonsterAttack(monster, target, hitInfo, roulette, attackNo, false);
                                }

                                // After a hit, attackNo and hitCount advance so the next frame
                                // looks at the following hit entry, and isNotice resets so that
                                // entry gets its own warning.
                                attackNo++;
                                hitCount++;
                                isNotice = false;

                                // 地形劣化イベント.
                                battleMaster.JudgeMonsterAffect(monster, hitInfo);
                            }
                        }
                        break;
                }
            }

            // 怯みキャンセル.
            monster.CheckCondGuardAction(battleMaster, actionParam, true);

            // 行動終了.
            if (PlaySequentialMotion(battleMaster, monster, actionParam))
            {
                // The sequential motion is still playing, so the monster stays in the attack
                // state.
                return;
            }

            // Once the sequential motion reports it has finished, the monster returns to idle.
            monster.SetState(battleMaster, "OnIdle");
        }

        /// <summary>
        /// [状態] 死亡開始.
        /// </summary>
        public void OnDeadEnter(BattleMaster battleMaster, Monster monster)
        {
            MonsterStatus monsterStatus = monster.Status;

            // A dead monster keeps only NonTarget, so attack and input capabilities are all
            // dropped.
            monsterStatus.NowCapability = MonsterStatus.Capability.NonTarget;

            // Conditions are cleared before the death motion, which clamps on its last frame
            // rather than looping.
            monster.ResetCondition();

            ResetStatus(monster);

            monster.ChangeMotionCrossFade(battleMaster, "dead", null, 1.0f, 0.3f, WrapMode.ClampForever);

            monster.Effector.EffDead(battleMaster, monster);
        }

        /// <summary>
        /// [状態] 死亡.
        /// </summary>
        public void OnDead(BattleMaster battleMaster, Monster monster) { }

        /// <summary>
        /// [状態] 憤怒開始.
        /// </summary>
        public void OnAngryEnter(BattleMaster battleMaster, Monster monster)
        {
            MonsterStatus monsterStatus = monster.Status;

            // Anger adds TargetArmor alongside Attack; AttackInput stays off until OnIdle sets it
            // again.
            monsterStatus.NowCapability = MonsterStatus.Capability.Attack | MonsterStatus.Capability.TargetArmor;

            monster.ChangeMotionCrossFade(battleMaster, "angry", null, 1.0f, 0.3f, WrapMode.ClampForever);

            monster.Effector.EffAngry(battleMaster, monster);
        }

        /// <summary>
        /// [状態] 憤怒.
        /// </summary>
        public void OnAngry(BattleMaster battleMaster, Monster monster)
        {
            // Waits for the angry motion to finish before returning to idle.
            if (monster.View.IsAnimating == true)
            {
                return;
            }

            monster.SetState(battleMaster, "OnIdle");
        }

        /// <summary>
        /// [状態] 憤怒バースト開始.
        /// </summary>
        public void OnAngryBurstEnter(BattleMaster battleMaster, Monster monster)
        {
            MonsterStatus monsterStatus = monster.Status;

            // Grounded monsters reset status and play "angry"; otherwise "angry_under" plays
            // without a status reset.
            monsterStatus.NowCapability = MonsterStatus.Capability.Attack | MonsterStatus.Capability.TargetArmor;

            if (monsterStatus.IsGround == true)
            {
                ResetStatus(monster);
                monster.ChangeMotionCrossFade(battleMaster, "angry", null, 1.0f, 0.3f, WrapMode.ClampForever);
            }
            else
            {
                monster.ChangeMotionCrossFade(battleMaster, "angry_under", null, 1.0f, 0.3f, WrapMode.ClampForever);
            }

            monster.Effector.EffAngry(battleMaster, monster);
        }

        /// <summary>
        /// [状態] 憤怒バースト.
        /// </summary>
        public void OnAngryBurst(BattleMaster battleMaster, Monster monster)
        {
            // Nothing happens until the burst motion finishes.
            if (monster.View.IsAnimating == true)
            {
                return;
            }

            MonsterStatus monsterStatus = monster.Status;

            // Only the responsible side enqueues the burst command, so the command is issued once
            // rather than by every participant.
            if (monsterStatus.IsResponsible == true)
            {
                BattleRules battleRules = BattleRules.Instance;
                MonsterAngryBurst command = battleMaster.Enqueue<MonsterAngryBurst>();
                // Anger time shrinks with tolerance: defaultAngryTime 10 and AngryTolerance 30
                // give 10 × 70 × 0.01 = 7; a tolerance of 100 gives zero.
                command.AngryTime = battleRules.defaultAngryTime * (100 - monster.AngryTolerance) * 0.01f;
            }

            // With no state change here, a grounded monster keeps re-applying the idle motion on
            // later updates.
            if (monsterStatus.IsGround == true)
            {
                monster.ChangeMotion(battleMaster, "idle", null, 1.0f, WrapMode.Loop);
            }
        }

        /// <summary>
        /// [状態] ダメージ開始.
        /// </summary>
        public System.Action OnDamagedEnter(BattleMaster battleMaster, Monster monster)
        {
            MonsterStatus monsterStatus = monster.Status;

            // While reeling from damage the monster has no capabilities at all.
            monsterStatus.NowCapability = MonsterStatus.Capability.None;
            // The bit is OR'ed in so other policy bits survive; the returned callback clears only
            // this bit.
            monsterStatus.NowActionPolicy |= MonsterStatus.ActionPolicy.NoCancelAction;

            ResetStatus(monster);

            monster.ChangeMotion(battleMaster, "damage", null, 1.0f, WrapMode.ClampForever);

            return () =>
            {
                monsterStatus.NowActionPolicy &= ~MonsterStatus.ActionPolicy.NoCancelAction;
            };
        }

        /// <summary>
        /// [状態] ダメージ.
        /// </summary>
        public void OnDamaged(BattleMaster battleMaster, Monster monster)
        {
            if (monster.View.IsAnimating == true)
            {
                return;
            }

            monster.SetState(battleMaster, "OnIdle");
        }

        /// <summary>
        /// [状態] ダウン開始.
        /// </summary>
        public System.Action OnDownEnter(BattleMaster battleMaster, Monster monster)
        {
            MonsterStatus monsterStatus = monster.Status;

            monsterStatus.NowCapability = MonsterStatus.Capability.TargetArmor;
            // Down sets both NoCancelAction and OrderRestart, but the returned callback clears
            // only NoCancelAction, so OrderRestart stays set.
            monsterStatus.NowActionPolicy |= MonsterStatus.ActionPolicy.NoCancelAction | MonsterStatus.ActionPolicy.OrderRestart;

            ResetStatus(monster);

            InitTinyMotion(battleMaster, monster, "down");

            return () =>
            {
                monsterStatus.NowActionPolicy &= ~MonsterStatus.ActionPolicy.NoCancelAction;
            };
        }

        /// <summary>
        /// [状態] ダウン.
        /// </summary>
        public void OnDown(BattleMaster battleMaster, Monster monster)
        {
            // When the tiny motion finishes, a living monster hands control back to ControlAction
            // and goes idle; a dead monster stays in this state.
            if (PlayTinyMotion(battleMaster, monster, "down", false) == false)
            {
                if (monster.Status.IsAlive == true)
                {
                    monster.SetActivity(battleMaster, "ControlAction");
                    monster.SetState(battleMaster, "OnIdle");
                }
            }
        }

        /// <summary>
        /// [状態] 捕縛中開始.
        /// </summary>
        public System.Action OnStruggleEnter(BattleMaster battleMaster, Monster monster)
        {
            MonsterStatus monsterStatus = monster.Status;
            monsterStatus.NowCapability = MonsterStatus.Capability.TargetArmor;
            // OrderRestart and KeepStayTime are added; the returned callback removes only
            // KeepStayTime.
            monsterStatus.NowActionPolicy |= MonsterStatus.ActionPolicy.OrderRestart | MonsterStatus.ActionPolicy.KeepStayTime;

            ResetStatus(monster);

            InitTinyMotion(battleMaster, monster, "struggle");

            return () =>
            {
                monsterStatus.NowActionPolicy &= ~MonsterStatus.ActionPolicy.KeepStayTime;
            };
        }

        /// <summary>
        /// [状態] 捕縛中.
        /// </summary>
        public void OnStruggle(BattleMaster battleMaster, Monster monster)
        {
            // The struggle motion loops while the Struggle condition is active, and is allowed to
            // end once it clears.
            bool isLoop = monster.Condition.Check(Monster.ConditionFactor.Struggle);

            if (PlayTinyMotion(battleMaster, monster, "struggle", isLoop) == false)
            {
                if (monster.Status.IsAlive == true)
                {
                    monster.SetActivity(battleMaster, "ControlAction");
                    monster.SetState(battleMaster, "OnIdle");
                }
            }
        }

        /// <summary>
        /// [状態] 脱出中開始.
        /// </summary>
        public System.Action OnStruggleOutEnter(BattleMaster battleMaster, Monster monster)
        {
            MonsterStatus monsterStatus = monster.Status;
            monsterStatus.NowCapability = MonsterStatus.Capability.TargetArmor;
            monsterStatus.NowActionPolicy |= MonsterStatus.ActionPolicy.OrderRestart | MonsterStatus.ActionPolicy.KeepStayTime;

            ResetStatus(monster);

            InitTinyMotion(battleMaster, monster, "attack_sp_13");

            return () =>
            {
                monsterStatus.NowActionPolicy &= ~MonsterStatus.ActionPolicy.KeepStayTime;
            };
        }

        /// <summary>
        /// [状態] 脱出中.
        /// </summary>
        public void OnStruggleOut(BattleMaster battleMaster, Monster monster)
        {
            // Looping depends on the StruggleOut condition, checked on every update.
            bool isLoop = monster.Condition.Check(Monster.ConditionFactor.StruggleOut);

            if (PlayTinyMotion(battleMaster, monster, "struggle", isLoop) == false)
            {
                if (monster.Status.IsAlive == true)
                {
                    monster.SetActivity(battleMaster, "ControlAction");
                    monster.SetState(battleMaster, "OnIdle");
                }
            }
        }

        /// <summary>
        /// [状態] 怯み開始.
        /// </summary>
        public System.Action OnStunEnter(BattleMaster battleMaster, Monster monster)
        {
            MonsterStatus monsterStatus = monster.Status;

            monsterStatus.NowCapability = MonsterStatus.Capability.TargetArmor;
            monsterStatus.NowActionPolicy |= MonsterStatus.ActionPolicy.NoCancelAction | MonsterStatus.ActionPolicy.OrderRestart | MonsterStatus.ActionPolicy.KeepStayTime;

            ResetStatus(monster);

            InitTinyMotion(battleMaster, monster, "stun");

            // Every entry into stun increments the battle-wide stun counter.
            BattleContext.Instance.MonsterStunNum++;

            return () =>
            {
                // Both NoCancelAction and KeepStayTime are cleared together, leaving OrderRestart
                // set.
                monsterStatus.NowActionPolicy &= ~(MonsterStatus.ActionPolicy.NoCancelAction | MonsterStatus.ActionPolicy.KeepStayTime);
            };
        }

        /// <summary>
        /// [状態] 怯み.
        /// </summary>
        public void OnStun(BattleMaster battleMaster, Monster monster)
        {
            bool isLoop = monster.Condition.Check(Monster.ConditionFactor.Stun);

            if (PlayTinyMotion(battleMaster, monster, "stun", isLoop) == false)
            {
                if (monster.Status.IsAlive == true)
                {
                    monster.SetActivity(battleMaster, "ControlAction");
                    monster.SetState(battleMaster, "OnIdle");
                }
            }
        }

        /// <summary>
        /// [状態] 炎上開始.
        /// </summary>
        public System.Action OnFlamesEnter(BattleMaster battleMaster, Monster monster)
        {
            MonsterStatus monsterStatus = monster.Status;

            monsterStatus.NowCapability = MonsterStatus.Capability.TargetArmor;
            monsterStatus.NowActionPolicy |= MonsterStatus.ActionPolicy.OrderRestart | MonsterStatus.ActionPolicy.KeepStayTime;

            ResetStatus(monster);

            monster.ChangeMotionCrossFade(battleMaster, "burn", null, 1.0f, 0.3f, WrapMode.Loop);

            return () =>
            {
                monsterStatus.NowActionPolicy &= ~MonsterStatus.ActionPolicy.KeepStayTime;
            };
        }

        /// <summary>
        /// [状態] 炎上.
        /// </summary>
        public void OnFlames(BattleMaster battleMaster, Monster monster)
        {
            // No motion check here: the burning loop runs until the Flames condition clears, then
            // a living monster returns to control and idle.
            if (monster.Condition.Check(Monster.ConditionFactor.Flames) == false)
            {
                if (monster.Status.IsAlive == true)
                {
                    monster.SetActivity(battleMaster, "ControlAction");
                    monster.SetState(battleMaster, "OnIdle");
                }
            }
        }

        /// <summary>
        /// [状態] 睡眠開始.
        /// </summary>
        public System.Action OnSleepEnter(BattleMaster battleMaster, Monster monster)
        {
            MonsterStatus monsterStatus = monster.Status;

            monsterStatus.NowCapability = MonsterStatus.Capability.TargetArmor;
            monsterStatus.NowActionPolicy |= MonsterStatus.ActionPolicy.OrderRestart | MonsterStatus.ActionPolicy.KeepStayTime;

            ResetStatus(monster);

            InitTinyMotion(battleMaster, monster, "sleep");

            return () =>
            {
                monsterStatus.NowActionPolicy &= ~MonsterStatus.ActionPolicy.KeepStayTime;
            };
        }

        /// <summary>
        /// [状態] 睡眠.
        /// </summary>
        public void OnSleep(BattleMaster battleMaster, Monster monster)
        {
            // The sleep motion keeps looping while the Sleep condition holds.
            bool isLoop = monster.Condition.Check(Monster.ConditionFactor.Sleep);

            if (PlayTinyMotion(battleMaster, monster, "sleep", isLoop) == false)
            {
                if (monster.Status.IsAlive == true)
                {
                    monster.SetActivity(battleMaster, "ControlAction");
                    monster.SetState(battleMaster, "OnIdle");
                }
            }
        }

        /// <summary>
        /// [状態] 凍結開始.
        /// </summary>
        public System.Action OnFreezeEnter(BattleMaster battleMaster, Monster monster)
        {
            MonsterStatus monsterStatus = monster.Status;

            monsterStatus.NowCapability = MonsterStatus.Capability.TargetArmor;
            monsterStatus.NowActionPolicy |= MonsterStatus.ActionPolicy.OrderRestart | MonsterStatus.ActionPolicy.KeepStayTime;

            // A monster that is not grounded is reset to ground and switched to idle before
            // freezing.
            if (monsterStatus.IsGround == false)
            {
                ResetStatus(monster);

                monster.ChangeMotion(battleMaster, "idle", null, 1.0f, WrapMode.Loop);
            }

            // Pausing the view freezes whatever motion is playing; the returned callback resumes
            // it and clears KeepStayTime.
            monster.View.Pause();

            return () =>
            {
                monsterStatus.NowActionPolicy &= ~MonsterStatus.ActionPolicy.KeepStayTime;

                monster.View.Resume();
            };
        }

        /// <summary>
        /// [状態] 凍結.
        /// </summary>
        public void OnFreeze(BattleMaster battleMaster, Monster monster)
        {
        }

        /// <summary>
        /// [状態] 逃亡開始.
        /// </summary>
        public System.Action OnEscapeEnter(BattleMaster battleMaster, Monster monster)
        {
            MonsterStatus monsterStatus = monster.Status;

            // While escaping the monster can be targeted but takes no damage, and its conditions
            // are cleared.
            monsterStatus.NowCapability = MonsterStatus.Capability.TargetNoDamage;
            monsterStatus.NowActionPolicy |= MonsterStatus.ActionPolicy.NoCancelAction;
            monsterStatus.CommonStatus.NowEscapePhase = MonsterCommonStatus.EscapePhase.Escaping;

            monster.ResetCondition();

            monster.ChangeMotion(battleMaster, "runaway", null, 1.0f, WrapMode.ClampForever);

            return () =>
            {
                monsterStatus.NowActionPolicy &= ~MonsterStatus.ActionPolicy.NoCancelAction;
            };
        }

        /// <summary>
        /// [状態] 逃亡.
        /// </summary>
        public void OnEscape(BattleMaster battleMaster, Monster monster)
        {
            // Once the runaway motion finishes the phase becomes Escaped, after which later
            // updates do nothing.
            if (monster.Status.CommonStatus.NowEscapePhase != MonsterCommonStatus.EscapePhase.Escaped)
            {
                if (monster.View.IsAnimating == true)
                {
                    return;
                }

                monster.Status.CommonStatus.NowEscapePhase = MonsterCommonStatus.EscapePhase.Escaped;
            }
        }

        /// <summary>
        /// ステータスをリセットする.
        /// </summary>
        private void ResetStatus(Monster monster)
        {
            MonsterStatus monsterStatus = monster.Status;
            // Shared reset used by several Enter methods: no sub-action, grounded, hit attack
            // enabled, and the weak point hidden.
            monsterStatus.SubAction = MonsterActionDef.MONSTER_SUBACTION_NONE;
            monsterStatus.IsGround = true;
            monsterStatus.IsHitAttack = true;

            monster.View.HideWeakPoint();
        }

        /// <summary>
        /// 捕縛中のハンターを解放する.
        /// </summary>
        private void EscapeHunters(BattleMaster battleMaster)
        {
            // Sends every living, captured hunter into the captured-escape state, releasing them
            // together.
            foreach (Hunter hunter in battleMaster.HunterList)
            {
                if (hunter.Status.IsAlive == true && hunter.Status.IsCaptured == true)
                {
                    hunter.SetState(battleMaster, "OnCapturedEscape");
                }
            }
        }
    }
}
