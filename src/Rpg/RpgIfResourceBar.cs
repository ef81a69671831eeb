/*
 * Drives a battle header with a menu button, a battle count, an elapsed-time readout and two item
 * slots. Slot 1 shows coins, while slot 0 rotates through the item kinds read from BattleContext.
 * Update adds to alterTime and calls AlterBoard once alterInterval is reached, and every UpdateX
 * method for slot 0 resets that timer, so an explicit update also restarts the wait. Passing
 * isAnim plays a slot's effect, which Update hides again when its animation stops. Awake must run
 * first, since it finds the UI camera that the screen-position properties use.
 */
using System;

using UnityEngine;
using Rpg.Battle;
using Rpg.Battle.Data;
using Simulation;

namespace Rpg {
	/// <summary>
	/// 所持装備品バー
	/// </summary>
	public class RpgIfResourceBar : MonoBehaviour {
		/// <summary>
		/// アイテム情報
		/// </summary>
		[Serializable]
		class ItemInfo {
			public UISprite dispIcon;
			public UILabel dispNum;
			public GameObject dispEff;
			public Animation animEff;
		}

		enum ItemKind {
			Misc,
			Gear,
			Soul,
			Orb,
			Recipe,
			ItemKindNum
		};

		public Action onOpenMenu;
		public Action onCloseMenu;

		[SerializeField]
		RpgIfButton menuButton;
		[SerializeField]
		UILabel battleNum;
		[SerializeField]
		UILabel dispTimer1;
		[SerializeField]
		UILabel dispTimer2;
		/// <summary>
		/// Index 0 is the rotating item slot and index 1 the coin slot, as DispItem and
		/// GetTargetPosition use them.
		/// </summary>
		[SerializeField]
		ItemInfo[] itemInfos;

		UICamera uiCam;

		public bool IsEnableMenu {
			get { return this.menuButton.isEnable; }
			set {
				// Disabling fires onCloseMenu before the button is turned off; enabling fires
				// nothing.
				if(!value) {
					if(null != this.onCloseMenu) {
						onCloseMenu();
					}
				}
				this.menuButton.isEnable = value;
			}
		}
		
		public bool IsShowMenu {
			get { return this.menuButton.gameObject.activeSelf; }
			set { this.menuButton.gameObject.SetActive(value); }
		}

		public bool ForceDisableMenu {
			get { return this.menuButton.forceDisable; }
			set { this.menuButton.forceDisable = value; }
		}

		public string numBattles {
			set { this.battleNum.text = value; }
		}

		public int passTime {
			set {
				// The value is in milliseconds: 75432 gives 75 s and 432 ms, shown as "01:15." and
				// "43".
				int iSec = value/1000;
				int millisec = value%1000;
				this.dispTimer1.text = string.Format("{0:D2}:{1:D2}.",iSec/60, iSec%60);
				this.dispTimer2.text = string.Format("{0:D2}",millisec/10);
			}
		}
		
		/// <summary>
		/// Starts at Gear, so a rotation that runs before Initialize shows gears first.
		/// </summary>
		ItemKind itemKindId = ItemKind.Gear;
		float alterTime;
		public float alterInterval = 5.0f;

		public bool isLockBoard { get; set; }

		// スクリーン座標
		public Vector3 CoinScreenPos {
			get {
				// Coins read slot 1, while the other item kinds all share slot 0.
				return uiCam.cachedCamera.WorldToScreenPoint(GetTargetPosition(1));
			}
		}

		public Vector3 MiscScreenPos {
			get {
				return uiCam.cachedCamera.WorldToScreenPoint(GetTargetPosition(0));
			}
		}
		public Vector3 GearScreenPos {
			get {
				return uiCam.cachedCamera.WorldToScreenPoint(GetTargetPosition(0));
			}
		}
		public Vector3 SoulScreenPos {
			get {
				return uiCam.cachedCamera.WorldToScreenPoint(GetTargetPosition(0));
			}
		}
		public Vector3 OrbScreenPos {
			get {
				return uiCam.cachedCamera.WorldToScreenPoint(GetTargetPosition(0));
			}
		}
		public Vector3 RecipeScreenPos {
			get {
				return uiCam.cachedCamera.WorldToScreenPoint(GetTargetPosition(0));
			}
		}

		void Awake() {
			this.numBattles = "-";
			this.passTime = 0;
			uiCam = UICamera.FindCameraForLayer(this.gameObject.layer);
			// Clicks only reach onOpenMenu while the menu is enabled.
			this.menuButton.onClick += (type, buttonNo) => {
				if(IsEnableMenu && null != this.onOpenMenu) {
					onOpenMenu();
				}
			};
		}

