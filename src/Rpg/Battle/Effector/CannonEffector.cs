/*
 * Plays the effect packs and sounds for one hunter's attacks, charging, guards and hits. The
 * constructor looks up every effect pack once from HunterBaseData by name and keeps them in
 * fields. One of these is a three-dimensional table of charge packs indexed by first-combo row,
 * attack grade and phase. The overridden Eff methods pick packs and sound names from these fields
 * using the hunter's Status, clamping each index to its table's bounds. EffCharge and EffEndCharge
 * share seId, the handle of the charge sound, so each EffCharge stops the previous charge sound
 * before starting a new one, and EffEndCharge stops it and clears the handle.
 */
using System;
using DRAROTEC;
using UnityEngine;
using Rpg.Battle.Data;

namespace Rpg.Battle.Effector
{
    /// <summary>
    /// Packs are looked up per instance in the constructor, so each hunter given this effector
    /// holds its own set of references.
    /// </summary>
    public class CannonEffector : HunterEffector
    {
        /// <summary>
        /// All HunterBaseData lookups happen here, so the Eff methods below only read fields and
        /// never query the data again.
        /// </summary>
        public CannonEffector(Hunter hunter) : base(hunter)
        {
            var data = HunterBaseData.Instance;

            guard = data.GetEffectPack("HN_GUARD_NML");
            justGuard = data.GetEffectPack("HN_GUARD_JUST");
            normalHit = data.GetEffectPack("SWORD_NORMAL_HIT_EFFECT");
            specialHit = data.GetEffectPack("SWORD_SPECIAL_HIT_EFFECT");
            normalAbiHit = data.GetEffectPack("HUN_ATK_SWD_NM_ABI");
            specialAbiHit = data.GetEffectPack("HUN_ATK_SWD_SP_ABI");
            extraAbiHit = data.GetEffectPack("HN_SWD_WEP_ABI_EFF01");

            attrFire = data.GetEffectPack("HN_SWD_WEP_FIRE_EFF01");
            attrWater = data.GetEffectPack("HN_SWD_WEP_ICE_EFF01");
            attrWood = data.GetEffectPack("HN_SWD_WEP_TREE_EFF01");
            attrLight = data.GetEffectPack("HN_SWD_WEP_LGHT_EFF01");
            attrDark = data.GetEffectPack("HN_SWD_WEP_DARK_EFF01");

            attrFireHit = data.GetEffectPack("SWORD_FIRE_HIT_EFFECT");
            attrWaterHit = data.GetEffectPack("SWORD_ICE_HIT_EFFECT");
            attrWoodHit = data.GetEffectPack("SWORD_TREE_HIT_EFFECT");
            attrLightHit = data.GetEffectPack("SWORD_LIGHT_HIT_EFFECT");
            attrDarkHit = data.GetEffectPack("SWORD_DARK_HIT_EFFECT");

            // Sized 6 so that FirstComboCount, capped at 5 by Mathf.Min in EffBeginAttack, indexes
            // the array directly.
            spCombos = new EffectPack[6];
            spCombos[2] = data.GetEffectPack("HN_SWD_CMB_SP_LV2");
            spCombos[3] = data.GetEffectPack("HN_SWD_CMB_SP_LV3");
            spCombos[4] = data.GetEffectPack("HN_SWD_CMB_SP_LV4");
            spCombos[5] = data.GetEffectPack("HN_SWD_CMB_SP_LV5");

            // The dimensions come from spChargeNames, so adding a row, grade or phase there
            // extends spCharges without changing this loop; the table as written gives 6 by 4 by
            // 2, or 48 lookups.
            int combos = spChargeNames.GetLength(0);
            int grades = spChargeNames.GetLength(1);
            int phases = spChargeNames.GetLength(2);
            spCharges = new EffectPack[combos, grades, phases];
            for (int c = 0; c < combos; ++c)
            {
                for (int g = 0; g < grades; ++g)
                {
                    for (int p = 0; p < phases; ++p)
                    {
                        spCharges[c, g, p] = data.GetEffectPack(spChargeNames[c, g, p]);
                    }
                }
            }
        }

        private EffectPack guard;
        private EffectPack justGuard;
        private EffectPack normalHit;
        private EffectPack specialHit;
        private EffectPack normalAbiHit;
        private EffectPack specialAbiHit;
        private EffectPack extraAbiHit;

        private EffectPack attrFire;
        private EffectPack attrFireHit;
        private EffectPack attrWater;
        private EffectPack attrWaterHit;
        private EffectPack attrWood;
        private EffectPack attrWoodHit;
        private EffectPack attrLight;
        private EffectPack attrLightHit;
        private EffectPack attrDark;
        private EffectPack attrDarkHit;

