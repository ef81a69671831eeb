/*
 * Models one battle monster: it builds its buff, condition and flag sets, turns its action data
 * into attached state components, and routes each chosen action into a named state transition.
 * During a round, SelectOrderAttack picks an attack order and SetAttackAction stores it as a
 * pending commit. IssueAction runs that commit, which enqueues a MonsterAttack command. Hunter
 * guard results come back through NotifyAttackResponse, and CheckCondGuardAction turns them into
 * follow-up states. Damage is blocked from construction until StartBattle clears the NoDamage
 * policy, so PrepareBattle must run before StartBattle. Update ticks the three sets each frame,
 * and on the leader it reports remaining stay time once per second.
 */
namespace Rpg.Battle
{
    using Rpg.Battle.BuffStatus;
    using Rpg.Battle.Command;
    using Rpg.Battle.Condition;
    using Rpg.Battle.ConditionFlag;
    using Rpg.Battle.Data;
    using Rpg.Battle.State;
    using Simulation;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class Monster : Battler
    {
        /// <summary>
        /// Pending attack commit set by SetAttackAction. IssueAction clears it once it returns true
        /// and keeps it for another try when it returns false.
        /// </summary>
        private Func<BattleMaster, bool, bool> commitFunc;
        /// <summary>
        /// Hunter responses grouped by attack number. Each tuple holds hunter id, whether the
        /// hunter was damaged, whether it guarded, and whether it just-guarded, in that order.
        /// </summary>
        private Dictionary<int, List<Tuple<int, bool, bool, bool>>> guardDict = new Dictionary<int, List<Tuple<int, bool, bool, bool>>>();
        /// <summary>
        /// Attribute override written through the Attribute setter; zero means no override.
        /// GetTriggerName reads it directly to pick an animation suffix.
        /// </summary>
        private int temporaryAttribute;
        /// <summary>
        /// Seconds gathered toward the next stay-time report in Update. The carry-over keeps
        /// reports one second apart on average even at an uneven frame rate.
        /// </summary>
        private float sendWaitTime;

        /// <summary>
        /// Status must be assigned before the sets are built, because GetConditions reads the
        /// monster size from Status.Profile. The flag set starts with no factors; AddExtraState may
        /// add a child-guard flag to it later.
        /// </summary>
        public Monster(int id, MonsterStatus status, MonsterView view) : base(id)
        {
            this.Status = status;
            this.View = view;
            base.AddComponent(new Rpg.Battle.State.MonsterState());
            this.BuffStatus = new BuffStatusSet<BuffStatusFactor>(this.GetBuffStatuses());
            this.Condition = new ConditionSet<ConditionFactor>(this.GetConditions());
            this.ConditionFlag = new ConditionFlagSet<ConditionFlagFactor>(null);
            // Damage stays off until StartBattle clears NoDamage.
            this.Status.NowActionPolicy |= MonsterStatus.ActionPolicy.NoDamage;
        }

        /// <summary>
        /// Builds the effector and attaches a state component for each special action listed in the
        /// monster's action data. Call it after construction, since it uses ConditionFlag, which
        /// the constructor creates.
        /// </summary>
        public void AddExtraState()
        {
            this.Effector = new Rpg.Battle.Effector.MonsterEffector(this);
            foreach (SimJsonMonsterActionParamData actionParam in this.Status.Profile.monsterData.actionParams)
            {
                // An actionFunc of zero falls back to actionType, so plain action ids can select a
                // special behaviour directly. ExecAttackAction uses the same fallback, so the two
                // switches agree.
                int actionFunc = (actionParam.actionFunc != 0) ? actionParam.actionFunc : actionParam.actionType;
                switch (actionFunc)
                {
                    case MonsterActionDef.MONSTER_ACTION_FUNC_DOWNATTACK:
                    {
                        // All down-attack entries share one DownAttackState: the first entry
                        // creates it and each entry registers its own action type and extra
                        // parameter on it.
                        DownAttackState component = base.GetComponent<DownAttackState>();
                        if (component == null)
                        {
                            component = new DownAttackState();
                            base.AddComponent(component);
                        }
                        component.AddAction(actionParam.actionType, actionParam.extraParam1);
                        break;
                    }
                    // Each capture-style action adds a CaptureState next to its specific state
                    // component.
                    case MonsterActionDef.MONSTER_ACTION_FUNC_CAPTURE:
                        base.AddComponent(new CaptureState());
                        base.AddComponent(new SimpleCaptureState());
                        break;

                    case MonsterActionDef.MONSTER_ACTION_FUNC_THROW_HUNTER:
                        base.AddComponent(new CaptureState());
                        base.AddComponent(new ThrowHunterState());
                        break;

                    case MonsterActionDef.MONSTER_ACTION_FUNC_THRUST_THUNDER:
                        base.AddComponent(new CaptureState());
                        base.AddComponent(new ThrustThunderState());
                        break;

                    case MonsterActionDef.MONSTER_ACTION_FUNC_CAPTURE_SUCKER:
                        base.AddComponent(new CaptureState());
                        base.AddComponent(new CaptureSuckerState());
                        break;

                    case MonsterActionDef.MONSTER_ACTION_FUNC_SWALLOW_HUNTER:
                        base.AddComponent(new CaptureState());
                        base.AddComponent(new SwallowHunterState());
                        break;

                    // Child guard needs both a state component and an active MonsterChildGuard
                    // flag factor.
                    case MonsterActionDef.MONSTER_ACTION_FUNC_CHILDGUARD:
                        base.AddComponent(new ChildGuardState());
                        this.ConditionFlag.SetCondition(new ConditionFlagSet<ConditionFlagFactor>.FactorInfo(new MonsterChildGuard()));
                        break;

                    case MonsterActionDef.MONSTER_ACTION_FUNC_SPAWN_PAWN:
                        base.AddComponent(new SpawnPawnState());
                        break;
                }
            }
        }

        /// <summary>
        /// Stores the attack as a deferred commit instead of acting at once; IssueAction runs it.
        /// The commit fails and stays pending only while the Attack capability is missing and
        /// isForce is false. When this client is not responsible, or NoCancelAction is set, it
        /// still reports success, so the commit is cleared without a command being enqueued.
        /// </summary>
        public void SetAttackAction(int orderAttackId, int orderAttackCount)
        {
            this.commitFunc = (battleMaster, isForce) => {
                if (isForce || ((this.Status.NowCapability & MonsterStatus.Capability.Attack) != 0))
                {
                    if (this.Status.IsResponsible && ((this.Status.NowActionPolicy & MonsterStatus.ActionPolicy.NoCancelAction) == 0))
                    {
                        MonsterAttack command = battleMaster.Enqueue<MonsterAttack>();
                        command.Id = base.Id;
                        command.OrderAttackId = orderAttackId;
                        command.OrderAttackCount = orderAttackCount;
                        command.HeartChance = this.Status.HeartChance;
                        // Random.value lies in 0 to 1 inclusive, so the seed falls in 0 to 65535;
                        // for example 0.5 gives floor(32767.5) = 32767.
                        command.RandSeed = Mathf.FloorToInt(UnityEngine.Random.value * 65535f);
                    }
                    return true;
                }
                return false;
            };
        }

        /// <summary>
        /// Passes straight through to the condition set; the effect and option values mean whatever
        /// the given factor defines them to mean.
        /// </summary>
        public void SetCondition(Monster.ConditionFactor factor, int effectValue, int optionValue, float effectTime)
        {
            this.Condition.Activate(factor, effectValue, optionValue, effectTime);
        }

        /// <summary>
        /// The life value is the new absolute life, and damage is only the number shown. When the
        /// debug flag or the tutorial flag is set, nothing changes: life stays as it is and no
        /// number appears.
        /// </summary>
        public void ApplyDamage(BattleMaster battleMaster, int life, int damage, DamageType damageType)
        {
            if (!RpgDebugFlag.GetFlag(RpgDebugFlagType.MonsterNoDamage) && !TutorialFlag.GetFlag(TutorialFlagType.MonsterNoDamage))
            {
                MonsterCommonStatus commonStatus = this.Status.CommonStatus;
                // Life is written into CommonStatus, the same object that holds LeaderId and
                // MonsterNum. OnDead follows as soon as that status reports the monster is no
                // longer alive.
                commonStatus.Life = life;
                if (!commonStatus.IsAlive)
                {
                    base.SetState(battleMaster, "OnDead", new object[0]);
                }
                this.View.DispDamage(damageType, damage);
            }
        }

        /// <summary>
        /// The view changes motion first; after that the trigger matching the animation name,
        /// adjusted for the temporary attribute, is looked up and its effects, flies and sounds are
        /// scheduled as motion events. With no effect trigger table in the profile, only the motion
        /// changes.
        /// </summary>
        public void ChangeMotion(BattleMaster battleMaster, string animName, string effectName, float speed, WrapMode wrapMode = WrapMode.ClampForever)
        {
            this.View.ChangeMotion(animName, speed, wrapMode);
            if (this.Status.Profile.effectTrigger != null)
            {
                effectName = this.GetTriggerName(animName, effectName);
                this.EntryMotionEvent(battleMaster, this.Status.Profile.effectTrigger.GetTrigger(effectName));
            }
        }

        /// <summary>
        /// Same flow as ChangeMotion, except the view blends into the new animation over fadeTime
        /// seconds.
        /// </summary>
        public void ChangeMotionCrossFade(BattleMaster battleMaster, string animName, string effectName, float speed, float fadeTime = 0.3f, WrapMode wrapMode = WrapMode.ClampForever)
        {
            this.View.ChangeMotionCrossFade(animName, speed, fadeTime, wrapMode);
            if (this.Status.Profile.effectTrigger != null)
            {
                effectName = this.GetTriggerName(animName, effectName);
                this.EntryMotionEvent(battleMaster, this.Status.Profile.effectTrigger.GetTrigger(effectName));
            }
        }

        /// <summary>
        /// Handles at most one attack per call: the first entry in enumeration order that has a
        /// response from every living hunter is evaluated and removed. The break also matters
        /// because removing a key while the dictionary is being enumerated would break the
        /// enumeration. Entries still missing responses stay for a later call.
        /// </summary>
        public void CheckCondGuardAction(BattleMaster battleMaster, SimJsonMonsterActionParamData actionParam, bool withAction = false)
        {
            foreach (KeyValuePair<int, List<Tuple<int, bool, bool, bool>>> entry in this.guardDict)
            {
                if (this.CheckCondGuardActionSub(battleMaster, actionParam, entry.Value, withAction))
                {
                    this.guardDict.Remove(entry.Key);
                    break;
                }
            }
        }

        /// <summary>
        /// Returns false without side effects when any living hunter has no response recorded for
        /// this attack. Dead hunters are skipped entirely. With no living hunters, every flag keeps
        /// its start value and the method returns true.
        /// </summary>
        private bool CheckCondGuardActionSub(BattleMaster battleMaster, SimJsonMonsterActionParamData actionParam, List<Tuple<int, bool, bool, bool>> guardList, bool withAction)
        {
            bool anyUndamaged = false;
            bool anyGuard = false;
            bool anyJustGuard = false;
            bool allGuard = true;
            bool allJustGuard = true;
            foreach (Hunter hunter in battleMaster.HunterList)
            {
                if (hunter.Status.IsAlive)
                {
                    int index = guardList.FindIndex(p => p.Value1 == hunter.Id);
                    if (index < 0)
                    {
                        return false;
                    }
                    // Value2 is the damaged flag, so anyUndamaged becomes true when at least one
                    // living hunter avoided damage. The all-flags start true and drop to false on
                    // the first hunter without that guard type.
                    anyUndamaged |= !guardList[index].Value2;
                    anyGuard |= guardList[index].Value3;
                    allGuard &= guardList[index].Value3;
                    anyJustGuard |= guardList[index].Value4;
                    allJustGuard &= guardList[index].Value4;
                }
            }
            // On the host only, the chain combo is reset when every living hunter was damaged and
            // none guarded.
            if (!anyGuard && (!anyUndamaged && battleMaster.Negotiator.IsHostPlayer))
            {
                battleMaster.Enqueue<ResetChainCombo>();
            }
            // condGuard selects the rule: 1 means any hunter guarded, 2 means all guarded, 3 means
            // any just-guarded, 4 means all just-guarded. Zero, or a call without withAction,
            // skips the follow-up but still removes the entry and may still reset the combo.
            if (withAction && (actionParam.condGuard != 0))
            {
                if (((actionParam.condGuard == 1) && anyGuard) || (((actionParam.condGuard == 2) && allGuard) || (((actionParam.condGuard == 3) && anyJustGuard) || ((actionParam.condGuard == 4) && allJustGuard))))
                {
                    // A named thenState wins over thenAction. The state name gets an "On" prefix,
                    // so a thenState of "Angry" enters "OnAngry".
                    if (!string.IsNullOrEmpty(actionParam.thenState))
                    {
                        base.SetState(battleMaster, "On" + actionParam.thenState, new object[0]);
                    }
                    else if (actionParam.thenAction != 0)
                    {
                        base.SetState(battleMaster, "OnAttack", new object[] { this.Status.OrderAttackData.GetActionParam(actionParam.thenAction) });
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Drops every pending hunter response, including attacks not yet answered by all hunters.
        /// </summary>
        public void ClearAttackResponse()
        {
            this.guardDict.Clear();
        }

        /// <summary>
        /// Builds one entry per BuffStatusFactor member in enum order. Speed uses its own buff
        /// type; every other entry uses the common monster buff type. Each label comes from the
        /// system text table.
        /// </summary>
        private BuffStatusSet<BuffStatusFactor>.FactorInfo[] GetBuffStatuses()
        {
            return new BuffStatusSet<BuffStatusFactor>.FactorInfo[] { 
                new BuffStatusSet<BuffStatusFactor>.FactorInfo(new Rpg.Battle.BuffStatus.MonsterBuffStatus(Monster.BuffStatusFactor.Power, DRAROTEC.SysTextData.GetText("battle_msg_monster_power", new string[0]))), 
                new BuffStatusSet<BuffStatusFactor>.FactorInfo(new Rpg.Battle.BuffStatus.MonsterBuffStatus(Monster.BuffStatusFactor.Defence, DRAROTEC.SysTextData.GetText("battle_msg_monster_defence", new string[0]))), 
                new BuffStatusSet<BuffStatusFactor>.FactorInfo(new Rpg.Battle.BuffStatus.MonsterBuffSpeed(Monster.BuffStatusFactor.Speed, DRAROTEC.SysTextData.GetText("battle_msg_monster_speed", new string[0]))), 
                new BuffStatusSet<BuffStatusFactor>.FactorInfo(new Rpg.Battle.BuffStatus.MonsterBuffStatus(Monster.BuffStatusFactor.Critical, DRAROTEC.SysTextData.GetText("battle_msg_monster_critical", new string[0]))), 
                new BuffStatusSet<BuffStatusFactor>.FactorInfo(new Rpg.Battle.BuffStatus.MonsterBuffStatus(Monster.BuffStatusFactor.PoisonTolerance, DRAROTEC.SysTextData.GetText("battle_msg_monster_poison_tolerance", new string[0]))), 
                new BuffStatusSet<BuffStatusFactor>.FactorInfo(new Rpg.Battle.BuffStatus.MonsterBuffStatus(Monster.BuffStatusFactor.BlindTolerance, DRAROTEC.SysTextData.GetText("battle_msg_monster_blind_tolerance", new string[0]))), 
                new BuffStatusSet<BuffStatusFactor>.FactorInfo(new Rpg.Battle.BuffStatus.MonsterBuffStatus(Monster.BuffStatusFactor.WeakTolerance, DRAROTEC.SysTextData.GetText("battle_msg_monster_weak_tolerance", new string[0]))), 
                new BuffStatusSet<BuffStatusFactor>.FactorInfo(new Rpg.Battle.BuffStatus.MonsterBuffStatus(Monster.BuffStatusFactor.AngryTolerance, DRAROTEC.SysTextData.GetText("battle_msg_monster_angry_tolerance", new string[0]))), 
                new BuffStatusSet<BuffStatusFactor>.FactorInfo(new Rpg.Battle.BuffStatus.MonsterBuffStatus(Monster.BuffStatusFactor.StruggleTolerance, DRAROTEC.SysTextData.GetText("battle_msg_monster_struggle_tolerance", new string[0]))), 
                new BuffStatusSet<BuffStatusFactor>.FactorInfo(new Rpg.Battle.BuffStatus.MonsterBuffStatus(Monster.BuffStatusFactor.StunTolerance, DRAROTEC.SysTextData.GetText("battle_msg_monster_stun_tolerance", new string[0]))), 
                new BuffStatusSet<BuffStatusFactor>.FactorInfo(new Rpg.Battle.BuffStatus.MonsterBuffStatus(Monster.BuffStatusFactor.SleepTolerance, DRAROTEC.SysTextData.GetText("battle_msg_monster_sleep_tolerance", new string[0]))), 
                new BuffStatusSet<BuffStatusFactor>.FactorInfo(new Rpg.Battle.BuffStatus.MonsterBuffStatus(Monster.BuffStatusFactor.FlamesTolerance, DRAROTEC.SysTextData.GetText("battle_msg_monster_flames_tolerance", new string[0]))), 
                new BuffStatusSet<BuffStatusFactor>.FactorInfo(new Rpg.Battle.BuffStatus.MonsterBuffStatus(Monster.BuffStatusFactor.FreezeTolerance, DRAROTEC.SysTextData.GetText("battle_msg_monster_freeze_tolerance", new string[0]))), 
                new BuffStatusSet<BuffStatusFactor>.FactorInfo(new Rpg.Battle.BuffStatus.MonsterBuffStatus(Monster.BuffStatusFactor.BindTolerance, DRAROTEC.SysTextData.GetText("battle_msg_monster_bind_tolerance", new string[0]))), 
                new BuffStatusSet<BuffStatusFactor>.FactorInfo(new Rpg.Battle.BuffStatus.MonsterBuffStatus(Monster.BuffStatusFactor.ShockTolerance, DRAROTEC.SysTextData.GetText("battle_msg_monster_shock_tolerance", new string[0])))
             };
        }

        /// <summary>
        /// An empty or missing size in the monster data defaults to "M". Only the four aura
        /// conditions receive the size. The entries follow ConditionFactor in enum order, each
        /// paired with the complex policy the set uses for it.
        /// </summary>
        private ConditionSet<ConditionFactor>.FactorInfo[] GetConditions()
        {
            string size = this.Status.Profile.monsterData.option.size;
            if (string.IsNullOrEmpty(size))
            {
                size = "M";
            }
            return new ConditionSet<ConditionFactor>.FactorInfo[] { 
                new ConditionSet<ConditionFactor>.FactorInfo(ConditionSet<ConditionFactor>.ComplexPolicy.Ok, new Rpg.Battle.Condition.MonsterPoison()), new ConditionSet<ConditionFactor>.FactorInfo(ConditionSet<ConditionFactor>.ComplexPolicy.Ok, new Rpg.Battle.Condition.MonsterBlind()), new ConditionSet<ConditionFactor>.FactorInfo(ConditionSet<ConditionFactor>.ComplexPolicy.Ok, new Rpg.Battle.Condition.MonsterWeak()), new ConditionSet<ConditionFactor>.FactorInfo(ConditionSet<ConditionFactor>.ComplexPolicy.Ok, new Rpg.Battle.Condition.MonsterAngry()), new ConditionSet<ConditionFactor>.FactorInfo(ConditionSet<ConditionFactor>.ComplexPolicy.Ex2, new Rpg.Battle.Condition.MonsterArmor()), new ConditionSet<ConditionFactor>.FactorInfo(ConditionSet<ConditionFactor>.ComplexPolicy.Ex1, new Rpg.Battle.Condition.MonsterStruggle()), new ConditionSet<ConditionFactor>.FactorInfo(ConditionSet<ConditionFactor>.ComplexPolicy.Ex1, new Rpg.Battle.Condition.MonsterStruggleOut()), new ConditionSet<ConditionFactor>.FactorInfo(ConditionSet<ConditionFactor>.ComplexPolicy.Ex1, new Rpg.Battle.Condition.MonsterStun()), new ConditionSet<ConditionFactor>.FactorInfo(ConditionSet<ConditionFactor>.ComplexPolicy.Ex1, new Rpg.Battle.Condition.MonsterSleep()), new ConditionSet<ConditionFactor>.FactorInfo(ConditionSet<ConditionFactor>.ComplexPolicy.Ex1, new Rpg.Battle.Condition.MonsterFlames()), new ConditionSet<ConditionFactor>.FactorInfo(ConditionSet<ConditionFactor>.ComplexPolicy.Ex1, new Rpg.Battle.Condition.MonsterFreeze()), new ConditionSet<ConditionFactor>.FactorInfo(ConditionSet<ConditionFactor>.ComplexPolicy.Ex1, new Rpg.Battle.Condition.MonsterBind()), new ConditionSet<ConditionFactor>.FactorInfo(ConditionSet<ConditionFactor>.ComplexPolicy.Ex1, new Rpg.Battle.Condition.MonsterShock()), new ConditionSet<ConditionFactor>.FactorInfo(ConditionSet<ConditionFactor>.ComplexPolicy.Aux1, new Rpg.Battle.Condition.MonsterAuraBarrier(size)), new ConditionSet<ConditionFactor>.FactorInfo(ConditionSet<ConditionFactor>.ComplexPolicy.Aux1, new Rpg.Battle.Condition.MonsterAuraDamage(size)), new ConditionSet<ConditionFactor>.FactorInfo(ConditionSet<ConditionFactor>.ComplexPolicy.Aux1, new Rpg.Battle.Condition.MonsterAuraHeat(size)), new ConditionSet<ConditionFactor>.FactorInfo(ConditionSet<ConditionFactor>.ComplexPolicy.Aux1, new Rpg.Battle.Condition.MonsterAuraCold(size)), new ConditionSet<ConditionFactor>.FactorInfo(ConditionSet<ConditionFactor>.ComplexPolicy.Aux2, new Rpg.Battle.Condition.MonsterAlterFire()), new ConditionSet<ConditionFactor>.FactorInfo(ConditionSet<ConditionFactor>.ComplexPolicy.Aux2, new Rpg.Battle.Condition.MonsterAlterWater()), new ConditionSet<ConditionFactor>.FactorInfo(ConditionSet<ConditionFactor>.ComplexPolicy.Aux2, new Rpg.Battle.Condition.MonsterAlterWood()), new ConditionSet<ConditionFactor>.FactorInfo(ConditionSet<ConditionFactor>.ComplexPolicy.Aux2, new Rpg.Battle.Condition.MonsterAlterLight()), new ConditionSet<ConditionFactor>.FactorInfo(ConditionSet<ConditionFactor>.ComplexPolicy.Aux2, new Rpg.Battle.Condition.MonsterAlterDark())
             };
        }

        /// <summary>
        /// Convenience overload without a cancel key; it passes null through to
        /// CreateEffectWithCancelKey.
        /// </summary>
        public static void CreateEffect(BattleMaster battleMaster, Monster monster, EffectPack pack, Action<BattleEffectNode[]> effectAction = null, Action<BattleFlyNode[]> flyAction = null)
        {
            CreateEffectWithCancelKey(battleMaster, monster, pack, null, effectAction, flyAction);
        }

        public void CreateEffect(BattleMaster battleMaster, EffectPack pack, Action<BattleEffectNode[]> effectAction = null, Action<BattleFlyNode[]> flyAction = null)
        {
            CreateEffect(battleMaster, this, pack, effectAction, flyAction);
        }

        /// <summary>
        /// A null pack does nothing. Effect and fly ids with no matching spec are skipped. Every
        /// spec that resolves is handed to the shared effector, which creates it at its start time
        /// under the optional cancel key and calls the matching callback.
        /// </summary>
        public static void CreateEffectWithCancelKey(BattleMaster battleMaster, Monster monster, EffectPack pack, string cancelKey, Action<BattleEffectNode[]> effectAction = null, Action<BattleFlyNode[]> flyAction = null)
        {
            if (pack != null)
            {
                if (pack.effects != null)
                {
                    foreach (int effectId in pack.effects)
                    {
                        EffectSpec effectSpec = EffectBaseData.Instance.GetEffectSpec(BattlerType.Monster, effectId);
                        if (effectSpec != null)
                        {
                            battleMaster.Effector.CreateEffectAtStartTimeWithCancelKey(battleMaster, monster, effectSpec, cancelKey, effectAction);
                        }
                    }
                }
                if (pack.flies != null)
                {
                    foreach (int flyId in pack.flies)
                    {
                        FlySpec flySpec = FlyBaseData.Instance.GetFlySpec(BattlerType.Monster, flyId);
                        if (flySpec != null)
                        {
                            battleMaster.Effector.CreateFlyAtStartTimeWithCancelKey(battleMaster, monster, flySpec, cancelKey, flyAction);
                        }
                    }
                }
            }
        }

        public void CreateEffectWithCancelKey(BattleMaster battleMaster, EffectPack pack, string cancelKey, Action<BattleEffectNode[]> effectAction = null, Action<BattleFlyNode[]> flyAction = null)
        {
            CreateEffectWithCancelKey(battleMaster, this, pack, cancelKey, effectAction, flyAction);
        }

        /// <summary>
        /// Instance form of the static CreateBindEffect, bound to this monster.
        /// </summary>
        public void CreateBindEffect(BattleMaster battleMaster, EffectPack pack, Action<BattleEffectNode[]> modifyAction = null)
        {
            CreateBindEffect(battleMaster, this, pack, modifyAction);
        }

        /// <summary>
        /// Unlike CreateEffectWithCancelKey, this ties each effect and fly to the monster's motion.
        /// Each one is registered as a view motion event at its spec start time, so nothing is
        /// created until the animation reaches that point.
        /// </summary>
        public static void CreateBindEffect(BattleMaster battleMaster, Monster monster, EffectPack pack, Action<BattleEffectNode[]> modifyAction = null)
        {
            if (pack != null)
            {
                if (pack.effects != null)
                {
                    foreach (int effectId in pack.effects)
                    {
                        EffectSpec spec = EffectBaseData.Instance.GetEffectSpec(BattlerType.Monster, effectId);
                        if (spec != null)
                        {
                            // The nodes are created only when the event fires. modifyAction sees
                            // them first, and then specs marked to purge on a motion change have
                            // their nodes registered for removal on the next motion change.
                            monster.View.AddMotionEvent(spec.startTime, () => {
                                BattleEffectNode[] nodes = battleMaster.Effector.CreateEffect(battleMaster, monster, spec, true);
                                if (modifyAction != null)
                                {
                                    modifyAction(nodes);
                                }
                                if ((monster != null) && (spec.onPurge == EffectSpec.OnPurge.MotionChange))
                                {
                                    monster.AddPurgeEffectOnChangeMotion(monster.View, nodes);
                                }
                            });
                        }
                    }
                }
                if (pack.flies != null)
                {
                    foreach (int flyId in pack.flies)
                    {
                        FlySpec spec = FlyBaseData.Instance.GetFlySpec(BattlerType.Monster, flyId);
                        if (spec != null)
                        {
                            monster.View.AddMotionEvent(spec.start_time, () => {
                                battleMaster.Effector.CreateFly(battleMaster, monster, spec);
                            });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// An actionType of zero, or one with no action parameter, sends the monster back to idle.
        /// A special action function enters its dedicated state. Any other action, including down
        /// attacks, enters OnAttack with the parameter.
        /// </summary>
        public void ExecAttackAction(BattleMaster battleMaster, int actionType)
        {
            if (actionType != 0)
            {
                SimJsonMonsterActionParamData actionParam = this.Status.OrderAttackData.GetActionParam(actionType);
                if (actionParam != null)
                {
                    int actionFunc = (actionParam.actionFunc != 0) ? actionParam.actionFunc : actionParam.actionType;
                    switch (actionFunc)
                    {
                        case MonsterActionDef.MONSTER_ACTION_FUNC_CAPTURE:
                            base.SetState(battleMaster, "OnSimpleCapture", new object[] { actionParam });
                            return;

                        case MonsterActionDef.MONSTER_ACTION_FUNC_THROW_HUNTER:
                            base.SetState(battleMaster, "OnThrowHunter", new object[] { actionParam });
                            return;

                        case MonsterActionDef.MONSTER_ACTION_FUNC_THRUST_THUNDER:
                            base.SetState(battleMaster, "OnThrustThunder", new object[] { actionParam });
                            return;

                        case MonsterActionDef.MONSTER_ACTION_FUNC_CAPTURE_SUCKER:
                            base.SetState(battleMaster, "OnCaptureSucker", new object[] { actionParam });
                            return;

                        case MonsterActionDef.MONSTER_ACTION_FUNC_SWALLOW_HUNTER:
                            base.SetState(battleMaster, "OnSwallowHunter", new object[] { actionParam });
                            return;

                        case MonsterActionDef.MONSTER_ACTION_FUNC_CHILDGUARD:
                            base.SetState(battleMaster, "OnChildGuard", new object[] { actionParam });
                            return;

                        case MonsterActionDef.MONSTER_ACTION_FUNC_SPAWN_PAWN:
                            base.SetState(battleMaster, "OnSpawnPawn", new object[] { actionParam });
                            return;
                    }
                    base.SetState(battleMaster, "OnAttack", new object[] { actionParam });
                    return;
                }
            }
            // OnIdle is entered only when the monster is not already in it, so a repeated idle
            // request does not restart the state.
            if (!string.Equals(this.NowState, "OnIdle"))
            {
                base.SetState(battleMaster, "OnIdle", new object[0]);
            }
        }

        /// <summary>
        /// Scales a stat down by the Weak effect percentage while Weak is active. For example, 250
        /// with a Weak value of 20 gives 250 * 80 / 100 = 200. Integer division truncates toward
        /// zero.
        /// </summary>
        private int FilterWeakCondition(int val)
        {
            if (!this.Condition.Check(ConditionFactor.Weak))
            {
                return val;
            }
            return ((val * (100 - this.Condition.GetEffectValue(ConditionFactor.Weak))) / 100);
        }

        /// <summary>
        /// Appends a suffix for the fire, water or wood temporary attribute, then puts effectName
        /// in front when it is not empty. For example, animName "attack" under a fire override with
        /// effectName "ef_" gives "ef_attack_fire"; with an empty effectName it gives
        /// "attack_fire". The base profile attribute never adds a suffix.
        /// </summary>
        private string GetTriggerName(string animName, string effectName)
        {
            switch (this.temporaryAttribute)
            {
                case GameDef.ATTRIBUTE_FIRE:
                    animName = animName + "_fire";
                    break;

                case GameDef.ATTRIBUTE_WATER:
                    animName = animName + "_ice";
                    break;

                case GameDef.ATTRIBUTE_WOOD:
                    animName = animName + "_tree";
                    break;
            }
            return (string.IsNullOrEmpty(effectName) ? animName : (effectName + animName));
        }

        /// <summary>
        /// Clears all conditions, flags and buffs, then updates each set right away so the reset
        /// takes effect without waiting for the next frame's Update.
        /// </summary>
        public void ImmediateResetCondition(BattleMaster battleMaster)
        {
            this.ResetCondition();
            this.Condition.Update(battleMaster, this);
            this.ConditionFlag.Update(battleMaster, this);
            this.BuffStatus.Update(battleMaster, this);
        }

        /// <summary>
        /// A null commit counts as done. A commit that returns false stays stored, so the next
        /// IssueAction call tries it again.
        /// </summary>
        public override void IssueAction(BattleMaster battleMaster, bool isForce = false)
        {
            if ((this.commitFunc == null) || this.commitFunc(battleMaster, isForce))
            {
                this.commitFunc = null;
            }
        }

        /// <summary>
        /// Appends without checking for duplicates. When the same hunter reports twice for one
        /// attack, CheckCondGuardActionSub reads only the first record, because it uses FindIndex.
        /// </summary>
        public void NotifyAttackResponse(int attackNo, int hunterId, bool isDamaged, bool isGuard, bool isJustGuard)
        {
            List<Tuple<int, bool, bool, bool>> list;
            if (!this.guardDict.TryGetValue(attackNo, out list))
            {
                list = new List<Tuple<int, bool, bool, bool>>(4);
                this.guardDict.Add(attackNo, list);
            }
            list.Add(new Tuple<int, bool, bool, bool>(hunterId, isDamaged, isGuard, isJustGuard));
        }

        /// <summary>
        /// A nonzero start action in the monster options opens the battle with that attack;
        /// otherwise the monster opens in the OnAngry state.
        /// </summary>
        public override void PrepareBattle(BattleMaster battleMaster)
        {
            int startAction = this.Status.Profile.monsterData.option.startAction;
            if (startAction != 0)
            {
                base.SetState(battleMaster, "OnAttack", new object[] { this.Status.OrderAttackData.GetActionParam(startAction) });
            }
            else
            {
                base.SetState(battleMaster, "OnAngry", new object[0]);
            }
        }

        /// <summary>
        /// Does nothing when battleMaster or the trigger is null. Effects, flies and sounds are
        /// each registered as view motion events, so they fire in time with the current animation
        /// and not at the moment of the call.
        /// </summary>
        private void EntryMotionEvent(BattleMaster battleMaster, Data.Trigger trigger)
        {
            if ((battleMaster != null) && (trigger != null))
            {
                if (trigger.effects != null)
                {
                    foreach (int row in trigger.effects)
                    {
                        EffectSpec spec = EffectBaseData.Instance.GetEffectSpec(BattlerType.Monster, row);
                        if (spec != null)
                        {
                            // The lambda captures this spec variable, which is declared inside the
                            // loop, so each event creates its own effect. Specs marked to purge on
                            // a motion change register their nodes for removal when the motion
                            // next changes.
                            this.View.AddMotionEvent(spec.startTime, () => {
                                BattleEffectNode[] nodes = battleMaster.Effector.CreateEffect(battleMaster, this, spec, true);
                                if (spec.onPurge == EffectSpec.OnPurge.MotionChange)
                                {
                                    this.AddPurgeEffectOnChangeMotion(this.View, nodes);
                                }
                            });
                        }
                    }
                }
                if (trigger.flies != null)
                {
                    foreach (int row in trigger.flies)
                    {
                        FlySpec spec = FlyBaseData.Instance.GetFlySpec(BattlerType.Monster, row);
                        if (spec != null)
                        {
                            this.View.AddMotionEvent(spec.start_time, () => {
                                battleMaster.Effector.CreateFly(battleMaster, this, spec);
                            });
                        }
                    }
                }
                if (trigger.seInfos != null)
                {
                    foreach (Data.SEInfo seInfo in trigger.seInfos)
                    {
                        this.EntryPlaySE(seInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Entries with an empty cue name are skipped. The rest play their sound effect when the
        /// motion reaches the given frame.
        /// </summary>
        private void EntryPlaySE(SEInfo seInfo)
        {
            string queName = seInfo.queName;
            if (!string.IsNullOrEmpty(queName))
            {
                this.View.AddMotionEvent(seInfo.frame, () => DRAROTEC.SysAudioPlayer.PlaySE(seInfo.queName));
            }
        }

        /// <summary>
        /// Starts the ControlAction activity and clears the NoDamage bit the constructor set, so
        /// damage applies only from this point on.
        /// </summary>
        public override void StartBattle(BattleMaster battleMaster)
        {
            base.SetActivity(battleMaster, "ControlAction", new object[0]);
            this.Status.NowActionPolicy &= ~MonsterStatus.ActionPolicy.NoDamage;
        }

        /// <summary>
        /// Turns off every condition and flag and resets every buff, without updating the sets. Use
        /// ImmediateResetCondition when the reset must show before the next Update.
        /// </summary>
        public void ResetCondition()
        {
            this.Condition.DeactivateAll();
            this.ConditionFlag.DeactivateAll();
            this.BuffStatus.ResetAll();
        }

        /// <summary>
        /// Returns the orderId of the first judge, in array order, that matches this monster's AI
        /// block and passes every filter; returns 0 when none matches or there are no judges. A
        /// threshold of zero on a time, life or monster-count bound turns that check off.
        /// </summary>
        public int SelectOrderAttack()
        {
            int orderId = 0;
            SimJsonMonsterActionJudgeData[] actionJudges = this.Status.OrderAttackData.ActionJudges;
            if ((actionJudges != null) && (actionJudges.Length > 0))
            {
                BattleContext context = BattleContext.Instance;
                float passedTime = context.NowQuestTime - context.RoundStartTime;
                int aiBlockId = this.Status.Profile.monsterData.aiBlockId;
                foreach (SimJsonMonsterActionJudgeData judge in actionJudges)
                {
                    if (aiBlockId != judge.aiBlockId)
                    {
                        continue;
                    }
                    // passedTime_H acts as the minimum elapsed time and passedTime_L as the
                    // maximum. For example, with H = 30 and 20 seconds passed, this judge is
                    // skipped.
                    if ((judge.passedTime_H > 0f) && (passedTime < judge.passedTime_H))
                    {
                        continue;
                    }
                    if ((judge.passedTime_L > 0f) && (passedTime > judge.passedTime_L))
                    {
                        continue;
                    }
                    // Life as a whole-number percentage: 450 of 1000 gives 45. In the checks
                    // below, remainRate_H is the minimum percentage and remainRate_L the maximum,
                    // so a remainRate_H of 50 would skip this judge.
                    int lifeRate = (this.Status.Life * 100) / this.Status.MaxLife;
                    if ((judge.remainRate_H > 0) && (lifeRate < judge.remainRate_H))
                    {
                        continue;
                    }
                    if ((judge.remainRate_L > 0) && (lifeRate > judge.remainRate_L))
                    {
                        continue;
                    }
                    if (!this.MatchCondition(judge.condition_Ps, ConditionFactor.Poison)
                        || !this.MatchCondition(judge.condition_Dk, ConditionFactor.Blind)
                        || !this.MatchCondition(judge.condition_Ag, ConditionFactor.Angry))
                    {
                        continue;
                    }
                    // A nonzero invincibility requirement passes only while the monster is
                    // invincible; zero ignores invincibility.
                    if ((judge.condition_Iv != 0) && !this.Status.IsInvincible)
                    {
                        continue;
                    }
                    if (!this.MatchCondition(judge.condition_St, ConditionFactor.Struggle)
                        || !this.MatchCondition(judge.condition_ST, ConditionFactor.Stun)
                        || !this.MatchCondition(judge.condition_Sl, ConditionFactor.Sleep)
                        || !this.MatchCondition(judge.condition_Fl, ConditionFactor.Flames)
                        || !this.MatchCondition(judge.condition_Fr, ConditionFactor.Freeze)
                        || !this.MatchCondition(judge.condition_Bi, ConditionFactor.Bind)
                        || !this.MatchCondition(judge.condition_Sh, ConditionFactor.Shock)
                        || !this.MatchCondition(judge.aura_Ba, ConditionFactor.AuraBarrier)
                        || !this.MatchCondition(judge.aura_Dm, ConditionFactor.AuraDamage)
                        || !this.MatchCondition(judge.aura_Ht, ConditionFactor.AuraHeat)
                        || !this.MatchCondition(judge.aura_Cd, ConditionFactor.AuraCold))
                    {
                        continue;
                    }
                    // parameter_H of 1 requires at least one of power, defence, speed or critical
                    // to be raised by one or more steps.
                    if ((judge.parameter_H == 1) && !((this.BuffStatus.GetStatus(BuffStatusFactor.Power) >= 1) || (this.BuffStatus.GetStatus(BuffStatusFactor.Defence) >= 1) || (this.BuffStatus.GetStatus(BuffStatusFactor.Speed) >= 1) || (this.BuffStatus.GetStatus(BuffStatusFactor.Critical) >= 1)))
                    {
                        continue;
                    }
                    // parameter_L of 1 requires at least one of those four stats to be lowered by
                    // one or more steps.
                    if ((judge.parameter_L == 1) && !((this.BuffStatus.GetStatus(BuffStatusFactor.Power) <= -1) || (this.BuffStatus.GetStatus(BuffStatusFactor.Defence) <= -1) || (this.BuffStatus.GetStatus(BuffStatusFactor.Speed) <= -1) || (this.BuffStatus.GetStatus(BuffStatusFactor.Critical) <= -1)))
                    {
                        continue;
                    }
                    // place 1 restricts the judge to a monster on the ground.
                    if ((judge.place == 1) && !this.Status.IsGround)
                    {
                        continue;
                    }
                    // monsterNum_H is the minimum monster count and monsterNum_L the maximum, both
                    // read from the common status.
                    if ((judge.monsterNum_H > 0) && (this.Status.CommonStatus.MonsterNum < judge.monsterNum_H))
                    {
                        continue;
                    }
                    if ((judge.monsterNum_L > 0) && (this.Status.CommonStatus.MonsterNum > judge.monsterNum_L))
                    {
                        continue;
                    }
                    orderId = judge.orderId;
                    break;
                }
            }
            return orderId;
        }

        /// <summary>
        /// 0 ignores the condition, 1 requires it to be active, and any other value requires it to
        /// be inactive. For example, 2 on Poison passes only while the monster is not poisoned.
        /// </summary>
        private bool MatchCondition(int required, ConditionFactor factor)
        {
            return (required == 0) || ((required == 1) == this.Condition.Check(factor));
        }

        /// <summary>
        /// Ticks buffs, then conditions, then flags every frame, and shows or hides the weak point
        /// for the current sub action. The chance variant passes true to the view.
        /// </summary>
        public override void Update(BattleMaster battleMaster)
        {
            this.BuffStatus.Update(battleMaster, this);
            this.Condition.Update(battleMaster, this);
            this.ConditionFlag.Update(battleMaster, this);
            switch (this.Status.SubAction)
            {
                case MonsterActionDef.MONSTER_SUBACTION_WEAKPOINT:
                    this.View.ShowWeakPoint(this.Status.NowWeakPoint, false);
                    break;

                case MonsterActionDef.MONSTER_SUBACTION_WEAKPOINT_CHANCE:
                    this.View.ShowWeakPoint(this.Status.NowWeakPoint, true);
                    break;

                default:
                    this.View.HideWeakPoint();
                    break;
            }
            // Stay-time reports go out only from the client responsible for the leader, while the
            // battle is playing, outside a continue sequence, and while the leader is alive.
            if (battleMaster.IsPlaying && (!battleMaster.IsContinueSequence && (this.Status.IsResponsible && (this.Status.IsAlive && this.IsLeader))))
            {
                MonsterCommonStatus commonStatus = this.Status.CommonStatus;
                if ((commonStatus.NowEscapePhase == MonsterCommonStatus.EscapePhase.Standby) && ((this.Status.NowActionPolicy & MonsterStatus.ActionPolicy.KeepStayTime) == 0))
                {
                    // Reports while the escape phase is Standby and KeepStayTime is unset. Each
                    // report sends the current stay time minus one second. For example, frames of
                    // 0.4 seconds add up to 0.4, 0.8, then 1.2, which sends a report and keeps
                    // 0.2.
                    this.sendWaitTime += Time.deltaTime;
                    if (this.sendWaitTime >= 1f)
                    {
                        this.sendWaitTime -= 1f;
                        battleMaster.Enqueue<Rpg.Battle.Command.MonsterStayInfo>().StayTime = commonStatus.StayTime - 1f;
                    }
                }
            }
        }

        public BuffStatusSet<BuffStatusFactor> BuffStatus { get; private set; }

        public ConditionSet<ConditionFactor> Condition { get; private set; }

        public ConditionFlagSet<ConditionFlagFactor> ConditionFlag { get; private set; }

        /// <summary>
        /// Critical buff percentage applied to the base value, then the Weak reduction. For
        /// example, a +30 buff on a base of 20 gives 130 * 20 / 100 = 26 before Weak.
        /// </summary>
        public int Critical
        {
            get
            {
                return this.FilterWeakCondition(((100 + this.BuffStatus.GetEffectValue(BuffStatusFactor.Critical)) * this.Status.Profile.monsterData.critical) / 100);
            }
        }

        /// <summary>
        /// While Angry, the fixed angry defence replaces the buffed defence and buffs are ignored;
        /// the Weak reduction applies in both cases.
        /// </summary>
        public int Defence
        {
            get
            {
                return this.FilterWeakCondition((this.Condition.Check(ConditionFactor.Angry) ? this.Status.Profile.monsterData.defenceAngry : (((100 + this.BuffStatus.GetEffectValue(BuffStatusFactor.Defence)) * this.Status.Profile.monsterData.defence) / 100)));
            }
        }

        public Rpg.Battle.Effector.MonsterEffector Effector { get; private set; }

        /// <summary>
        /// True only once the monster is dead and its view has finished animating, so a death
        /// motion plays out before the monster counts as gone.
        /// </summary>
        public bool IsDie
        {
            get
            {
                return (!this.Status.IsAlive && !this.View.IsAnimating);
            }
        }

        /// <summary>
        /// The leader is whichever monster id the common status names; only the leader sends
        /// stay-time reports in Update.
        /// </summary>
        public bool IsLeader
        {
            get
            {
                return (this.Status.CommonStatus.LeaderId == base.Id);
            }
        }

        /// <summary>
        /// Same shape as Defence: angry attack while Angry, otherwise power scaled by the Power
        /// buff percentage, and Weak reduction in both cases.
        /// </summary>
        public int Power
        {
            get
            {
                return this.FilterWeakCondition((this.Condition.Check(ConditionFactor.Angry) ? this.Status.Profile.monsterData.attackAngry : (((100 + this.BuffStatus.GetEffectValue(BuffStatusFactor.Power)) * this.Status.Profile.monsterData.power) / 100)));
            }
        }

        public MonsterStatus Status { get; private set; }

        public MonsterView View { get; private set; }

        /// <summary>
        /// A nonzero override wins over the profile's base property. Writing zero brings the base
        /// property back and also removes the animation suffix from trigger names.
        /// </summary>
        public int Attribute
        {
            get
            {
                return ((this.temporaryAttribute != 0) ? this.temporaryAttribute : this.Status.Profile.baseData.property);
            }
            set
            {
                this.temporaryAttribute = value;
            }
        }

        /// <summary>
        /// Each tolerance below scales its base value by 100 plus the buff percentage, with no Weak
        /// reduction. For example, a -50 buff on a base of 80 gives 50 * 80 / 100 = 40.
        /// </summary>
        public int AngryTolerance
        {
            get
            {
                return (((100 + this.BuffStatus.GetEffectValue(BuffStatusFactor.AngryTolerance)) * this.Status.Profile.monsterData.angry) / 100);
            }
        }

        /// <summary>
        /// Bind tolerance is scaled from the monster data's defenceSpell value.
        /// </summary>
        public int BindTolerance
        {
            get
            {
                return (((100 + this.BuffStatus.GetEffectValue(BuffStatusFactor.BindTolerance)) * this.Status.Profile.monsterData.defenceSpell) / 100);
            }
        }

        /// <summary>
        /// Blind tolerance is scaled from defenceDarkness.
        /// </summary>
        public int BlindTolerance
        {
            get
            {
                return (((100 + this.BuffStatus.GetEffectValue(BuffStatusFactor.BlindTolerance)) * this.Status.Profile.monsterData.defenceDarkness) / 100);
            }
        }

        /// <summary>
        /// Flames tolerance is scaled from defenceFrame.
        /// </summary>
        public int FlamesTolerance
        {
            get
            {
                return (((100 + this.BuffStatus.GetEffectValue(BuffStatusFactor.FlamesTolerance)) * this.Status.Profile.monsterData.defenceFrame) / 100);
            }
        }

        public int FreezeTolerance
        {
            get
            {
                return (((100 + this.BuffStatus.GetEffectValue(BuffStatusFactor.FreezeTolerance)) * this.Status.Profile.monsterData.defenceFreeze) / 100);
            }
        }

        public int PoisonTolerance
        {
            get
            {
                return (((100 + this.BuffStatus.GetEffectValue(BuffStatusFactor.PoisonTolerance)) * this.Status.Profile.monsterData.defencePoison) / 100);
            }
        }

        public int ShockTolerance
        {
            get
            {
                return (((100 + this.BuffStatus.GetEffectValue(BuffStatusFactor.ShockTolerance)) * this.Status.Profile.monsterData.defenceShock) / 100);
            }
        }

        public int SleepTolerance
        {
            get
            {
                return (((100 + this.BuffStatus.GetEffectValue(BuffStatusFactor.SleepTolerance)) * this.Status.Profile.monsterData.defenceSleep) / 100);
            }
        }

        /// <summary>
        /// Struggle tolerance is scaled from defenceAgony.
        /// </summary>
        public int StruggleTolerance
        {
            get
            {
                return (((100 + this.BuffStatus.GetEffectValue(BuffStatusFactor.StruggleTolerance)) * this.Status.Profile.monsterData.defenceAgony) / 100);
            }
        }

        /// <summary>
        /// Stun tolerance is scaled from defenceKnockout.
        /// </summary>
        public int StunTolerance
        {
            get
            {
                return (((100 + this.BuffStatus.GetEffectValue(BuffStatusFactor.StunTolerance)) * this.Status.Profile.monsterData.defenceKnockout) / 100);
            }
        }

        public int WeakTolerance
        {
            get
            {
                return (((100 + this.BuffStatus.GetEffectValue(BuffStatusFactor.WeakTolerance)) * this.Status.Profile.monsterData.defenceWeak) / 100);
            }
        }

        /// <summary>
        /// Lists buff kinds in the same order GetBuffStatuses builds its entries.
        /// </summary>
        public enum BuffStatusFactor
        {
            Power,
            Defence,
            Speed,
            Critical,
            PoisonTolerance,
            BlindTolerance,
            WeakTolerance,
            AngryTolerance,
            StruggleTolerance,
            StunTolerance,
            SleepTolerance,
            FlamesTolerance,
            FreezeTolerance,
            BindTolerance,
            ShockTolerance
        }

        /// <summary>
        /// Lists condition kinds in the same order GetConditions builds its entries; the complex
        /// policy for each is set there.
        /// </summary>
        public enum ConditionFactor
        {
            Poison,
            Blind,
            Weak,
            Angry,
            Armor,
            Struggle,
            StruggleOut,
            Stun,
            Sleep,
            Flames,
            Freeze,
            Bind,
            Shock,
            AuraBarrier,
            AuraDamage,
            AuraHeat,
            AuraCold,
            AlterFire,
            AlterWater,
            AlterWood,
            AlterLight,
            AlterDark
        }

        /// <summary>
        /// Flag kinds for the ConditionFlag set, which starts empty; AddExtraState adds a
        /// child-guard factor for monsters that have that action.
        /// </summary>
        public enum ConditionFlagFactor
        {
            Substitute,
            AntiGearBurst
        }
    }
}
