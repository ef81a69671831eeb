/*
 * Supplies the hammer weapon's battle visuals and sounds by overriding the hunter effect hooks.
 * After the base constructor has loaded the shared guard prefabs and damage packs, this
 * constructor fetches each hammer effect pack once from the HunterBaseData singleton into fields.
 * Later hook calls only choose among those cached packs, often by the hunter's FirstComboCount,
 * and hand them to the hunter's CreateEffect or CreateBindEffect, while sounds go straight to
 * SysAudioPlayer. EffBeginContinuous and EffEndAttack read the two columns of the same
 * special-attack row, so one combo count selects a matching pair.
 */
using System;
using UnityEngine;

namespace Rpg.Battle.Effector
{
	public class HammerEffector : HunterEffector
	{
        // -- (set in constructor) --
        Data.EffectPack guard;
        Data.EffectPack justGuard;

        Data.EffectPack normalHit;
        Data.EffectPack specialHit;
        Data.EffectPack normalAbiHit;
        Data.EffectPack specialAbiHit;
        Data.EffectPack extraAbiHit;

        /// <summary>
        /// Each attribute has two packs, which EffAttrDamageEffect stores as weaponEffect and
        /// attackEffect and plays together for the matched attribute.
        /// </summary>
        Data.EffectPack attrFire;
        Data.EffectPack attrFireHit;
        Data.EffectPack attrWater;
        Data.EffectPack attrWaterHit;
        Data.EffectPack attrWood;
        Data.EffectPack attrWoodHit;
        Data.EffectPack attrLight;
        Data.EffectPack attrLightHit;
        Data.EffectPack attrDark;
        Data.EffectPack attrDarkHit;

		/// <summary>
		/// Indexed by combo count through Mathf.Min. Slots 0 and 1 are never assigned, and counts
		/// above 5 read slot 5.
		/// </summary>
		Data.EffectPack[] spCombos;
        /// <summary>
        /// Rows follow spAttackNames, one per combo level from 0 to 5. EffBeginContinuous reads
        /// column 0 and EffEndAttack reads column 1.
        /// </summary>
        Data.EffectPack[,] spAttacks;
        
        /// <summary>
        /// Seven normal-attack sounds indexed by combo count in EffBeginAttack. Counts of 6 or more
        /// all reuse the last entry.
        /// </summary>
        readonly string[] seNormalAttackList = new string[]
        {
            "se_hammer_attack01",
            "se_hammer_attack02",
            "se_hammer_attack03",
            "se_hammer_attack04",
            "se_hammer_attack05",
            "se_hammer_attack06",
            "se_hammer_attack07",
        };

        /// <summary>
        /// Resolved through SysTextData when the effector is constructed, then shown as a balloon
        /// when an Attack04 action ends.
        /// </summary>
        readonly string strTornadeAttack = DRAROTEC.SysTextData.GetText("battle_msg_tornade_attack");

        public HammerEffector(Hunter hunter)
            : base(hunter)
        {
            Data.HunterBaseData baseData = Data.HunterBaseData.Instance;

            guard = baseData.GetEffectPack("HN_GUARD_NML");
            justGuard = baseData.GetEffectPack("HN_GUARD_JUST");

            normalHit = baseData.GetEffectPack("HAMMER_NORMAL_HIT_EFFECT");
            specialHit = baseData.GetEffectPack("HAMMER_SPECIAL_HIT_EFFECT");
            normalAbiHit = baseData.GetEffectPack("HUN_ATK_HMR_NM_ABI");
            specialAbiHit = baseData.GetEffectPack("HUN_ATK_HMR_SP_ABI");
            extraAbiHit = baseData.GetEffectPack("HN_HMR_WEP_ABI_EFF01");

            attrFire = baseData.GetEffectPack("HN_HMR_WEP_FIRE_EFF01");
            attrWater = baseData.GetEffectPack("HN_HMR_WEP_ICE_EFF01");
            attrWood = baseData.GetEffectPack("HN_HMR_WEP_TREE_EFF01");
            attrLight = baseData.GetEffectPack("HN_HMR_WEP_LGHT_EFF01");
            attrDark = baseData.GetEffectPack("HN_HMR_WEP_DARK_EFF01");

            attrFireHit = baseData.GetEffectPack("HAMMER_FIRE_HIT_EFFECT");
            attrWaterHit = baseData.GetEffectPack("HAMMER_ICE_HIT_EFFECT");
            attrWoodHit = baseData.GetEffectPack("HAMMER_TREE_HIT_EFFECT");
            attrLightHit = baseData.GetEffectPack("HAMMER_LIGHT_HIT_EFFECT");
            attrDarkHit = baseData.GetEffectPack("HAMMER_DARK_HIT_EFFECT");
            
            // Length 6 lets Mathf.Min(count, 5) in EffBeginAttack reach the LV5 pack at index 5.
            spCombos = new Data.EffectPack[6];
            spCombos[2] = baseData.GetEffectPack("HN_HMR_CMB_SP_LV2");
            spCombos[3] = baseData.GetEffectPack("HN_HMR_CMB_SP_LV3");
            spCombos[4] = baseData.GetEffectPack("HN_HMR_CMB_SP_LV4");
            spCombos[5] = baseData.GetEffectPack("HN_HMR_CMB_SP_LV5");

            // Both loop bounds come from the name table, so adding a row or column there grows
            // spAttacks with no other change here.
            int lvCount = spAttackNames.GetLength(0);
            int stepCount = spAttackNames.GetLength(1);

            spAttacks = new Data.EffectPack[lvCount, stepCount];

            for (int i = 0; i < lvCount; i++)
            {
                for (int j = 0; j < stepCount; j++)
                {
                    spAttacks[i, j] = baseData.GetEffectPack(spAttackNames[i, j]);
                }
            }
        }

