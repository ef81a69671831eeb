/*
 * Lists the orbs in the box with tabs and sorting. If equipment data is not cached, it fetches it
 * before building SimOrbSelectView, then sorts by a remembered rule and the selected tab. In the
 * input loop, an icon press opens a profile dialog for that orb, and a tab press re-sorts in
 * place. The sort button creates a sort dialog, which phase 1 detects and waits on through phases
 * 200 and 201. Sort changes are saved with SimSortMemorize. On release, every isNew flag is
 * cleared locally, and one request is sent only if any flag had been set.
 */
using System;
using DRAROTEC;
using UnityEngine;

namespace Simulation
{
	public class SimOrbSelectWindow : SimWindowBase
	{
		SimOrbSelectView view_ = null;
		
		SimWindowInputResult inputResult_ = null;
		
		SysCommandRequest cmdRequest_ = null;
		
		SimSeqHttpRequestGetEquipData equipData_ = null;

		/// <summary>
		/// Holds a SimEquipGearSelectTab value as an int. OnPressTab maps tab buttons 0 to 4 onto
		/// it.
		/// </summary>
		int selectedTab_;
		
		SimSortRule sortRule_ = SimSortRule.Rarity;
		
		/// <summary>
		/// A non-null value is the signal that sends phase 1 to case 200.
		/// </summary>
		SimSeqSortDialog sortDialog_	= null;
		
	    public SimOrbSelectWindow (int type)
		{
			selectedTab_=type;
		}
		#region implemented abstract members of SimWindowBase

		public override SimViewBase OnInitialize()
		        {
			// The ref argument lets a saved rule replace the Rarity default.
			SimSortMemorize.Load(SimSortOccasion.OrbSelect, ref sortRule_);
			//Orb情報取得
			if(SimParamManager.jsonEquipDatas == null)
			{
				// Fetched only when nothing is cached. cmdCreate phase 0 polls the request and
				// stores its result.
				equipData_ = new SimSeqHttpRequestGetEquipData();
			}

			menuTitle = SysTextData.GetText ("equip_orb_box");

			view_ = new SimOrbSelectView((int)OrbViewType.Box,0);
				return view_;
		}


		public override void cmdCreate ()
		{
			switch (phase) {
			case 0:
				if (equipData_ != null) {
					if (!equipData_.request.isDone) {
						return;
					}
					SimParamManager.jsonEquipDatas = equipData_.jsonResult;
					equipData_ = null;
				}
				++phase;
				break;
				
			case 1:
				WaitCommand (view_, view_.cmdCreate);

				phase++;
				break;
				
			case 2:
				//Orbだけソート
				view_.Sort(sortRule_, selectedTab_);
				Done ();
				break;
			}
		}

		public override void cmdInput ()
		{
			for (;;) {
				switch (phase) {
				case 0:
					phase = 0;
					inputResult_ = null;
					cmdRequest_ = null;
					sortDialog_	= null;
					// Puts the scroll view's panel one above the window panel. OnPressIcon drops
					// it to -100 before opening a dialog, and this line lifts it again when input
					// resumes.
					view_.iconGallery.simScrollView.scrollView.panel.depth = SysUIPanelManager.GetPanel(view_.panelId).panel.depth + 1;
					addCallback_ ();
					SimUIManager.BeginAcceptButtonPress ();
					phase++;
					return;
					
				case 1:
					if (cmdRequest_ != null) {
						goto case 100;
					}
					// Checked after cmdRequest_, so a pending request takes precedence over a sort
					// dialog.
					if (sortDialog_ != null) {
						goto case 200;
					}
					if (inputResult_ == null) {
						inputResult_ = SimUIManager.inputResult;
						if (inputResult_ == null) {
							return;
						}
					}
					removeCallback_ ();
					SimUIManager.EndAcceptButtonPress ();
					Done (inputResult_);
					return;
					
				case 100:
					phase = 100;
					removeCallback_ ();
					SimUIManager.EndAcceptButtonPress ();
					WaitRequest (cmdRequest_);
					phase++;
					return;
					
				case 101:
					inputResult_ = cmdRequest_.result as SimWindowInputResult;
					if (inputResult_ != null) {
						Done (inputResult_);
						return;
					}
					goto case 0;
					
				case 200:
					phase = 200;
					removeCallback_ ();
					SimUIManager.EndAcceptButtonPress ();
					WaitSequence (sortDialog_);
					phase++;
					return;
					
				case 201:
					inputResult_ = lastRequest.result as SimWindowInputResult;
					if (inputResult_ != null) {
						Done (inputResult_);
						return;
					}
					// The handler is detached before the dialog is dropped, so the old dialog can
					// no longer call OnSortChange.
					sortDialog_.onSortChange -= OnSortChange;
					sortDialog_ = null;
					// Returning to phase 0 re-attaches handlers and input after the dialog closes.
					goto case 0;
					
				default:
					return;
				}
			}
		}

