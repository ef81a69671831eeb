/*
 * Shows the player's gear as a sortable, tab-filtered icon list and lets them pick one piece to
 * awaken. Initialization restores the remembered sort rule and starts an equip-data fetch when
 * none is cached. cmdCreate waits for that fetch, builds the view and sorts it. Update then adds
 * icons in batches and runs one full sort once every gear has an icon. cmdInput polls for a result
 * set by the icon callbacks (select or details) or handles the sort dialog, and cmdRelease clears
 * the gear "new" flags, sending one server request if any were set.
 */
using System;

namespace Simulation
{
	public class SimArousalGearSelectWindow : SimWindowBase
	{
		private const int DEPTH_FRONT = -98;
		
		private SimEquipGearSelectView view_;
		private SimWindowInputResult inputResult_;
		private SimSeqSortDialog sortDialog_;
		/// <summary>
		/// Tab category value compared against SimDefine constants; set by the constructor and by
		/// OnPressTab, and passed to every Sort call.
		/// </summary>
		private int selectedTab_;
		/// <summary>
		/// Non-null only while the equip-data fetch started in OnInitialize is pending; cmdCreate
		/// phase 0 polls it.
		/// </summary>
		private SimSeqHttpRequestGetEquipData equipData_;
		/// <summary>
		/// Becomes true after the single full sort that Update runs once icons exist for all gear.
		/// </summary>
		private bool firstSort_;
		private SimSortRule sortRule_ = SimSortRule.Rarity;
		private SimSortAttribute sortAttributes_ = SimSortAttribute.All;
		/// <summary>
		/// Upper bound on how many gear icons Update creates per call.
		/// </summary>
		private int NUM_CELLS = 25;
		
		public SimArousalGearSelectWindow( int type)
		{
			selectedTab_ = type;
		}
		
		public override SimViewBase OnInitialize()
		{
			SimSortMemorize.Load(SimSortOccasion.ArousalGearSelect, ref sortRule_, ref sortAttributes_ );
			// GetNoneSortCheckTab may swap the remembered rule for one suited to the tab; whenever
			// it does, the attribute filter is reset to All.
			SimSortRule sortRuleTemp = SimIconUtil.GetNoneSortCheckTab(sortRule_, selectedTab_);
			if( sortRuleTemp != sortRule_) {
				sortRule_ = sortRuleTemp;
				sortAttributes_ = SimSortAttribute.All;
			}
			
			menuTitle = DRAROTEC.SysTextData.GetText("equip_gear_arousal_select");
			// The fetch starts only when no equip data is cached; otherwise cmdCreate phase 0
			// passes straight through.
			if (SimParamManager.jsonEquipDatas == null) {
				equipData_ = new SimSeqHttpRequestGetEquipData();
			}
				
			view_ = new SimEquipGearSelectView(sortRule_);
			
			return view_;
		}
		
		
		public override void cmdCreate()
		{
			// Each call advances at most one phase, so the sequence is driven by repeated calls.
			switch (phase) {
			case 0://equipdata
				if (equipData_ != null) {
					// Breaking without phase++ keeps phase 0, so the request is polled again on
					// the next call.
					if ( equipData_.request.isDone == false) {
						break;
					}
					// Caches the result globally and drops the request, so later windows see
					// jsonEquipDatas and skip the fetch.
					SimParamManager.jsonEquipDatas = equipData_.jsonResult;
					equipData_ = null;
				}
				phase++;
				break;
				
			case 1:
				WaitCommand(view_, view_.cmdCreate);
				phase++;
				break;
			
			case 2:
				view_.Sort(sortRule_, sortAttributes_, selectedTab_, true);
				view_.iconGallery.ShowLabelArousal(sortRule_);
				view_.DimGearIcons(2);
				view_.SetLackIcons();
				Done();
				break;
				
			}
			
			return;
		
		}
		
