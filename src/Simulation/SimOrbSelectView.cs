/*
 * Builds and manages the scrollable orb icon gallery used by several orb screens. The constructor
 * fixes a view type. cmdCreate starts asynchronous loads of four prefabs and jumps to a phase
 * chosen by that type; that phase waits for every load, then instantiates the gallery, fills it
 * with one of four list builders, and adds a gear tab and a sort button. The builders read
 * SimParamManager.jsonEquipDatas, skip owned orbs whose id and level already have an icon, and
 * store each source array index in the icon's buttonNo. Sort filters the gallery by tab,
 * ListReSetUp rebuilds it, and release_ tears everything down so creation can run again.
 */
using System;
using System.Collections.Generic;
using DRAROTEC;

namespace Simulation {
	public class SimOrbSelectView : SimPanelView
	{
		/// <summary>
		/// Indexes both ResourceNames and requests_. Num (4) sizes the arrays, so a new entry needs
		/// a matching path at the same position.
		/// </summary>
		private enum ResourceType
		{
			IconGallery,
			ScrollView,
			EquipTab,
			MenuSubSort,
			Num
		}

		public SimUISortButton buttonSort
		{
			get{return buttonSort_;}
		}
		public SimUIIconGallery iconGallery
		{
			get{return iconGallery_;}
		}
		public SimUIOrbList orbList
		{
			get{return orbList_;}
		}
		public SimUIEquipSimTab5 tabGear
		{
			get{return tabGear_;}
		}
		/// <summary>
		/// Without orb or gear data, orbData_ gets a new empty instance and gearData_ stays null;
		/// SetupEquipOrbList reads both.
		/// </summary>
		public SimOrbSelectView(int type=1, int slotRarity = 0)
		{
			orbData_=new SimJsonOrbData();
			gearData_ = null;
			slotRarity_=slotRarity;
			viewType_=type;
		}

		public SimOrbSelectView(SimJsonOrbData orbData,SimJsonGearData gearData,int type=1, int slotRarity = 0)
		{
			gearData_ = gearData;
			orbData_ = orbData;
			slotRarity_ = slotRarity;
			viewType_=type;
		}

		/// <summary>
		/// Level used for every recipe icon and for recipe possession counts.
		/// </summary>
		private const int RECIPE_LEVEL_ONE=1;

		SysResourceRequest[] 	requests_ = null;
		/// <summary>
		/// Set when loading starts and cleared by release_, so a second cmdCreate on a built view
		/// finishes at once.
		/// </summary>
		bool					isCreated_ = false;	

		private SimUIOrbList orbList_;
		private SimUISortButton buttonSort_;
		private SimUIIconGallery iconGallery_;
		private SimUIEquipSimTab5 tabGear_;
		private int viewType_;
		private SimJsonOrbData orbData_;
		private SimJsonGearData gearData_;
		private int slotRarity_;
		private SimUIEmptyMessage emptyMessage_;

		string[] ResourceNames=new string[]{
			"Assets/Sim Assets/Interfaces/Prefabs/Icon/SimIconGallery.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Equip/Orb/SimOrbList.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Equip/SimEquipTab5.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/GachaQuest/SimMenuSubSort.prefab"
		};

