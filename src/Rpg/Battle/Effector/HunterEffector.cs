/*
 * Holds the hunter battle presentation that weapon subclasses such as HammerEffector inherit:
 * speech balloons, sound effects, damage and critical packs, aura effects, heart pickups and gear
 * burst visuals. Field initializers and the constructor load text, prefabs, effect packs and fly
 * specs once from singletons. Methods then combine these with the hunter's view, the
 * BattleMaster's effector and SysAudioPlayer. Attack, guard, charge, counter and hit hooks are
 * empty virtuals for subclasses to override, and the guard prefabs are protected for those
 * overrides. Each heart travels as two chained flies, the second created when the first finishes,
 * and gear bursts schedule their sounds by frame through the effector.
 */
using System;
using Rpg.Battle.Data;
using UnityEngine;

namespace Rpg.Battle.Effector
{
	public class HunterEffector
	{
        // -- (set in constructor) --
        protected GameObject effGuardPrefab;
        protected GameObject effJustGuardPrefab;
        Data.EffectPack critical;
        Data.EffectPack flung;
        Data.EffectPack normalDamage;
        Data.EffectPack criticalDamage;

        /// <summary>
        /// Each text is fetched through SysTextData as each instance is constructed.
        /// </summary>
        readonly string strGearBurst = DRAROTEC.SysTextData.GetText("battle_msg_gearburst");
        readonly string strCombineGearBurst = DRAROTEC.SysTextData.GetText("battle_msg_combine_gearburst");
        readonly string strRisky = DRAROTEC.SysTextData.GetText("battle_msg_risky");
        readonly string strHelpMe = DRAROTEC.SysTextData.GetText("battle_msg_help_me");
        readonly string strDeath = DRAROTEC.SysTextData.GetText("battle_msg_death");

        /// <summary>
        /// Heart specs come in numbered pairs. Pair 1 serves EffGetHeart1, and pairs 2 and 3 serve
        /// EffGetHeart2 for the normal and chance cases. Each drop spec drives a heart's first
        /// flight and each get spec its second.
        /// </summary>
        Data.FlySpec dropHeartSpec1 = Data.FlyBaseData.Instance.GetFlySpec(BattlerType.Hunter, "HN_DROP_HEART");
        Data.FlySpec dropHeartSpec2 = Data.FlyBaseData.Instance.GetFlySpec(BattlerType.Hunter, "HN_DROP_HEART2");
        Data.FlySpec dropHeartSpec3 = Data.FlyBaseData.Instance.GetFlySpec(BattlerType.Hunter, "HN_DROP_HEART3");
        Data.FlySpec getHeartSpec1 = Data.FlyBaseData.Instance.GetFlySpec(BattlerType.Hunter, "HN_GET_HEART");
        Data.FlySpec getHeartSpec2 = Data.FlyBaseData.Instance.GetFlySpec(BattlerType.Hunter, "HN_GET_HEART2");
        Data.FlySpec getHeartSpec3 = Data.FlyBaseData.Instance.GetFlySpec(BattlerType.Hunter, "HN_GET_HEART3");

        public HunterEffector(Hunter hunter)
        {
            Data.HunterBaseData baseData = Data.HunterBaseData.Instance;

            this.effGuardPrefab = Data.BattleResources.Instance.GetPrefab(Data.BattleResources.Effect2dPath("BtlIfGuard"));
            this.effJustGuardPrefab = Data.BattleResources.Instance.GetPrefab(Data.BattleResources.Effect2dPath("BtlIfJustGuard"));

            this.critical = baseData.GetEffectPack("HN_CRIT_HIT_01");
            this.flung = baseData.GetEffectPack("HN_FLUNG_GROUND");
            this.normalDamage = baseData.GetEffectPack("NORMAL_HIT_EFFECT");
            this.criticalDamage = baseData.GetEffectPack("CRITICAL_HIT_EFFECT");
        }

        /// <summary>
        /// Only plays a sound and touches no battle state.
        /// </summary>
        public virtual void EffGearBurstOn()
        {
            DRAROTEC.SysAudioPlayer.PlaySE("se_gearburst_charge");
        }

