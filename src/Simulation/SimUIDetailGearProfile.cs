/*
 * Fills the gear detail profile from one SimJsonGearData: orb plates, attack or defence
 * parameters, slot sprites, name, a fresh gear icon, monster texture path, bow effect and class
 * and family text. Several serialized references are null-checked and skipped when unassigned. It
 * also holds the favorite display and the zoom button state that SimGearDetailWindow toggles.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation {
	public class SimUIDetailGearProfile : MonoBehaviour {
		
		/// <summary>
		/// Created anew by each Setup after the previous icon is destroyed, so repeated calls leave
		/// a single icon.
		/// </summary>
		SimUIGearIcon						gearIcon_;
		[SerializeField]
		private SimUIDetailOrbPlates		_orbPlates;
		[SerializeField]
		private SimUIDetailParameter		_parameterAttack;
		[SerializeField]
		private SimUIDetailParameter		_parameterDefence;
		[SerializeField]
		private GameObject[]				_goOrbSlots;
		[SerializeField]
		private Transform					_rootIcon;
		[SerializeField]
		private UILabel						_labelName;
		[SerializeField]
		private SimUIButton					_buttonFavorite;
		[SerializeField]
		private SimUIButton					_buttonAwake;
		[SerializeField]
		private SimUIButton					_buttonStrengthen;
		[SerializeField]
		private SimUIButton					_buttonEvolve;
		[SerializeField]
		private SimUIButton					_buttonZoom;
		[SerializeField]
		private Animation					_zoomAnimation;
		[SerializeField]
		private UISprite					_zoomIn;
		[SerializeField]
		private UISprite					_zoomOut;
		[SerializeField]
		private UILabel						_labelFavorite;
		[SerializeField]
		private UISprite					_spriteFavorite;
		[SerializeField]
		private UILabel[]					_labelAbilityTitle;
		[SerializeField]
		private SimUITextureLoader			_texMonster;
		[SerializeField]
		private UISprite					_spriteAffect;
		[SerializeField]
		private UILabel						_labelAffect;
		[SerializeField]
		private UILabel						_labelClass;
		[SerializeField]
		private UILabel						_labelFamily;
		
		[SerializeField]
		private SimUIButton					_buttonOrbOk;

		// property.
		public SimUIDetailOrbPlates orbPlates {
			get { return _orbPlates; }
		}
		public SimUIDetailParameter parameterAttack {
			get { return _parameterAttack; }
		}
		public SimUIDetailParameter parameterDefence {
			get { return _parameterDefence; }
		}
		public SimUIButton buttonFavorite {
			get { return _buttonFavorite; }
		}
		public SimUIButton buttonAwake {
			get { return _buttonAwake; }
		}
		public SimUIButton buttonStrengthen {
			get { return _buttonStrengthen; }
		}
		public SimUIButton buttonEvolve {
			get { return _buttonEvolve; }
		}
		public SimUIButton buttonZoom {
			get { return _buttonZoom; }
		}
		public Animation zoomAnimation {
			get { return _zoomAnimation; }
		}
		public SimUIButton buttonOrbOk {
			get { return _buttonOrbOk; }
		}
		// setup.
		public void Setup(SimJsonGearData gearData) {
			// Can run more than once on the same panel, as the window does when the screen is
			// shown again.
			if (orbPlates != null) {
				orbPlates.Setup(gearData);
			}
			// Weapons show only the attack block; all other gear shows only defence.
			if( SimHunterUtil.IsWeapon(gearData.id) ) {
				parameterAttack.gameObject.SetActive(true);
				parameterAttack.Setup(gearData);
				parameterDefence.gameObject.SetActive(false);
			} else {
				parameterAttack.gameObject.SetActive(false);
				parameterDefence.gameObject.SetActive(true);
				parameterDefence.Setup(gearData);
			}
			
			foreach(UILabel label in _labelAbilityTitle) {
				// Head guard types use the head ability title; every other type uses the common
				// one.
				label.text = SysTextData.GetText(SimBaseDataUtil.GetBaseData(gearData).type == GameDef.GEAR_TYPE_G_HEAD? "common_head_ability" : "common_ability");
			}
			// スロット表示をここで切替.
			for(int i = 0; i < _goOrbSlots.Length; ++i) {
				// Slots beyond the orb count are hidden but still get a sprite, so orbSlotRarity
				// needs an entry for every slot object; an entry of 3 gives "spr_orb_slot_s_3".
				_goOrbSlots[i].SetActive(i < gearData.orb.Length);
				_goOrbSlots[i].GetComponent<UISprite>().spriteName = ("spr_orb_slot_s_" +
				                                                    SimBaseDataUtil.GetBaseData(gearData).orbSlotRarity[i]);
			}
			if (_labelName != null) {
				_labelName.text = SimBaseDataUtil.GetBaseData(gearData).name;
			}
			
			if (gearIcon_ != null) {
				GameObject.Destroy(gearIcon_.gameObject);
				gearIcon_ = null;
			}
			
			if (_rootIcon != null) {
				gearIcon_ = SimResourceManager.GetPrefab(
					"Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUIGearIcon.prefab")
					.InstantiateAsChild(_rootIcon)
					.GetComponent<SimUIGearIcon>();
				gearIcon_.Setup(gearData, false);
			}
			
			// 身代わり用ファイル名設定.
			if (_texMonster != null) {
				// D7 pads the base id to seven digits, so 123 becomes "mo_0000123_L.png".
				_texMonster.filename = string.Format(
					"Assets/DLC/2DTextures/Monster_Icon_Large/mo_{0:D7}_L.png",
					SimItemUtil.GetItemBaseId(SimBaseDataUtil.GetBaseData(gearData).monsterId));
			}
			
			if (_spriteAffect != null) {
				SetupBowAffect(SimBaseDataUtil.GetGearAffectBaseData(SimBaseDataUtil.GetBaseData(gearData).affectId),
				               SimBaseDataUtil.GetBaseData(gearData).type == GameDef.GEAR_TYPE_W_BOW? true : false);
			}
			
			if (_labelClass != null) {
				_labelClass.text = SimBaseDataUtil.GetBaseData(gearData).classisText;
			}
			if (_labelFamily != null) {
				_labelFamily.text = SimBaseDataUtil.GetBaseData(gearData).familiaText;
			}
			
			// Resets the zoom button to its default state, buttonNo 0.
			SetupZoom();
		}
		/// <summary>
		/// Favorited gear shows the lock sprite with cancel text; other gear shows the open sprite
		/// with sign-up text.
		/// </summary>
		public void SetupFavorite(bool isFavorite) {
			_labelFavorite.text = SysTextData.GetText(isFavorite ? "equip_cancell" : "equip_sign_up");
			_spriteFavorite.spriteName = isFavorite ? "spr_icon_lock" : "spr_icon_open";
		}
		/// <summary>
		/// The window reads buttonNo to choose the animation direction: true shows the zoom-in
		/// sprite with buttonNo 0, false shows zoom-out with buttonNo 1.
		/// </summary>
		public void SetupZoom(bool isZoom = true) {
			if (_buttonZoom == null) return;
			if (isZoom) {
				_buttonZoom.buttonNo = 0;
				_zoomIn.gameObject.SetActive(true);
				_zoomOut.gameObject.SetActive(false);
			} else {
				_buttonZoom.buttonNo = 1;
				_zoomIn.gameObject.SetActive(false);
				_zoomOut.gameObject.SetActive(true);
			}
		}
		/// <summary>
		/// For non-bows the sprite is hidden and the label cleared, and affectBase is not read.
		/// </summary>
		public void SetupBowAffect(SimJsonGearAffectBaseData affectBase, bool isBow) {
			if (isBow == false) {
				_spriteAffect.gameObject.SetActive(false);
				_labelAffect.text = string.Empty;
				return;
			}
			
			string    text = string.Empty;
			_spriteAffect.gameObject.SetActive(true);
			// Ids 4, 5 and 6 get their own sprite and a name prefix ending in a full-width space;
			// any other id gets the plain bow sprite and no prefix.
			switch (affectBase.parameter.affectId) {
				case 4:		// BowEffectIdType.Poison.
					_spriteAffect.spriteName = "spr_icon_bow_poison";
					text = SysTextData.GetText("affect_poison") + "　";
					break;
				case 5:		// BowEffectIdType.Darkness.
					_spriteAffect.spriteName = "spr_icon_bow_darkness";
					text = SysTextData.GetText("affect_darkness") + "　";
					break;
				case 6:
					_spriteAffect.spriteName = "spr_icon_bow_weak";
					text = SysTextData.GetText("affect_weak") + "　";
					break;
				default:
					_spriteAffect.spriteName = "spr_icon_bow";
					break;
			}
			// For affect id 4 at level 2 the label is the poison name, a space, the level text,
			// then "2".
			_labelAffect.text = text + SysTextData.GetText("profile_level") +affectBase.level.ToString();
		}
	}
}
