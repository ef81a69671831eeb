/*
 * Shows the icon of an obtained item under the gear, soul or gear-set holder, then plays its
 * animations and effects. Setup (or SetupGearSet for a gear set) first calls Initialize to clear
 * the holders. It then takes the item's rarity from base data and chooses the holder, the icon
 * animation, an optional prefab effect and a matching CapsuleAnimation. PlayEffect runs what was
 * chosen, either animated or snapped with SetLastFrame. IsPlaying and PlayTime let the caller wait
 * on it.
 */
using UnityEngine;
using System;
using DRAROTEC;

namespace Simulation
{
    public class SimUICapsuleIcon : MonoBehaviour
    {
		[Serializable]
		public class CapsuleAnimation
		{
			public SimItemType itemType;
			public int rarity;
			public Animation effect;
		}
        
		[SerializeField]
		private Transform _trsGearIcon;
		[SerializeField]
		private Animation _animationGearIcon;
		[SerializeField]
		private UISprite _spriteGearIcon;

		public UISprite spriteGearIcon{ get { return _spriteGearIcon; } }

        [SerializeField]
		private Transform _trsSoulIcon;
		[SerializeField]
		private Animation _animationSoulIcon;
		[SerializeField]
		private UISprite _spriteSoulIcon;

		public UISprite spriteSoulIcon{ get { return _spriteSoulIcon; } }

		[SerializeField]
		private Transform _trsGearSetIcon;
		[SerializeField]
		private Animation _animationGearSetIcon;
        [SerializeField]
		private UISprite _spriteGearSetIcon;

		public UISprite spriteGearSetIcon{ get { return _spriteGearSetIcon; } }

		[SerializeField]
		CapsuleAnimation[] _capsuleAnimations;

		/// <summary>
		/// Every effect object that setupEffect_ hides; PlayEffect re-activates only the matched
		/// one.
		/// </summary>
		[SerializeField]
		Animation[] _effectAnimations;


		private int itemId_;
		private SimItemType itemType_;
		private int rarity_;
		private CapsuleAnimation capsuleAnimation_;
		private Animation iconAnimation_;
		/// <summary>
		/// Non-null only for rarity 4 or higher; PlayEffect instantiates it under trsEffect_.
		/// </summary>
		private GameObject prefabEffect_;
		private Transform trsEffect_;


		public void Setup(GameObject icon, int itemId)
		{
			Initialize();
			prefabEffect_ = null;

			itemId_ = itemId;
			itemType_ = SimItemUtil.GetItemType(itemId_);

			// 入手したアイテムのアイコンを表示する
			icon.SetActive(false);

			// Gear and Soul follow the same steps. If the base data is missing, the switch breaks
			// and setupEffect_ still runs with whatever rarity_ was stored before. An unknown type
			// returns before setupEffect_.
			switch(itemType_)
			{
				case SimItemType.Gear:
					SimJsonGearBaseData gearBaseData = SimBaseDataUtil.GetGearBaseData(itemId_);
					if (gearBaseData == null) {
						break;
					}
					rarity_ = gearBaseData.rarity;
					icon.transform.parent = _trsGearIcon.transform;
					icon.transform.Initialize();
					iconAnimation_ = _animationGearIcon;

					_spriteGearIcon.enabled = true;

					// Rarity 4 or more selects "gold", 3 selects "silver", anything lower
					// "normal"; for example, rarity 2 gives the "normal" suffix.
					_spriteGearIcon.spriteName = "spr_result_ deliverables_weapon_" + ((gearBaseData.rarity >= 4) ? "gold" : ((gearBaseData.rarity >= 3) ? "silver" : "normal"));

					// レア度に応じて専用エフェクトをセット
					if(rarity_ >= 4)
					{
						// The {0:d2} format pads the rarity to two digits, so rarity 4 fills in
						// "04".
						prefabEffect_ = SimResourceManager.GetPrefab("Assets/Sim Assets/Interfaces/Prefabs/Icon/SimGearContinuationEff_{0:d2}.prefab".FormatString(rarity_));
						trsEffect_ = _trsGearIcon;
					}
					break;

				case SimItemType.Soul:
					SimJsonSoulBaseData soulBaseData = SimBaseDataUtil.GetSoulBaseData(itemId_);
					if (soulBaseData == null) {
						break;
					}
					rarity_ = soulBaseData.rarity;
					icon.transform.parent = _trsSoulIcon.transform;
					icon.transform.Initialize();
					iconAnimation_ = _animationSoulIcon;

					_spriteSoulIcon.enabled = true;

					_spriteSoulIcon.spriteName = "spr_result_ deliverables_soul_" + ((soulBaseData.rarity >= 4) ? "gold" : ((soulBaseData.rarity >= 3) ? "silver" : "normal"));

					// レア度に応じて専用エフェクトをセット
					if(rarity_ >= 4)
					{
						prefabEffect_ = SimResourceManager.GetPrefab("Assets/Sim Assets/Interfaces/Prefabs/Icon/SimSoulContinuationEff_{0:d2}.prefab".FormatString(rarity_));
						trsEffect_ = _trsSoulIcon;
					}
					break;

				default:
					SysDebug.Log("Unknown itemId {0}", itemId_);
					return;// 異常
			}
			
			setupEffect_(itemType_, rarity_);
		}