        /// <summary>
        /// Both invoke variants only show a balloon. gearType does not affect the base version,
        /// unlike EffHitGearBurst, which looks up a gear-specific pack.
        /// </summary>
        public virtual void EffInvokeGearBurst(BattleMaster battleMaster, Hunter hunter, GearType gearType)
        {
            HunterView view = hunter.View;
            view.BalloonMsg(strGearBurst, 2);
        }

        public virtual void EffInvokeCombineGearBurst(BattleMaster battleMaster, Hunter hunter, GearType gearType)
        {
            HunterView view = hunter.View;
            view.BalloonMsg(strCombineGearBurst, 2);
        }

        /// <summary>
        /// Delegates to CreateGearBurstEffect, which picks the pack from the hunter profile's data
        /// for this gear type.
        /// </summary>
        public virtual void EffHitGearBurst(BattleMaster battleMaster, Hunter hunter, GearType gearType)
        {
            CreateGearBurstEffect(battleMaster, hunter, gearType);
        }

        /// <summary>
        /// The warning balloon needs the hunter alive, but the hit sound plays on every call, alive
        /// or not. The damage argument is not read.
        /// </summary>
        public virtual void EffDamaged(BattleMaster battleMaster, Hunter hunter, int damage)
        {
            HunterStatus status = hunter.Status;

            if (status.IsAlive)
            {
                HunterView view = hunter.View;

                // The float cast avoids integer division. Life 15 of MaxLife 100 gives 0.15 and
                // shows the balloon, while Life 20 gives exactly 0.2 and does not.
                if ((float)status.Life / status.MaxLife < 0.2f)
                {
                    view.BalloonMsg(strRisky, 1);
                }
            }

            DRAROTEC.SysAudioPlayer.PlaySE("se_damage_blow01");
        }

        public virtual void EffNormalDamage(BattleMaster battleMaster, Hunter hunter)
        {
            hunter.CreateEffect(battleMaster, normalDamage, null, null);
        }

        public virtual void EffCriticalDamage(BattleMaster battleMaster, Hunter hunter)
        {
            hunter.CreateEffect(battleMaster, criticalDamage, null, null);
        }

        public virtual void EffBeginDodge(BattleMaster battleMaster, Hunter hunter)
        {
            DRAROTEC.SysAudioPlayer.PlaySE("se_dodge");
        }

        public virtual void EffCaptured(BattleMaster battleMaster, Hunter hunter)
        {
            hunter.View.BalloonMsg(strHelpMe, 1);
        }

        public virtual void EffDown(BattleMaster battleMaster, Hunter hunter)
        {           
            DRAROTEC.SysAudioPlayer.PlaySE("se_down01");
        }

        /// <summary>
        /// Death shows a balloon and reuses the down sound.
        /// </summary>
        public virtual void EffDead(BattleMaster battleMaster, Hunter hunter)
        {
            hunter.View.BalloonMsg(strDeath, 1);
            DRAROTEC.SysAudioPlayer.PlaySE("se_down01");
        }

        public virtual void EffMove(BattleMaster battleMaster, Hunter hunter)
        {            
            DRAROTEC.SysAudioPlayer.PlaySE("se_running01");
        }

        /// <summary>
        /// Creates num independent heart chains, counting down. action is passed only on the
        /// iteration where num is 1, so it is attached to the chain created last and runs once. For
        /// num 3, hearts are made at 3, 2 and 1, and only the third gets action. A num of 0 or less
        /// creates nothing, and action never runs.
        /// </summary>
        public virtual void EffGetHeart1(BattleMaster battleMaster, Hunter hunter, int num, Action action)
        {
            for (; num > 0;num--)
            {
                this.CreateHeartEffect(battleMaster, hunter, this.dropHeartSpec1, this.getHeartSpec1, true, num == 1 ? action : null);
            }
        }

        public virtual void EffGetHeart2(BattleMaster battleMaster, Hunter hunter, int num, Action action, bool isChance)
        {
            // isChance swaps both specs to the third pair. These hearts pass adjust as false, so
            // they skip the target change that EffGetHeart1 requests.
            FlySpec dropSpec = isChance ? this.dropHeartSpec3 : this.dropHeartSpec2;
            FlySpec getSpec = isChance ? this.getHeartSpec3 : this.getHeartSpec2;

            for (; num > 0; num--)
            {
                this.CreateHeartEffect(battleMaster, hunter, dropSpec, getSpec, false, num == 1 ? action : null);
            }
        }

