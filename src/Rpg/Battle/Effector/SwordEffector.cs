/*
 * Turns sword hunter battle events into effects and sounds, including a held charge whose look
 * depends on combo count and charge grade. The constructor loads every pack once from
 * HunterBaseData, including a 6 by 4 by 2 grid built from the name table. EffBeginAttack and
 * EffCharge pick grid cells by clamping the hunter's FirstComboCount and AttackGrade into range.
 * EffCharge binds the waiting cell and starts a charge sound whose id it keeps, and EffEndCharge
 * stops that sound. A special attack in EffBeginAttack shows the attack cell for the same combo
 * and grade. Hit hooks pass a callback that moves each created node by the offset from the
 * monster.
 */
using System;
using UnityEngine;
using Rpg.Battle;
using Rpg.Battle.Data;

namespace Rpg.Battle.Effector
{
	/// <summary>
	/// 演出クラスSword
	/// </summary>
	public class SwordEffector : HunterEffector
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
		/// Indexed by FirstComboCount clamped to 0..6, for actions without their own table.
		/// </summary>
		private readonly string[] seNormalAttackList = new string[] {
			"se_sword_attack01",
			"se_sword_attack02",
			"se_sword_attack03",
			"se_sword_attack04",
			"se_sword_attack05",
			"se_sword_attack06",
			"se_sword_attack07"
		};

		/// <summary>
		/// Indexed by AttackGrade clamped to 0..3. Grades 0 and 1 share the first sound, so only
		/// grades 2 and 3 change it.
		/// </summary>
		private readonly string[] seChargeGradeList = new string[] {
			"se_sword_special01",
			"se_sword_special01",
			"se_sword_special01_02",
			"se_sword_special01_03"
		};

		/// <summary>
		/// Sounds for Attack08, indexed by AttackGrade clamped to 0..2, so grade 3 replays the last
		/// one.
		/// </summary>
		private readonly string[] seCutterAttackList = new string[] {
			"se_sword_special02",
			"se_sword_special03",
			"se_sword_special04"
		};

		/// <summary>
		/// Sounds for Attack06, with the same 0..2 grade clamp as the list above.
		/// </summary>
		private readonly string[] seThrustAttackList = new string[] {
			"se_sword_special05",
			"se_sword_special06",
			"se_sword_special07"
		};

		/// <summary>
		/// Read once per effector; shown by Attack08 when the grade reaches the holding maximum.
		/// </summary>
		private readonly string strChargeAttack = DRAROTEC.SysTextData.GetText("battle_msg_charge_attack");

		/// <summary>連撃演出</summary>
		private EffectPack[] spCombos;

		/// <summary>チャージ演出</summary>
		private EffectPack[,,] spCharges;

