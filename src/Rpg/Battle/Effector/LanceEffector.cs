/*
 * Turns lance hunter battle events into visible effects and sounds. The constructor pulls every
 * effect pack once from the shared HunterBaseData instance into fields. Each overridden hook then
 * picks among those fields using its arguments and the hunter's status. It hands that pick to the
 * hunter's CreateEffect or CreateBindEffect and plays a sound through SysAudioPlayer. Hit hooks
 * pass a callback that shifts each created effect node by the given offset from the monster. No
 * field is reassigned after construction, so the hooks can run in any order.
 */
using System;
using UnityEngine;
using Rpg.Battle;
using Rpg.Battle.Data;

namespace Rpg.Battle.Effector
{
	using System.Linq;

	/// <summary>
	/// 演出クラスLance
	/// </summary>
	public class LanceEffector : HunterEffector
	{
		/// <summary>ガードエフェクト</summary>
		private EffectPack guard;
		/// <summary>ジャストガードエフェクト</summary>
		private EffectPack justGuard;
		/// <summary>通常ヒットエフェクト</summary>
		private EffectPack normalHit;
		/// <summary>必殺ヒットエフェクト</summary>
		private EffectPack specialHit;
		/// <summary>通常能力発動エフェクト</summary>
		private EffectPack normalAbiHit;
		/// <summary>必殺能力発動エフェクト</summary>
		private EffectPack specialAbiHit;
		/// <summary>武器能力発動エフェクト</summary>
		private EffectPack extraAbiHit;
		/// <summary>必殺発動</summary>
		private EffectPack specialAttack;
		/// <summary>カウンターチャージエフェクト</summary>
		private EffectPack waitCounter;

		/// <summary>属性火エフェクト</summary>
		private EffectPack attrFire;
		/// <summary>属性火ヒットエフェクト</summary>
		private EffectPack attrFireHit;
		/// <summary>属性水エフェクト</summary>
		private EffectPack attrWater;
		/// <summary>属性水ヒットエフェクト</summary>
		private EffectPack attrWaterHit;
		/// <summary>属性木エフェクト</summary>
		private EffectPack attrWood;
		/// <summary>属性木ヒットエフェクト</summary>
		private EffectPack attrWoodHit;
		/// <summary>属性光エフェクト</summary>
		private EffectPack attrLight;
		/// <summary>属性光ヒットエフェクト</summary>
		private EffectPack attrLightHit;
		/// <summary>属性闇エフェクト</summary>
		private EffectPack attrDark;
		/// <summary>属性闇ヒットエフェクト</summary>
		private EffectPack attrDarkHit;

		/// <summary>
		/// Attack sounds are indexed by the hunter's FirstComboCount, and counts past the last slot
		/// reuse the last entry: a count of 9 plays the seventh sound.
		/// </summary>
		private readonly string[] seNormalAttackList = new string[] {
			"se_lance_attack01",
			"se_lance_attack02",
			"se_lance_attack03",
			"se_lance_attack04",
			"se_lance_attack05",
			"se_lance_attack06",
			"se_lance_attack07"
		};

		/// <summary>COUNTER</summary>
		private readonly string strCounter = DRAROTEC.SysTextData.GetText("battle_msg_counter");

		/// <summary>連撃演出</summary>
		private EffectPack[] spCombo = new EffectPack[6];

		/// <summary>コンストラクタ</summary>
		/// <param name="hunter">演出担当ハンター</param>
		public LanceEffector(Hunter hunter)
			: base( hunter )
		{
			// Every lookup happens once per effector here, and the hooks below reuse these
			// references instead of searching again.
			var baseData = HunterBaseData.Instance;

			this.guard          = baseData.GetEffectPack("HN_GUARD_NML");
			this.justGuard      = baseData.GetEffectPack("HN_GUARD_JUST");
			this.normalHit      = baseData.GetEffectPack("LANCE_NORMAL_HIT_EFFECT");
			this.specialHit     = baseData.GetEffectPack("LANCE_SPECIAL_HIT_EFFECT");
			this.normalAbiHit   = baseData.GetEffectPack("HUN_ATK_LNC_NM_ABI");
			this.specialAbiHit  = baseData.GetEffectPack("HUN_ATK_LNC_SP_ABI");
			this.extraAbiHit    = baseData.GetEffectPack("HN_LNC_WEP_ABI_EFF01");
			this.specialAttack  = baseData.GetEffectPack("HN_LNC_SP_ATK01");
			this.waitCounter    = baseData.GetEffectPack("HN_LNC_COUNTER_WAIT");
			this.attrFire       = baseData.GetEffectPack("HN_LNC_WEP_FIRE_EFF01");
			this.attrWater      = baseData.GetEffectPack("HN_LNC_WEP_ICE_EFF01");
			this.attrWood       = baseData.GetEffectPack("HN_LNC_WEP_TREE_EFF01");
			this.attrLight      = baseData.GetEffectPack("HN_LNC_WEP_LGHT_EFF01");
			this.attrDark       = baseData.GetEffectPack("HN_LNC_WEP_DARK_EFF01");
			this.attrFireHit    = baseData.GetEffectPack("LANCE_FIRE_HIT_EFFECT");
			this.attrWaterHit   = baseData.GetEffectPack("LANCE_ICE_HIT_EFFECT");
			this.attrWoodHit    = baseData.GetEffectPack("LANCE_TREE_HIT_EFFECT");
			this.attrLightHit   = baseData.GetEffectPack("LANCE_LIGHT_HIT_EFFECT");
			this.attrDarkHit    = baseData.GetEffectPack("LANCE_DARK_HIT_EFFECT");

			// Only slots 2 to 5 are loaded; slots 0 and 1 of the six-slot array keep their default
			// null.
			this.spCombo[2] = baseData.GetEffectPack("HN_LNC_CMB_SP_LV2");
			this.spCombo[3] = baseData.GetEffectPack("HN_LNC_CMB_SP_LV3");
			this.spCombo[4] = baseData.GetEffectPack("HN_LNC_CMB_SP_LV4");
			this.spCombo[5] = baseData.GetEffectPack("HN_LNC_CMB_SP_LV5");
		}