        private EffectPack[] spCombos;
        private EffectPack[,,] spCharges;
        /// <summary>
        /// Indexed [combo row, grade, phase]: the row is FirstComboCount and the grade is
        /// AttackGrade, both clamped to the table; phase 0 is read by EffCharge and phase 1 by
        /// EffBeginAttack.
        /// </summary>
        private static readonly string[,,] spChargeNames =
        {
            {
                { "HN_SWD_CHG_WAIT_LV0", "HN_SWD_CHG_ATK_LV0" },
                { "HN_SWD_CHG_WAIT_LV1", "HN_SWD_CHG_ATK_LV1" },
                { "HN_SWD_CHG_WAIT_LV2", "HN_SWD_CHG_ATK_LV2" },
                { "HN_SWD_CHG_WAIT_LV3", "HN_SWD_CHG_ATK_LV3" },
            },
            {
                { "HN_SWD_CHG_WAIT_LV0_CMB01", "HN_SWD_CHG_ATK_LV0_CMB01" },
                { "HN_SWD_CHG_WAIT_LV1_CMB01", "HN_SWD_CHG_ATK_LV1_CMB01" },
                { "HN_SWD_CHG_WAIT_LV2_CMB01", "HN_SWD_CHG_ATK_LV2_CMB01" },
                { "HN_SWD_CHG_WAIT_LV3_CMB01", "HN_SWD_CHG_ATK_LV3_CMB01" },
            },
            {
                { "HN_SWD_CHG_WAIT_LV0_CMB02", "HN_SWD_CHG_ATK_LV0_CMB02" },
                { "HN_SWD_CHG_WAIT_LV1_CMB02", "HN_SWD_CHG_ATK_LV1_CMB02" },
                { "HN_SWD_CHG_WAIT_LV2_CMB02", "HN_SWD_CHG_ATK_LV2_CMB02" },
                { "HN_SWD_CHG_WAIT_LV3_CMB02", "HN_SWD_CHG_ATK_LV3_CMB02" },
            },
            {
                { "HN_SWD_CHG_WAIT_LV0_CMB03", "HN_SWD_CHG_ATK_LV0_CMB03" },
                { "HN_SWD_CHG_WAIT_LV1_CMB03", "HN_SWD_CHG_ATK_LV1_CMB03" },
                { "HN_SWD_CHG_WAIT_LV2_CMB03", "HN_SWD_CHG_ATK_LV2_CMB03" },
                { "HN_SWD_CHG_WAIT_LV3_CMB03", "HN_SWD_CHG_ATK_LV3_CMB03" },
            },
            {
                { "HN_SWD_CHG_WAIT_LV0_CMB04", "HN_SWD_CHG_ATK_LV0_CMB04" },
                { "HN_SWD_CHG_WAIT_LV1_CMB04", "HN_SWD_CHG_ATK_LV1_CMB04" },
                { "HN_SWD_CHG_WAIT_LV2_CMB04", "HN_SWD_CHG_ATK_LV2_CMB04" },
                { "HN_SWD_CHG_WAIT_LV3_CMB04", "HN_SWD_CHG_ATK_LV3_CMB04" },
            },
            {
                { "HN_SWD_CHG_WAIT_LV0_CMB05", "HN_SWD_CHG_ATK_LV0_CMB05" },
                { "HN_SWD_CHG_WAIT_LV1_CMB05", "HN_SWD_CHG_ATK_LV1_CMB05" },
                { "HN_SWD_CHG_WAIT_LV2_CMB05", "HN_SWD_CHG_ATK_LV2_CMB05" },
                { "HN_SWD_CHG_WAIT_LV3_CMB05", "HN_SWD_CHG_ATK_LV3_CMB05" },
            },
        };

        /// <summary>
        /// Indexed by FirstComboCount clamped to 0..6, so a count of 6 or more always plays the
        /// last entry.
        /// </summary>
        private readonly string[] seNormalAttackList =
        {
            "se_sword_attack01",
            "se_sword_attack02",
            "se_sword_attack03",
            "se_sword_attack04",
            "se_sword_attack05",
            "se_sword_attack06",
            "se_sword_attack07",
        };
        /// <summary>
        /// Indexed by AttackGrade clamped to 0..3; grades 0 and 1 map to the same sound.
        /// </summary>
        private readonly string[] seChargeGradeList =
        {
            "se_sword_special01",   // lv0
            "se_sword_special01",
            "se_sword_special01_02",
            "se_sword_special01_03",
        };
        /// <summary>
        /// Indexed by AttackGrade clamped to 0..2, so grade 3 or higher plays the same sound as
        /// grade 2.
        /// </summary>
        private readonly string[] seCutterAttackList =
        {
            "se_sword_special02",
            "se_sword_special03",
            "se_sword_special04",
        };
        /// <summary>
        /// Same indexing as seCutterAttackList: AttackGrade clamped to 0..2.
        /// </summary>
        private readonly string[] seThrustAttackList =
        {
            "se_sword_special05",
            "se_sword_special06",
            "se_sword_special07",
        };

