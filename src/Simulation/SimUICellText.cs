/*
 * Drives a text list cell with a label, an icon, a count badge and optional inactive, coming soon
 * and info displays. Seven icon-type properties share two sprites: the weapon type drives
 * _spriteIcon2 and each of the other six drives _spriteIcon. Each setter builds the sprite name
 * from a prefix plus the lower-cased enum name and hides the other sprite. Start replays the
 * stored values through the setters, so values set before Start are shown then.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// テキストセル.
	/// </summary>
	public class SimUICellText :
		SimUICell
	{
		/// <summary>
		/// Each icon field keeps its value even while its sprite is hidden, so Start can apply it
		/// again.
		/// </summary>
		private SimCellTextIconType iconType_ = SimCellTextIconType.None;
		private SimEquipCellTextIconType equipIconType_ = SimEquipCellTextIconType.None;
		private SimOrbCellTextIconType orbIconType_ = SimOrbCellTextIconType.None;
		private SimSoulCellTextIconType soulIconType_ = SimSoulCellTextIconType.None;
		private SimOrbStrengthCellTextIconType orbStrengthIconType_ = SimOrbStrengthCellTextIconType.None;
		private SimWeaponCellTextIconType weaponIconType_ = SimWeaponCellTextIconType.None;
		private SimSystemTutorialCellTextIconType systemTutorialIconType_ = SimSystemTutorialCellTextIconType.None;
		private int batch_ = 0;
		/// <summary>
		/// Read only in Start, where true selects the menu and weapon icons and false the other
		/// icon types.
		/// </summary>
		private bool isIconType_ = true;

		//-------------------------------------------------------
		//! 各オブジェ.
		[SerializeField]
		private SimUIButton _button = null;

		[SerializeField]
		private UILabel _labelText = null;

		[SerializeField]
		private UISprite _spriteIcon = null;

		[SerializeField]
		private UISprite _spriteIcon2 = null;

		[SerializeField]
		private UILabel _labelBatch = null;

		[SerializeField]
		private GameObject _goBatch = null;
		//-------------------------------
		//! 選択不能時.
		[SerializeField]
		private GameObject _goInactive = null;

		[SerializeField]
		private UILabel _labelInactive = null;

		[SerializeField]
		private UILabel _labelInactiveSub = null;

		[SerializeField]
		private UILabel _labelNonActiveText = null;
		//-------------------------------
		//! COMING SOON.
		[SerializeField]
		private GameObject _goComingSoon = null;

		[SerializeField]
		private UILabel _labelComingSoon = null;

		[SerializeField]
		private UILabel _labelComingSoonText = null;
		//-------------------------------
		//! 説明文.
		[SerializeField]
		private GameObject _goInfoText = null;

		[SerializeField]
		private UILabel[] _labelInfoText = new UILabel[2];
		//-------------------------------------------------------

		/// <summary>
		/// ボタン.
		/// </summary>
		public SimUIButton button
		{
			get
			{
				return _button;
			}
		}
		/// <summary>
		/// テキスト.
		/// </summary>
		public UILabel labelText
		{
			get
			{
				return _labelText;
			}
		}
		/// <summary>
		/// アイコンタイプ.
		/// </summary>
		public SimCellTextIconType iconType
		{
			get
			{
				return iconType_;
			}
			set
			{
				iconType_ = value;
				// None hides only _spriteIcon; _spriteIcon2 is left as it was.
				if (iconType_ == SimCellTextIconType.None)
				{
					_spriteIcon.enabled = false;
				}
				else
				{
					_spriteIcon2.enabled = false;
					_spriteIcon.enabled = true;
					// The name is the prefix plus the lower-cased member name, e.g. a member Abc
					// gives spr_menu_icon_abc.
					_spriteIcon.spriteName = "spr_menu_icon_" + iconType_.ToString().ToLower();
				}
			}
		}
		/// <summary>
		/// アイコンタイプ.
		/// </summary>
		public SimEquipCellTextIconType equipIconType
		{
			get
			{
				return equipIconType_;
			}
			set
			{
                equipIconType_ = value;
				if (equipIconType_ == SimEquipCellTextIconType.None)
				{
					_spriteIcon.enabled = false;
				}
				else
				{
					_spriteIcon2.enabled = false;
					_spriteIcon.enabled = true;
					// Equip, orb, soul and orb strength types all use this prefix, so members with
					// the same name across those enums select the same sprite.
					_spriteIcon.spriteName = "spr_equip_icon_" + equipIconType_.ToString().ToLower();
				}
			}
		}
		/// <summary>
		/// アイコンタイプ.
		/// </summary>
		public SimOrbCellTextIconType orbIconType
		{
			get
			{
				return orbIconType_;
			}
			set
			{
				orbIconType_ = value;
				if (orbIconType_ == SimOrbCellTextIconType.None)
				{
					_spriteIcon.enabled = false;
				}
				else
				{
					_spriteIcon2.enabled = false;
					_spriteIcon.enabled = true;
					_spriteIcon.spriteName = "spr_equip_icon_" + orbIconType_.ToString().ToLower();
				}
			}
		}
		/// <summary>
		/// アイコンタイプ.
		/// </summary>
		public SimSoulCellTextIconType soulIconType
		{
			get
			{
				return soulIconType_;
			}
			set
			{
                soulIconType_ = value;
				if (soulIconType_ == SimSoulCellTextIconType.None)
				{
					_spriteIcon.enabled = false;
				}
				else
				{
					_spriteIcon2.enabled = false;
					_spriteIcon.enabled = true;
					_spriteIcon.spriteName = "spr_equip_icon_" + soulIconType_.ToString().ToLower();
				}
			}
		}
		/// <summary>
		/// アイコンタイプ.
		/// </summary>
		public SimOrbStrengthCellTextIconType orbStrengthIconType
		{
			get
			{
				return orbStrengthIconType_;
			}
			set
			{
				orbStrengthIconType_ = value;
				if (orbStrengthIconType_ == SimOrbStrengthCellTextIconType.None)
				{
					_spriteIcon.enabled = false;
				}
				else
				{
					_spriteIcon2.enabled = false;
					_spriteIcon.enabled = true;
					_spriteIcon.spriteName = "spr_equip_icon_" + orbStrengthIconType_.ToString().ToLower();
				}
			}
		}
		/// <summary>
		/// アイコンタイプ.
		/// </summary>
		public SimWeaponCellTextIconType weaponIconType
		{
			get
			{
				return weaponIconType_;
			}
			set
			{
				weaponIconType_ = value;
				// Mirrors the other setters on the second sprite: None hides only _spriteIcon2,
				// and any other value hides _spriteIcon.
				if (weaponIconType_ == SimWeaponCellTextIconType.None)
				{
					_spriteIcon2.enabled = false;
				}
				else
				{
					_spriteIcon.enabled = false;
					_spriteIcon2.enabled = true;
					_spriteIcon2.spriteName = "spr_icon_" + weaponIconType_.ToString().ToLower();
				}
			}
		}
		/// <summary>
		/// アイコンタイプ.
		/// </summary>
		public SimSystemTutorialCellTextIconType systemTutorialIconType
		{
			get
			{
				return systemTutorialIconType_;
			}
			set
			{
				systemTutorialIconType_ = value;
				if (systemTutorialIconType_ == SimSystemTutorialCellTextIconType.None)
				{
					_spriteIcon.enabled = false;
				}
				else
				{
					_spriteIcon2.enabled = false;
					_spriteIcon.enabled = true;
					// Uses only the spr_ prefix, unlike the other icon setters.
					_spriteIcon.spriteName = "spr_" + systemTutorialIconType_.ToString().ToLower();
				}
			}
		}
		/// <summary>
		/// 必要なバッチ数.
		/// </summary>
		public int batch
		{
			get
			{
				return batch_;
			}
			set
			{
				// The label always gets the number, but the badge shows only for values above 0,
				// so 0 or less hides it.
				batch_ = value;
				_labelBatch.text = value.ToString();
				_goBatch.SetActive(value > 0);
			}
		}
		/// <summary>
		/// Icon表示切り替え.
		/// </summary>
		public bool isIconType
		{
			get
			{
				return isIconType_;
			}
			// Changing this after Start does not update the icons by itself.
			set
			{
				isIconType_ = value;
			}
		}
		/// <summary>
		/// 選択不能時.
		/// </summary>
		public GameObject inactive
		{
			get
			{
				return _goInactive;
			}
		}
		/// <summary>
		/// COMING_SOON
		/// </summary>
		public GameObject comingsoon
		{
			get
			{
				return _goComingSoon;
			}
		}
		/// <summary>
		/// COMING_SOON文字
		/// </summary>
		public string labelComingSoon
		{
			set
			{
				_labelComingSoon.text = value.ToString();
			}
		}
		public UILabel labelComingSoonText
		{
			get
			{
				return _labelComingSoonText;
			}
		}
		/// <summary>
		/// 未開放用ラベル.
		/// </summary>
		public int openMission
		{
			set
			{
				// The number is passed as the argument of the mission_clear_open3 text.
				_labelInactive.text = SysTextData.GetText("mission_clear_open3", value.ToString());
			}
		}
		/// <summary>
		/// 未開放用ラベル.
		/// </summary>
		public int labelInactive
		{
			set
			{
				_labelInactive.text = value.ToString();
			}
		}
		/// <summary>
		/// 未開放用ラベル補足.
		/// </summary>
		public int labelInactiveSub
		{
			set
			{
				_labelInactiveSub.text = value.ToString();
			}
		}
		/// <summary>
		/// 未解放ラベル.
		/// </summary>
		public UILabel labelNonActiveText
		{
			get
			{
				return _labelNonActiveText;
			}
		}
		/// <summary>
		/// 説明文.
		/// </summary>
		public string labelInfoText
		{
			set
			{
				// This setter also shows the info group; it never hides it.
				_goInfoText.SetActive(true);
				_labelInfoText[0].text = _labelInfoText[1].text = value;
			}
		}
		//=========================================================================
		private void Start()
		{
			// With isIconType, the weapon setter runs second: None leaves the menu icon as set,
			// while any other weapon type hides it and shows the weapon sprite. Otherwise only the
			// first non-None of equip, orb, orb strength and system tutorial is applied, in that
			// order.
			if (isIconType)
			{
				iconType = iconType_;
				weaponIconType = weaponIconType_;
			}
			else if (equipIconType_ != SimEquipCellTextIconType.None)
			{
				equipIconType = equipIconType_;
			}
			else if (orbIconType_ != SimOrbCellTextIconType.None)
			{
				orbIconType = orbIconType_;
			}
			else if (orbStrengthIconType_ != SimOrbStrengthCellTextIconType.None)
			{
				orbStrengthIconType = orbStrengthIconType_;
			}
			else if (systemTutorialIconType_ != SimSystemTutorialCellTextIconType.None)
			{
				systemTutorialIconType = systemTutorialIconType_;
			}
			// Replaying batch_ syncs the badge; the default 0 hides it.
			batch = batch_;
		}
	}
}