		/// <summary>ヒット演出</summary>
		/// <param name="battleMaster">バトルマスター</param>
		/// <param name="hunter">演出担当ハンター</param>
		/// <param name="actionType">アクションの種類</param>
		/// <param name="isSpAttack">必殺か?</param>
		public override void EffBeginAttack(
			BattleMaster battleMaster,
			Hunter hunter,
			BiAttackData.ActionType actionType,
			bool isSpAttack)
		{
			HunterStatus status = hunter.Status;

			// For a special attack the combo effect is chosen by FirstComboCount capped at 5, the
			// last index, so a count of 8 still shows the level-5 pack; it is created before the
			// action sound plays.
			if( isSpAttack)
			{
				hunter.CreateEffect(
					battleMaster,
					this.spCombo[Mathf.Min(status.FirstComboCount, this.spCombo.Length - 1)]);
			}

			string seName = null;
			switch(actionType)
			{
			// Attack05 is the only case that binds an effect to the hunter with CreateBindEffect
			// instead of CreateEffect, and it also takes its own sound.
			case BiAttackData.ActionType.Attack05:
				// 特殊チャージ
				hunter.CreateBindEffect( battleMaster, specialAttack );
				seName = "se_lance_special02";
				break;
			case BiAttackData.ActionType.Attack06:
				// 必殺ブーストアタック
				seName = "se_lance_special03";
				break;
			// Any other action takes its sound from the combo-count table.
			default:
				seName = seNormalAttackList[
					Mathf.Min(hunter.Status.FirstComboCount, seNormalAttackList.Length - 1)];
				break;
			}

			// Every branch above assigns a name, so this guard skips only when a table entry is
			// empty.
			if (!string.IsNullOrEmpty(seName))
			{
				DRAROTEC.SysAudioPlayer.PlaySE(seName);
			}
		}

		/// <summary>防御演出</summary>
		/// <param name="battleMaster">バトルマスター</param>
		/// <param name="hunter">演出担当ハンター</param>
		/// <param name="isJustGuard">カウンタ状態で防御成功したか?</param>
		public override void EffReflect(
			BattleMaster battleMaster,
			Hunter hunter,
			bool isJustGuard)
		{
			// ハンターにエフェクト
			hunter.CreateEffect(
				battleMaster,
				isJustGuard ? this.justGuard : this.guard);

			// 画面エフェクト
			battleMaster.Effector.CreateScreenEffect(
				isJustGuard ? this.effJustGuardPrefab : this.effGuardPrefab,
				hunter.View.CachedTrans.position,
				new Vector3( 0,-30.0f, 0 ),
				1.2f);

			// A just guard plays the shared perfect-guard sound and a normal guard plays the lance
			// guard sound. The screen effect above uses prefab fields inherited from
			// HunterEffector and is placed 30 units below the hunter's position.
			DRAROTEC.SysAudioPlayer.PlaySE(isJustGuard ? "se_perfectguard" : "se_lance_guard");
		}

		/// <summary>カウンタチャージ演出</summary>
		/// <param name="battleMaster">バトルマスター</param>
		/// <param name="hunter">演出担当ハンター</param>
		public override void EffPrepareCounter(
			BattleMaster battleMaster,
			Hunter hunter)
		{
			// Counter charge shows the waiting pack and plays its sound; the success text is shown
			// separately by EffSuccessCounter.
			hunter.CreateEffect(
				battleMaster,
				this.waitCounter );

			DRAROTEC.SysAudioPlayer.PlaySE("se_lance_special01");
		}

		/// <summary>カウンタ成功演出</summary>
		/// <param name="battleMaster">バトルマスター</param>
		/// <param name="hunter">演出担当ハンター</param>
		public override void EffSuccessCounter(
			BattleMaster battleMaster,
			Hunter hunter)
		{
			// The balloon text is the string read from SysTextData once, when this effector was
			// created, and is reused for every counter.
			HunterView hunterView = hunter.View;

			// カウンター演出とSE
			hunterView.BalloonMsg(this.strCounter, 2);
		}