        /// <summary>
        /// Static, so it is initialized before any instance constructor reads it, even though it is
        /// declared below the constructor. Row i holds the pair for combo level i: row 0 is the
        /// base pair and rows 1 to 5 are the CMD01 to CMD05 pairs.
        /// </summary>
        static readonly string[,] spAttackNames = new string[,] 
        {
            { "HN_HMR_SP_ATK01", "HN_HMR_SP_ATK01_ED" },
            { "HN_HMR_SP_ATK01_LP_CMD01", "HN_HMR_SP_ATK01_ED_CMD01" },
            { "HN_HMR_SP_ATK01_LP_CMD02", "HN_HMR_SP_ATK01_ED_CMD02" },
            { "HN_HMR_SP_ATK01_LP_CMD03", "HN_HMR_SP_ATK01_ED_CMD03" },
            { "HN_HMR_SP_ATK01_LP_CMD04", "HN_HMR_SP_ATK01_ED_CMD04" },
            { "HN_HMR_SP_ATK01_LP_CMD05", "HN_HMR_SP_ATK01_ED_CMD05" },
        };

        public override void EffBeginAttack(BattleMaster battleMaster, Hunter hunter, Data.BiAttackData.ActionType actionType, bool isSpAttack)
        {
            HunterStatus status = hunter.Status;

            if (isSpAttack)
            {
                // Combo count picks the level pack, capped at the last slot. A count of 7 gives
                // Mathf.Min(7, 5) = 5 and plays the LV5 pack.
                hunter.CreateEffect(battleMaster, spCombos[Mathf.Min(status.FirstComboCount, spCombos.Length - 1)], null, null);
            }

            string seName = null;
            // Attack06 and Attack07 have fixed sounds. Every other action type plays a normal
            // sound chosen by combo count: count 2 gives index 2, se_hammer_attack03, and count 10
            // is capped to index 6, se_hammer_attack07.
            switch (actionType)
            {
                case Data.BiAttackData.ActionType.Attack06:
                    seName = "se_hammer_special02";
                    break;
                case Data.BiAttackData.ActionType.Attack07:
                    seName = "se_hammer_special03";
                    break;
                default:
                    seName = seNormalAttackList[Mathf.Min(hunter.Status.FirstComboCount, seNormalAttackList.Length - 1)];
                    break;
            }

            if (!string.IsNullOrEmpty(seName))
            {
                DRAROTEC.SysAudioPlayer.PlaySE(seName);
            }
        }

        public override void EffEndAttack(BattleMaster battleMaster, Hunter hunter, Data.BiAttackData.ActionType actionType, bool isSpAttack)
        {
            HunterView view = hunter.View;

            if (isSpAttack)
            {
                // Clamp keeps the row within 0 to 5 for any count, negative ones included. A count
                // of 3 selects row 3, whose column 1 is HN_HMR_SP_ATK01_ED_CMD03.
                int lvIndex = Mathf.Clamp(hunter.Status.FirstComboCount, 0, spAttacks.GetLength(0) - 1);
                hunter.CreateBindEffect(battleMaster, spAttacks[lvIndex, 1], null);
            }

            switch (actionType)
	        {
                case Data.BiAttackData.ActionType.Attack04:
                    view.BalloonMsg(strTornadeAttack, 2);
                    break;
		        default:
                    break;
	        }
        }