		public override void cmdShow ()
		{
			SimUIManager.ticker.Setup(TickerDef.EQUIP_ORB_BOX);

			SelfCommand (base.cmdShow, new object[]{ args[0] });
			
			Done ();
		}
		public override void cmdRelease ()
		{
			SimSeqHttpRequestOrbIsNewOff request = null;
			bool flg = false;

			// For example, if no orb is new, no request is made and Done is called at once.
			foreach (SimJsonOrbData orbData in SimParamManager.jsonEquipDatas.orb) {
				if (orbData.isNew) {
					flg = true;
					orbData.isNew = false;
				}
			}
				
			if (flg) {
				request = new SimSeqHttpRequestOrbIsNewOff ();
				WaitSequence (request);
			}
			Done ();
		}

		#endregion

		private void addCallback_()
		{
			view_.buttonSort.button.onPressOn += OnPressSortButton;
			
			foreach (SimUIEquipTabIcon tab in view_.tabGear.tabButton) {
				tab.button.onPressOn += OnPressTab;
			}
			
			// Only enabled and displayed icons get the handler. removeCallback_ uses the same
			// test, so the two can pair up.
			foreach (SimUICommonIcon icon in view_.iconGallery.icons) {
				if (icon.button.isEnable && icon.button.isDisplay) {
					icon.button.onClick += OnPressIcon;
				}
			}
		}
		
		private void removeCallback_()
		{
			view_.buttonSort.button.onPressOn -= OnPressSortButton;
			
			foreach (SimUIEquipTabIcon tab in view_.tabGear.tabButton) {
				tab.button.onPressOn -= OnPressTab;
			}
			
			foreach (SimUICommonIcon icon in view_.iconGallery.icons) {
				if (icon.button.isEnable && icon.button.isDisplay) {
					icon.button.onClick -= OnPressIcon;
				}
			}
		}
		
		/// <summary>
		/// buttonNo is used as an index into jsonEquipDatas.orb, so each icon's button number must
		/// be that orb's position in the array.
		/// </summary>
		private void OnPressIcon(int buttonNo)
		{
			view_.iconGallery.simScrollView.scrollView.panel.depth = -100;
			inputResult_ = new SimWindowInputResult()
			{
				changeType=SimWindowChangeType.Open,
				
				nextWindow=new SimOrbProfileDialogWindow(SimParamManager.jsonEquipDatas.orb [buttonNo])
			};
		}
				
		private void OnPressSortButton(int buttonNo)
		{
			// The All and Weapon tabs open the Orb dialog type; the Head, Body and Arm tabs open
			// OrbGuard.
			if (selectedTab_ == (int)SimEquipGearSelectTab.Weapon ||  selectedTab_ == (int)SimEquipGearSelectTab.All ) 
			{
				sortDialog_	= new SimSeqSortDialog(sortRule_, SimSortAttribute.All, SimSortDialogType.Orb);
			} 
			else 
			{
				sortDialog_	= new SimSeqSortDialog(sortRule_, SimSortAttribute.All, SimSortDialogType.OrbGuard);
			}
			
			sortDialog_.onSortChange += OnSortChange;
		}
		
		private void OnSortChange(SimSortRule sortRule, SimSortAttribute sortAttributes)
		{
			// An unchanged rule skips both the re-sort and the save.
			if (sortRule_ != sortRule) 
			{
				sortRule_ = sortRule;
				
				view_.Sort(sortRule_, selectedTab_);
				
				SimSortMemorize.Save(SimSortOccasion.OrbSelect, sortRule_, SimSortAttribute.All, 0);
			}
		}
		
		private void OnPressTab(int buttonNo)
		{
			switch (buttonNo) {
			case 0:
				selectedTab_ = (int)SimEquipGearSelectTab.All;
				break;
				
			case 1:
				selectedTab_ = (int)SimEquipGearSelectTab.Weapon;
				break;
				
			case 2:
				selectedTab_ = (int)SimEquipGearSelectTab.Head;
				break;
				
			case 3:
				selectedTab_ = (int)SimEquipGearSelectTab.Body;
				break;
				
			case 4:
				selectedTab_ = (int)SimEquipGearSelectTab.Arm;
				break;
				
			default:
				// An unknown button number leaves the tab, the sort and the saved rule untouched.
				return;
			}
			
			// SimIconUtil supplies the rule to use for the new tab. When it differs, it replaces
			// the current rule before sorting and saving.
			SimSortRule noneSortRule = SimIconUtil.GetNoneSortCheckTab(sortRule_, selectedTab_);
			if (noneSortRule != sortRule_) 
			{
				sortRule_ = noneSortRule;
			}
			
			view_.Sort(sortRule_, selectedTab_);
			
			SimSortMemorize.Save(SimSortOccasion.OrbSelect, sortRule_, SimSortAttribute.All, 0);
		}
	}
}