		public void SetupGearSet()
		{
			Initialize();
			prefabEffect_ = null;

			iconAnimation_ = _animationGearSetIcon;

			_spriteGearSetIcon.enabled = true;

			// Rarity 0 is the key used to look up the gear-set capsule animation.
			setupEffect_(SimItemType.GearSet, 0);
		}

    	public void setupEffect_(SimItemType itemType, int rarity)
		{
			// エフェクトをセットアップする
			capsuleAnimation_ = _capsuleAnimations.Find((p) => p.itemType == itemType && p.rarity == rarity);

			// エフェクトを非表示に
			foreach(var animation in _effectAnimations)
			{
				animation.gameObject.SetActive(false);
			}
		}
		
		/// <summary>
		/// With immediate true, animations jump via SetLastFrame instead of Play, and the prefab
		/// effect is not spawned.
		/// </summary>
		public void PlayEffect(bool immediate = false) {
			
			// アイコンのアニメーションを再生
			if (iconAnimation_ != null) {
				if (!immediate) {
					iconAnimation_.Play();
				} else {
					iconAnimation_.SetLastFrame(string.Empty);
				}
			}

			// アイテムごとのエフェクトを再生
			if(capsuleAnimation_ != null)
			{
				capsuleAnimation_.effect.gameObject.SetActive(true);
				if (!immediate) {
					capsuleAnimation_.effect.Play();
				} else {
					capsuleAnimation_.effect.SetLastFrame(string.Empty);
				}
			}

			// 破片集めカプセルならエフェクトを再生(獲得時にのみ再生。結果画面時は必要ないので止めたい)
			if (!immediate && prefabEffect_ != null) {
				prefabEffect_.InstantiateAsChild(trsEffect_);
			}

			// ギアセットのスプライトはアニメーションを行わないので、再生したら非表示に
			_spriteGearSetIcon.enabled = false;
		}
		
		public bool IsPlaying() {
			// 何かのエフェクトを再生中であるか
			if (iconAnimation_ != null && iconAnimation_.isPlaying) {
				return true;
			}
			if (capsuleAnimation_ != null && capsuleAnimation_.effect.isPlaying) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns the time of the first AnimationState on the matched effect, or 0 if it has none;
		/// capsuleAnimation_ must be set before calling.
		/// </summary>
		public float PlayTime() {
			foreach (AnimationState state in capsuleAnimation_.effect)
			{
				return state.time;
			}
			return 0;
		}
		
		/// <summary>
		/// Only the gear and soul holders are reset here; the gear-set holder is untouched.
		/// </summary>
		public void Initialize() {

			_trsGearIcon.Initialize();
			_trsSoulIcon.Initialize();

			_spriteGearIcon.enabled = false;
			_spriteSoulIcon.enabled = false;
			_spriteGearSetIcon.enabled = false;
		}

    }
}