        public virtual void EffFlung(BattleMaster battleMaster, Hunter hunter)
        {
            hunter.CreateEffect(battleMaster, flung, null, null);
        }

        /// <summary>
        /// The four aura methods differ only in the base name they pass to EffAuraEffect.
        /// </summary>
        public virtual void EffAuraBarrierEffect(BattleMaster battleMaster, Hunter hunter, string size)
        {
            this.EffAuraEffect(battleMaster, hunter, "SHIELD_AURA_HIT", size);
        }

        public virtual void EffAuraDamageEffect(BattleMaster battleMaster, Hunter hunter, string size)
        {
            this.EffAuraEffect(battleMaster, hunter, "DAMAGE_AURA_HIT", size);
        }

        public virtual void EffAuraHeatEffect(BattleMaster battleMaster, Hunter hunter, string size)
        {
            this.EffAuraEffect(battleMaster, hunter, "HOT_AURA_HIT", size);
        }

        public virtual void EffAuraColdEffect(BattleMaster battleMaster, Hunter hunter, string size)
        {
            this.EffAuraEffect(battleMaster, hunter, "COLD_AURA_HIT", size);
        }

        /// <summary>
        /// The hit variants reuse the same base names but go through EffAuraHitEffect, which builds
        /// an _EF_ key and applies the offset.
        /// </summary>
        public virtual void EffAuraBarrierHitEffect(BattleMaster battleMaster, Hunter hunter, Vector3 offset, string size)
        {
            this.EffAuraHitEffect(battleMaster, hunter, offset, "SHIELD_AURA_HIT", size);
        }

        public virtual void EffAuraDamageHitEffect(BattleMaster battleMaster, Hunter hunter, Vector3 offset, string size)
        {
            this.EffAuraHitEffect(battleMaster, hunter, offset, "DAMAGE_AURA_HIT", size);
        }
        
        /// <summary>
        /// Each created node is shifted by offset, with 0 as the fourth AddOffset argument. A null
        /// node array is skipped.
        /// </summary>
        public virtual void EffCriticalEffect(BattleMaster battleMaster, Hunter hunter, Vector3 offset)
        {
            hunter.CreateEffect(battleMaster, this.critical, nodes =>
            {
                if (nodes != null)
                {
                    Array.ForEach(nodes, node =>
                    {
                        node.AddOffset(offset.x, offset.y, offset.z, 0f);
                    });
                }
            }, null);
        }

        /// <summary>
        /// The plate methods forward to matching methods on BattleMaster's effector and pass the
        /// hunter along.
        /// </summary>
        public virtual void ShowDamagePlate(BattleMaster battleMaster, Hunter hunter, int damage, string message, bool isSpAttack, bool isFinish)
        {
            battleMaster.Effector.CreateMonsterDamageEffect(hunter, damage, message, isSpAttack, isFinish);
        }

        public virtual void ShowMissPlate(BattleMaster battleMaster, Hunter hunter)
        {
            battleMaster.Effector.CreateMonsterMissEffect(hunter);
        }

        public virtual void ShowGearBurstDamagePlate(BattleMaster battleMaster, Hunter hunter, int damage)
        {
            battleMaster.Effector.CreateGearBurstDamageEffect(hunter, damage);
        }

        public virtual void ShowGearBurstMissPlate(BattleMaster battleMaster, Hunter hunter)
        {
            battleMaster.Effector.CreateGearBurstMissEffect(hunter);
        }

        public virtual void ShowGearBurstMissHitPlate(BattleMaster battleMaster, Hunter hunter)
        {
            battleMaster.Effector.CreateGearBurstMissHitEffect(hunter);
        }

        public virtual void ShowGearBurstInvalidPlate(BattleMaster battleMaster, Hunter hunter)
        {
            battleMaster.Effector.CreateGearBurstInvalidEffect(hunter);
        }