		/// <summary>
		/// Phase 0 sets up and registers callbacks, phase 1 polls for a result, phases 100 and 101
		/// run the sort dialog and then loop back to phase 0.
		/// </summary>
		public override void cmdInput()
		{
			switch (phase) {
			case 0:
				phase = 0;
				inputResult_ = null;
				sortDialog_ = null;
				
				// While the gear-awake option tutorial applies, the tutorial dialog opens and
				// input ends before any callback is registered.
				if( SimTutorialUtil.IsOptionTutorial(TutorialDef.OPTION_GEAR_AWAKE)){
					inputResult_ = new SimWindowInputResult(){ changeType = SimWindowChangeType.Open, nextWindow = new SimTutorialDialogWindow(TutorialDef.OPTION_GEAR_AWAKE) };
					Done(inputResult_);
					return;
				}
				
				addCallback_();
				SimUIManager.BeginAcceptButtonPress();
				view_.DimGearIcons(2);
				phase++;
				break;
				
			case 1:
				// sortDialog_ is set only by OnPressSortButton. inputResult_ may already be set by
				// an icon callback; otherwise it is taken from SimUIManager, and returning leaves
				// phase 1 so polling continues.
				if (sortDialog_ == null) {
					if (inputResult_ == null) {
						inputResult_ = SimUIManager.inputResult;
						if (inputResult_ == null) {
							return;
						}
					}
					removeCallback_();
					SimUIManager.EndAcceptButtonPress();
					Done(inputResult_);
					break;
				}
				goto case 100;
				
			case 100:
				phase = 100;
				// Callbacks are removed while the dialog runs, so icon and tab presses cannot
				// overwrite inputResult_ or the tab meanwhile.
				removeCallback_();
				SimUIManager.EndAcceptButtonPress();
				WaitSequence(sortDialog_);
				phase++;
				break;
				
			case 101:
				// A window result from the dialog ends input. Otherwise the handler is detached
				// and goto case 0 clears state and re-registers callbacks.
				inputResult_ = lastRequest.result as SimWindowInputResult; 
				if (inputResult_!= null) {
	            	Done(inputResult_);
					return;
	            }else{
					sortDialog_.onSortChange -= OnSortChange;
					sortDialog_ = null;
				}
				goto case 0;
				
			}
		}
		
		public override void cmdShow()
		{
			// args[0] carries the window change type as an int.
			var changeType = (SimWindowChangeType)((int)args[0]);
			
			// On Back or Bookmark the equip data is reset and the list is re-sorted, so icons
			// reflect data the next window may have changed; bookmark set by OnPressIcon is
			// cleared.
			if(changeType == SimWindowChangeType.Back || changeType == SimWindowChangeType.Bookmark){
				bookmark=false;
				view_.EquipDataReset();
				view_.Sort(sortRule_, sortAttributes_, selectedTab_, true);
				view_.iconGallery.ShowLabelArousal(sortRule_);
				view_.DimGearIcons(2);
				view_.SetLackIcons();
			}
			
			SimUIManager.ticker.Setup( TickerDef.EQUIP_AROUSAL);
			
			SelfCommand(base.cmdShow, args[0]);
			Done();
		}
		
		public override void cmdRelease()
		{
			// Every gear's isNew is cleared locally; the request is created only when at least one
			// flag was set, so nothing is sent otherwise.
			SimSeqHttpRequestGearIsNewOff request = null;
			bool isNew = false;
			foreach( SimJsonGearData gearData in SimParamManager.jsonEquipDatas.gear){
				if(gearData.isNew){
					isNew=true;
					gearData.isNew = false;
				}
			}
			if(isNew){
				request = new SimSeqHttpRequestGearIsNewOff();
			}
			
			if(request!=null){
				WaitSequence(request);
			}
			
			Done();
		}
		
