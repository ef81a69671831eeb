/*
 * Plays bow-specific visual and sound effects for a hunter during battle. The constructor resolves
 * each effect pack by name from HunterBaseData once, including per-combo affect packs when the
 * equipped weapon carries affect data. The overridden Eff methods then only choose among those
 * cached packs and sound cues. Several choices index an array by the hunter's FirstComboCount,
 * clamped to the last entry so that long combos reuse the final effect.
 */
using Rpg.Battle.Data;
using Simulation;
using DRAROTEC;
using UnityEngine;
using System;

namespace Rpg.Battle.Effector
{
	/// <summary>
	/// ハンターエフェクター(弓用)
	/// </summary>
	public class BowEffector : HunterEffector
	{
		/// <summary>
		/// Field initializers have already allocated the six-slot arrays and loaded the
		/// continuous-attack text before this body runs.
		/// </summary>
		public BowEffector(Hunter hunter) : base(hunter)
		{
			HunterBaseData baseData = HunterBaseData.Instance;
			guard = baseData.GetEffectPack( "HN_GUARD_NML" );
			justGuard = baseData.GetEffectPack( "HN_GUARD_JUST" );
			normalHit = baseData.GetEffectPack( "BOW_NORMAL_HIT_EFFECT" );
			specialHit = baseData.GetEffectPack( "BOW_SPECIAL_HIT_EFFECT" );
			normalAbiHit = baseData.GetEffectPack( "HUN_ATK_BOW_NM_ABI" );
			specialAbiHit = baseData.GetEffectPack( "HUN_ATK_BOW_SP_ABI" );
			extraAbiHit = baseData.GetEffectPack( "HN_BOW_WEP_ABI_EFF01" );
			attrFire = baseData.GetEffectPack( "HN_BOW_WEP_FIRE_EFF01" );
			attrWater = baseData.GetEffectPack( "HN_BOW_WEP_ICE_EFF01" );
			attrWood = baseData.GetEffectPack( "HN_BOW_WEP_TREE_EFF01" );
			attrLight = baseData.GetEffectPack( "HN_BOW_WEP_LGHT_EFF01" );
			attrDark = baseData.GetEffectPack( "HN_BOW_WEP_DARK_EFF01" );
			attrFireHit = baseData.GetEffectPack( "BOW_FIRE_HIT_EFFECT" );
			attrWaterHit = baseData.GetEffectPack( "BOW_ICE_HIT_EFFECT" );
			attrWoodHit = baseData.GetEffectPack( "BOW_TREE_HIT_EFFECT" );
			attrLightHit = baseData.GetEffectPack( "BOW_LIGHT_HIT_EFFECT" );
			attrDarkHit = baseData.GetEffectPack( "BOW_DARK_HIT_EFFECT" );
			// Only slots 2 to 5 are filled; slots 0 and 1 stay null.
			spCombo[2] = baseData.GetEffectPack( "HN_BOW_CMB_SP_LV2" );
			spCombo[3] = baseData.GetEffectPack( "HN_BOW_CMB_SP_LV3" );
			spCombo[4] = baseData.GetEffectPack( "HN_BOW_CMB_SP_LV4" );
			spCombo[5] = baseData.GetEffectPack( "HN_BOW_CMB_SP_LV5" );

			// Without weapon affect data, strAffectAttack and both affect combo arrays stay null.
			Simulation.SimJsonGearAffectBaseData gearAffectBaseData = hunter.Status.Profile.weaponAffectBaseData;
			if ( gearAffectBaseData != null ) {
				// Ids other than 4, 5 and 6 leave the balloon text null, so no message is shown
				// later.
				switch(gearAffectBaseData.parameter.affectId) {
				case 4:
					strAffectAttack = SysTextData.GetText("battle_msg_bow_affect_poison");
					break;
				case 5:
					strAffectAttack = SysTextData.GetText("battle_msg_bow_affect_blind");
					break;
				case 6:
					strAffectAttack = SysTextData.GetText("battle_msg_bow_affect_weak");
					break;
				}
				for(int i = 0 ; i < atkAffectCombo.Length ; i++) {
					// D2 pads the index to two digits, so i = 3 yields the suffix _ATK_CMB03 after
					// the effect name.
					atkAffectCombo[i] =  baseData.GetEffectPack( string.Format("{0}_ATK_CMB{1:D2}",gearAffectBaseData.effect,i) );
					hitAffectCombo[i] =  baseData.GetEffectPack( string.Format("{0}_HIT_CMB{1:D2}",gearAffectBaseData.effect, i) );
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
		/// <summary>
		/// Seven cues indexed by combo count; counts of 6 or more all use the seventh.
		/// </summary>
		private readonly string[]	seNormalAttackList =
		{
			"se_bow_attack01",
			"se_bow_attack02",
			"se_bow_attack03",
			"se_bow_attack04",
			"se_bow_attack05",
			"se_bow_attack06",
			"se_bow_attack07"
		};

		/// <summary>
		/// Looked up once per effector, when it is constructed.
		/// </summary>
		private readonly string		strContinuousAttack =
										SysTextData.GetText( "battle_msg_continuous_attack" );

		private string				strAffectAttack;

		/// <summary>
		/// Six slots each, indexed by combo count 0 to 5.
		/// </summary>
		private EffectPack[]		spCombo = new EffectPack[6];
		private EffectPack[] atkAffectCombo = new EffectPack[6];
		private EffectPack[] hitAffectCombo = new EffectPack[6];

		// 攻撃起動検知
		// @param battleMaster	: バトル制御オブジェクト
		// @param hunter		: ハンター
		// @param actionType	: 大技タイプ
		// @param isSpAttack	: 必殺技攻撃
		public override void EffBeginAttack(BattleMaster battleMaster, Hunter hunter, BiAttackData.ActionType actionType, bool isSpAttack)
		{
			HunterStatus	status		= hunter.Status;
			BiAttackData.ParamInfo param = status.BiAttackData.GetParam( actionType );
			// Affect-type actions take precedence over the special-attack combo effect. The affect
			// balloon is shown only when the constructor set its text.
			if(param != null && param.specialType == BiAttackData.SpecialType.Affect) {
				// The index is clamped to 5, so a first combo count of 8 uses atkAffectCombo[5].
				hunter.CreateBindEffect(battleMaster, atkAffectCombo[Mathf.Min( status.FirstComboCount, atkAffectCombo.Length - 1 )], null);
				if(!string.IsNullOrEmpty(strAffectAttack)) {
					hunter.View.BalloonMsg(strAffectAttack);
				}
			} else if ( isSpAttack ) {
				// A first combo count below 2 selects a slot the constructor left null.
				hunter.CreateEffect( battleMaster, spCombo[Mathf.Min( status.FirstComboCount, spCombo.Length - 1)], null, null );
			}
			
			string seCue = null;
			// Attack03 and Attack05 have fixed cues. Any other action picks from the normal list
			// by combo count: count 0 gives se_bow_attack01, and count 10 is clamped to
			// se_bow_attack07.
			switch(actionType) {
			case BiAttackData.ActionType.Attack03:
				seCue = "se_bow_special03";
				break;
			case BiAttackData.ActionType.Attack05:
				seCue = "se_bow_special02";
				break;
			default:
				seCue = seNormalAttackList[Mathf.Min(hunter.Status.FirstComboCount, seNormalAttackList.Length-1)];
				break;
			}

			if(!string.IsNullOrEmpty(seCue) ) {
				SysAudioPlayer.PlaySE( seCue );
			}
		}

		//--------------------------------------------------------------------
		/// <summary>
		/// 連続攻撃開始エフェクト
		/// <param name='battleMaster'>バトル制御オブジェクト</param>
		/// <param name='hunter'>ハンター</param>
		/// </summary>
		//--------------------------------------------------------------------
		public override void EffBeginContinuousAttack( BattleMaster battleMaster, Hunter hunter )
		{
			HunterView	view = hunter.View;
			// バルーン表示
			view.BalloonMsg( strContinuousAttack);
			// 効果音再生
			SysAudioPlayer.PlaySE( "se_bow_special01_a" );
		}

		//--------------------------------------------------------------------
		/// <summary>
		/// 連続攻撃エフェクト
		/// <param name='battleMaster'>バトル制御オブジェクト</param>
		/// <param name='hunter'>ハンター</param>
		/// </summary>
		//--------------------------------------------------------------------
		public override void EffContinuousAttack( BattleMaster battleMaster, Hunter hunter )
		{
			// Plays once per hit of the continuous attack; the begin and end methods play the _a
			// and _c variants of the same cue.
			SysAudioPlayer.PlaySE( "se_bow_special01_b" );
		}

		//--------------------------------------------------------------------
		/// <summary>
		/// 連続攻撃終了エフェクト
		/// <param name='battleMaster'>バトル制御オブジェクト</param>
		/// <param name='hunter'>ハンター</param>
		/// </summary>
		//--------------------------------------------------------------------
		public override void EffEndContinuousAttack( BattleMaster battleMaster, Hunter hunter )
		{
			SysAudioPlayer.PlaySE( "se_bow_special01_c" );
		}

		//--------------------------------------------------------------------
		/// <summary>
		/// ガード検知
		/// </summary>
		/// <param name='battleMaster'>バトル制御オブジェクト</param>
		/// <param name='hunter'>ハンター</param>
		/// <param name='isJustGuard'>ジャスガード発生フラグ</param>
		//--------------------------------------------------------------------
		public override void EffReflect( BattleMaster battleMaster, Hunter hunter, bool isJustGuard )
		{
			// The just-guard flag switches all three outputs together: the hunter effect, the
			// background screen effect and the sound cue.
			hunter.CreateEffect( battleMaster, isJustGuard ? justGuard : guard, null, null );
			// 背景エフェクト
			battleMaster.Effector.CreateScreenEffect( isJustGuard ? effJustGuardPrefab : effGuardPrefab, hunter.View.CachedTrans.position, new Vector3( 0, -30, 0), 1.2f );
			SysAudioPlayer.PlaySE( isJustGuard ? "se_perfectguard" : "se_sword_guard" );
		}

		//--------------------------------------------------------------------
		/// <summary>
		/// ヒットエフェクト
		/// </summary>
		/// <param name='battleMaster'>バトル制御オブジェクト</param>
		/// <param name='hunter'>ハンター</param>
		/// <param name='offset'>オフセット値</param>
		/// <param name='isSpAttack'>必殺技攻撃</param>
		/// <param name='hasAbility'>追加効果付与フラグ</param>
		//--------------------------------------------------------------------
		public override void EffHitEffect( BattleMaster battleMaster, Hunter hunter, Vector3 offset, bool isSpAttack, bool hasAbility )
		{
			// Random.value is in [0, 1], so rxofst falls in [-5, 5]; for example, 0.25 gives (1 -
			// 0.5) * 5 = 2.5. It is drawn once per call, so every node of this hit shares it.
			float	rxofst = ( 1.0f - UnityEngine.Random.value * 2 ) * 5.0f;
			// Applies the caller's offset plus the random value to each created node; a null node
			// array is ignored.
			Action<BattleEffectNode[]> setOffsetAct = nodes =>
				{
					if ( nodes != null ) {
						Array.ForEach(nodes, node =>
							{
								node.AddOffset( offset.x, offset.y, offset.z, rxofst );
							}
						);
					}
				};
			// hasAbility chooses the ability hit pack and isSpAttack the special or normal
			// variant, giving four possible packs.
			if(hasAbility) {
				hunter.CreateEffect( battleMaster, isSpAttack ? specialAbiHit : normalAbiHit, setOffsetAct, null );
			} else {
				hunter.CreateEffect( battleMaster, isSpAttack ? specialHit : normalHit, setOffsetAct, null );
			}
		}

		//--------------------------------------------------------------------
		/// <summary>
		/// 属性ダメージエフェクト
		/// </summary>
		/// <param name='battleMaster'>バトル制御オブジェクト</param>
		/// <param name='hunter'>ハンター</param>
		/// <param name='offset'>オフセット値</param>
		/// <param name='attrDamage'>属性ダメージの種類</param>
		/// <param name='hasAbility'>追加効果付与フラグ</param>
		//--------------------------------------------------------------------
		public override void EffAttrDamageEffect( BattleMaster battleMaster, Hunter hunter, Vector3 offset, AttrDamageType attrDamage, bool hasAbility )
		{
			EffectPack attr = null;
			EffectPack attrHit = null;
			// Attribute values with no case leave both packs null.
			switch( attrDamage ){
			case AttrDamageType.Fire:
				attr = attrFire;
				attrHit = attrFireHit;
				break;
			case AttrDamageType.Water:
				attr = attrWater;
				attrHit = attrWaterHit;
				break;
			case AttrDamageType.Wood:
				attr = attrWood;
				attrHit = attrWoodHit;
				break;
			case AttrDamageType.Light:
				attr = attrLight;
				attrHit = attrLightHit;
				break;
			case AttrDamageType.Dark:
				attr = attrDark;
				attrHit = attrDarkHit;
				break;
			}
			// The extra ability effect is created first, then the unshifted attribute effect, then
			// the attribute hit effect moved by the offset without the random term used for normal
			// hits.
			if ( hasAbility ) {
				hunter.CreateEffect(battleMaster, extraAbiHit, null, null);
			}
			hunter.CreateEffect(battleMaster, attr, null, null);
			hunter.CreateEffect(battleMaster, attrHit,
								nodes => {
									if ( nodes != null ) {
										Array.ForEach(nodes, node => node.AddOffset(offset.x, offset.y, offset.z));
										}
									}, null);
		}

		//--------------------------------------------------------------------
		/// <summary>
		/// 弱体エフェクト
		/// </summary>
		/// <param name='battleMaster'>バトル制御オブジェクト</param>
		/// <param name='hunter'>ハンター</param>
		/// <param name='offset'>オフセット値</param>
		public override void EffWeaponAffect( BattleMaster battleMaster, Hunter hunter, Vector3 offset )
		{
			// This uses the same clamping as the attack side: combo counts of 5 and above use the
			// last hit affect pack, which is null when the weapon had no affect data.
			EffectPack effAffect = hitAffectCombo[Mathf.Min( hunter.Status.FirstComboCount, hitAffectCombo.Length - 1 )];
			hunter.CreateEffect(battleMaster, effAffect,
								nodes => {
									if ( nodes != null ) {
										Array.ForEach(nodes, node => node.AddOffset(offset.x, offset.y, offset.z));
										}
									}, null);
		}
	}
}