		/// <summary>
		/// The rule is stored on the sort button as well as applied, so the button's state matches
		/// the gallery order.
		/// </summary>
		public void Sort(SimSortRule sortRule, int selectedTab, bool isActive = false)
		{

			buttonSort_.sortRule = sortRule;
			// Keeps an icon when any of these holds: parts is at least GEAR_TYPE_W_ALL and the
			// Weapon tab is selected; parts equals GEAR_TYPE_ALL; parts equals the selected tab
			// number; or the All tab is selected.
			iconGallery.Sort(sortRule, SimSortAttribute.All, (SimUICommonIcon icon)=>
			{
				if(icon.orbIcon.orbBaseData.parts >= GameDef.GEAR_TYPE_W_ALL && selectedTab == (int)SimEquipGearSelectTab.Weapon)
				{
					return true;
				}
				if(icon.orbIcon.orbBaseData.parts == GameDef.GEAR_TYPE_ALL)
				{
					return true;
				}
				if(selectedTab == icon.orbIcon.orbBaseData.parts)
				{
					return true;
				}
				if(selectedTab == (int)SimEquipGearSelectTab.All)
				{
					return true;
				}
				return false;
			});
			
			// The gear tab is refreshed only when it has been created.
			if(tabGear_ != null)
			{
				tabGear_.SetupOrb(selectedTab, isActive);
			}
		}

		
		/// <summary>
		/// Rebuilds orbList_ from scratch with one icon and one cell per entry in
		/// jsonEquipDatas.orb. Unlike the gallery builders, it does no de-duplication, and buttonNo
		/// is the orb array index.
		/// </summary>
		public void EquipDataReset()
		{
			foreach(SimUICommonIcon soulIcon in orbList_.icons)
			{
				Destroy(soulIcon.gameObject);
			}
			foreach(SimUICellOrb soulCell in orbList_.cells)
			{
				Destroy(soulCell.gameObject);
			}
			orbList_.icons.Clear();
			orbList_.cells.Clear();
			for (int nL = 0; nL < SimParamManager.jsonEquipDatas.orb.Length; nL++)
			{
				SimUICommonIcon soulIcon=orbList_.AddIcon();
				soulIcon.CreateOrbIcon().Setup(SimParamManager.jsonEquipDatas.orb[nL]);
				// cells[nL] is read right after AddIcon, so a cell for index nL must exist by
				// then.
				orbList_.cells[nL].Setup(SimParamManager.jsonEquipDatas.orb[nL], 0, OrbCellButtonType.Generate);
				orbList_.cells[nL].SetupSell();
				orbList_.cells[nL].cellButton.buttonNo = nL;
			}
		}
		/// <summary>
		/// Assumes the gallery's first icons are the recipe icons in recipe order, as
		/// SetupRecipeOrbList adds them, so icons[i] matches orbRecipe[i].
		/// </summary>
		public void PossessionUpdate()
		{
			for(int i=0;i < SimParamManager.jsonEquipDatas.orbRecipe.Length;i++)
			{
				int id=SimParamManager.jsonEquipDatas.orbRecipe[i].id;
				iconGallery_.icons[i].orbIcon.possession = SimItemUtil.GetOrbPossession(id,RECIPE_LEVEL_ONE);
			}
		}

