/*
 * Fills the awaken ability panel for one gear piece: the name, the current and next ability with
 * level fractions, the head or general title, and the ultra marker. It also creates the gear icon
 * once and reuses it, and shows orb slot sprites and orb icons.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimUIArousalAbility : MonoBehaviour
	{
		private SimUIGearIcon gearIcon_;
		private SimUIOrbIcon[] orbIcon_ = new SimUIOrbIcon[4];
		[SerializeField]
		private Transform _iconTransform;
		[SerializeField]
		private UnityEngine.Transform[] _orbIconTransform;
		[SerializeField]
		private UISprite[] _orbSprites;
		[SerializeField]
		private UILabel _labelName;
		[SerializeField]
		private UILabel _AbilityBeforeLabel;
		[SerializeField]
		private UILabel _AbilityTextBeforeLabel;
		[SerializeField]
		private UILabel _AbilityAfterLabel;
		[SerializeField]
		private UILabel _AbilityTextAfterLabel;
		[SerializeField]
		private UILabel _AbilityAfterTitleLabel;
		[SerializeField]
		private UILabel _AbilityNameLabel;
		[SerializeField]
		private UISprite _ultraAbilitySprite;
		[SerializeField]
		private UILabel[] _labelAbilityTitle;
		
		public SimUIGearIcon gearIcon {
			get {
				return gearIcon_;
			}
		}
		
		public SimUIOrbIcon[] orbIcon {
			get {
				return orbIcon_;
			}
		}
		
		public void Setup(SimJsonGearData gearData)
		{
			SimJsonGearBaseData baseData = SimBaseDataUtil.GetBaseData(gearData);
			// Without base data or awake levels the method returns and leaves all labels
			// unchanged.
			if (baseData == null) {
				return;
			}
			if (baseData.awake.Length == 0) {
				return;
			}

			_labelName.text = baseData.name;
			
			_AbilityNameLabel.text = baseData.awake[gearData.awakeCount].abilityName;
			
			string[] args = new string[2];
			// Fractions are current level over awake.Length - 1: with four levels and awakeCount
			// 1, before shows 1 of 3 and after shows 2 of 3.
			args[0] = gearData.awakeCount.ToString();
			args[1] = (baseData.awake.Length -1).ToString();
			_AbilityBeforeLabel.text = SysTextData.GetText("equip_fraction", args );
			
			args[0] = (gearData.awakeCount + 1).ToString();
			_AbilityAfterLabel.text = SysTextData.GetText("equip_fraction", args );
			
			_AbilityTextBeforeLabel.text = baseData.awake[gearData.awakeCount].abilityDetail;
			
			foreach(UILabel label in _labelAbilityTitle){
				label.text = SysTextData.GetText(baseData.type == ((int)SimDefine.EquipCategory.GearHead) ? "common_head_ability" : "common_ability" );
			}
			// At the last level the next-ability section and ultra marker are hidden.
			if(gearData.awakeCount+1 >= baseData.awake.Length){
				_AbilityAfterTitleLabel.gameObject.SetActive(false);
				_AbilityAfterLabel.text = string.Empty;
				_AbilityTextAfterLabel.text = string.Empty;
				_ultraAbilitySprite.gameObject.SetActive(false);
			}else{
				_AbilityTextAfterLabel.text = baseData.awake[gearData.awakeCount + 1].abilityDetail;
				
				if(baseData.awake[gearData.awakeCount + 1].isUltra)
				{
					_ultraAbilitySprite.gameObject.SetActive(true);
				}else{
					_ultraAbilitySprite.gameObject.SetActive(false);
				}
			}
				
			// The gear icon is created on the first call when a parent transform is set; later
			// calls reuse it.
			if (_iconTransform != null && gearIcon_ == null) {
				gearIcon_ = SimResourceManager.GetPrefab("Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUIGearIcon.prefab").InstantiateAsChild(_iconTransform).GetComponent<SimUIGearIcon>();
				gearIcon_.Setup(gearData, false);
				gearIcon_.showLabel = SimUIGearIcon.IconLabel.Arousal;
			} else {
				gearIcon_.Setup(gearData, false);
				gearIcon_.showLabel = SimUIGearIcon.IconLabel.Arousal;
			}


			// All slots and orb icons are hidden first, then one slot is shown per orb, its sprite
			// named after the slot rarity; an orb id of 0 shows only the empty slot.
			foreach(UISprite orbSprite in _orbSprites){
				orbSprite.gameObject.SetActive(false);
			}
			foreach(SimUIOrbIcon icon in orbIcon_){
				if (icon != null) {
					icon.gameObject.SetActive(false);
				}
			}
			for (int i = 0; i < gearData.orb.Length; i++) {
				_orbSprites[i].gameObject.SetActive(true);
				_orbSprites[i].spriteName = "spr_orb_slot_s_" + baseData.orbSlotRarity[i];
				if (gearData.orb[i].id == 0) {
					continue;
				}else{
					// An orb icon already created is reused and set up with the current orb.
					if (orbIcon_[i] == null) {
						SimUIOrbIcon o = SimResourceManager.GetPrefab("Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUIOrbIcon.prefab").InstantiateAsChild(_orbIconTransform[i]).GetComponent<SimUIOrbIcon>();
						orbIcon_[i] = o;
					}
					orbIcon_[i].gameObject.SetActive(true);
					orbIcon_[i].Setup(gearData.orb[i]);
					orbIcon_[i].showType = false;
				}
			}
		}
	}
}