		/// <summary>
		/// The first index is the combo count 0..5 and the second is the grade 0..3. The third
		/// picks the key: 0 is the pack bound while charging and 1 is the pack created on the
		/// attack. The grid and the clamps in EffBeginAttack and EffCharge read their sizes with
		/// GetLength, so adding a row or column widens them automatically.
		/// </summary>
		private static readonly string[,,] spChargeNames = {
			// 連撃数0=>
			//   グレード0 => { "w", "a" },
			//   グレード1 => { "w", "a" },
			//   グレード2 => { "w", "a" },
			//   グレード3 => { "w", "a" }
			// 連撃数1=>
			//   グレード0 => { "w", "a" },
			//   グレード1 => { "w", "a" },
			//   グレード2 => { "w", "a" },
			//   グレード3 => { "w", "a" }
			// 連撃数2=>
			//   グレード0 => { "w", "a" },
			//   グレード1 => { "w", "a" },
			//   グレード2 => { "w", "a" },
			//   グレード3 => { "w", "a" }
			// 連撃数3=>
			//   グレード0 => { "w", "a" },
			//   グレード1 => { "w", "a" },
			//   グレード2 => { "w", "a" },
			//   グレード3 => { "w", "a" }
			// 連撃数4=>
			//   グレード0 => { "w", "a" },
			//   グレード1 => { "w", "a" },
			//   グレード2 => { "w", "a" },
			//   グレード3 => { "w", "a" }
			// 連撃数5=>
			//   グレード0 => { "w", "a" },
			//   グレード1 => { "w", "a" },
			//   グレード2 => { "w", "a" },
			//   グレード3 => { "w", "a" }
			{
				{ "HN_SWD_CHG_WAIT_LV0",        "HN_SWD_CHG_ATK_LV0"        },
				{ "HN_SWD_CHG_WAIT_LV1",        "HN_SWD_CHG_ATK_LV1"        },
				{ "HN_SWD_CHG_WAIT_LV2",        "HN_SWD_CHG_ATK_LV2"        },
				{ "HN_SWD_CHG_WAIT_LV3",        "HN_SWD_CHG_ATK_LV3"        }
			},
			{
				{ "HN_SWD_CHG_WAIT_LV0_CMB01",  "HN_SWD_CHG_ATK_LV0_CMB01"  },
				{ "HN_SWD_CHG_WAIT_LV1_CMB01",  "HN_SWD_CHG_ATK_LV1_CMB01"  },
				{ "HN_SWD_CHG_WAIT_LV2_CMB01",  "HN_SWD_CHG_ATK_LV2_CMB01"  },
				{ "HN_SWD_CHG_WAIT_LV3_CMB01",  "HN_SWD_CHG_ATK_LV3_CMB01"  }
			},
			{
				{ "HN_SWD_CHG_WAIT_LV0_CMB02",  "HN_SWD_CHG_ATK_LV0_CMB02"  },
				{ "HN_SWD_CHG_WAIT_LV1_CMB02",  "HN_SWD_CHG_ATK_LV1_CMB02"  },
				{ "HN_SWD_CHG_WAIT_LV2_CMB02",  "HN_SWD_CHG_ATK_LV2_CMB02"  },
				{ "HN_SWD_CHG_WAIT_LV3_CMB02",  "HN_SWD_CHG_ATK_LV3_CMB02"  }
			},
			{
				{ "HN_SWD_CHG_WAIT_LV0_CMB03",  "HN_SWD_CHG_ATK_LV0_CMB03"  },
				{ "HN_SWD_CHG_WAIT_LV1_CMB03",  "HN_SWD_CHG_ATK_LV1_CMB03"  },
				{ "HN_SWD_CHG_WAIT_LV2_CMB03",  "HN_SWD_CHG_ATK_LV2_CMB03"  },
				{ "HN_SWD_CHG_WAIT_LV3_CMB03",  "HN_SWD_CHG_ATK_LV3_CMB03"  }
			},
			{
				{ "HN_SWD_CHG_WAIT_LV0_CMB04",  "HN_SWD_CHG_ATK_LV0_CMB04"  },
				{ "HN_SWD_CHG_WAIT_LV1_CMB04",  "HN_SWD_CHG_ATK_LV1_CMB04"  },
				{ "HN_SWD_CHG_WAIT_LV2_CMB04",  "HN_SWD_CHG_ATK_LV2_CMB04"  },
				{ "HN_SWD_CHG_WAIT_LV3_CMB04",  "HN_SWD_CHG_ATK_LV3_CMB04"  }
			},
			{
				{ "HN_SWD_CHG_WAIT_LV0_CMB05",  "HN_SWD_CHG_ATK_LV0_CMB05"  },
				{ "HN_SWD_CHG_WAIT_LV1_CMB05",  "HN_SWD_CHG_ATK_LV1_CMB05"  },
				{ "HN_SWD_CHG_WAIT_LV2_CMB05",  "HN_SWD_CHG_ATK_LV2_CMB05"  },
				{ "HN_SWD_CHG_WAIT_LV3_CMB05",  "HN_SWD_CHG_ATK_LV3_CMB05"  }
			}
		};

		/// <summary>
		/// Holds the id returned by PlaySE for the charge sound currently tracked, or -1 when none
		/// is tracked.
		/// </summary>
		private int seId = -1;