		public override void cmdCreate()
		{
			switch(phase)
			{
			case 0:
				if(isCreated_)
				{
					Done();
					return;
				}
				isCreated_ = true;
				// All four prefabs load in parallel whatever the view type, and each building
				// phase waits for every one of them.
				requests_ = new SysResourceRequest[(int)ResourceType.Num];
				for(int i = 0; i < (int)ResourceType.Num; i++)
				{
					requests_[i] = SysResourceLoader.Load(ResourceNames[i],SysResourceLoadType.Async);
				}
					
					
				// Sell and Strength go to phase 1, Generate to 2, Change to 3 and Box to 4. Any
				// other type leaves phase at 0; because isCreated_ is now true, the next call ends
				// creation without building anything.
				switch(viewType_)
				{
				case (int)OrbViewType.Sell:
				case (int)OrbViewType.Strength:
					
					phase++;
					break;
				case (int)OrbViewType.Generate:
					phase=2;
					break;
					
					
				case (int)OrbViewType.Change:
					phase=3;
					break;
					
				case (int)OrbViewType.Box:
					phase=4;
					break;
					
					
				}
				break;

			case 1:
				for(int i = 0; i < (int)ResourceType.Num; i++)
				{
					if(!requests_[i].isDone)
						return;
				}
				
				// Phases 1 to 4 differ only in which builder fills the gallery. The gallery must
				// exist before the builder runs, since each builder calls iconGallery_.AddIcon.
				iconGallery_=SysUIPanelManager.Instantiate2d(panelId,SysUIAnchorType.Center,requests_[(int)ResourceType.IconGallery].prefab).GetComponent<SimUIIconGallery>();
				iconGallery_.Initialize(SysUIPanelManager.GetPanel(panelId),SimUIScrollView.AnchorType.WithTab);
				iconGallery_.simScrollView.SetAnchor(SysUIPanelManager.GetPanel(panelId).panel.transform,SimUIScrollView.AnchorType.Select);
				iconGallery_.emptyType 	= SimEmptyMessageType.orb_list;
				
				SetupSellOrbList();
					
				tabGear_ = SysUIPanelManager.Instantiate2d(panelId,SysUIAnchorType.Top,requests_[(int)ResourceType.EquipTab].prefab).GetComponent<SimUIEquipSimTab5>();
				buttonSort_ = SysUIPanelManager.Instantiate2d(panelId,SysUIAnchorType.TopRight,requests_[(int)ResourceType.MenuSubSort].prefab).GetComponent<SimUISortButton>();
				
				Done();
				break;
				
			case 2:
				// Every resource, including the sort button prefab, is awaited before
				// instantiation.
				for(int i = 0; i < (int)ResourceType.Num; i++)
				{
					if(!requests_[i].isDone)
						return;
				}
				iconGallery_=SysUIPanelManager.Instantiate2d(panelId,SysUIAnchorType.Center,requests_[(int)ResourceType.IconGallery].prefab).GetComponent<SimUIIconGallery>();
				iconGallery_.Initialize(SysUIPanelManager.GetPanel(panelId),SimUIScrollView.AnchorType.WithTab);
				iconGallery_.simScrollView.SetAnchor(SysUIPanelManager.GetPanel(panelId).panel.transform,SimUIScrollView.AnchorType.Select);
				iconGallery_.emptyType 	= SimEmptyMessageType.orb_list;
				
				SetupRecipeOrbList();
				
				tabGear_ = SysUIPanelManager.Instantiate2d(panelId,SysUIAnchorType.Top,requests_[(int)ResourceType.EquipTab].prefab).GetComponent<SimUIEquipSimTab5>();
				buttonSort_ = SysUIPanelManager.Instantiate2d(panelId,SysUIAnchorType.TopRight,requests_[(int)ResourceType.MenuSubSort].prefab).GetComponent<SimUISortButton>();
				
				Done();
				break;
				
			case 3:
				for(int i = 0; i < (int)ResourceType.Num; i++)
				{
					if(!requests_[i].isDone)
						return;
				}

				iconGallery_=SysUIPanelManager.Instantiate2d(panelId,SysUIAnchorType.Center,requests_[(int)ResourceType.IconGallery].prefab).GetComponent<SimUIIconGallery>();
				iconGallery_.Initialize(SysUIPanelManager.GetPanel(panelId),SimUIScrollView.AnchorType.WithTab);
				iconGallery_.simScrollView.SetAnchor(SysUIPanelManager.GetPanel(panelId).panel.transform,SimUIScrollView.AnchorType.Select);
				iconGallery_.emptyType 	= SimEmptyMessageType.orb_list;
				
				SetupEquipOrbList();
				
				tabGear_ = SysUIPanelManager.Instantiate2d(panelId,SysUIAnchorType.Top,requests_[(int)ResourceType.EquipTab].prefab).GetComponent<SimUIEquipSimTab5>();
				buttonSort_ = SysUIPanelManager.Instantiate2d(panelId,SysUIAnchorType.TopRight,requests_[(int)ResourceType.MenuSubSort].prefab).GetComponent<SimUISortButton>();
				
				Done();
				break;

			case 4:
				for(int i = 0; i < (int)ResourceType.Num; i++)
				{
					if(!requests_[i].isDone)
						return;
				}

				iconGallery_=SysUIPanelManager.Instantiate2d(panelId,SysUIAnchorType.Center,requests_[(int)ResourceType.IconGallery].prefab).GetComponent<SimUIIconGallery>();
				iconGallery_.Initialize(SysUIPanelManager.GetPanel(panelId),SimUIScrollView.AnchorType.WithTab);
				iconGallery_.simScrollView.SetAnchor(SysUIPanelManager.GetPanel(panelId).panel.transform,SimUIScrollView.AnchorType.Select);
				iconGallery_.emptyType 	= SimEmptyMessageType.orb_list;
				
				SetupOrbList();
				tabGear_ = SysUIPanelManager.Instantiate2d(panelId,SysUIAnchorType.Top,requests_[(int)ResourceType.EquipTab].prefab).GetComponent<SimUIEquipSimTab5>();
				buttonSort_ = SysUIPanelManager.Instantiate2d(panelId,SysUIAnchorType.TopRight,requests_[(int)ResourceType.MenuSubSort].prefab).GetComponent<SimUISortButton>();
				
				Done();
				break;
			}
		}

		/// <summary>
		/// When max is 0, shows the empty-list message on orbList_'s scroll view; otherwise removes
		/// it. emptyMessage_ keeps repeated calls from adding or removing the message twice.
		/// </summary>
		private void ScrollBackSet(int max,SimEmptyMessageType type)
		{
			if(max == 0)
			{
				if(emptyMessage_ == null)
				{
					emptyMessage_=SimUIEmptyMessage.AddMessage(orbList_.simScrollView,type);
				}
			}
			else
			{
				if(emptyMessage_ != null)
				{
					SimUIEmptyMessage.RemoveMessage(orbList_.simScrollView, emptyMessage_);
					emptyMessage_ = null;
				}
			}
		}

