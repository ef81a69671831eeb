/*
 * Fills one row of a present list with a message, the item's name, an icon chosen by item type,
 * the obtained date and a receive button. Gear, orb, recipe and soul icons are instantiated under
 * rootIcon_ on first use and reused afterwards, with only the matching one shown; plain items use
 * a sprite instead. The array overload of Setup keeps the whole list so WrapSetup can refill the
 * row when it is reused for another index.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimPresentCellBar : SimUICell
	{
		[SerializeField]
		UILabel		msgText_ = null;
		[SerializeField]
		UILabel		presentName_	 = null;
		[SerializeField]
		UILabel		presentDate_ = null;
		[SerializeField]
		UISprite	sprPresent_	 = null;
		[SerializeField]
		SimUIButton	button_			= null;
		
		[SerializeField]
		GameObject	prefabGearIcon_ = null;
		[SerializeField]
		GameObject	prefabOrbRecipeIcon_ = null;
		[SerializeField]
		GameObject	prefabOrbIcon_ = null;
		[SerializeField]
		GameObject	prefabSoulIcon_ = null;
		
		[SerializeField]
		Transform	rootIcon_ = null;
		
		/// <summary>
		/// These icons are created lazily from the prefab fields and kept; each stays null until a
		/// present of its type is first shown.
		/// </summary>
		SimUIGearIcon _gearIcon = null;
		SimUIOrbIcon _orbIcon = null;
		SimUIRecipeIcon _orbRecipeIcon = null;
		SimUISoulIcon _soulIcon = null;
		
		/// <summary>
		/// Set only by the array overload of Setup; presentID, presentData and WrapSetup index into
		/// it with listIndex.
		/// </summary>
		private SimJsonPresentData[] presentDatas_;

		public SimUIButton button
		{
			get
			{
				return button_;
			}
		}
		
		public long presentID
		{
			get
			{
				return (presentDatas_[listIndex]).id;
			}
		}
		
		public SimJsonPresentData presentData
		{
			get{
				return presentDatas_[listIndex];
			}
		}
		
		/// <summary>
		/// 表示（標準）
		/// </summary>
		public void Setup( SimJsonPresentData[] presentData, int cellNo, int listIndex )
		{
			
			this.presentDatas_ = presentData;
			this.listIndex = listIndex;
			Setup( presentData[ listIndex ], cellNo, listIndex );
		}
		
		/// <summary>
		/// 表示（標準）
		/// </summary>
		public void Setup( SimJsonPresentData presentData, int cellNo, int listIndex )
		{
			this.listIndex = listIndex;
			msgText_.text = presentData.text.ToString();
			
			SimItemType itemType = SimItemUtil.GetItemType(presentData.data.id);
			switch(itemType){
			case SimItemType.Gear:
			{
				if(_gearIcon == null){
					_gearIcon = prefabGearIcon_.InstantiateAsChild(rootIcon_).GetComponent<SimUIGearIcon>();
				}
				if(_gearIcon != null){
					_gearIcon.gameObject.SetActive(true);
				}
				if(_orbIcon != null){
					_orbIcon.gameObject.SetActive(false);
				}
				if(_orbRecipeIcon != null){
					_orbRecipeIcon.gameObject.SetActive(false);
				}
				if(_soulIcon != null){
					_soulIcon.gameObject.SetActive(false);
				}
				
				sprPresent_.gameObject.SetActive(false);
				// If no gear data is created, the icon is shown in its secret state.
				SimJsonGearData jsonGearData = SimGearLevelUtil.CreateGearData(presentData.data.id, presentData.data.param1);
				if(jsonGearData != null){
					SimJsonGearBaseData gearBaseData = SimBaseDataUtil.GetBaseData(jsonGearData);
					presentName_.text = gearBaseData.name.ToString();
					_gearIcon.Setup(jsonGearData,false);
					_gearIcon.showLabel = SimUIGearIcon.IconLabel.Level | SimUIGearIcon.IconLabel.Rarity;
					_gearIcon.isFavorite = false;
					// Disables the receive button when the gear count is at or above gearMax: 100
					// of 100 disables it, while 99 of 100 enables it.
					if(SimParamManager.jsonHome.userParam.gear >= SimParamManager.jsonHome.userParam.gearMax){
						button_.isEnable = false;
					}else{
						button_.isEnable = true;
					}
				}else{
					_gearIcon.SetupSecret();
				}
				break;
			}
			case SimItemType.Orb :
			{
				if(_orbIcon == null){
					_orbIcon = prefabOrbIcon_.InstantiateAsChild(rootIcon_).GetComponent<SimUIOrbIcon>();
				}
				if(_orbIcon != null){
					_orbIcon.gameObject.SetActive(true);
				}
				
				if(_orbRecipeIcon != null){
					_orbRecipeIcon.gameObject.SetActive(false);
				}
				if(_soulIcon != null){
					_soulIcon.gameObject.SetActive(false);
				}
				if(_gearIcon != null){
					_gearIcon.gameObject.SetActive(false);
				}
				
				sprPresent_.gameObject.SetActive(false);
				// Orb and soul presents look up base data by the present's id and use its name and
				// id for the icon.
				SimJsonOrbBaseData jsonOrbBaseData = SimBaseDataUtil.GetOrbBaseData(presentData.data.id);
				presentName_.text = jsonOrbBaseData.name.ToString();
				_orbIcon.Setup(jsonOrbBaseData.id, presentData.data.param1);
				
				button_.isEnable = true;
				break;
			}
			case SimItemType.Soul:
			{
				if(_soulIcon == null){
					_soulIcon = prefabSoulIcon_.InstantiateAsChild(rootIcon_).GetComponent<SimUISoulIcon>();
				}
				if(_soulIcon != null){
					_soulIcon.gameObject.SetActive(true);
				}

				if(_orbIcon != null){
					_orbIcon.gameObject.SetActive(false);
				}
				if(_orbRecipeIcon != null){
					_orbRecipeIcon.gameObject.SetActive(false);
				}
				if(_gearIcon != null){
					_gearIcon.gameObject.SetActive(false);
				}
				
				sprPresent_.gameObject.SetActive(false);
				//ソウルの場合soulIdに変換する
				SimJsonSoulBaseData jsonSoulBaseData = SimBaseDataUtil.GetSoulBaseData(presentData.data.id);
				presentName_.text = jsonSoulBaseData.name.ToString();
				_soulIcon.Setup(jsonSoulBaseData.id);
				
				button_.isEnable = true;
				break;
			}
			case SimItemType.Recipe :
			{
				
				if(_orbRecipeIcon == null){
					_orbRecipeIcon = prefabOrbRecipeIcon_.InstantiateAsChild(rootIcon_).GetComponent<SimUIRecipeIcon>();
				}
				if(_orbRecipeIcon != null){
					_orbRecipeIcon.gameObject.SetActive(true);
				}
				
				if(_orbIcon != null){
					_orbIcon.gameObject.SetActive(false);
				}				if(_soulIcon != null){
					_soulIcon.gameObject.SetActive(false);
				}
				if(_gearIcon != null){
					_gearIcon.gameObject.SetActive(false);
				}
				
				sprPresent_.gameObject.SetActive(false);
				// The name comes from the orb whose id SimItemUtil.GetItemId derives from the
				// recipe id, wrapped in the equip_orb_recipe text; the icon uses the recipe id
				// itself.
				int orbId = SimItemUtil.GetItemId(3,presentData.data.id);
				SimJsonOrbBaseData jsonOrbBaseData = SimBaseDataUtil.GetOrbBaseData(orbId);
				presentName_.text = SysTextData.GetText("equip_orb_recipe", jsonOrbBaseData.name.ToString());
				_orbRecipeIcon.Setup(presentData.data.id);
				
				button_.isEnable = true;
				break;
			}
			case SimItemType.Item :
			{
				sprPresent_.gameObject.SetActive(true);
				if(_gearIcon != null){
					_gearIcon.gameObject.SetActive(false);
				}
				if(_orbIcon != null){
					_orbIcon.gameObject.SetActive(false);
				}
				if(_orbRecipeIcon != null){
					_orbRecipeIcon.gameObject.SetActive(false);
				}
				if(_soulIcon != null){
					_soulIcon.gameObject.SetActive(false);
				}
				
				string itemName = SimItemUtil.GetItemName(presentData.data.id);
				// Japanese appends the count from SimItemUtil.GetItemNum; other languages format
				// the raw val through the present_item_name text.
				if(SysLanguageSetting.language == SysLanguage.Japanese){
					presentName_.text = itemName.ToString() + SimItemUtil.GetItemNum(presentData.data.id,presentData.data.val);
				}else{
					string val = SysTextData.GetText("present_item_name",presentData.data.val.ToString());
					presentName_.text = itemName.ToString() + val;
				}
				sprPresent_.spriteName = "item_icon_" + SimItemUtil.GetItemPostFix(presentData.data.id);
				button_.isEnable = true;
				break;
			}
			}
			//統一
			presentDate_.text = SysTextData.GetText("item_get_date", presentData.obtainDate.ToString());
		}

		public override void WrapSetup( int cellNo, int listIndex )
		{
			base.WrapSetup( cellNo, listIndex );
			// Refills the row from the stored list at the new index, so the array overload of
			// Setup must have run first.
			Setup( presentDatas_[ listIndex ], cellNo, listIndex );
		}
	}
}