        public override void EffBeginContinuous(BattleMaster battleMaster, Hunter hunter)
        {
            // Same clamp as EffEndAttack but column 0, so the continuous phase and the end of the
            // special attack use the two halves of one row.
            int lvIndex = Mathf.Clamp(hunter.Status.FirstComboCount, 0, spAttacks.GetLength(0) - 1);
            hunter.CreateBindEffect(battleMaster, spAttacks[lvIndex, 0], null);
        }

        public override void EffReflect(BattleMaster battleMaster, Hunter hunter, bool isJustGuard)
        {
            // A just guard swaps in its own pack, screen prefab and sound. Both branches place the
            // screen effect at the hunter view's current position with the same extra arguments,
            // using prefabs loaded by the base constructor.
            if (isJustGuard)
            {
                hunter.CreateEffect(battleMaster, justGuard, null, null);
                battleMaster.Effector.CreateScreenEffect(this.effJustGuardPrefab, hunter.View.CachedTrans.position, new Vector3(0, -30, 0), 1.2f);
                DRAROTEC.SysAudioPlayer.PlaySE("se_perfectguard");
            }
            else
            {
                hunter.CreateEffect(battleMaster, guard, null, null);
                battleMaster.Effector.CreateScreenEffect(this.effGuardPrefab, hunter.View.CachedTrans.position, new Vector3(0, -30, 0), 1.2f);
                DRAROTEC.SysAudioPlayer.PlaySE("se_hammer_guard");
            }
        }

        public override void EffHitEffect(BattleMaster battleMaster, Hunter hunter, Vector3 offset, bool isSpAttack, bool hasAbility)
        {
            // Random.value lies in 0 to 1, so 1 - 2v lies in -1 to 1 and the result in -45 to 45.
            // A value of 0.25 gives 0.5 * 45 = 22.5. One draw is shared by every node of this hit.
            float rxofst = (1f - UnityEngine.Random.value * 2f) * 45f;

            // Runs on the nodes the effect creates and shifts each by the caller's offset, with
            // rxofst as the fourth AddOffset argument. A null array is skipped.
            Action<BattleEffectNode[]> initAction = (BattleEffectNode[] nodes) =>
            {
                if (nodes != null)
                {
                    Array.ForEach(nodes, node =>
                    {
                        node.AddOffset(offset.x, offset.y, offset.z, rxofst);
                    });
                }
            };


            // hasAbility selects the ability or plain pack pair, and isSpAttack picks the special
            // or normal pack within it, giving four possible packs.
            if (hasAbility)
            {
                hunter.CreateEffect(battleMaster, isSpAttack ? specialAbiHit : normalAbiHit, initAction, null);
            }
            else
            {
                hunter.CreateEffect(battleMaster, isSpAttack ? specialHit : normalHit, initAction, null);
            }
        }

        public override void EffAttrDamageEffect(BattleMaster battleMaster, Hunter hunter, Vector3 offset, AttrDamageType attrDamage, bool hasAbility)
        {
            Data.EffectPack weaponEffect = null;
            Data.EffectPack attackEffect = null;

            // Any attribute not listed here leaves both packs null.
            switch (attrDamage)
            {
                case AttrDamageType.Fire:
                    weaponEffect = attrFire;
                    attackEffect = attrFireHit;
                    break;
                case AttrDamageType.Water:
                    weaponEffect = attrWater;
                    attackEffect = attrWaterHit;
                    break;
                case AttrDamageType.Wood:
                    weaponEffect = attrWood;
                    attackEffect = attrWoodHit;
                    break;
                case AttrDamageType.Light:
                    weaponEffect = attrLight;
                    attackEffect = attrLightHit;
                    break;
                case AttrDamageType.Dark:
                    weaponEffect = attrDark;
                    attackEffect = attrDarkHit;
                    break;
            }

            // The ability pack is created before the attribute packs, whichever attribute matched.
            if (hasAbility)
            {
                hunter.CreateEffect(battleMaster, extraAbiHit, null, null);
            }

            hunter.CreateEffect(battleMaster, weaponEffect, null, null);

            // Only the hit pack is shifted by offset. The weapon pack above is created without an
            // init action.
            hunter.CreateEffect(battleMaster, attackEffect, nodes => {
                if (nodes != null) {
                    Array.ForEach(nodes, node =>
                    {
                        node.AddOffset(offset.x, offset.y, offset.z, 0);
                    });
                }
            }, null);
        }
	}
}
