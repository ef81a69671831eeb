/*
 * Builds the material selection panel for one recipe slot. It loads four prefabs asynchronously,
 * then lists every owned gear whose id equals the material's base id, together with a counter, a
 * sort button and an inventory bar. Selection state lives in the shared evolution parameter slot
 * at recipeNumber_. The view reads that slot to mark selected icons and to enable the OK and reset
 * buttons against needNumber_. Icons for gear that is equipped in any deck, or marked as a
 * favorite, are dimmed. release_ destroys everything instantiated and runs from both cmdRelease
 * and OnDestroy.
 */
using System;
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimEvolutionMaterialSelectView : SimPanelView
	{
		/// <summary>
		/// Each value indexes both ResourceNames and requests_, and Num gives the count. A new
		/// resource therefore needs an entry in both, at the same position.
		/// </summary>
		private enum ResourceType
		{
			IconGallery = 0,
			MenuSubSort,
			Inventory,
			SelectMaterial,
			
			Num
		}
		
		private string[] ResourceNames = 
		{
			"Assets/Sim Assets/Interfaces/Prefabs/Icon/SimIconGallery.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/GachaQuest/SimMenuSubSort.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Equip/SimInventory.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Equip/Evolution/SimEquipEvolutionMaterial.prefab",
		};

		private DRAROTEC.SysResourceRequest[] requests_;
		private GameObject goMenuSubSort_;
		private GameObject goInventory_;

		private SimUISortButton buttonSort_;
		private SimUIIconGallery iconGallery_;
		private SimUIEvolutionSelect selectMaterial_;

		private SimJsonGearBaseData materialBaseData_;
		/// <summary>
		/// How many materials the recipe asks for.
		/// </summary>
		private int needNumber_;
		/// <summary>
		/// The slot in evolutionMaterial that this view reads.
		/// </summary>
		private int recipeNumber_;

		public SimEvolutionMaterialSelectView(SimJsonGearBaseData baseData, int needNum, int recipeNum)
		{
			materialBaseData_ = baseData;
			needNumber_ = needNum;
			recipeNumber_ = recipeNum;
		}
		
		public SimUISortButton buttonSort
		{
			get
			{
				return buttonSort_;
			}
		}
		
		public SimUIIconGallery iconGallery
		{
			get
			{
				return iconGallery_;
			}
		}

		public SimUIEvolutionSelect selectMaterial
		{
			get
			{
				return selectMaterial_;
			}
		}

		public void Sort(SimSortRule sortRule, SimSortAttribute sortAttributes)
		{
			// Stores the rule on the sort button, then reorders the gallery icons.
			buttonSort.sortRule = sortRule;

			iconGallery.Sort(sortRule, sortAttributes);
		}

		public void SelectNumberUpdate()
		{
			// OK is enabled only once the slot holds at least the needed count, and reset only
			// when something is selected; the counter is red while short. For example, with 3
			// needed and 2 selected, the counter is red, OK is off and reset is on.
			var count = SimParamManager.evolutionParameter.evolutionMaterial[recipeNumber_];
			if(count.selectCount >= needNumber_)
			{
				selectMaterial_.selectNumber.color = Color.white;
				selectMaterial_.OkButton.isEnable = true;
			}
			else
			{
				selectMaterial_.selectNumber.color = Color.red;
				selectMaterial_.OkButton.isEnable = false;
			}

			if(count.selectCount > 0)
			{
				selectMaterial_.ResetButton.isEnable = true;
			}
			else
			{
				selectMaterial_.ResetButton.isEnable = false;
			}

			selectMaterial_.selectNumber.text = count.selectCount.ToString();
		}

		public void NoneSelectDim(bool isDim)
		{
			// true dims every icon that is not yet selected (selection 0) and is used once the
			// needed count is reached. false clears all dims and then reapplies them for equipped
			// and favorite gear, which would otherwise become pressable.
			if(isDim == true)
			{
				foreach(var icon in iconGallery_.icons)
				{
					if(icon.button.isDim || icon.gearIcon.selection > 0)
					{
						continue;
					}

					icon.button.isDim = true;
				}
			}
			else
			{
				for(int i = 0; i < iconGallery_.icons.Count; ++i)
				{
					iconGallery_.icons[i].button.isDim = false;
					
					var hunter = checkEquipHunter(iconGallery_.icons[i].gearIcon.gearData);
					if(hunter != null) // 装備している場合
					{
						SetEquipName(iconGallery_.icons[i], checkEquipHunterNo(iconGallery_.icons[i].gearIcon.gearData));
						iconGallery_.icons[i].button.isDim = true;
					}

					if (iconGallery_.icons[i].gearIcon.gearData.favorite == true)
					{
						iconGallery_.icons[i].button.isDim = true;
						iconGallery.icons[i].gearIcon.isFavorite = true;
					}
				}
			}
		}

		/// <summary>
		/// パネル初期化コマンド
		/// </summary>
		///
		public override void cmdCreate()
		{
			switch(phase)
			{
			case 0:
				{
					// All loads start at once, and phase 1 waits until every one of them is done.
					requests_ = new DRAROTEC.SysResourceRequest[(int)ResourceType.Num];
					for(int id = 0; id < (int)ResourceType.Num; id++)
					{
						requests_[id] = DRAROTEC.SysResourceLoader.Load(ResourceNames[id], DRAROTEC.SysResourceLoadType.Async);
					}
					
					phase++;
				}
				break;

			case 1:
				{
					// ロードが終わるの待つ
					for(int id = 0; id < (int)ResourceType.Num; id++)
					{
						if(!requests_[id].isDone)
						{
							return;
						}
					}
					
					iconGallery_ = DRAROTEC.SysUIPanelManager.Instantiate2d(panelId, DRAROTEC.SysUIAnchorType.Center, requests_[(int)ResourceType.IconGallery].prefab).GetComponent<SimUIIconGallery>();
					iconGallery_.Initialize(DRAROTEC.SysUIPanelManager.GetPanel(panelId), SimUIScrollView.AnchorType.WithTab);
					iconGallery.simScrollView.SetAnchor(DRAROTEC.SysUIPanelManager.GetPanel(panelId).panel.transform, SimUIScrollView.AnchorType.SelectMaterial);

					// buttonNo counts only the listed icons, so it is the icon's position in the
					// gallery, not its index in jsonEquipDatas.
					var callBackInex = 0;
					for(int index=0; index < SimParamManager.jsonEquipDatas.gear.Length; index++)
					{
						if(SimParamManager.jsonEquipDatas.gear[index].id != materialBaseData_.id)
						{
							continue;
						}

						var icon = iconGallery_.AddIcon();
						icon.CreateGearIcon().Setup(SimParamManager.jsonEquipDatas.gear[index], SimParamManager.jsonEquipDatas.gear[index].isNew);
						icon.gearIcon.isOrb = true;

						var hunter = checkEquipHunter(SimParamManager.jsonEquipDatas.gear[index]);
						if(hunter != null) // 装備している場合
						{
							SetEquipName(icon, checkEquipHunterNo(SimParamManager.jsonEquipDatas.gear[index]));
							icon.button.isDim = true;
						}

						if (SimParamManager.jsonEquipDatas.gear[index].favorite == true)
						{
							icon.button.isDim = true;
							icon.gearIcon.isFavorite = true;
						}

						icon.button.buttonNo = callBackInex;

						// selection stores a 1-based position in the slot's materialGear, so 0
						// means not selected. Gears are matched with == against the shared
						// equipment entries.
						for(int selectIndex=0; selectIndex<SimParamManager.evolutionParameter.evolutionMaterial[recipeNumber_].materialGear.Length; selectIndex++)
						{
							if(SimParamManager.jsonEquipDatas.gear[index] == SimParamManager.evolutionParameter.evolutionMaterial[recipeNumber_].materialGear[selectIndex])
							{
								icon.gearIcon.selection = selectIndex + 1;
							}
						}
						
						callBackInex++;
					}

					var count = SimParamManager.evolutionParameter.evolutionMaterial[recipeNumber_];
					// Reopening a slot that is already full starts with the unselected icons
					// dimmed.
					if(count.selectCount >= needNumber_)
					{
						NoneSelectDim(true);
					}

					goMenuSubSort_ = DRAROTEC.SysUIPanelManager.Instantiate2d(panelId, DRAROTEC.SysUIAnchorType.TopRight, requests_[(int)ResourceType.MenuSubSort].prefab);
					buttonSort_ = goMenuSubSort_.GetComponent<SimUISortButton>();
					// The sort button is created but kept hidden.
					buttonSort.gameObject.SetActive(false);

					goInventory_ = DRAROTEC.SysUIPanelManager.Instantiate2d(panelId, DRAROTEC.SysUIAnchorType.Bottom, requests_[(int)ResourceType.Inventory].prefab);
					goInventory_.GetComponent<SimUIIventory>().Setup();
					goInventory_.transform.SetLocalPositionY(150);

					selectMaterial_ = DRAROTEC.SysUIPanelManager.Instantiate2d(panelId, DRAROTEC.SysUIAnchorType.Bottom, requests_[(int)ResourceType.SelectMaterial].prefab).GetComponent<SimUIEvolutionSelect>();
					// Together with selectNumber, this label makes the counter read like 2/3.
					selectMaterial_.needNumberLabel.text = "/" + needNumber_;
					SelectNumberUpdate();

					Done();
				}
				break;
			}
		}
		
		/// <summary>
		/// パネル解放コマンド
		/// </summary>
		///
		public override void cmdRelease()
		{
			release_();
			Done();
		}

		protected override void OnDestroy()
		{
			release_();
			base.OnDestroy();
		}
		
		/// <summary>
		/// Each destroyed object's field is set to null, so a second call, such as from OnDestroy
		/// after cmdRelease, does nothing.
		/// </summary>
		protected void release_()
		{
			if(iconGallery != null)
			{
				iconGallery.icons.Clear();
				
				UnityEngine.Object.Destroy(iconGallery.gameObject);
				iconGallery_ = null;
			}

			if(goMenuSubSort_ != null)
			{
				UnityEngine.Object.Destroy(goMenuSubSort_);
				goMenuSubSort_ = null;
			}

			if(goInventory_ != null)
			{
				UnityEngine.Object.Destroy(goInventory_);
				goInventory_ = null;
			}

			if(selectMaterial_ != null)
			{
				UnityEngine.Object.Destroy(selectMaterial_.gameObject);
				selectMaterial_ = null;
			}
			
			buttonSort_ = null;
		}
		/// <summary>装備中の確認</summary>
		private SimJsonHunterData checkEquipHunter(SimJsonGearData gearData)
		{
			foreach(SimJsonDeckData deckData in SimParamManager.jsonDeckDatas)
			{
				foreach(var hunterData in deckData.hunterData)
				{
					if( hunterData.weapon.uniqueId == gearData.uniqueId )
						return hunterData;
					if( hunterData.helmet.uniqueId == gearData.uniqueId )
						return hunterData;
					if( hunterData.armor.uniqueId == gearData.uniqueId )
						return hunterData;
					if( hunterData.gauntlet.uniqueId == gearData.uniqueId )
						return hunterData;
				}
			}
			return null;
		}
		/// <summary>装備中のハンター確認(渡されたギアが装備されているのを大前提にした処理)</summary>
		private int checkEquipHunterNo(SimJsonGearData gearData)
		{
			// Only the current deck is searched, and deckNo is 1-based. A gear equipped only in
			// another deck gives 99, which SetEquipName shows as a plain equipped mark rather than
			// a hunter slot.
			int gearDeckNo = SimParamManager.jsonHome.userParam.deckNo - 1;
			for(int iHunter = 0; iHunter < SimParamManager.jsonDeckDatas[gearDeckNo].hunterData.Length; ++iHunter)
			{
				var hunterData = SimParamManager.jsonDeckDatas[gearDeckNo];
				if( hunterData.hunterData[iHunter].weapon.uniqueId == gearData.uniqueId)
					return iHunter;
				if( hunterData.hunterData[iHunter].helmet.uniqueId == gearData.uniqueId)
					return iHunter;
				if( hunterData.hunterData[iHunter].armor.uniqueId == gearData.uniqueId)
					return iHunter;
				if( hunterData.hunterData[iHunter].gauntlet.uniqueId == gearData.uniqueId)
					return iHunter;
			}
			return 99;
		}
		/// <summary>左下のテキストを設定する</summary>
		/// <param name="icon">テキスト設定するアイコン</param>
		/// <param name="equipHunterNo">現在装備しているハンター番号</param>
		void SetEquipName(SimUICommonIcon icon, int equipHunterNo)
		{
			// Values below 3 are hunter positions from checkEquipHunterNo, while its not-found
			// value of 99 takes the else branch.
			if(equipHunterNo < 3)
			{//装備中
				icon.gearIcon.SetupEquipHunter(equipHunterNo);
			}else{
				icon.gearIcon.isEquip = true;
			}
		}
	}
}