		/// <summary>
		/// Runs each frame once the view exists; keeps the scroll panel's depth equal to the window
		/// panel's depth and resets the scroll position when it changes.
		/// </summary>
		public override void Update()
		{
			if (view_ == null) {
				return;
			}
			if (view_.iconGallery == null) {
				return;
			}
			if (view_.iconGallery.simScrollView.scrollView.panel.depth != DRAROTEC.SysUIPanelManager.GetPanel(view_.panelId).panel.depth) {
				view_.iconGallery.simScrollView.scrollView.panel.depth = DRAROTEC.SysUIPanelManager.GetPanel(view_.panelId).panel.depth;
				view_.iconGallery.simScrollView.ResetPosition();
			}
			// Icons are grown in batches: for example 60 gear with NUM_CELLS 25 gives 25, 25 and
			// 10 icons over three calls, after which the else branch sorts once.
			if (view_.iconGallery.icons.Count < SimParamManager.jsonEquipDatas.gear.Length) {
				int len = Math.Min( NUM_CELLS, SimParamManager.jsonEquipDatas.gear.Length - view_.iconGallery.icons.Count);
				for( int i = 0; i < len; i++){
					// The index passed is the current icon count, so icons are created in
					// gear-array order.
					view_.AddGearIcon(view_.iconGallery.icons.Count);
					view_.iconGallery.icons[view_.iconGallery.icons.Count-1].gameObject.SetActive(false);
				}
				
				view_.DimGearIcons(2);
				view_.iconGallery.simScrollView.ResetPosition();
				// Handlers are attached to every enabled, displayed icon, including icons from
				// earlier batches; dimmed icons get only the long-tap handler.
				foreach (var icon in view_.iconGallery.icons) {
					if (icon.button.isEnable && icon.button.isDisplay) {
						if (!icon.button.isDim) {
							icon.button.onClick += OnPressIcon;
						}
						icon.button.onLongTap += OnLongPressIcon;
					}
				}
			} else if(!firstSort_){
				view_.Sort(sortRule_, sortAttributes_, selectedTab_, true);
				view_.iconGallery.ShowLabelArousal(sortRule_);
				view_.DimGearIcons(2);
				view_.SetLackIcons();
				firstSort_ = true;
			}
		}
		
		/// <summary>
		/// Dimmed icons get only the long-tap handler, so they can show details but cannot be
		/// selected.
		/// </summary>
		private void addCallback_()
		{
			view_.buttonSort.button.onPressOn += OnPressSortButton;
			foreach (var icon in view_.iconGallery.icons) {
				if (icon.button.isEnable && icon.button.isDisplay) {
					if (!icon.button.isDim) {
						icon.button.onClick += OnPressIcon;
					}
					icon.button.onLongTap += OnLongPressIcon;
				}
			}
			foreach (var tabButton in view_.tabGear.tabButton) {
				tabButton.button.onPressOn += OnPressTab;
			}
			return;
		}
		
		private void removeCallback_()
		{
			// Removal ignores the dim state, so handlers are removed from every enabled, displayed
			// icon whether or not it is dimmed.
			view_.buttonSort.button.onPressOn -= OnPressSortButton;
			foreach (var icon in view_.iconGallery.icons) {
				if (icon.button.isEnable && icon.button.isDisplay) {
					icon.button.onClick -= OnPressIcon;
					icon.button.onLongTap -= OnLongPressIcon;
				}
			}
			foreach (var tabButton in view_.tabGear.tabButton) {
				tabButton.button.onPressOn -= OnPressTab;
			}
			return;
		}
		
		/// <summary>
		/// The dialog type follows the tab: weapon, gear, or guard for any other tab. This only
		/// creates the dialog; cmdInput phase 1 notices it and runs it.
		/// </summary>
		private void OnPressSortButton(int buttonNo)
		{
			if(selectedTab_ == SimDefine.EQUIP_WEAPON_CATEGORY_WEAPON){
				sortDialog_ = new SimSeqSortDialog(sortRule_, sortAttributes_, SimSortDialogType.GearWeapon);
			}else if(selectedTab_ == SimDefine.EQUIP_WEAPON_CATEGORY_GEAR){
				sortDialog_ = new SimSeqSortDialog(sortRule_, sortAttributes_, SimSortDialogType.Gear);
			}else{
				sortDialog_ = new SimSeqSortDialog(sortRule_, sortAttributes_, SimSortDialogType.GearGuard);
			}
			sortDialog_.onSortChange += OnSortChange;
		}
		
