/*
 * Fills one equipment plate on the detail screen from a gear record. Setup looks up the gear's
 * base data, writes the label texts, refreshes a gear icon that is instantiated once and reused,
 * then rebuilds the orb slot row. Orb icons come from a shared pool: releaseOrb_ hands them back
 * at the start of each Setup and in OnDestroy, so the plate only holds icons for slots filled by
 * the latest call.
 */
namespace Simulation
{
	using UnityEngine;
	using DRAROTEC;

	/// <summary>
	/// 詳細画面内の防具表示のProtater(Commonの方は装備外せないからちょっとコード違う).
	/// </summary>
	public class SimUIDetailEquipPlate : MonoBehaviour
	{
		[SerializeField]
		private UISprite[] _orbIcons;
		[SerializeField]
		private UILabel _labelCategory;
		[SerializeField]
		private UILabel _labelName;
		[SerializeField]
		private UILabel _labelGearBurst;
		[SerializeField]
		private UILabel _labelAbility;
		[SerializeField]
		private UILabel _labelCost;
		[SerializeField]
		private GameObject _prefabGearIcon;
		[SerializeField]
		private Transform _rootEquipIcon;
		[SerializeField]
		private SimUIButton _button;
		[SerializeField]
		private SimUIButton _buttonEquip;

		private SimUIGearIcon gearIcon_;
		/// <summary>
		/// Pooled orb icons per slot, index-aligned with _orbIcons; fixed at four entries, so the
		/// orb loop assumes orbSlot is at most 4.
		/// </summary>
		private SimUIOrbIcon[] orbIcons_ = new SimUIOrbIcon[4];

		public UISprite[] orbIcons
		{
			get
			{
				return _orbIcons;
			}
		}

		public string textCategory
		{
			get
			{
				return _labelCategory.text;
			}

			set
			{
				_labelCategory.text = value;
			}
		}

		public string textName
		{
			get
			{
				return _labelName.text;
			}
			set
			{
				_labelName.text = value;
			}
		}

		public string textGearBurst
		{
			get
			{
				return _labelGearBurst.text;
			}
			set
			{
				_labelGearBurst.text = value;
			}
		}

		public string textAbility
		{
			get
			{
				return _labelAbility.text;
			}
			set
			{
				_labelAbility.text = value;
			}
		}

		public SimUIGearIcon gearIcon
		{
			get
			{
				return gearIcon_;
			}
		}

		public SimUIButton buttonEquip
		{
			get
			{
				return _buttonEquip;
			}
		}

		public SimUIButton button
		{
			get
			{
				return _button;
			}
		}

		/// <summary>
		/// Setup.
		/// </summary>
		/// <param name="gearData">Gear data.</param>
		public void Setup(SimJsonGearData gearData)
		{
			SimJsonGearBaseData baseGearData = SimBaseDataUtil.GetBaseData(gearData);
			// With no base data the method returns before touching anything, so the plate keeps
			// showing whatever the previous call set.
			if (baseGearData == null)
			{
				return;
			}

			textCategory = baseGearData.typeText;
			textName = baseGearData.name;
			textGearBurst = baseGearData.gearBurstName;
            _labelCost.text = baseGearData.cost.ToString();

			// awakeCount indexes awake directly, so it must lie in 0..awake.Length-1; gear with no
			// awake entries shows an empty ability text.
			if (0 < baseGearData.awake.Length)
			{
				textAbility = baseGearData.awake[gearData.awakeCount].abilityName;
			}
			else
			{
				textAbility = string.Empty;
			}

			// ギアアイコンの作成
			if(gearIcon_ == null)
			{
				gearIcon_ = _prefabGearIcon.InstantiateAsChild(_rootEquipIcon).GetComponent<SimUIGearIcon>();
			}

			// オーブ解放
			releaseOrb_();

			// オーブ設定
			int orbSlot = 0;
			if (baseGearData != null)
			{
				orbSlot = baseGearData.orbSlot;
			}

			// Example: with orbSlot 2 and one orb with a nonzero id, slot 0 gets a pooled orb
			// icon, slot 1 gets the empty sprite for orbSlotRarity[1], and the loop below disables
			// slots 2 and up.
			for (int i = 0; i < orbSlot; i++)
			{
				_orbIcons[i].enabled = true;
				SimJsonOrbBaseData orbBaseData = null;

				if(i < gearData.orb.Length)
				{
					// オーブ生成
					orbBaseData = SimBaseDataUtil.GetBaseData(gearData.orb[i]);
				}
				
				// An index past gearData.orb, a failed lookup or an id of 0 all count as an empty
				// slot.
				if (orbBaseData == null || orbBaseData.id == 0)
				{
					// オーブが装着されていない状態
					_orbIcons[i].spriteName = "spr_orb_slot_s_" + baseGearData.orbSlotRarity[i];
					_orbIcons[i].gameObject.SetActive(true);
				}
				else
				{
					// オーブアイコン生成
					if(orbIcons_[i] == null)
					{
						orbIcons_[i] = SimObjectPool.CreateOrbIcon(_orbIcons[i].transform);
					}

					// カスタムアイコンの表示を形を少し整えて表示する
					orbIcons_[i].Setup(gearData.orb[i]);
					orbIcons_[i].transform.SetLocalScale(0.32f, 0.32f, 0.32f);

					//オーブ情報の表示設定
					orbIcons_[i].showLevel = false;
					orbIcons_[i].showType = false;
					orbIcons_[i].showPossession = false;
				}
			}

			for (int i = orbSlot; i < _orbIcons.Length; i++)
			{
				// 使わないスロットの表示を消す
				_orbIcons[i].enabled = false;
			}

			gearIcon_.Setup(gearData, false);
			gearIcon_.showLabel = SimUIGearIcon.IconLabel.Level | SimUIGearIcon.IconLabel.Classes | SimUIGearIcon.IconLabel.Family;
		}

		private void releaseOrb_()
		{
			// Each held icon is returned to the pool and its entry nulled, so a second release or
			// a later Setup never hands the same icon back twice.
			for (int i = 0; i < orbIcons_.Length; i++)
			{
				if (orbIcons_[i] != null)
				{
					SimObjectPool.ReleaseOrbIcon(orbIcons_[i]);
					orbIcons_[i] = null;
				}
			}
		}

		private void OnDestroy()
		{
			releaseOrb_();
		}
	}
}