		/// <summary>コンストラクタ</summary>
		/// <param name="hunter">演出担当ハンター</param>
		public SwordEffector(Hunter hunter)
			: base( hunter )
		{
			var baseData = HunterBaseData.Instance;

			this.guard = baseData.GetEffectPack("HN_GUARD_NML");
			this.justGuard = baseData.GetEffectPack("HN_GUARD_JUST");
			this.normalHit      = baseData.GetEffectPack("SWORD_NORMAL_HIT_EFFECT");
			this.specialHit     = baseData.GetEffectPack("SWORD_SPECIAL_HIT_EFFECT");
			this.normalAbiHit   = baseData.GetEffectPack("HUN_ATK_SWD_NM_ABI");
			this.specialAbiHit  = baseData.GetEffectPack("HUN_ATK_SWD_SP_ABI");
			this.extraAbiHit    = baseData.GetEffectPack("HN_SWD_WEP_ABI_EFF01");
			this.attrFire       = baseData.GetEffectPack("HN_SWD_WEP_FIRE_EFF01");
			this.attrWater      = baseData.GetEffectPack("HN_SWD_WEP_ICE_EFF01");
			this.attrWood       = baseData.GetEffectPack("HN_SWD_WEP_TREE_EFF01");
			this.attrLight      = baseData.GetEffectPack("HN_SWD_WEP_LGHT_EFF01");
			this.attrDark       = baseData.GetEffectPack("HN_SWD_WEP_DARK_EFF01");
			this.attrFireHit    = baseData.GetEffectPack("SWORD_FIRE_HIT_EFFECT");
			this.attrWaterHit   = baseData.GetEffectPack("SWORD_ICE_HIT_EFFECT");
			this.attrWoodHit    = baseData.GetEffectPack("SWORD_TREE_HIT_EFFECT");
			this.attrLightHit   = baseData.GetEffectPack("SWORD_LIGHT_HIT_EFFECT");
			this.attrDarkHit    = baseData.GetEffectPack("SWORD_DARK_HIT_EFFECT");

			// Six slots indexed by combo count; only 2 to 5 are loaded, and 0 and 1 keep null.
			this.spCombos = new EffectPack[6];
			this.spCombos[2] = baseData.GetEffectPack("HN_SWD_CMB_SP_LV2");
			this.spCombos[3] = baseData.GetEffectPack("HN_SWD_CMB_SP_LV3");
			this.spCombos[4] = baseData.GetEffectPack("HN_SWD_CMB_SP_LV4");
			this.spCombos[5] = baseData.GetEffectPack("HN_SWD_CMB_SP_LV5");

			// The grid takes its sizes from the name table, so both always have the same shape.
			int combos = spChargeNames.GetLength(0);
			int grades = spChargeNames.GetLength(1);
			int maxOpts = spChargeNames.GetLength(2);
			this.spCharges = new EffectPack[combos, grades, maxOpts];
			for (int combo = 0; combo < combos; combo++)
			{
				for (int grade = 0; grade < grades; grade++)
				{
					for (int j = 0; j < maxOpts; j++)
					{
						// Each key is looked up once here. For example, combo 3, grade 1, option 0
						// loads "HN_SWD_CHG_WAIT_LV1_CMB03" from the fourth block.
						this.spCharges[combo, grade, j] =
							baseData.GetEffectPack(spChargeNames[combo, grade, j]);
					}
				}
			}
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

			if (isSpAttack)
			{
				// Both indexes are clamped into the grid. FirstComboCount 7 with AttackGrade 2
				// picks cell [5, 2, 1], the attack key for grade 2 at combo 5.
				int combo = Mathf.Clamp(status.FirstComboCount, 0, this.spCharges.GetLength(0) - 1);
				int opt = Mathf.Clamp(status.AttackGrade, 0, this.spCharges.GetLength(1) - 1);

				hunter.CreateEffect(
					battleMaster,
					this.spCharges[combo, opt, 1]);

				// The combo pack uses only an upper cap of 5, the last index of spCombos, and is
				// created after the charge attack pack.
				hunter.CreateEffect(
					battleMaster,
					this.spCombos[Mathf.Min(status.FirstComboCount, this.spCombos.Length - 1)]);
			}

			HunterView view = hunter.View;

			// 種類に応じたSEとエフェクト
			string seName = null;
			switch (actionType)
			{
			// Attack06 and Attack08 pick their sound by AttackGrade, and all other actions pick
			// theirs by FirstComboCount.
			case BiAttackData.ActionType.Attack06:
				// 突進
				seName = this.seThrustAttackList[
					Mathf.Clamp(status.AttackGrade, 0, this.seThrustAttackList.Length - 1)];
				break;
			case BiAttackData.ActionType.Attack08:
				// 斬撃
				BattleRules battleRules = BattleRules.Instance;
				// The charge-attack balloon shows only when the grade has reached
				// BattleRules.holdingMaxCount; the sound is chosen either way.
				if (status.AttackGrade >= battleRules.holdingMaxCount)
				{
					view.BalloonMsg(this.strChargeAttack, 2);
				}

				seName = this.seCutterAttackList[
					Mathf.Clamp(status.AttackGrade, 0, this.seCutterAttackList.Length - 1)];
				break;
			default:
				seName = this.seNormalAttackList[
					Mathf.Clamp(status.FirstComboCount, 0, this.seNormalAttackList.Length - 1)];
				break;
			}

			// Every branch sets a name, so this guard skips only when a table entry is empty.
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

			// A just guard uses the shared perfect-guard sound, and a normal guard uses the sword
			// guard sound. The screen effect above uses prefabs inherited from HunterEffector and
			// is placed 30 units below the hunter.
			DRAROTEC.SysAudioPlayer.PlaySE(isJustGuard ? "se_perfectguard" : "se_sword_guard");
		}

