/*
 * Runs the gear delivery selection window. OnInitialize restores the saved sort, starts an
 * equipment request when no gear list is cached, and creates a fresh ten-slot
 * SimParamManager.deliveryParameter; cmdCreate then waits for that data, builds
 * SimDeliverySelectView and applies the sort. cmdInput is a phase machine: it hooks button
 * callbacks, turns whatever they set into transitions to the sort dialog, a yes/no dialog or the
 * next window, and unhooks them before handing control on. Tapping icons fills
 * deliveryParameter.deliveryGear from index 0, each icon's selection shows its slot plus one, and
 * ExpCaluculation keeps gold, medal and labels in step.
 */
using System;
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
  public class SimDeliverySelectWindow : SimWindowBase
  {
    private SimDeliverySelectView view_;
    
    private SimWindowInputResult inputResult_;
    private SysCommandRequest cmdRequest_;
    private SimSeqSortDialog sortDialog_;
    private int selectedTab_;

    private SimSeqHttpRequestGetEquipData equipData_;

    
    private SimSortRule sortRule_ = SimSortRule.Rarity;                      
    private SimSortAttribute sortAttributes_ = SimSortAttribute.All;         

    /// <summary>
    /// type is the initial tab code, using the values OnPressTab assigns: 0 for all, 110 for
    /// weapons, 101 to 103 for helmet, armor and glove.
    /// </summary>
    public SimDeliverySelectWindow(int type = 0)
    {
      selectedTab_ = type;
    }

    public override SimViewBase OnInitialize()
    {
      SimSortMemorize.Load(SimSortOccasion.DeliverySelect, ref sortRule_, ref sortAttributes_);
      // When GetNoneSortCheckTab returns a different rule for this tab, that rule replaces the
      // saved one and the attribute filter is reset to All.
      SimSortRule sortRuleNoneSort = SimIconUtil.GetNoneSortCheckTab(sortRule_, selectedTab_);    
      if (sortRuleNoneSort != sortRule_)
      {
        sortRule_ = sortRuleNoneSort;
        sortAttributes_ = SimSortAttribute.All; 
      }

      menuTitle = SysTextData.GetText("equip_gear_delivery");
      // The equipment request starts only when no gear list is cached. Phase 0 of cmdCreate waits
      // for it and stores the result.
      if (SimParamManager.jsonEquipDatas == null)
      {
        equipData_ = new SimSeqHttpRequestGetEquipData();   
      }
      SimParamManager.deliveryParameter = new SimDeliveryParameter();					 
      // Ten slots is the delivery capacity. OnPressIcon compares the slot number against this
      // length, and DeliveryGearNumberDown counts up to 10.
      SimParamManager.deliveryParameter.deliveryGear = new SimJsonGearData[10];			 
      view_ = new SimDeliverySelectView();                           
      return view_;
    }

    /**
     * 表示系の内部データを生成します。
     */
    public override void cmdCreate()
    {
      switch (phase)
      {
        case 0:
          if (equipData_ != null)
          {
            // Breaks without advancing while the request is pending, so the next call polls again.
            if (!equipData_.request.isDone)
            {
              break;
            }
            SimParamManager.jsonEquipDatas = equipData_.jsonResult;
            equipData_ = null;
          }
          phase++;
          break;
        case 1:
          WaitCommand(view_, view_.cmdCreate);
          ++phase;
          break;
        
        case 2:
          view_.Sort(sortRule_, sortAttributes_, selectedTab_,true);           
          view_.iconGallery.ShowLabelDelivery(sortRule_);				   
          GainUpdateLabel(0);
          Done();
          break;
      }
    }

    /// <summary>
    /// Phases: 0 prepares and hooks the callbacks, 1 polls, 100 and 101 run the sort dialog, and
    /// 200 and 201 wait on the yes/no dialog. Cases jump with goto and set phase themselves so
    /// later calls resume in the right place.
    /// </summary>
    public override void cmdInput()
    {
      switch (phase)
      {
        
        case 0:
          // Reset explicitly because cases 101 and 201 jump here with their own phase still set.
          phase = 0;                          
          inputResult_ = null;                                
          cmdRequest_ = null;                                 
          sortDialog_ = null;                                 

          // During the gear-sell option tutorial, the window only opens the tutorial dialog and
          // ends before any callback is hooked.
          if (SimTutorialUtil.IsOptionTutorial(TutorialDef.OPTION_GEAR_SELL))
          {
            inputResult_ = new SimWindowInputResult { changeType = SimWindowChangeType.Open,       
                                                      nextWindow = new SimTutorialDialogWindow(TutorialDef.OPTION_GEAR_SELL) };
            Done(inputResult_);                                 
            return;
          }

          // Once a delivery has finished, this queues the medal dialog when medals were gained,
          // clears both flags, then rebuilds, relabels and re-sorts the icons from the gear list.
          if (SimParamManager.deliveryParameter.isDelivery)      
          {
            if (SimParamManager.deliveryParameter.gainMedal > 0)  
            {
              inputResult_ = new SimWindowInputResult { changeType = SimWindowChangeType.Open,
                                                        nextWindow = new SimItemGetDialogWindow(SimParamManager.deliveryParameter.gainMedal) };
              DRAROTEC.SysUIPanelManager.PushRaycastPriority(DRAROTEC.SysUILayerId.Dialog);
            }
            SimParamManager.deliveryParameter.gainMedal = 0;
            SimParamManager.deliveryParameter.isDelivery = false;
            view_.EquipDataReset();                                 
            GainUpdateLabel(0);
            view_.Sort(sortRule_, sortAttributes_, selectedTab_,true);
            view_.iconGallery.ShowLabelDelivery(sortRule_);			
          }
          addCallback_();                                   
          SimUIManager.BeginAcceptButtonPress();
          ++phase;
          break;

        
        case 1:
          // Callbacks only set sortDialog_, cmdRequest_ or inputResult_. This phase turns those
          // fields into transitions, checking the sort dialog first.
          if (sortDialog_ != null)
          {
            goto case 100;
          }

          if (cmdRequest_ != null)
          {
            goto case 200;
          }

          
          if (inputResult_ == null)
          {
            // A result already set by a callback, such as the long-press detail window or OK's
            // delivery dialog, takes priority over SimUIManager.inputResult.
            inputResult_ = SimUIManager.inputResult;                        
            if (inputResult_ == null)
            {
              break;
            }
          }

          removeCallback_();  
          SimUIManager.EndAcceptButtonPress();
          Done(inputResult_);
          break;

        
        case 100:
          // Set explicitly because this case is reached by goto from phase 1, and the increment
          // must land on 101.
          phase = 100;
          removeCallback_();
          SimUIManager.EndAcceptButtonPress();
          WaitSequence(sortDialog_);
          ++phase;
          break;

        case 101:
          // A non-null result from the sort dialog ends this window with it. Otherwise the
          // sort-change handler is detached and phase 0 hooks the callbacks again.
          inputResult_ = lastRequest.result as SimWindowInputResult;
          if (inputResult_ != null)
          {
            Done(inputResult_);
            return;
          }
          sortDialog_.onSortChange -= this.OnSortChange;
          sortDialog_ = null;
          goto case 0;

        
        case 200:
          phase = 200;
          removeCallback_();
          SimUIManager.EndAcceptButtonPress();
          WaitRequest(cmdRequest_);
          ++phase;
          break;

        case 201:
          inputResult_ = cmdRequest_.result as SimWindowInputResult;
          // A confirmNo of 2 opens the delivery dialog the same way OnPressOK does. A value of 1
          // goes back to phase 0, which hooks the callbacks again so selection continues.
          int confirmNo = (int)cmdRequest_.result;
          if (confirmNo == 2)
          {
            inputResult_ = new SimWindowInputResult { changeType = SimWindowChangeType.Open,
                                                      nextWindow = new SimDeliveryDialogWindow() };  
            SysUIPanelManager.PushRaycastPriority(SysUILayerId.Dialog);
          }
          else if (confirmNo == 1)
          {
            goto case 0;
          }
          if (inputResult_ != null)
          {
            Done(inputResult_);
          }
          break;
      }
    }

    /// <summary>
    /// Returns until the view and its gallery exist. After that, copies the view panel's depth to
    /// the gallery's scroll-view panel whenever they differ, resetting the scroll position after
    /// each change.
    /// </summary>
    public override void Update()
    {
      if (view_ == null)
      {
        return;
      }
      if (view_.iconGallery == null)
      {
        return;
      }
      if (view_.iconGallery.simScrollView.scrollView.panel.depth != SysUIPanelManager.GetPanel(view_.panelId).panel.depth)
      {												 
        view_.iconGallery.simScrollView.scrollView.panel.depth = SysUIPanelManager.GetPanel(view_.panelId).panel.depth;
        view_.iconGallery.simScrollView.ResetPosition();
      }
    }

    public override void cmdShow()
    {
      SimUIManager.ticker.Setup(TickerDef.EQUIP_SELL_GEAR);
      // Only args[0] is passed on to the base show command.
      SelfCommand(base.cmdShow, new object[] { args[0] });  
      Done();
    }

    public override void cmdRelease()
    {
      SimParamManager.deliveryParameter = new SimDeliveryParameter();					
      SimParamManager.deliveryParameter.deliveryGear = new SimJsonGearData[10];		
      SimParamManager.deliveryParameter = null;										
      SimSeqHttpRequestGearIsNewOff newOffRequest = null;				    
      bool isSimRewarShow = false;													
      // Clears the new flag on every gear locally. A single SimSeqHttpRequestGearIsNewOff is then
      // started and waited on, but only if at least one flag was set.
      foreach (var equip in SimParamManager.jsonEquipDatas.gear)				    
      {
        if (equip.isNew == true)			
        {
          isSimRewarShow = true;												    
          equip.isNew = false;													    
        }
      }
      if (isSimRewarShow)
      {
        newOffRequest = new SimSeqHttpRequestGearIsNewOff();       
      }
      if (newOffRequest != null)
      {
        WaitSequence(newOffRequest);                                   
      }
      // The view's release is waited on only when a view was created.
      if (view_ != null)
      {
        WaitCommand(view_, view_.cmdRelease);									 
      }
      Done();
    }

    /// <summary>
    /// Disabled or hidden icons get no handlers. Favourites get only the long-press handler, so
    /// they can be opened for detail but not selected.
    /// </summary>
    private void addCallback_()
    {
      view_.buttonSort.button.onPressOn += OnPressSortButton;          
      foreach (SimUICommonIcon icon in view_.iconGallery.icons)      
      {
        if (icon.button.isEnable && icon.button.isDisplay)           
        {
          if(icon.gearIcon.isFavorite == false)
            icon.button.onClick += OnPressIcon;                                     
          icon.button.onLongTap += OnLongPressIcon;                               
        }
      }
      foreach (SimUIEquipTabIcon icon in view_.tabGear.tabButton)   
      {
        icon.button.onPressOn += OnPressTab;                        
      }
      view_.deliveryParam.ResetButton.onPressOn += OnPressReset;				 
      view_.deliveryParam.OkButton.onPressOn += OnPressOK;						 
    }

    /// <summary>
    /// Mirrors addCallback_ without the favourite check. Removing a handler that was never added
    /// leaves the event unchanged.
    /// </summary>
    private void removeCallback_()
    {
      view_.buttonSort.button.onPressOn -= OnPressSortButton;          
      foreach (SimUICommonIcon icon in view_.iconGallery.icons)      
      {
        if (icon.button.isEnable && icon.button.isDisplay)           
        {
          icon.button.onClick -= OnPressIcon;                                     
          icon.button.onLongTap -= OnLongPressIcon;                                  
        }
      }
      foreach (SimUIEquipTabIcon icon in view_.tabGear.tabButton )   
      {
        icon.button.onPressOn -= OnPressTab;                        
      }
      view_.deliveryParam.ResetButton.onPressOn -= OnPressReset;				 
      view_.deliveryParam.OkButton.onPressOn -= OnPressOK;						 
    }

    /// <summary>
    /// Removes the click handler first so no icon ends up subscribed twice, then re-adds it only on
    /// buttons that are not dimmed.
    /// </summary>
    private void ReStartPressIcon()                                           
    {
      foreach (SimUICommonIcon icon in view_.iconGallery.icons)      
      {
        icon.button.onClick -= OnPressIcon;                                     
        if (!icon.button.isDim)														     
        {
          icon.button.onClick += OnPressIcon;
        }
      }
    }

    /// <summary>
    /// Only creates the dialog; phase 1 of cmdInput sees sortDialog_ and runs it. Tab 110 uses the
    /// weapon dialog type, 0 the general one, and any other tab the guard one.
    /// </summary>
    private void OnPressSortButton(int buttonNo)
    {
      if (selectedTab_ == 110)					     
      {
        sortDialog_ = new SimSeqSortDialog(sortRule_, sortAttributes_, SimSortDialogType.SellGearWeapon);    
      }
      else if (selectedTab_ == 0)				   	
      {
        sortDialog_ = new SimSeqSortDialog(sortRule_, sortAttributes_, SimSortDialogType.SellGear);          
      }
      else
      {
        sortDialog_ = new SimSeqSortDialog(sortRule_, sortAttributes_, SimSortDialogType.SellGearGuard);     
      }
      sortDialog_.onSortChange += OnSortChange;                        
    }

    /// <summary>
    /// Does nothing when the rule and filter are unchanged. Otherwise re-sorts, refreshes the
    /// labels and saves the choice for this occasion.
    /// </summary>
    private void OnSortChange(SimSortRule sortRule, SimSortAttribute sortAttributes)
    {
      if (sortRule_ != sortRule || 
          sortAttributes_ != sortAttributes)
      {
        sortRule_ = sortRule;                            
        sortAttributes_ = sortAttributes;                
        view_.Sort(sortRule_, sortAttributes_, selectedTab_,true);
        view_.iconGallery.ShowLabelDelivery(sortRule_);			
        SimSortMemorize.Save(SimSortOccasion.DeliverySelect, sortRule_, sortAttributes_, 0);  
      }
    }

    /// <summary>
    /// buttonNo is the gear index set by the view. DeliveryGearCheck returns the new slot number,
    /// or 0 when the tap deselected the gear. Example: with nine gears chosen, the next tap fills
    /// index 9 and returns 10, which equals the array length, so all unselected icons are dimmed.
    /// </summary>
    private void OnPressIcon(int buttonNo)
    {
      if (view_.iconGallery.icons[buttonNo] != null)
      {
        int selectNumber = DeliveryGearCheck(SimParamManager.jsonEquipDatas.gear[buttonNo]);
        view_.iconGallery.icons[buttonNo].gearIcon.selection = selectNumber;       
        
        if (selectNumber == SimParamManager.deliveryParameter.deliveryGear.Length)
        {
          view_.NoneSelectDim(true);
        }
        ExpCaluculation();					
      }
    }

    private void OnLongPressIcon(int buttonNo)
    {
      // Rejects button numbers outside the gear list before indexing it.
      if (SimParamManager.jsonEquipDatas.gear.Length <= buttonNo)
      {
        return;
      }

      // Setting inputResult_ is enough: phase 1 of cmdInput picks it up and moves on to the detail
      // window. The weapon id comes from the first hunter of the first deck.
      inputResult_ = new SimWindowInputResult { changeType = SimWindowChangeType.Next,   
                          nextWindow = new SimGearDetailWindow(SimParamManager.jsonEquipDatas.gear[buttonNo],
                                              SimParamManager.jsonDeckDatas[0].hunterData[0].weapon.id,	
                                              SimParamManager.jsonHome.friendList[SimHunterUtil.GetHomeUserRank()].hunter.gender,
                                              0L, false, -1) };								
    }

    private void OnPressTab(int buttonNo)
    {
      // Maps tab buttons to tab codes. Any other button returns without re-sorting or saving.
      switch (buttonNo)
      {
        case (int)SimUIEquipSimTab5.TabType.All:
          selectedTab_ = 0;
          break;
        case (int)SimUIEquipSimTab5.TabType.Weapon:
          selectedTab_ = 110;
          break;
        case (int)SimUIEquipSimTab5.TabType.Helmet:
          selectedTab_ = 101;
          break;
        case (int)SimUIEquipSimTab5.TabType.Armor:
          selectedTab_ = 102;
          break;
        case (int)SimUIEquipSimTab5.TabType.Glove:
          selectedTab_ = 103;
          break;
        default:
          return;
      }
      SimSortRule sortRuleNoneSort = SimIconUtil.GetNoneSortCheckTab(sortRule_, selectedTab_);
      if (sortRuleNoneSort != sortRule_)
      {
        sortRule_ = sortRuleNoneSort;
        sortAttributes_ = SimSortAttribute.All; 
      }
      
      view_.Sort(sortRule_, sortAttributes_, selectedTab_,true);
      view_.iconGallery.ShowLabelDelivery(sortRule_);			
      SimSortMemorize.Save(SimSortOccasion.DeliverySelect, sortRule_, sortAttributes_, 0);  
    }

    /// <summary>
    /// Clears every selection number and replaces the slots with a new empty ten-slot array. It
    /// then recomputes the totals (now zero) and removes the full-selection dimming.
    /// </summary>
    private void OnPressReset(int buttonNo)
    {
      foreach (SimUICommonIcon icon in view_.iconGallery.icons)
      {
        icon.gearIcon.selection = 0;                                  
      }
      SimParamManager.deliveryParameter.deliveryGear = new SimJsonGearData[10];		  
      ExpCaluculation();											  
      view_.NoneSelectDim(false);									 
    }

    /// <summary>
    /// Scans the filled slots. If any chosen gear is equipped by a hunter in any deck, a yes/no
    /// dialog is requested through cmdRequest_, which phase 1 of cmdInput then waits on; otherwise
    /// the delivery dialog opens directly.
    /// </summary>
    private void OnPressOK(int buttonNo)
    {
      bool set = false;
      foreach (var deliveryGear in SimParamManager.deliveryParameter.deliveryGear)	 
      {
        if (deliveryGear == null)													 
        {
          break;
        }

        if (view_.checkEquipHunter(deliveryGear) != null)							
        {
          set = true;													
          break;
        }
      }
      if (set)																		
      {
        cmdRequest_ = SimSeqMessageDialog.CreateYesNo(SysTextData.GetText("equip_delivery_warning_text01"), SysUIPanelId.Dialog).request;
      }
      else																			
      {
        inputResult_ = new SimWindowInputResult { changeType = SimWindowChangeType.Open,       
                        nextWindow = new SimDeliveryDialogWindow() };  
        SysUIPanelManager.PushRaycastPriority(SysUILayerId.Dialog);
      }
    }


    /// <summary>
    /// Slots stay packed from index 0, so the first null ends the list. A new gear goes into the
    /// first free slot and i + 1 is returned as its number. Gear already present (same object) is
    /// removed, later numbers and slots shift down by one, and 0 is returned. Example: with slots
    /// A, B, C, tapping B leaves A, C, and C's number goes from 3 to 2.
    /// </summary>
    private int DeliveryGearCheck(SimJsonGearData gearData)
    {														
      for (int i = 0; i < SimParamManager.deliveryParameter.deliveryGear.Length; i++)
      {
        if (SimParamManager.deliveryParameter.deliveryGear[i] == null)
        {
          SimParamManager.deliveryParameter.deliveryGear[i] = gearData;
          return i + 1;
        }
        else if (object.ReferenceEquals(SimParamManager.deliveryParameter.deliveryGear[i], gearData))
        {
          int maxGear = SimParamManager.deliveryParameter.deliveryGear.Length - 1;
          // A filled last slot means NoneSelectDim(true) dimmed the other icons, so removing one
          // undims them and restores the click handlers.
          if (SimParamManager.deliveryParameter.deliveryGear[maxGear] != null)		
          {
            view_.NoneSelectDim(false);												
            ReStartPressIcon();														
          }
          SimParamManager.deliveryParameter.deliveryGear[i] = null;
          DeliveryGearNumberDown(i +1 );											
          DeliveryGearAdjust(i);													
          return 0; 
        }
      }
      return 0;
    }

    /// <summary>
    /// startNo is the removed number. Each number above it, up to 10, is lowered on the first icon
    /// found with it. Example: removing 2 turns 3 into 2, 4 into 3, and so on.
    /// </summary>
    private void DeliveryGearNumberDown(int startNo)							 
    {
      for (int i = startNo+1; i < 11; i++)
      {
        for (int j = 0; j < view_.iconGallery.icons.Count; j++)					 
        {
          if (view_.iconGallery.icons[j].gearIcon.selection == i)				 
          {
            view_.iconGallery.icons[j].gearIcon.selection--;
            break;															 
          }
        }
      }
    }

    /// <summary>
    /// Shifts every slot from startNo onward one place left and clears the last one, keeping the
    /// list packed.
    /// </summary>
    private void DeliveryGearAdjust(int startNo)								
    {
      for (int i = startNo; i < SimParamManager.deliveryParameter.deliveryGear.Length -1 ; i++)
      {
        SimParamManager.deliveryParameter.deliveryGear[i] = SimParamManager.deliveryParameter.deliveryGear[i + 1];
      }
      int maxGear = SimParamManager.deliveryParameter.deliveryGear.Length - 1;	
      SimParamManager.deliveryParameter.deliveryGear[maxGear] = null;
    }

    /// <summary>
    /// Sums base price and medal over the filled slots, stores them as gainGold and gainMedal, and
    /// passes the count to the labels. Example: two gears priced 100 and 250 give gold 350 and
    /// count 2.
    /// </summary>
    private void ExpCaluculation()                                 
    {
      int gold = 0;
      int medal = 0;
      int selectNumber = 0;
      foreach (SimJsonGearData gear in SimParamManager.deliveryParameter.deliveryGear)
      {
        if (gear == null)
        {
          break;
        }
        SimJsonGearBaseData gearBaseData = SimBaseDataUtil.GetBaseData(gear);		
        gold += gearBaseData.price;
        medal += gearBaseData.medal;
        selectNumber += 1;
      }
      SimParamManager.deliveryParameter.gainGold = gold;							
      SimParamManager.deliveryParameter.gainMedal = medal;						
      GainUpdateLabel(selectNumber);
    }


    private void GainUpdateLabel(int selectNumber)
    {
      view_.deliveryParam.gainGoldLabel.text = SimParamManager.deliveryParameter.gainGold.ToString();
      view_.deliveryParam.gainHunterMedalLabel.text = SimParamManager.deliveryParameter.gainMedal.ToString();
      // The fraction text gets the chosen count and the slot capacity, for example 3 and 10.
      string[] param = {selectNumber.ToString() ,SimParamManager.deliveryParameter.deliveryGear.Length.ToString()}; 
      view_.deliveryParam.selectNumber.text = SysTextData.GetText("equip_fraction",param);

      // With the slots kept packed, a filled first slot means at least one gear is chosen, which
      // is when OK and Reset become usable.
      if (SimParamManager.deliveryParameter.deliveryGear[0] != null)		
      {
        view_.deliveryParam.OkButton.isEnable = true;				    
        view_.deliveryParam.ResetButton.isEnable = true;				
      }
      else																
      {
        view_.deliveryParam.OkButton.isEnable = false;					
        view_.deliveryParam.ResetButton.isEnable = false;				
      }
    }

  }
}
