/*
 * Builds a soul selection screen by loading an icon gallery, a soul tab bar and a sort button
 * asynchronously. It then creates one soul icon per entry in SimParamManager.jsonEquipDatas.soul,
 * setting each button number to that entry's index. Sort reorders and filters the gallery by soul
 * type and refreshes the tab bar. EquipDataReset rebuilds all icons from the current equip data.
 * The three created objects are destroyed by release_, which both cmdRelease and OnDestroy call.
 */
using UnityEngine;
namespace Simulation
{
	public class SimSoulSelectView : SimPanelView
	{
		enum ResourceType
		{
			IconGallery,
			SoulTab,
			MenuSubSort,
			
			Num
		}
		
		/// <summary>
		/// Order matches ResourceType, which indexes both this array and requests_.
		/// </summary>
		string[] ResourceNames = new string[]
		{
			"Assets/Sim Assets/Interfaces/Prefabs/Icon/SimIconGallery.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Equip/Soul/SimTab3_Soul.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/GachaQuest/SimMenuSubSort.prefab",
			
	    };
		
		DRAROTEC.SysResourceRequest[] requests_ = null;

		SimUISortButton buttonSort_;
		public SimUISortButton buttonSort{get{return buttonSort_;}}

		SimUIIconGallery iconGallery_ = null;
		public SimUIIconGallery iconGallery{get{return iconGallery_;}}

		SimUISoulSimTab3 tabSoul_;
		public SimUISoulSimTab3 tabSoul{get{return tabSoul_;}}

		/// <summary>
		/// Tab 0 shows every soul, and any other tab keeps only icons whose soul base type equals
		/// selectedTab; for example, tab 2 keeps type-2 souls. buttonSort and iconGallery are only
		/// set once cmdCreate has finished, so this must run after that.
		/// </summary>
		public void Sort(SimSortRule sortRule, SimSortAttribute sortAttributes, int selectedTab, bool isActive = false)
		{
			buttonSort.sortRule = sortRule;
			iconGallery.Sort(sortRule, sortAttributes, (icon) => selectedTab == icon.soulIcon.soulBaseData.type || selectedTab == 0);
			if(tabSoul_ != null)
			{
				tabSoul.Setup(selectedTab, isActive);
			}

		}
		
		public override void cmdCreate()
		{
			switch (phase)
			{
			case 0:
				{
					int num = (int)ResourceType.Num;
					requests_ = new DRAROTEC.SysResourceRequest[num];
					
					for(int i=0 ; i < (int)ResourceType.Num ; ++i)
					{
						requests_[i] = DRAROTEC.SysResourceLoader.Load(ResourceNames[i], DRAROTEC.SysResourceLoadType.Async);
					}
				}
				
				++phase;
				break;
				
			case 1:
				for(int i=0 ; i < (int)ResourceType.Num ; ++i)
				{
					if(requests_[i].isDone == false)
					{
						return;
					}
				}

				iconGallery_ = DRAROTEC.SysUIPanelManager.Instantiate2d(panelId, DRAROTEC.SysUIAnchorType.Center, requests_[(int)ResourceType.IconGallery].prefab).GetComponent<SimUIIconGallery>();
				// The gallery is initialized with the panel and the WithTab anchor type, while its
				// scroll view is anchored to the panel's transform with the Select anchor type.
				iconGallery_.Initialize(DRAROTEC.SysUIPanelManager.GetPanel(panelId), SimUIScrollView.AnchorType.WithTab);
				iconGallery_.simScrollView.SetAnchor(DRAROTEC.SysUIPanelManager.GetPanel(panelId).panel.transform, SimUIScrollView.AnchorType.Select);
				iconGallery_.emptyType = SimEmptyMessageType.soul_list;

				for(int i=0 ; i < SimParamManager.jsonEquipDatas.soul.Length ; ++i) 
				{
					SimUICommonIcon icon = iconGallery.AddIcon();
					icon.CreateSoulIcon().Setup(SimParamManager.jsonEquipDatas.soul[i]);

					icon.soulIcon.isNew =  SimParamManager.jsonEquipDatas.soul[i].isNew;
					
					// buttonNo carries the index into jsonEquipDatas.soul, which lets a press be
					// matched to its soul data; EquipDataReset renumbers after that array is
					// replaced.
					icon.button.buttonNo = i;
				}
				
				// The tab bar and sort button are created after the icons, anchored top and
				// top-right.
				tabSoul_ = DRAROTEC.SysUIPanelManager.Instantiate2d(panelId, DRAROTEC.SysUIAnchorType.Top, requests_[(int)ResourceType.SoulTab].prefab).GetComponent<SimUISoulSimTab3>();

				buttonSort_ = DRAROTEC.SysUIPanelManager.Instantiate2d(panelId, DRAROTEC.SysUIAnchorType.TopRight, requests_[(int)ResourceType.MenuSubSort].prefab).GetComponent<SimUISortButton>();
				
				Done();
				break;
			}
		}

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
		
		protected void release_()
		{
			if(buttonSort_ != null)
			{
				Destroy(buttonSort_.gameObject);
				buttonSort_ = null;
			}

			
			
			if(iconGallery_ != null)
			{
				Destroy(iconGallery_.gameObject);
				iconGallery_ = null;
			}
			
			
			if(tabSoul_ != null)
			{
				Destroy(tabSoul_.gameObject);
				tabSoul_ = null;
			}
		}
		
		/// <summary>
		/// True when the gear's uniqueId matches any of the hunter's four equipped slots: weapon,
		/// helmet, armor or gauntlet.
		/// </summary>
		bool isEquipGearData(SimJsonHunterData hunterData, SimJsonGearData gearData)
		{			
			if(hunterData.weapon.uniqueId == gearData.uniqueId)
			{
				return true;
			}
			
			if(hunterData.helmet.uniqueId == gearData.uniqueId)
			{
				return true;
			}
			
			if(hunterData.armor.uniqueId == gearData.uniqueId)
			{
				return true;
			}
			
			if(hunterData.gauntlet.uniqueId == gearData.uniqueId)
			{
				return true;
			}
			
			return false;
		}

		public void EquipDataReset()
		{	
			// Clear the existing icons
			foreach(SimUICommonIcon icon in iconGallery_.icons)
			{
				Destroy(icon.gameObject);
			}
			// Emptying the list after destroying the objects keeps AddIcon below from adding to
			// stale entries.
			iconGallery_.icons.Clear();

			// Rebuilds with the same setup as cmdCreate, so button numbers again match indices in
			// the new soul array.
			for(int i=0 ; i < SimParamManager.jsonEquipDatas.soul.Length ; ++i) 
			{
				SimUICommonIcon icon = iconGallery.AddIcon();
				icon.CreateSoulIcon().Setup(SimParamManager.jsonEquipDatas.soul[i]);
				
				icon.soulIcon.isNew =  SimParamManager.jsonEquipDatas.soul[i].isNew;
				
				icon.button.buttonNo = i;
			}


			
		}
	}
}