        /// <summary>
        /// Field initializers run before the constructor body, so this text is fetched once per
        /// instance when the effector is built.
        /// </summary>
        private readonly string strChargeAttack = SysTextData.GetText("battle_msg_charge_attack");
        /// <summary>
        /// Handle returned by PlaySE for the current charge sound; -1 means this instance holds no
        /// charge sound to stop.
        /// </summary>
        private int seId = -1;

        /// <summary>
        /// For a special attack this spawns the phase-1 charge pack and the combo pack first; every
        /// attack then gets one sound chosen by action type.
        /// </summary>
        public override void EffBeginAttack(BattleMaster battleMaster, Hunter hunter, BiAttackData.ActionType actionType, bool isSpAttack)
        {
            var status = hunter.Status;
            if (isSpAttack) // sp attack only
            {
                // Example: FirstComboCount 9 and AttackGrade 2 give i = 5 and j = 2, so the pack
                // spawned is spCharges[5, 2, 1].
                int i = Mathf.Clamp(status.FirstComboCount, 0, spCharges.GetLength(0) - 1);
                int j = Mathf.Clamp(status.AttackGrade, 0, spCharges.GetLength(1) - 1);
                hunter.CreateEffect(battleMaster, spCharges[i, j, 1]);
                // Mathf.Min caps only the upper end, so a combo count of 7 uses slot 5 while
                // counts below 6 are used as they are.
                hunter.CreateEffect(battleMaster, spCombos[Mathf.Min(status.FirstComboCount, spCombos.Length - 1)]);
            }

            var view = hunter.View;
            string soundName = null;
            switch (actionType)
            {
                // Attack06 picks from the thrust list by AttackGrade and ignores the combo count.
                case BiAttackData.ActionType.Attack06:
                    soundName = seThrustAttackList[Mathf.Clamp(status.AttackGrade, 0, seThrustAttackList.Length - 1)];
                    break;
                case BiAttackData.ActionType.Attack08:
                    var rules = BattleRules.Instance;
                    // The balloon appears only once AttackGrade has reached the rules'
                    // holdingMaxCount; the cutter sound below is chosen in either case.
                    if (status.AttackGrade >= rules.holdingMaxCount)
                    {
                        view.BalloonMsg(strChargeAttack, 2);
                    }
                    soundName = seCutterAttackList[Mathf.Clamp(status.AttackGrade, 0, seCutterAttackList.Length - 1)];
                    break;
                default:
                    // Any other action type plays a normal attack sound picked by FirstComboCount.
                    soundName = seNormalAttackList[Mathf.Clamp(status.FirstComboCount, 0, seNormalAttackList.Length - 1)];
                    break;
            }
            // PlaySE is skipped when the chosen name is null or empty.
            if (!string.IsNullOrEmpty(soundName))
            {
                SysAudioPlayer.PlaySE(soundName);
            }
        }

        /// <summary>
        /// Just guard and normal guard differ in the pack, the inherited screen-effect prefab and
        /// the sound; the screen effect is placed at the view's current position with fixed offset
        /// and scale arguments.
        /// </summary>
        public override void EffReflect(BattleMaster battleMaster, Hunter hunter, bool isJustGuard)
        {
            hunter.CreateEffect(battleMaster, isJustGuard ? justGuard : guard);
            battleMaster.Effector.CreateScreenEffect(isJustGuard ? effJustGuardPrefab : effGuardPrefab, hunter.View.CachedTrans.position, new Vector3(0f, -30f, 0f), 1.2f);
            SysAudioPlayer.PlaySE(isJustGuard ? "se_perfectguard" : "se_sword_guard");
        }