		private void OnSortChange(SimSortRule sortRule, SimSortAttribute sortAttributes)
		{
			// Only an actual change re-sorts the view and saves the rule for this occasion.
			if (sortRule_ != sortRule || sortAttributes_ != sortAttributes) {
				sortRule_ = sortRule;
				sortAttributes_ = sortAttributes;
				view_.Sort(sortRule_, sortAttributes_, selectedTab_, true);
				view_.iconGallery.ShowLabelArousal(sortRule_);
				SimSortMemorize.Save(SimSortOccasion.ArousalGearSelect, sortRule_, sortAttributes_);
			}
			return;
		}
		
		private void OnPressIcon(int buttonNo)
		{
			// buttonNo is used directly as an index into the gear array; out-of-range numbers are
			// ignored.
			if (SimParamManager.jsonEquipDatas.gear.Length <= buttonNo) {
				return;
			}
			if (SimParamManager.jsonEquipDatas.gear[buttonNo] != null) {
				// Marks a bookmark and queues the awaken window for that gear; cmdInput phase 1
				// picks up inputResult_.
				bookmark=true;
				inputResult_ = new SimWindowInputResult(){ changeType = SimWindowChangeType.Next, nextWindow = new SimArousalGearWindow(SimParamManager.jsonEquipDatas.gear[buttonNo], true) };
			}
		}
		
		private void OnLongPressIcon(int buttonNo)
		{
			if (SimParamManager.jsonEquipDatas.gear.Length <= buttonNo) {
				return;
			}
			// Opens the detail window for the gear. It passes the first deck's first hunter's
			// weapon id and the gender from the friend entry at the home user rank.
			inputResult_ = new SimWindowInputResult(){ changeType = SimWindowChangeType.Next, nextWindow = new SimGearDetailWindow(SimParamManager.jsonEquipDatas.gear[buttonNo], 
			                                                                                           SimParamManager.jsonDeckDatas[0].hunterData[0].weapon.id,
			                                                                                           SimParamManager.jsonHome.friendList[SimHunterUtil.GetHomeUserRank()].hunter.gender,
			                                                                                           SimParamManager.jsonEquipDatas.gear[buttonNo].uniqueId,
			                                                                                           false) };
		}
		
		private void OnPressTab(int buttonNo)
		{
			// Buttons 0 to 4 map to the gear, weapon, head, upper and arm categories; any other
			// number is ignored without re-sorting.
			switch (buttonNo) {
			case 0:
				selectedTab_ = (int) SimDefine.EquipCategory.Gear;
				break;
			case 1:
				selectedTab_ = SimDefine.EQUIP_WEAPON_CATEGORY_WEAPON;
				break;
			case 2:
				selectedTab_ = (int) SimDefine.EquipCategory.GearHead;
				break;
			case 3:
				selectedTab_ = (int) SimDefine.EquipCategory.GearUpper;
				break;
			case 4:
				selectedTab_ = (int) SimDefine.EquipCategory.GearArm;
				break;
			default:
				return;
			}
			// Same rule check as in OnInitialize, followed by a re-sort and a save of the
			// resulting rule.
			SimSortRule sortRuleTemp = SimIconUtil.GetNoneSortCheckTab(sortRule_, selectedTab_);
			if( sortRuleTemp != sortRule_) {
				sortRule_ = sortRuleTemp;
				sortAttributes_ = SimSortAttribute.All;
			}
			
			view_.Sort(sortRule_, sortAttributes_, selectedTab_, true);
			view_.iconGallery.ShowLabelArousal(sortRule_);
			SimSortMemorize.Save(SimSortOccasion.ArousalGearSelect, sortRule_, sortAttributes_);
			return;
		}
	}
}