		/// <summary>
		/// One id-and-level pair already placed in the gallery; lists of these drive the duplicate
		/// checks in the builders.
		/// </summary>
		public class IdChecker
		{
			public int id;
			public int level;
			public IdChecker(int orbId,int orbLevel)
			{
				id = orbId;
				level = orbLevel;
			}
		}
		
		/// <summary>
		/// Linear search, so a builder over n orbs makes up to about n² comparisons.
		/// </summary>
		bool IsMultiCheck(int orbId,int orbLevel,List<IdChecker> idList)
		{
			foreach(IdChecker idChk in idList)
			{
				if(idChk.id != orbId)
					continue;
				if(idChk.level != orbLevel)
					continue;
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// True when any owned orb with this id, at any level, is flagged new.
		/// </summary>
		bool IsNewCheck(int orbId)
		{
			for(int i=0;i < SimParamManager.jsonEquipDatas.orb.Length;i++)
			{
				if(SimParamManager.jsonEquipDatas.orb[i].id != orbId)
					continue;
				if(!SimParamManager.jsonEquipDatas.orb[i].isNew)
					continue;
				
				return true;
			}
			return false;
		}

		
		/// <summary>
		/// Returns true when any ingredient of the recipe at this level is short. For each non-null
		/// entry it subtracts the held soul count from the required number: needing 3 with 1 held
		/// gives 2, so the result is true. An empty recipe returns false. SetupRecipeOrbList feeds
		/// the result to showGenerateNone.
		/// </summary>
		bool isOrbCreate(SimJsonOrbRecipeData recipe, int level )
		{
			SimJsonOrbLevelBaseData levelData=SimBaseDataUtil.GetOrbLevelBaseData(recipe.id,level);
			
			foreach(SimJsonRecipeData itemRecipe in levelData.recipe)
			{
				if(itemRecipe == null)
					continue;
				int count=itemRecipe.num - SimItemUtil.GetEquipSoulNumber(itemRecipe.itemId);
				if(count > 0)
				{
					return true;
				}
			}
			return false;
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
		
		/// <summary>
		/// Runs from both cmdRelease and OnDestroy. Each member is nulled once destroyed, so a
		/// second call only resets isCreated_.
		/// </summary>
		protected void release_()
		{
			if(iconGallery_ != null)
			{
				Destroy(iconGallery_.gameObject);
				iconGallery_ = null;
			}
			if(requests_ != null)
			{
				for ( int i = 0; i < (int)ResourceType.Num; i++ )
				{
					// Expects every slot of requests_ to be filled, as phase 0 of cmdCreate does.
					requests_[i].UnloadAsset();
				}
				requests_ = null;
			}
			if(orbList_ != null)
			{
				orbList_.icons.Clear();
				orbList_.cells.Clear();
				Destroy(orbList_.gameObject);
				orbList_ = null;
			}
			if(buttonSort_ != null)
			{		
				Destroy(buttonSort_.gameObject);
				buttonSort_ = null;
			}
			if(tabGear_ != null)
			{		
				Destroy(tabGear_.gameObject);
				tabGear_ = null;
			}
			isCreated_ = false;
		}

		/// <summary>
		/// Clears only the gallery icons, then refills it with the builder picked by resetType: 0
		/// recipe, 1 or 4 sell, 2 equip, 3 all owned orbs. These numbers differ from cmdCreate's
		/// phases, where the recipe list is phase 2.
		/// </summary>
		public void ListReSetUp(int resetType=0)
		{
			foreach(SimUICommonIcon icon in iconGallery_.icons)
			{
				Destroy(icon.gameObject);
			}
			iconGallery_.icons.Clear();
			
			switch(resetType)
			{
			case 0:
				SetupRecipeOrbList();
				break;
			case 1:
			case 4:
				
				SetupSellOrbList();
				break;
			
			case 2:
				SetupEquipOrbList();
				break;
			case 3:
				SetupOrbList();
				break;
			}
		}

		/// <summary>
		/// One icon per distinct id and level among owned orbs, and the first occurrence wins. For
		/// example, orbs [A lv1, A lv1, B lv2] give icons with buttonNo 0 and 2, because buttonNo
		/// is the orb array index, not the gallery position.
		/// </summary>
		public void SetupOrbList()
		{
			List<IdChecker> idCheckList = new List<IdChecker>();
			for(int i=0;i < SimParamManager.jsonEquipDatas.orb.Length;i++)
			{
				int id = SimParamManager.jsonEquipDatas.orb[i].id;
				int level = SimParamManager.jsonEquipDatas.orb[i].level;
				if(IsMultiCheck(id,level,idCheckList))
					continue;
				idCheckList.Add(new IdChecker(id,level));
				
				SimUICommonIcon icon=iconGallery_.AddIcon();
				icon.CreateOrbIcon().Setup(SimParamManager.jsonEquipDatas.orb[i]);
				icon.orbIcon.isNew=SimParamManager.jsonEquipDatas.orb[i].isNew;
				icon.orbIcon.possession=SimItemUtil.GetOrbPossession(id,SimParamManager.jsonEquipDatas.orb[i].level);
				icon.orbIcon.showPossession = true;
				icon.orbIcon.showLack = false;
				icon.button.buttonNo=i;
			}
		}

		/// <summary>
		/// Builds two groups. First comes one icon per recipe at level 1, built from a new
		/// SimJsonOrbData whose uniqueId is the recipe index; recipes are not checked against each
		/// other. Then come owned level-1 orbs that have no recipe icon, shown dimmed and marked
		/// showRecipeNone.
		/// </summary>
		public void SetupRecipeOrbList()
		{
			List<IdChecker> idCheckList = new List<IdChecker>();
			for(int i=0;i < SimParamManager.jsonEquipDatas.orbRecipe.Length;i++)
			{
				int id = SimParamManager.jsonEquipDatas.orbRecipe[i].id;
				int level = RECIPE_LEVEL_ONE;
				
				SimUICommonIcon icon=iconGallery_.AddIcon();
				SimJsonOrbData data=new SimJsonOrbData();
				data.id=id;
				data.isNew=SimParamManager.jsonEquipDatas.orbRecipe[i].isNew;
				data.level=level;
				data.uniqueId=i;
				idCheckList.Add(new IdChecker(id,level));
				
				icon.CreateOrbIcon().Setup(data);
				icon.orbIcon.possession=SimItemUtil.GetOrbPossession(id,data.level);
				icon.orbIcon.showPossession = true;
				// Set when isOrbCreate finds an ingredient short.
				icon.orbIcon.showGenerateNone = isOrbCreate(SimParamManager.jsonEquipDatas.orbRecipe[i],RECIPE_LEVEL_ONE);
				icon.orbIcon.button.isDim = false;
				icon.button.buttonNo=i;
			}
			
			for(int i=0;i < SimParamManager.jsonEquipDatas.orb.Length;i++)
			{
				int id = SimParamManager.jsonEquipDatas.orb[i].id;
				int level = SimParamManager.jsonEquipDatas.orb[i].level;
				if(IsMultiCheck(id,level,idCheckList))
					continue;
				// Owned orbs above level 1 never appear in this list.
				if(level > RECIPE_LEVEL_ONE)
					continue;
				idCheckList.Add(new IdChecker(id,level));
				
				SimUICommonIcon icon=iconGallery_.AddIcon();
				icon.CreateOrbIcon().Setup(SimParamManager.jsonEquipDatas.orb[i]);
				icon.orbIcon.possession=SimItemUtil.GetOrbPossession(id,SimParamManager.jsonEquipDatas.orb[i].level);
				icon.orbIcon.showPossession = true;
				icon.orbIcon.showRecipeNone = true;
				icon.orbIcon.button.isDim = true;
				icon.orbIcon.SetLevelColorBlack();
				// Here buttonNo is the orb array index, while the first loop used the recipe
				// index, so the same number can belong to one icon in each group.
				icon.button.buttonNo=i;
			}
		}

		/// <summary>
		/// Lists the owned orbs a slot can take. It leaves out the orb whose uniqueId matches
		/// orbData_ and merges equal id-and-level pairs, and possession comes from
		/// GetNoneEquipPossession with gearData_. Each of the three checks below sets the same dim
		/// and showLack flags, so several can apply without conflict.
		/// </summary>
		public void SetupEquipOrbList()
		{
			List<IdChecker> idCheckList = new List<IdChecker>();
			for(int i=0;i < SimParamManager.jsonEquipDatas.orb.Length;i++)
			{
				if(orbData_.uniqueId == SimParamManager.jsonEquipDatas.orb[i].uniqueId)
					continue;
				int id = SimParamManager.jsonEquipDatas.orb[i].id;
				int level = SimParamManager.jsonEquipDatas.orb[i].level;
				if(IsMultiCheck(id,level,idCheckList))
					continue;
				idCheckList.Add(new IdChecker(id,level));
				
				SimUICommonIcon icon=iconGallery_.AddIcon();
				int possession = SimItemUtil.GetNoneEquipPossession(id, SimParamManager.jsonEquipDatas.orb[i].level, gearData_);
				icon.CreateOrbIcon().Setup(SimParamManager.jsonEquipDatas.orb[i]);
				icon.orbIcon.isNew=SimParamManager.jsonEquipDatas.orb[i].isNew;
				icon.orbIcon.possession=possession;
				icon.orbIcon.showPossession = true;
				icon.orbIcon.button.buttonNo=i;
				icon.orbIcon.showLack = false;
				// Rarity above the slot's dims the icon: slotRarity_ 3 with orb rarity 4 is
				// dimmed, while equal rarity passes.
				if(slotRarity_ < SimBaseDataUtil.GetBaseData(SimParamManager.jsonEquipDatas.orb[i]).rarity)
				{
					icon.orbIcon.SetLevelColorBlack();
					icon.orbIcon.button.isDim = true;
					icon.orbIcon.showLack = true;
				}
				// Applies only when the gear type and the orb parts both exceed 110 and differ
				// from each other.
				if(SimBaseDataUtil.GetBaseData(gearData_).type > 110 && SimBaseDataUtil.GetBaseData(SimParamManager.jsonEquipDatas.orb[i]).parts > 110 && SimBaseDataUtil.GetBaseData(SimParamManager.jsonEquipDatas.orb[i]).parts != SimBaseDataUtil.GetBaseData(gearData_).type)
				{
					icon.orbIcon.SetLevelColorBlack();
					icon.orbIcon.button.isDim = true;
					icon.orbIcon.showLack = true;
				}
				if(possession == 0)
				{
					icon.orbIcon.SetLevelColorBlack();
					icon.orbIcon.button.isDim = true;
					icon.orbIcon.showLack = true;
				}
			}
		}
		
		/// <summary>
		/// Merges equal id-and-level pairs. For the Sell view, orbs with no unequipped copies stay
		/// in the list but are dimmed. Skipped orbs are not added to idCheckList, so later
		/// duplicates repeat the same checks.
		/// </summary>
		public void SetupSellOrbList()
		{
			List<IdChecker> idCheckList = new List<IdChecker>();
			for(int i=0;i < SimParamManager.jsonEquipDatas.orb.Length;i++)
			{
				int id = SimParamManager.jsonEquipDatas.orb[i].id;
				int level = SimParamManager.jsonEquipDatas.orb[i].level;
				if(IsMultiCheck(id,level,idCheckList))
					continue;
				// For Strength, an orb is dropped when its level is at or past the length of its
				// base data's level array; with length 5, an orb at level 5 is dropped. Orbs with
				// no unequipped copies are dropped too.
				if(viewType_ == (int)OrbViewType.Strength && level >= SimBaseDataUtil.GetBaseData(SimParamManager.jsonEquipDatas.orb[i]).level.Length)
					continue;
				int possession=SimItemUtil.GetNoneEquipPossession(id,SimParamManager.jsonEquipDatas.orb[i].level);
				if(viewType_ == (int)OrbViewType.Strength && possession == 0)
					continue;
				idCheckList.Add(new IdChecker(id,level));
				
				SimUICommonIcon icon=iconGallery_.AddIcon();
				icon.CreateOrbIcon().Setup(SimParamManager.jsonEquipDatas.orb[i]);
				icon.orbIcon.isNew=SimParamManager.jsonEquipDatas.orb[i].isNew;
				icon.orbIcon.possession=possession;
				icon.orbIcon.showPossession = true;
				icon.orbIcon.showLack = false;
				icon.orbIcon.button.buttonNo=i;
				if(possession == 0)
				{
					icon.orbIcon.SetLevelColorBlack();
					icon.orbIcon.button.isDim = true;
				}
			}
		}

	}

}