        /// <summary>
        /// From here the hooks are empty in the base class. A subclass overrides only the events it
        /// presents, and the rest produce nothing.
        /// </summary>
        public virtual void EffBeginAttack(BattleMaster battleMaster, Hunter hunter, Data.BiAttackData.ActionType actionType, bool isSpAttack)
        {
        }

        public virtual void EffEndAttack(BattleMaster battleMaster, Hunter hunter, Data.BiAttackData.ActionType actionType, bool isSpAttack)
        {
        }

        public virtual void EffLastAttack(BattleMaster battleMaster, Hunter hunter, Data.BiAttackData.ActionType actionType, bool isSpAttack)
        {
        }

        public virtual void EffHitAttack(BattleMaster battleMaster, Hunter hunter, Data.BiAttackData.ActionType actionType, bool isSpAttack)
        {
        }

        public virtual void EffHitAttackLate(BattleMaster battleMaster, Hunter hunter, Vector3 offset, bool isSpAttack)
        {
        }

        public virtual void EffBeginContinuousAttack(BattleMaster battleMaster, Hunter hunter)
        {
        }

        public virtual void EffBeginContinuous(BattleMaster battleMaster, Hunter hunter)
        {
        }

        public virtual void EffContinuousAttack(BattleMaster battleMaster, Hunter hunter)
        {
        }

        public virtual void EffEndContinuousAttack(BattleMaster battleMaster, Hunter hunter)
        {
        }

        public virtual void EffReflect(BattleMaster battleMaster, Hunter hunter, bool isJustGuard)
        {
        }

        public virtual void EffBeginGuard(BattleMaster battleMaster, Hunter hunter)
        {
        }

        public virtual void EffEndGuard(BattleMaster battleMaster, Hunter hunter)
        {
        }

        public virtual void EffBeginCharge(BattleMaster battleMaster, Hunter hunter)
        {
        }

        public virtual void EffCharge(BattleMaster battleMaster, Hunter hunter)
        {
        }

        public virtual void EffEndCharge(BattleMaster battleMaster, Hunter hunter)
        {
        }

        public virtual void EffPrepareCounter(BattleMaster battleMaster, Hunter hunter)
        {
        }

        public virtual void EffSuccessCounter(BattleMaster battleMaster, Hunter hunter)
        {
        }

        public virtual void EffHitEffect(BattleMaster battleMaster, Hunter hunter, Vector3 offset, bool isSpAttack, bool hasAbility)
        {
        }

        /// <summary>
        /// Two overloads exist. Overriding the five-argument one, as HammerEffector does, leaves
        /// this four-argument one empty.
        /// </summary>
        public virtual void EffAttrDamageEffect(BattleMaster battleMaster, Hunter hunter, Vector3 offset, AttrDamageType attrDamage)
        {
        }

        public virtual void EffWeaponAffect(BattleMaster battleMaster, Hunter hunter, Vector3 offset)
        {
        }

        public virtual void EffAttrDamageEffect(BattleMaster battleMaster, Hunter hunter, Vector3 offset, AttrDamageType attrDamage, bool hasAbility)
        {
        }

        /// <summary>
        /// Builds the pack key as base name, _RA_, then size. For example, SHIELD_AURA_HIT with
        /// size L looks up SHIELD_AURA_HIT_RA_L. The pack is fetched on every call rather than
        /// cached.
        /// </summary>
        public void EffAuraEffect(BattleMaster battleMaster, Hunter hunter, string baseName, string size)
        {
            Data.HunterBaseData baseData = Data.HunterBaseData.Instance;
            Data.EffectPack autraEffect = baseData.GetEffectPack(string.Format("{0}_RA_{1}", baseName, size));

            hunter.CreateEffect(battleMaster, autraEffect, null, null);
        }

        /// <summary>
        /// Same lookup but with _EF_ in the key, and each created node is shifted by offset.
        /// </summary>
        public void EffAuraHitEffect(BattleMaster battleMaster, Hunter hunter, Vector3 offset, string baseName, string size)
        {
            Data.HunterBaseData baseData = Data.HunterBaseData.Instance;
            Data.EffectPack quraEffect = baseData.GetEffectPack(string.Format("{0}_EF_{1}", baseName, size));

            hunter.CreateEffect(battleMaster, quraEffect, nodes =>
                {
                    if (nodes != null) {
                        Array.ForEach(nodes, node =>
                        {
                            node.AddOffset(offset.x, offset.y, offset.z, 0f);
                        });
                    }
                }, null);
        }
        
