/*
 * Builds and owns the delivery selection screen's widgets. cmdCreate loads five prefabs
 * asynchronously, waits until every request is done, then places the icon gallery, tab bar, sort
 * button, inventory and delivery panel under this view's panel. The gallery gets one icon per
 * entry of SimParamManager.jsonEquipDatas.gear, and each icon's buttonNo is that entry's index, so
 * callers map a button back to its gear by index. Equipped gear is labelled through
 * checkEquipHunter and checkEquipHunterNo, and favourites start dimmed. After creation the owning
 * window calls Sort, EquipDataReset and NoneSelectDim, and release_ tears everything down from
 * either cmdRelease or OnDestroy.
 */
using System;
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
  public class SimDeliverySelectView : SimPanelView
  {
    /// <summary>
    /// Indexed by ResourceType, so these paths must stay in the same order as the enum members.
    /// </summary>
    private string[] ResourceNames = new string []
    {
          "Assets/Sim Assets/Interfaces/Prefabs/Icon/SimIconGallery.prefab",
          "Assets/Sim Assets/Interfaces/Prefabs/Equip/SimEquipTab5.prefab",
          "Assets/Sim Assets/Interfaces/Prefabs/GachaQuest/SimMenuSubSort.prefab",
          "Assets/Sim Assets/Interfaces/Prefabs/Equip/SimInventory.prefab",
          "Assets/Sim Assets/Interfaces/Prefabs/Equip/Delivery/SimEquipDeliveryMaterial.prefab"
    };					
    private enum ResourceType
    {
      IconGallery,	
      EquipTab,     
      MenuSubSort,  
      Inventory,    
      DeliveryParam,
                    
      /// <summary>
      /// Keep Num last: its value is the number of paths and sizes requests_.
      /// </summary>
      Num			
   }

    /// <summary>
    /// One load request per ResourceType, created in phase 0 of cmdCreate and polled in phase 1.
    /// </summary>
    private DRAROTEC.SysResourceRequest[] requests_;
    private SimUISortButton buttonSort_;
    private SimUIIconGallery iconGallery_;
    private SimUIEquipSimTab5 tabGear_;
    private SimUIIventory iventory_;
    private SimUIDeliveryParam deliveryParam_;

    public SimUISortButton buttonSort { get { return buttonSort_; } }
    public SimUIIconGallery iconGallery { get { return iconGallery_; } }
    public SimUIEquipSimTab5 tabGear { get { return tabGear_; } }
    public SimUIDeliveryParam deliveryParam { get { return deliveryParam_; } }

    /// <summary>
    /// Sorts and filters the gallery for the selected tab, then updates the tab bar when it exists.
    /// </summary>
    public void Sort(SimSortRule sortRule, SimSortAttribute sortAttributes, int selectedTab,bool isActive = false)
    {
      buttonSort.sortRule = sortRule;
      iconGallery.Sort(sortRule, sortAttributes,
        (icon) => {
          // An icon stays visible in three cases: the weapon tab is selected and its gear type is
          // at or above GameDef.GEAR_TYPE_W_ALL; its gear type equals the selected tab code (for
          // example, tab 101 keeps type 101); or the all-gear tab is selected.
          return (icon.gearIcon.gearBaseData.type >= GameDef.GEAR_TYPE_W_ALL && selectedTab == SimDefine.EQUIP_WEAPON_CATEGORY_WEAPON) ||		
                    (selectedTab == icon.gearIcon.gearBaseData.type) ||		
                    (selectedTab == SimDefine.EQUIP_WEAPON_CATEGORY_GEAR);
        });

      // tabGear_ is only set once cmdCreate has finished, so this guard lets Sort run before the
      // tab bar exists.
      if (tabGear_ != null)
      {
        tabGear_.Setup(selectedTab,isActive);
      }
    }

    /// <summary>
    /// Rebuilds every icon from the current gear list with the same steps as cmdCreate's icon loop,
    /// so flags and buttonNo values match a fresh build.
    /// </summary>
    public void EquipDataReset()
    {
      foreach (SimUICommonIcon icon in iconGallery_.icons)         
      {
        GameObject.Destroy(icon.gameObject);                     
      }
      // Destroying the GameObjects leaves the list entries in place. Clearing it here makes
      // AddIcon start again from index 0.
      iconGallery_.icons.Clear();                                    

      for (int i = 0; i < SimParamManager.jsonEquipDatas.gear.Length; i++)
      {
        var icon = iconGallery_.AddIcon();                                   
        icon.CreateGearIcon().Setup(SimParamManager.jsonEquipDatas.gear[i], SimParamManager.jsonEquipDatas.gear[i].isNew);
        icon.gearIcon.isOrb = true;
        // checkEquipHunter searches all decks, and only gear found there is labelled. The kind of
        // label depends on the gear's slot in the current deck.
        if (checkEquipHunter(SimParamManager.jsonEquipDatas.gear[i]) != null)
        {
          SetEquipName(icon,checkEquipHunterNo(SimParamManager.jsonEquipDatas.gear[i]));
        }

        // Favourites start dimmed, and the window attaches no click handler to them when it hooks
        // its callbacks.
        if (SimParamManager.jsonEquipDatas.gear[i].favorite)
        {
          icon.gearIcon.button.isDim = true;
          icon.gearIcon.isFavorite = true;
        }
        
        // buttonNo is the gear index that the window's click and long-press handlers use to find
        // the gear entry.
        icon.button.buttonNo = i;                                            
      }

      iventory_.Setup();
    }

    /// <summary>
    /// With true, dims every icon that is neither already dimmed nor selected (selection above 0).
    /// With false, clears all dimming, then reapplies the equip labels and the favourite dimming.
    /// </summary>
    public void NoneSelectDim(bool isDim)
    {
      if (isDim)
      {
        foreach (SimUICommonIcon icon in iconGallery_.icons)                      
        {
          if (icon.gearIcon.button.isDim || icon.gearIcon.selection > 0)       
          {
            continue;
          }
          icon.gearIcon.button.isDim = true;                                
        }
      }
      else
      {
        // This branch pairs icons[i] with gear[i], the same pairing the icon-building loops set
        // through buttonNo.
        for (int i = 0; i < SimParamManager.jsonEquipDatas.gear.Length; i++)
        {
          iconGallery_.icons[i].gearIcon.button.isDim = false;

          if (checkEquipHunter(SimParamManager.jsonEquipDatas.gear[i]) != null)
          {
            SetEquipName(iconGallery_.icons[i],checkEquipHunterNo(SimParamManager.jsonEquipDatas.gear[i]));
          }

          if (SimParamManager.jsonEquipDatas.gear[i].favorite)
          {
            iconGallery_.icons[i].gearIcon.button.isDim = true;
            iconGallery_.icons[i].gearIcon.isFavorite = true;
          }
        }
      }
    }

    /// <summary>
    /// Phase 0 starts all loads. Phase 1 returns early on each call until every request reports
    /// done, then builds all widgets in one pass before Done.
    /// </summary>
    public override void cmdCreate()
    {
      
      switch (phase)
      {
        case 0:
          requests_ = new DRAROTEC.SysResourceRequest[(int)ResourceType.Num];  
          for (int i = 0; i < (int)ResourceType.Num; i++)
          {
            requests_[i] = DRAROTEC.SysResourceLoader.Load(ResourceNames[i], DRAROTEC.SysResourceLoadType.Async);    
          }
          ++phase;
          break;

        case 1:
          for (int i = 0; i < (int)ResourceType.Num; i++)
          {
            if (requests_[i].isDone == false)
            {
              return;
            }
          }

          iconGallery_ = DRAROTEC.SysUIPanelManager.Instantiate2d(panelId,                            
                                                          DRAROTEC.SysUIAnchorType.Center,            
                                                          requests_[(int)ResourceType.IconGallery].prefab).GetComponent<SimUIIconGallery>();
          // The gallery is first initialized with the tab layout, then its scroll view is
          // re-anchored to the SelectSell layout under the same panel.
          iconGallery_.Initialize(DRAROTEC.SysUIPanelManager.GetPanel(panelId),
                               SimUIScrollView.AnchorType.WithTab);
          iconGallery_.simScrollView.SetAnchor(DRAROTEC.SysUIPanelManager.GetPanel(panelId).panel.transform, SimUIScrollView.AnchorType.SelectSell);
          iconGallery_.emptyType = SimEmptyMessageType.gear_list;

          for (int i = 0; i < SimParamManager.jsonEquipDatas.gear.Length; i++)
          {
            var icon = iconGallery_.AddIcon();                                   
            icon.CreateGearIcon().Setup(SimParamManager.jsonEquipDatas.gear[i], SimParamManager.jsonEquipDatas.gear[i].isNew);
            icon.gearIcon.isOrb = true;
            if (checkEquipHunter(SimParamManager.jsonEquipDatas.gear[i]) != null)
            {
              SetEquipName(icon,checkEquipHunterNo(SimParamManager.jsonEquipDatas.gear[i]));
            }

            if (SimParamManager.jsonEquipDatas.gear[i].favorite)
            {
              icon.gearIcon.button.isDim = true;
              icon.gearIcon.isFavorite = true;
            }

            icon.button.buttonNo = i;                                            
          }

          tabGear_ = DRAROTEC.SysUIPanelManager.Instantiate2d(panelId,                         
                                                    DRAROTEC.SysUIAnchorType.Top,             
                                                    requests_[(int)ResourceType.EquipTab].prefab).GetComponent<SimUIEquipSimTab5>();
          buttonSort_ = DRAROTEC.SysUIPanelManager.Instantiate2d(panelId,                              
                                                         DRAROTEC.SysUIAnchorType.TopRight,         
                                                         requests_[(int)ResourceType.MenuSubSort].prefab).GetComponent<SimUISortButton>();

          iventory_ = DRAROTEC.SysUIPanelManager.Instantiate2d(panelId,                              
                                                           DRAROTEC.SysUIAnchorType.Bottom,         
                                                           requests_[(int)ResourceType.Inventory].prefab).GetComponent<SimUIIventory>();
          iventory_.Setup();
          // The inventory shares the bottom anchor with the delivery parameter panel and is moved
          // to local Y 150.
          iventory_.transform.SetLocalPositionY(150f);
          deliveryParam_ = DRAROTEC.SysUIPanelManager.Instantiate2d(panelId,                              
                                                           DRAROTEC.SysUIAnchorType.Bottom,         
                                                           requests_[(int)ResourceType.DeliveryParam].prefab).GetComponent<SimUIDeliveryParam>();
          deliveryParam_.Setup();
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

    /// <summary>
    /// Each widget is destroyed only if present, and its field is then nulled, so a second call
    /// (OnDestroy after cmdRelease) does nothing.
    /// </summary>
    protected void release_()
    {
      if (buttonSort_ != null)
      {
        GameObject.Destroy(buttonSort_.gameObject);
        buttonSort_ = null;
      }
      if (iconGallery_ != null)
      {
        iconGallery_.icons.Clear();                                     
        GameObject.Destroy(iconGallery_.gameObject);
        iconGallery_ = null;
      }
      if (tabGear_ != null)
      {
        GameObject.Destroy(tabGear_.gameObject);
        tabGear_ = null;
      }
      if (iventory_ != null )
      {
        GameObject.Destroy(iventory_.gameObject);
        iventory_ = null;
      }
      if (deliveryParam_ != null)
      {
        GameObject.Destroy(deliveryParam_.gameObject);
        deliveryParam_ = null;
      }
    }

    /// <summary>
    /// Returns the first hunter in any deck whose weapon, helmet, armor or gauntlet has the gear's
    /// uniqueId, or null when no hunter holds it.
    /// </summary>
    public SimJsonHunterData checkEquipHunter(SimJsonGearData gearData)
    {
      foreach (var deck in SimParamManager.jsonDeckDatas)
      {
        foreach (var hunter in deck.hunterData)
        {
          if (hunter.weapon.uniqueId == gearData.uniqueId)
          {
            return hunter;
          }

          if (hunter.helmet.uniqueId == gearData.uniqueId)
          {
            return hunter;
          }

          if (hunter.armor.uniqueId == gearData.uniqueId)
          {
            return hunter;
          }

          if (hunter.gauntlet.uniqueId == gearData.uniqueId)
          {
            return hunter;
          }
        }
      }

      return null;
    }

    /// <summary>
    /// Returns the index of the hunter in the current deck that holds the gear, or 99 when that
    /// deck doesn't hold it. userParam.deckNo is one-based, so deck 1 reads jsonDeckDatas[0].
    /// </summary>
    private int checkEquipHunterNo(SimJsonGearData gearData)
    {
      int deckNo = SimParamManager.jsonHome.userParam.deckNo - 1;      
      for (int i = 0; i < SimParamManager.jsonDeckDatas[deckNo].hunterData.Length; i++)
      {
        SimJsonDeckData deck = SimParamManager.jsonDeckDatas[deckNo];
        if (deck.hunterData[i].weapon.uniqueId == gearData.uniqueId ||                  
            deck.hunterData[i].helmet.uniqueId == gearData.uniqueId ||
            deck.hunterData[i].armor.uniqueId == gearData.uniqueId ||
            deck.hunterData[i].gauntlet.uniqueId == gearData.uniqueId)
        {
          return i;
        }
      }
      return  99;
    }

    /// <summary>
    /// Indices 0 to 2 get a per-hunter label; any higher value, including 99, only sets isEquip.
    /// Example: gear held by the second hunter of the current deck gives 1 and SetupEquipHunter(1),
    /// while gear held only in another deck gives 99 and isEquip.
    /// </summary>
    private void SetEquipName(SimUICommonIcon icon,int equipNo)
    {
      if (equipNo < 3)                                                   
      {
        icon.gearIcon.SetupEquipHunter(equipNo);
      }
      else
      {
        icon.gearIcon.isEquip = true;
      }
    }
  }
}
