/*
 * Plays the effect packs and sounds for one hunter's attacks, guards and hits, with special
 * attacks split into a start, a continuous part and an end. The constructor looks up every pack
 * once from HunterBaseData. EffBeginAttack, EffBeginContinuous and EffEndAttack bind phases 0, 1
 * and 2 of a row chosen by clamped FirstComboCount from a two-dimensional table. Sounds are chosen
 * by action type or combo count, or at random for special hits. Apart from the packs and text
 * looked up at construction, the methods keep no state between calls.
 */
using System;
using DRAROTEC;
using UnityEngine;
using Rpg.Battle.Data;

namespace Rpg.Battle.Effector
{
    public class DaggerEffector : HunterEffector
    {
        /// <summary>
        /// All HunterBaseData lookups happen here, so the Eff methods below only read fields.
        /// </summary>
        public DaggerEffector(Hunter hunter) : base(hunter)
        {
            var data = HunterBaseData.Instance;

            guard = data.GetEffectPack("HN_GUARD_NML");
            justGuard = data.GetEffectPack("HN_GUARD_JUST");
            normalHit = data.GetEffectPack("DAGGER_NORMAL_HIT_EFFECT");
            specialHit = data.GetEffectPack("DAGGER_SPECIAL_HIT_EFFECT");
            normalAbiHit = data.GetEffectPack("HUN_ATK_DGR_NM_ABI");
            specialAbiHit = data.GetEffectPack("HUN_ATK_DGR_SP_ABI");
            extraAbiHit = data.GetEffectPack("HN_DGR_WEP_ABI_EFF01");

            attrFire = data.GetEffectPack("HN_DGR_WEP_FIRE_EFF01");
            attrWater = data.GetEffectPack("HN_DGR_WEP_ICE_EFF01");
            attrWood = data.GetEffectPack("HN_DGR_WEP_TREE_EFF01");
            attrLight = data.GetEffectPack("HN_DGR_WEP_LGHT_EFF01");
            attrDark = data.GetEffectPack("HN_DGR_WEP_DARK_EFF01");

            attrFireHit = data.GetEffectPack("DAGGER_FIRE_HIT_EFFECT");
            attrWaterHit = data.GetEffectPack("DAGGER_ICE_HIT_EFFECT");
            attrWoodHit = data.GetEffectPack("DAGGER_TREE_HIT_EFFECT");
            attrLightHit = data.GetEffectPack("DAGGER_LIGHT_HIT_EFFECT");
            attrDarkHit = data.GetEffectPack("DAGGER_DARK_HIT_EFFECT");

            // All six levels are loaded, so FirstComboCount capped at 5 by Mathf.Min in
            // EffBeginAttack indexes the array directly.
            spCombos = new EffectPack[6];
            spCombos[0] = data.GetEffectPack("HN_DGR_CMB_SP_LV0");
            spCombos[1] = data.GetEffectPack("HN_DGR_CMB_SP_LV1");
            spCombos[2] = data.GetEffectPack("HN_DGR_CMB_SP_LV2");
            spCombos[3] = data.GetEffectPack("HN_DGR_CMB_SP_LV3");
            spCombos[4] = data.GetEffectPack("HN_DGR_CMB_SP_LV4");
            spCombos[5] = data.GetEffectPack("HN_DGR_CMB_SP_LV5");

            // Dimensions come from spAttackNames, so the table as written gives 6 rows by 3
            // phases, 18 lookups.
            int combos = spAttackNames.GetLength(0);
            int phases = spAttackNames.GetLength(1);
            spAttacks = new EffectPack[combos, phases];
            for (int c = 0; c < combos; ++c)
            {
                for (int p = 0; p < phases; ++p)
                {
                    spAttacks[c, p] = data.GetEffectPack(spAttackNames[c, p]);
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
        private EffectPack specialAttack;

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
        private EffectPack[,] spAttacks;
        /// <summary>
        /// Indexed [combo row, phase]: the row is FirstComboCount clamped to 0..5; phase 0 is read
        /// by EffBeginAttack, phase 1 by EffBeginContinuous and phase 2 by EffEndAttack.
        /// </summary>
        private static readonly string[,] spAttackNames =
        {
            { "HN_DGR_SP_ATK01", "HN_DGR_SP_ATK01_LP", "HN_DGR_SP_ATK01_ED" },
            { "HN_DGR_SP_ATK01_CMB01", "HN_DGR_SP_ATK01_LP_CMB01", "HN_DGR_SP_ATK01_ED_CMB01" },
            { "HN_DGR_SP_ATK01_CMB01", "HN_DGR_SP_ATK01_LP_CMB02", "HN_DGR_SP_ATK01_ED_CMB02" },
            { "HN_DGR_SP_ATK01_CMB01", "HN_DGR_SP_ATK01_LP_CMB03", "HN_DGR_SP_ATK01_ED_CMB03" },
            { "HN_DGR_SP_ATK01_CMB01", "HN_DGR_SP_ATK01_LP_CMB04", "HN_DGR_SP_ATK01_ED_CMB04" },
            { "HN_DGR_SP_ATK01_CMB01", "HN_DGR_SP_ATK01_LP_CMB05", "HN_DGR_SP_ATK01_ED_CMB05" },
        };

        /// <summary>
        /// Indexed by FirstComboCount capped at 6 by Mathf.Min, so a count of 10 plays the last
        /// entry.
        /// </summary>
        private readonly string[] seNormalAttackList =
        {
            "se_dagger_attack01",
            "se_dagger_attack02",
            "se_dagger_attack03",
            "se_dagger_attack04",
            "se_dagger_attack05",
            "se_dagger_attack06",
            "se_dagger_attack07",
        };
        /// <summary>
        /// Random.Range with int arguments excludes its upper bound, so EffHitAttack picks index 0,
        /// 1 or 2 with equal chance.
        /// </summary>
        private readonly string[] seSpecialAttackList =
        {
            "se_dagger_special01_a",
            "se_dagger_special01_b",
            "se_dagger_special01_c",
        };
        /// <summary>
        /// Fetched once per instance when the field initializers run, before the constructor body.
        /// </summary>
        private readonly string strDanceAttack = SysTextData.GetText("battle_msg_dance_attack");

        /// <summary>
        /// For a special attack this binds the phase-0 pack and spawns the combo pack; every attack
        /// then plays one sound, fixed for Attack06 and Attack07.
        /// </summary>
        public override void EffBeginAttack(BattleMaster battleMaster, Hunter hunter, BiAttackData.ActionType actionType, bool isSpAttack)
        {
            var status = hunter.Status;
            if (isSpAttack)
            {
                // Example: FirstComboCount 8 clamps to i = 5, binding spAttacks[5, 0].
                int i = Mathf.Clamp(hunter.Status.FirstComboCount, 0, spAttacks.GetLength(0) - 1);
                hunter.CreateBindEffect(battleMaster, spAttacks[i, 0]);
                hunter.CreateEffect(battleMaster, spCombos[Mathf.Min(status.FirstComboCount, spCombos.Length - 1)]);
            }

            string soundName = null;
            switch (actionType)
            {
                case BiAttackData.ActionType.Attack06:
                    soundName = "se_dagger_special02";
                    break;
                case BiAttackData.ActionType.Attack07:
                    soundName = "se_dagger_special03";
                    break;
                default:
                    soundName = seNormalAttackList[Mathf.Min(hunter.Status.FirstComboCount, seNormalAttackList.Length - 1)];
                    break;
            }
            if (!string.IsNullOrEmpty(soundName))
            {
                SysAudioPlayer.PlaySE(soundName);
            }
        }

        /// <summary>
        /// Binds the phase-2 pack for the same clamped row that EffBeginAttack used; non-special
        /// attacks spawn nothing here.
        /// </summary>
        public override void EffEndAttack(BattleMaster battleMaster, Hunter hunter, BiAttackData.ActionType actionType, bool isSpAttack)
        {
            if (isSpAttack)
            {
                int i = Mathf.Clamp(hunter.Status.FirstComboCount, 0, spAttacks.GetLength(0) - 1);
                hunter.CreateBindEffect(battleMaster, spAttacks[i, 2]);
            }
        }

        /// <summary>
        /// Only special hits play a sound here, picked at random on each call.
        /// </summary>
        public override void EffHitAttack(BattleMaster battleMaster, Hunter hunter, BiAttackData.ActionType actionType, bool isSpAttack)
        {
            if (isSpAttack)
            {
                int i = UnityEngine.Random.Range(0, seSpecialAttackList.Length);
                SysAudioPlayer.PlaySE(seSpecialAttackList[i]);
            }
        }

        /// <summary>
        /// Only Attack08 shows the balloon text; every other action type does nothing.
        /// </summary>
        public override void EffLastAttack(BattleMaster battleMaster, Hunter hunter, BiAttackData.ActionType actionType, bool isSpAttack)
        {
            var view = hunter.View;
            switch (actionType)
            {
                case BiAttackData.ActionType.Attack08:
                    view.BalloonMsg(strDanceAttack, 2);
                    break;
            }
        }

        /// <summary>
        /// Binds the phase-1 pack for the clamped combo row; unlike the other hooks it does not
        /// check whether the attack is special.
        /// </summary>
        public override void EffBeginContinuous(BattleMaster battleMaster, Hunter hunter)
        {
            int i = Mathf.Clamp(hunter.Status.FirstComboCount, 0, spAttacks.GetLength(0) - 1);
            hunter.CreateBindEffect(battleMaster, spAttacks[i, 1]);
        }

        /// <summary>
        /// Just guard and normal guard differ in the pack, the inherited screen-effect prefab and
        /// the sound; the screen effect uses the view's position with fixed offset and scale
        /// arguments.
        /// </summary>
        public override void EffReflect(BattleMaster battleMaster, Hunter hunter, bool isJustGuard)
        {
            hunter.CreateEffect(battleMaster, isJustGuard ? justGuard : guard);
            battleMaster.Effector.CreateScreenEffect(isJustGuard ? effJustGuardPrefab : effGuardPrefab, hunter.View.CachedTrans.position, new Vector3(0f, -30f, 0f), 1.2f);
            SysAudioPlayer.PlaySE(isJustGuard ? "se_perfectguard" : "se_sword_guard");
        }

        public override void EffHitEffect(BattleMaster battleMaster, Hunter hunter, Vector3 offset, bool isSpAttack, bool hasAbility)
        {
            // rxofst lies in [-45, 45], drawn once per call and passed with the hit offset to
            // AddRandomOffset for each node.
            float rxofst = (1f - UnityEngine.Random.value * 2f) * 45f;
            Action<BattleEffectNode[]> nodesAction = delegate(BattleEffectNode[] nodes)
            {
                if (nodes != null)
                {
                    Array.ForEach(nodes, delegate(BattleEffectNode node)
                    {
                        node.AddRandomOffset(offset.x, offset.y, offset.z, rxofst);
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
            // Hit-pack nodes get the offset through AddOffset with a fixed 0, not the random path
            // used in EffHitEffect.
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
            SysAudioPlayer.PlaySE("se_dagger_critical");
        }
    }
}