		/// <summary>
		/// 自動切り替え
		/// </summary>
		void Update () {
			if(!isLockBoard) {
				alterTime += Time.deltaTime;
				// alterTime is cleared by the UpdateX call inside AlterBoard, not here. While
				// isLockBoard is set, the timer is frozen rather than reset.
				if(alterTime >= alterInterval) {
					AlterBoard();
				}
			}

			// エフェクトアクティブを停止
			foreach (var info in itemInfos) {
				// Hides each effect that DispItem switched on once its animation has stopped
				// playing.
				if(info.dispEff.activeSelf && !info.animEff.isPlaying) {
					info.dispEff.SetActive(false);
				}
			}
		}

		/// <summary>
		/// 初期化
		/// </summary>
		public void Initialize() {
			this.itemKindId = ItemKind.Misc;
			alterTime = 0.0f;
			BattleContext context = BattleContext.Instance;
			this.UpdateCoins(context.HasCoinSum,false);
			AlterBoard();
		}
		
		// 切り替え
		public void AlterBoard() {
			BattleContext context = BattleContext.Instance;
			switch(this.itemKindId) {
			case ItemKind.Misc:
				this.UpdateMiscs(context.HasMiscNum, context.DispMiscLevel, false);
				break;
			case ItemKind.Gear:
				this.UpdateGears(context.HasGearNum, context.DispGearLevel, false);
				break;
			case ItemKind.Soul:
				this.UpdateSouls(context.HasSoulNum, context.DispSoulLevel, false);
				break;
			case ItemKind.Orb:
				this.UpdateOrbs(context.HasOrbNum, context.DispOrbLevel, false);
				break;
			case ItemKind.Recipe:
				this.UpdateRecipes(context.HasRecipeNum, context.DispRecipeLevel, false);
				break;
			} 
			// After Initialize shows Misc, the kind advances through Gear, Soul, Orb and Recipe
			// and then wraps to Gear, so Misc only comes up from Initialize.
			this.itemKindId = (ItemKind)(((int)itemKindId) + 1);
			if(((int)itemKindId) >= (int)ItemKind.ItemKindNum) {
				itemKindId = ItemKind.Gear;
			}
		}

		// 更新
		public void UpdateCoins(int num, bool isAnim) {
			DispItem(1, "spr_icon_money", num, isAnim);
		}
		public void UpdateMiscs(int num, int level, bool isAnim) {
			// A level below 1 picks the base icon, level 1 the second icon, and 2 or more the
			// third.
			DispItem(0, level < 1 ? "spr_icon_treasure" : level < 2 ? "spr_icon_treasure_2" : "spr_icon_treasure_3" , num, isAnim);
			alterTime = 0.0f;
		}
		public void UpdateGears(int num, int level, bool isAnim) {
			DispItem(0, level < 1 ? "spr_icon_weapon" : level < 2 ? "spr_icon_weapon_02" : "spr_icon_weapon_03" , num, isAnim);
			alterTime = 0.0f;
		}
		public void UpdateSouls(int num, int level, bool isAnim) {
			DispItem(0, level < 1 ? "spr_icon_soul" : level < 2 ? "spr_icon_soul_02" : "spr_icon_soul_03" , num, isAnim);
			alterTime = 0.0f;
		}
		public void UpdateOrbs(int num, int level, bool isAnim) {
			DispItem(0, level < 1 ? "spr_icon_orb" : level < 2 ? "spr_icon_orb_02" : "spr_icon_orb_03" , num, isAnim);
			alterTime = 0.0f;
		}
		public void UpdateRecipes(int num, int level, bool isAnim) {
			DispItem(0, level < 1 ? "spr_icon_recipe" : level < 2 ? "spr_icon_recipe_02" : "spr_icon_recipe_03" , num, isAnim);
			alterTime = 0.0f;
		}

		/// <summary>
		/// プレファブ取得
		/// </summary>
		/// <returns>ゲームオブジェクト</returns>
		public static GameObject GetPrefab() {
			string path = BattleResources.UIModelPath("BtlIfResourseBar");
			return BattleResources.Instance.GetPrefab(path);
		}
		private Vector3 GetTargetPosition(int id) {
			return this.itemInfos[id].dispNum.transform.position;
		}

		void DispItem(int id, string sprName, int num, bool isAnim) {
			ItemInfo info = itemInfos[id];
			info.dispIcon.spriteName = sprName;
			info.dispNum.text = num.ToString();

			// Rewind restarts the effect from its first frame even if it is still playing.
			if(isAnim) {
				info.dispEff.SetActive(true);
				info.animEff.Rewind();
				info.animEff.Play();
			}else{
				info.dispEff.SetActive(false);
			}
		}
	}
}