        /// <summary>
        /// Plays one heart as two flights: spec1 first, then spec2, created when the first node of
        /// the spec1 flight finishes. action is chained to the end of the second flight, or invoked
        /// directly whenever a flight yields no nodes, so the caller's callback still runs. With
        /// adjust set, the second flight targets where the first one ended.
        /// </summary>
        private void CreateHeartEffect(BattleMaster battleMaster, Hunter hunter, Data.FlySpec spec1, Data.FlySpec spec2, bool adjust, Action action)
        {
            BattleFlyNode[] prevs = battleMaster.Effector.CreateFly(battleMaster, hunter, spec1);

            if (prevs != null && prevs.Length > 0)
            {
                // Only the first node gets a random shift of up to half a unit in y and z.
                // UpdateStartPos is called right after the new Offset is set.
                float y = UnityEngine.Random.Range(-0.5f, 0.5f);
                float z = UnityEngine.Random.Range(-0.5f, 0.5f);

                prevs[0].Offset = prevs[0].Offset + new Vector3(0, y, z);
                prevs[0].UpdateStartPos(false);

                prevs[0].onFinished += () =>
                    {
                        BattleFlyNode[] heartFlies = battleMaster.Effector.CreateFly(battleMaster, hunter, spec2);

                        if (heartFlies != null && heartFlies.Length > 0)
                        {
                            if (adjust)
                            {
                                // The target is the first flight's world position, read when its
                                // onFinished fires. Tangent is set to 0 for this flight.
                                heartFlies[0].TargetOffset = prevs[0].CachedTrans.position;
                                heartFlies[0].UpdateTargetPos(true);
                                heartFlies[0].Tangent = 0;
                            }

                            if (action != null)
                            {
                                heartFlies[0].onFinished += action;
                            }
                        }
                        else if (action != null)
                        {
                            // No second flight was created, so action runs at once instead of
                            // waiting.
                            action();
                        }
                    };

                // Returning here stops the fallback below from also running action now.
                return;
            }

            // Reached only when the first flight produced no nodes.
            if (action != null)
            {
                action();
            }
        }

        /// <summary>
        /// Does nothing when the profile has no data for gearType or when no pack matches the
        /// data's effect name.
        /// </summary>
        private void CreateGearBurstEffect(BattleMaster battleMaster, Hunter hunter, GearType gearType)
        {
            BattleEffector effector = battleMaster.Effector;
            Simulation.SimJsonGearBurstBaseData gearBurstData = hunter.Status.Profile.GetGearBurstBaseData(gearType);

            if (gearBurstData != null)
            {
                Data.GearBurstPack gearBurstPack = Data.HunterBaseData.Instance.GetGearBurstPack(gearBurstData.effect);

                if (gearBurstPack != null)
                {
                    // Created under the cancel key GearBurst, and every created effect node and
                    // fly node is tagged 2.
                    hunter.CreateEffectWithCancelKey(battleMaster, gearBurstPack, "GearBurst", (BattleEffectNode[] nodes) =>
                        {
                            foreach (var node in nodes)
                            {
                                node.Tag = 2;
                            }
                        }, (BattleFlyNode[] nodes) =>
                        {
                            foreach (var node in nodes)
                            {
                                node.Tag = 2;
                            }
                        });

                    // Each SE entry is scheduled separately with its own frame delay.
                    if (gearBurstPack.seInfos != null)
                    {
                        foreach (var seInfo in gearBurstPack.seInfos)
                        {
                            this.EntryPlaySE(effector, seInfo);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Wrapping the lambda in this method gives each scheduled call its own seInfo parameter.
        /// After seInfo.frame frames, the effector plays seInfo.queName.
        /// </summary>
        private void EntryPlaySE(BattleEffector effector, Data.SEInfo seInfo)
        {
            effector.AddDelayActionByFrame(seInfo.frame, () => DRAROTEC.SysAudioPlayer.PlaySE(seInfo.queName), null);
        }
	}
}