		/// <summary>ヒットエフェクト演出</summary>
		/// <param name="battleMaster">バトルマスター</param>
		/// <param name="hunter">演出担当ハンター</param>
		/// <param name="offset">モンスターからのオフセット座標</param>
		/// <param name="isSpAttack">必殺かどうか</param>
		/// <param name="hasAbility">能力が発動したかどうか</param>
		public override void EffHitEffect(
			BattleMaster battleMaster,
			Hunter hunter,
			Vector3 offset,
			bool isSpAttack,
			bool hasAbility)
		{
			// One random tilt per hit, from -45 to 45: a Random.value of 0.25 gives (1 - 0.5) * 45
			// = 22.5. It is computed before the lambda, so every node of this hit gets the same
			// value.
			float rxofst = (1.0f - UnityEngine.Random.value * 2.0f) * 45.0f;
			Action<BattleEffectNode[]> action =
					(BattleEffectNode[] nodes) =>
					{
						// The callback receives the created nodes; a null array is skipped, so
						// nothing is offset.
						if (nodes != null)
						{
							Array.ForEach(
									nodes,
									(BattleEffectNode node) => node.AddOffset(
											offset.x,
											offset.y,
											offset.z,
											rxofst));
						}
					};
			// Ability hits swap to the ability packs, and in both branches the special flag picks
			// the special or normal variant, giving four possible packs.
			if (hasAbility )
			{
				// ヒットエフェクト発動
				hunter.CreateEffect(
					battleMaster,
					isSpAttack ? this.specialAbiHit : this.normalAbiHit,
					action);
			}
			else
			{
				// ヒットエフェクト発動
				hunter.CreateEffect(
					battleMaster,
					isSpAttack ? this.specialHit : this.normalHit,
					action);
			}
		}

		/// <summary>ヒットエフェクト演出</summary>
		/// <param name="battleMaster">バトルマスター</param>
		/// <param name="hunter">演出担当ハンター</param>
		/// <param name="offset">モンスターからのオフセット座標</param>
		/// <param name="attrDamage">属性の種類</param>
		/// <param name="hasAbility">能力が発動したかどうか</param>
		public override void EffAttrDamageEffect(
			BattleMaster battleMaster,
			Hunter hunter,
			Vector3 offset,
			AttrDamageType attrDamage,
			bool hasAbility)
		{
			// Attribute packs come in pairs: one is created on the hunter, and the other is a hit
			// pack placed at the offset.
			EffectPack fireEffect = null;
			EffectPack hitEffect = null;

			// A value without a case here, such as None, leaves both packs null, and they are
			// still passed on below.
			switch (attrDamage) {
				case AttrDamageType.Fire:
					fireEffect = this.attrFire;
					hitEffect = this.attrFireHit;
					break;
				case AttrDamageType.Water:
					fireEffect = this.attrWater;
					hitEffect = this.attrWaterHit;
					break;
				case AttrDamageType.Wood:
					fireEffect = this.attrWood;
					hitEffect = this.attrWoodHit;
					break;
				case AttrDamageType.Light:
					fireEffect = this.attrLight;
					hitEffect = this.attrLightHit;
					break;
				case AttrDamageType.Dark:
					fireEffect = this.attrDark;
					hitEffect = this.attrDarkHit;
					break;
			}

			// The weapon ability pack is created in addition to the attribute packs, before them.
			if( hasAbility )
			{
				hunter.CreateEffect(
						battleMaster,
						this.extraAbiHit);
			}

			// 発動エフェクト（属性）
			hunter.CreateEffect(
					battleMaster,
					fireEffect);

			// ヒットエフェクト（属性）
			hunter.CreateEffect(
					battleMaster,
					hitEffect,
					(BattleEffectNode[] nodes) =>
					{
						// Unlike EffHitEffect, the attribute hit adds no random tilt: the fourth
						// AddOffset argument is fixed at 0.
						if (nodes != null)
						{
							Array.ForEach(
									nodes,
									(BattleEffectNode node) =>
									node.AddOffset(
											offset.x,
											offset.y,
											offset.z,
											0.0f));
						}
					});
		}

		/// <summary>ヒットエフェクト演出</summary>
		/// <param name="battleMaster">バトルマスター</param>
		/// <param name="hunter">演出担当ハンター</param>
		/// <param name="offset">モンスターからのオフセット座標</param>
		public override void EffCriticalEffect(
			BattleMaster battleMaster,
			Hunter hunter,
			Vector3 offset)
		{
			// The shared critical effect from HunterEffector runs first, and then the lance's own
			// critical sound is added.
			base.EffCriticalEffect( battleMaster, hunter, offset );

			DRAROTEC.SysAudioPlayer.PlaySE("se_lance_critical");
		}
	}
}