        /// <summary>
        /// Binds the phase-0 pack for the current combo row and grade to the hunter, then replaces
        /// any charge sound this instance is still holding with the one for the current grade.
        /// </summary>
        public override void EffCharge(BattleMaster battleMaster, Hunter hunter)
        {
            var status = hunter.Status;
            int i = Mathf.Clamp(status.FirstComboCount, 0, spCharges.GetLength(0) - 1);
            int j = Mathf.Clamp(status.AttackGrade, 0, spCharges.GetLength(1) - 1);
            hunter.CreateBindEffect(battleMaster, spCharges[i, j, 0]);
            if (seId >= 0)
            {
                SysAudioPlayer.StopSEId(seId);
            }
            // Example: AttackGrade 5 clamps to 3 and plays the last entry; the returned handle is
            // kept so the next EffCharge or EffEndCharge can stop it.
            seId = SysAudioPlayer.PlaySE(seChargeGradeList[Mathf.Clamp(status.AttackGrade, 0, seChargeGradeList.Length - 1)]);
        }

        /// <summary>
        /// Stops the sound started by EffCharge and resets seId, so a later call does not try to
        /// stop a handle that was already stopped.
        /// </summary>
        public override void EffEndCharge(BattleMaster battleMaster, Hunter hunter)
        {
            if (seId >= 0)
            {
                SysAudioPlayer.StopSEId(seId);
            }
            seId = -1;
        }

        public override void EffHitEffect(BattleMaster battleMaster, Hunter hunter, Vector3 offset, bool isSpAttack, bool hasAbility)
        {
            // Random.value lies in [0, 1], so rxofst lies in [-10, 10]; it is drawn once per call
            // and the same value goes to every node of the spawned pack.
            float rxofst = (1f - UnityEngine.Random.value * 2f) * 10f;
            // The callback receives the created nodes, which may be null, and shifts each one by
            // the hit offset plus rxofst.
            Action<BattleEffectNode[]> nodesAction = delegate(BattleEffectNode[] nodes)
            {
                if (nodes != null)
                {
                    Array.ForEach(nodes, delegate(BattleEffectNode node)
                    {
                        node.AddOffset(offset.x, offset.y, offset.z, rxofst);
                    });
                }
            };

            // Four packs are possible: an ability or plain hit, each in a special or normal form.
            if (hasAbility)
            {
                hunter.CreateEffect(battleMaster, isSpAttack ? specialAbiHit : normalAbiHit, nodesAction);
            }
            else
            {
                hunter.CreateEffect(battleMaster, isSpAttack ? specialHit : normalHit, nodesAction);
            }
        }

        /// <summary>
        /// Maps the attribute to a weapon pack and a hit pack; an AttrDamageType outside the five
        /// cases leaves both variables null.
        /// </summary>
        public override void EffAttrDamageEffect(BattleMaster battleMaster, Hunter hunter, Vector3 offset, AttrDamageType attrDamage, bool hasAbility)
        {
            EffectPack attrAblEff = null;
            EffectPack attrEff = null;
            switch (attrDamage)
            {
                case AttrDamageType.Fire:
                    attrAblEff = attrFire;
                    attrEff = attrFireHit;
                    break;
                case AttrDamageType.Water:
                    attrAblEff = attrWater;
                    attrEff = attrWaterHit;
                    break;
                case AttrDamageType.Wood:
                    attrAblEff = attrWood;
                    attrEff = attrWoodHit;
                    break;
                case AttrDamageType.Light:
                    attrAblEff = attrLight;
                    attrEff = attrLightHit;
                    break;
                case AttrDamageType.Dark:
                    attrAblEff = attrDark;
                    attrEff = attrDarkHit;
                    break;
            }
            // The ability pack, when present, is spawned before both attribute packs.
            if (hasAbility)
            {
                hunter.CreateEffect(battleMaster, extraAbiHit);
            }
            hunter.CreateEffect(battleMaster, attrAblEff);
            // Unlike EffHitEffect, the hit pack's nodes get the offset with a fixed 0 as the
            // fourth argument instead of a random value.
            hunter.CreateEffect(battleMaster, attrEff, delegate(BattleEffectNode[] nodes)
                                                        {
                                                            if (nodes != null)
                                                            {
                                                                Array.ForEach(nodes, delegate(BattleEffectNode node)
                                                                                        {
                                                                                            node.AddOffset(offset.x, offset.y, offset.z, 0f);
                                                                                        });
                                                            }
                                                        });
        }

        /// <summary>
        /// Keeps the base critical effect and adds this effector's critical sound after it.
        /// </summary>
        public override void EffCriticalEffect(BattleMaster battleMaster, Hunter hunter, Vector3 offset)
        {
            base.EffCriticalEffect(battleMaster, hunter, offset);
            SysAudioPlayer.PlaySE("se_sword_critical");
        }
    }
}