		/// <summary>気溜め演出</summary>
		/// <param name="battleMaster">バトルマスター</param>
		/// <param name="hunter">演出担当ハンター</param>
		public override void EffCharge(
			BattleMaster battleMaster,
			Hunter hunter)
		{
			// Uses the same clamps as EffBeginAttack but with option 0, the waiting pack, which is
			// bound to the hunter with CreateBindEffect.
			HunterStatus status = hunter.Status;

			// 待機ループエフェクト
			int combo = Mathf.Clamp(status.FirstComboCount, 0, this.spCharges.GetLength(0) - 1);
			int opt = Mathf.Clamp(status.AttackGrade, 0, this.spCharges.GetLength(1) - 1);

			hunter.CreateBindEffect(
				battleMaster,
				this.spCharges[combo, opt, 0]);

			// A repeated EffCharge, for example as the grade rises, first stops the previous
			// charge sound, so only one tracked charge sound plays.
			if (this.seId >= 0)
			{
				DRAROTEC.SysAudioPlayer.StopSEId(this.seId);
			}

			// The returned id is kept so that a later EffCharge or EffEndCharge can stop it. An
			// AttackGrade of 5 is clamped to 3 and plays the last grade sound.
			this.seId = DRAROTEC.SysAudioPlayer.PlaySE(
				this.seChargeGradeList[Mathf.Clamp(status.AttackGrade, 0, this.seChargeGradeList.Length - 1)]);
		}

		/// <summary>気溜め終了演出</summary>
		/// <param name="battleMaster">バトルマスター</param>
		/// <param name="hunter">演出担当ハンター</param>
		public override void EffEndCharge(
			BattleMaster battleMaster,
			Hunter hunter)
		{
			// Resetting to -1 afterwards keeps a second EffEndCharge from stopping the same id
			// again.
			if (this.seId >= 0)
			{
				DRAROTEC.SysAudioPlayer.StopSEId(this.seId);
			}

			this.seId = -1;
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
			// One random tilt per hit in -10..10, narrower than the lance: a Random.value of 0.8
			// gives (1 - 1.6) * 10 = -6. It is captured before the lambda, so all nodes share it.
			float rxofst = (1.0f - UnityEngine.Random.value * 2.0f) * 10.0f;
			Action<BattleEffectNode[]> action =
					(BattleEffectNode[] nodes) =>
					{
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

			// Ability hits use the ability packs, and the special flag then picks the special or
			// normal variant, giving four packs in all.
			if (hasAbility)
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
						// The attribute hit pack gets the offset with 0 as the fourth argument, so
						// it has no random tilt.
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
			// The base critical effect runs first, and then the sword critical sound plays.
			base.EffCriticalEffect( battleMaster, hunter, offset );

			DRAROTEC.SysAudioPlayer.PlaySE("se_sword_critical");
		}
	}
}
