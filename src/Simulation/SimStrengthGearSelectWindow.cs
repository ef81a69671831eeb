/*
 * Runs the gear-selection screen where the player picks a gear, changes the sort, or switches the
 * gear-type tab. The base window drives cmdCreate, cmdInput, cmdShow and cmdRelease as phased
 * commands. cmdCreate first makes sure SimParamManager.jsonEquipDatas is filled, then builds the
 * view. Update then adds icons in batches until every gear has one. Icon handlers only record a
 * SimWindowInputResult, and the sort button only stores a dialog; cmdInput polls those fields and
 * finishes with them. The sort rule and filter are restored on start and saved after each change.
 */
using UnityEngine;
using System;

using d = Simulation.SimDefine;
using r = Simulation.SimDefine.Request;
using p = Simulation.SimDefine.Parameter;
using u = Simulation.SimDefine.UI;
using ul = Simulation.SimDefine.UI.Layer;
using us = Simulation.SimDefine.UI.Sprite;

namespace Simulation
{
	public class SimStrengthGearSelectWindow : SimWindowBase
	{
		private SimEquipGearSelectView view_ = null;

		/// <summary>
		/// Gear-type filter passed to every Sort call: 0 for all gear, otherwise a
		/// GameDef.GEAR_TYPE value set by OnPressTab; it also picks the sort dialog variant.
		/// </summary>
		private int selectedTab_ = 0;
		/// <summary>
		/// Result handed to Done in cmdInput; set by the icon handlers, taken from the UI manager,
		/// or taken from the sort dialog, and cleared at input phase 0.
		/// </summary>
		private SimWindowInputResult inputResult_ = null;
		/// <summary>
		/// Non-null only while the equipment list request is pending; cmdCreate copies its result
		/// into the shared cache and drops it.
		/// </summary>
		private SimSeqHttpRequestGetEquipData equipData_ = null;
		/// <summary>
		/// Set by OnPressSortButton; cmdInput sees it non-null and switches to waiting on the
		/// dialog.
		/// </summary>
		private SimSeqSortDialog sortDialog_ = null;
		//ソートキー
		private SimSortRule sortRule_ = SimSortRule.Rarity;
		//ソート装備タイプ
		private SimSortAttribute sortAttributes_ = SimSortAttribute.All;

		/// <summary>
		/// Set once Update has made an icon for every gear and sorted, so that full sort runs only
		/// once.
		/// </summary>
		private bool firstSort_ = false;
		
		/// <summary>
		/// Most icons Update adds per frame; with 60 gears and no icons, successive frames add 25,
		/// 25, then 10.
		/// </summary>
		private int NUM_CELLS = 25;
		
		/// <summary>
		/// type is the initial tab value, 0 meaning all gear.
		/// </summary>
		public SimStrengthGearSelectWindow( int type = 0 )
		{
			selectedTab_ = type;
		}
		
		public override SimViewBase OnInitialize()
		{
			// ソートの取り出し
			SimSortMemorize.Load(SimSortOccasion.StrengthGearSelect, ref sortRule_, ref sortAttributes_);
			// GetNoneSortCheckTab returns a rule usable for this tab; when it differs from the
			// restored rule, the attribute filter is reset to All along with it.
			SimSortRule newRule = SimIconUtil.GetNoneSortCheckTab(sortRule_, selectedTab_);
			if (newRule != sortRule_)
			{
				sortRule_ = newRule;
				sortAttributes_ = SimSortAttribute.All;
			}
			
			menuTitle = DRAROTEC.SysTextData.GetText("equip_gear_strengh_select", new string[0]);
			
			// The list is fetched only when no cached copy exists; cmdRelease clears the cache, so
			// each opening after a release fetches again.
			if ( SimParamManager.jsonEquipDatas == null ) 
			{
				equipData_ = new SimSeqHttpRequestGetEquipData();
			}
			
			view_ = new  SimEquipGearSelectView(sortRule_, null, 99);
			return view_;
		}

		public override void cmdCreate( )
		{
			switch( phase )
			{
			case 0:
				// Phase 0 returns on every call until the request reports done; with a cached list
				// it advances at once.
				if (equipData_ != null) {
					if (equipData_.request.isDone == false ) 
					{	
						return;
					}
					SimParamManager.jsonEquipDatas = equipData_.jsonResult;	
					equipData_ = null;
				}
				phase ++;
				break;
			case 1:
				// The view's own creation runs as a waited command, so phase 2 only sorts once the
				// view's parts exist.
				WaitCommand( view_, view_.cmdCreate );
				phase ++;
				break;
			case 2:
				// Sorts whatever icons exist now; Update sorts again once all icons have been
				// added.
				view_.Sort(sortRule_, sortAttributes_, selectedTab_);
				view_.DimGearIcons(1);
				Done();
				break;
			}
		}
		
		public override void cmdInput( )
		{
			switch ( phase )
			{
			case 0:
				// Phase 0 is also reached from phase 101 after the sort dialog closes, so the
				// per-round state is reset here.
				phase = 0;
				inputResult_ = null;
				sortDialog_ = null;
				// While the gear-select option tutorial applies, input ends at once by opening the
				// tutorial dialog, and no button presses are accepted.
				if(SimTutorialUtil.IsOptionTutorial(SimDefine.Tutorial.Option.GearSelect))
				{
					inputResult_ = new SimWindowInputResult();
					inputResult_.changeType = SimWindowChangeType.Open;
					inputResult_.nextWindow = new SimTutorialDialogWindow(SimDefine.Tutorial.Option.GearSelect);
					Done( inputResult_);
					return;
				}
				
				addCallback_();
				SimUIManager.BeginAcceptButtonPress();
				phase ++;
				break;
			case 1:
				// A pending sort dialog takes priority over any result set in the same frame.
				if( sortDialog_ != null ) { goto case 100; }
				// inputResult_ may already be set by OnPressIcon or OnLongPressIcon; otherwise the
				// UI manager's result is polled, and null means keep waiting on the next call.
				if( inputResult_ == null ) 
				{
					inputResult_ = SimUIManager.inputResult;
					if( inputResult_ == null ) 
					{ 
						break; 
					}
				}
				// Handlers are detached and button acceptance ended before finishing, so presses
				// stop reaching this window.
				removeCallback_();
				SimUIManager.EndAcceptButtonPress();
				Done( inputResult_ );
				break;
			case 100:
				phase = 100;
				removeCallback_();
				SimUIManager.EndAcceptButtonPress();
				// Input handlers stay detached while WaitSequence suspends this command until the
				// dialog sequence ends.
				WaitSequence( sortDialog_ );
				phase ++;
				break;
			case 101:
				// A dialog result that is a SimWindowInputResult ends input with it; otherwise the
				// dialog is unhooked and phase 0 reattaches the callbacks for a new round.
				inputResult_ = lastRequest.result as SimWindowInputResult;
				if( inputResult_ != null ) 
				{
					Done( inputResult_ );
					
					break; 
				}
				sortDialog_.onSortChange -= OnSortChange;
				sortDialog_ = null;
				goto case 0;
			}	
		}
		
		public override void cmdShow( )
		{
			SimWindowChangeType changeType = (SimWindowChangeType)args[0];
			// On Back or Bookmark, the view reloads its equipment data through EquipDataReset and
			// is sorted and dimmed again.
			if( changeType == SimWindowChangeType.Back || changeType == SimWindowChangeType.Bookmark ) 
			{
				view_.EquipDataReset();
				view_.Sort(sortRule_, sortAttributes_, selectedTab_);
				view_.DimGearIcons(1);
			}
			
			SimUIManager.ticker.Setup(TickerDef.EQUIP_STRENGTH);
			
			SelfCommand( base.cmdShow, args[0] );
			Done();	
		}

		public override void cmdRelease( )
		{
			bool isSendRequest = false;
			// Every gear flagged new is cleared locally; a single request is sent only if at least
			// one flag was set.
			foreach(SimJsonGearData gearData in SimParamManager.jsonEquipDatas.gear)
			{
				if (gearData.isNew == true)
				{
					isSendRequest = true;
					gearData.isNew = false;
				}
			}

			SimSeqHttpRequestGearIsNewOff request = null;
			if (isSendRequest == true)
			{
				request = new SimSeqHttpRequestGearIsNewOff();
				// ネットワークを挟んでhomeとの整合性を合わせる
			}

			if(request != null)
				WaitSequence( request );
			
			// Clearing the cache makes the next OnInitialize fetch the list again.
			SimParamManager.jsonEquipDatas = null;

			Done();
		}
		
		public override void Update()
		{
			// Nothing happens until the view, its gallery and the equipment list all exist.
			if (view_ == null) return;
			if (view_.iconGallery == null) return;
			if (SimParamManager.jsonEquipDatas == null) return;
			
			// Keeps the scroll view's panel depth equal to the view panel's depth, and resets the
			// scroll position whenever they differ.
			if(view_.iconGallery.simScrollView.scrollView.panel.depth != DRAROTEC.SysUIPanelManager.GetPanel(view_.panelId).panel.depth)
			{
				view_.iconGallery.simScrollView.scrollView.panel.depth = DRAROTEC.SysUIPanelManager.GetPanel(view_.panelId).panel.depth;
				view_.iconGallery.simScrollView.ResetPosition();
			}
			
			// Each new icon is hidden on creation; afterwards handlers are attached to enabled,
			// displayed icons, and dimmed ones get only the long-tap handler.
			if (view_.iconGallery.icons.Count < SimParamManager.jsonEquipDatas.gear.Length)
			{
				//add
				int num = System.Math.Min(NUM_CELLS, (SimParamManager.jsonEquipDatas.gear.Length - view_.iconGallery.icons.Count));
				for(int i = 0; num > i; ++i)
				{
					view_.AddGearIcon(view_.iconGallery.icons.Count);
					view_.iconGallery.icons[view_.iconGallery.icons.Count -1].gameObject.SetActive(false);
				}
				view_.DimGearIcons(1);
				
				view_.iconGallery.simScrollView.ResetPosition();
				foreach (SimUICommonIcon icon in view_.iconGallery.icons)
				{
					if (icon.button.isEnable  && icon.button.isDisplay)
					{
						if (icon.button.isDim == false)
							icon.button.onClick += OnPressIcon;
						icon.button.onLongTap += OnLongPressIcon;
					}
				}
			}
			else
			{
				// Once the icon count matches the gear count, one full sort runs so that icons
				// added late are ordered with the rest.
				if (firstSort_ == false)
				{
					view_.Sort(sortRule_, sortAttributes_, selectedTab_);
					view_.DimGearIcons(1);
					firstSort_ = true;
				}
			}
		}
		
		private void addCallback_()
		{
			// Dimmed icons get only the long-tap handler, so they can open details but cannot be
			// selected.
			view_.buttonSort.button.onPressOn	+= OnPressSortButton;
			foreach (SimUICommonIcon icon in view_.iconGallery.icons)
			{
				if (icon.button.isEnable && icon.button.isDisplay)
				{
					if (icon.button.isDim == false)
						icon.button.onClick		+= OnPressIcon;
					icon.button.onLongTap	+= OnLongPressIcon;
				}
			}
			foreach (SimUIEquipTabIcon icon in view_.tabGear.tabButton)
				icon.button.onPressOn 		+= OnPressTab;
		}
		
		private void removeCallback_()
		{
			// Both handlers are removed from each enabled, displayed icon; removing a delegate
			// that was never added has no effect.
			view_.buttonSort.button.onPressOn	-= OnPressSortButton;
			foreach (SimUICommonIcon icon in view_.iconGallery.icons)
				if (icon.button.isEnable && icon.button.isDisplay)
				{
					icon.button.onClick		-= OnPressIcon;
					icon.button.onLongTap	-= OnLongPressIcon;
				}
			foreach (SimUIEquipTabIcon icon in view_.tabGear.tabButton)
				icon.button.onPressOn		-= OnPressTab;
		}
		
		private void OnPressSortButton( int buttonNo )
		{
			// The dialog type follows the tab: the weapon variant for the all-weapons tab, general
			// gear for tab 0, and the guard variant for any other tab.
			if(selectedTab_ == GameDef.GEAR_TYPE_W_ALL)
			{
				sortDialog_ = new SimSeqSortDialog(sortRule_, sortAttributes_, SimSortDialogType.GearWeapon);		
			}
			else if(selectedTab_ == 0)
			{
				sortDialog_ = new SimSeqSortDialog(sortRule_, sortAttributes_, SimSortDialogType.Gear);		
			}
			else
			{
				sortDialog_ = new SimSeqSortDialog(sortRule_, sortAttributes_, SimSortDialogType.GearGuard);		
			}
			sortDialog_.onSortChange += OnSortChange;
		}
		
		private void OnSortChange(SimSortRule sortRule, SimSortAttribute sortAttributes)
		{
			// Only a real change resorts and saves, so closing the dialog with the same choice
			// does nothing.
			if (sortRule_ != sortRule ||
			    sortAttributes_ != sortAttributes)
			{
				sortRule_ = sortRule;
				sortAttributes_ = sortAttributes;
				view_.Sort(sortRule_, sortAttributes_, selectedTab_);
				
				SimSortMemorize.Save(SimSortOccasion.StrengthGearSelect, sortRule_, sortAttributes_, 0);
			}
		}

		private void OnPressIcon( int buttonNo )
		{
			// Indices at or beyond the gear count are ignored, and so is a null entry, leaving
			// inputResult_ unset.
			if (SimParamManager.jsonEquipDatas.gear.Length <= buttonNo)
			{
				return;
			}
			if(SimParamManager.jsonEquipDatas.gear[buttonNo] != null)
			{
				inputResult_ = new SimWindowInputResult();
				inputResult_.changeType = SimWindowChangeType.Next;
				inputResult_.nextWindow = new SimStrengthGearWindow(SimParamManager.jsonEquipDatas.gear[buttonNo]);
			}
		}

		private void OnLongPressIcon( int buttonNo )
		{
			if (SimParamManager.jsonEquipDatas.gear.Length <= buttonNo)
			{
				return;
			}
			// Opens the detail window with the pressed gear, the weapon id of the first deck's
			// first hunter, and the gender from the friend-list entry at index GetHomeUserRank().
			inputResult_ = new SimWindowInputResult();
			inputResult_.changeType = SimWindowChangeType.Next;
			inputResult_.nextWindow = new SimGearDetailWindow(SimParamManager.jsonEquipDatas.gear[buttonNo], SimParamManager.jsonDeckDatas[0].hunterData[0].weapon.id, SimParamManager.jsonHome.friendList[SimHunterUtil.GetHomeUserRank()].hunter.gender, SimParamManager.jsonEquipDatas.gear[buttonNo].uniqueId, false);
		}

		private void OnPressTab( int buttonNo )
		{
			// Buttons 0 to 4 map to all gear, all weapons, head, body and arm; any other number
			// returns without touching the tab or sort.
			switch( buttonNo ) 
			{
			case 0:
				selectedTab_ = 0;
				break;
			case 1:
				selectedTab_ = GameDef.GEAR_TYPE_W_ALL;
				break;
			case 2:
				selectedTab_ = GameDef.GEAR_TYPE_G_HEAD;
				break;
			case 3:
				selectedTab_ = GameDef.GEAR_TYPE_G_BODY;
				break;
			case 4:
				selectedTab_ = GameDef.GEAR_TYPE_G_ARM;
				break;
			default:
				return;
			}
			
			// Same rule check as in OnInitialize; the new sort is then applied and saved.
			SimSortRule newRule = SimIconUtil.GetNoneSortCheckTab(sortRule_, selectedTab_);
			if (newRule != sortRule_)
			{
				sortRule_ = newRule;
				sortAttributes_ = SimSortAttribute.All;
			}
			view_.Sort(sortRule_, sortAttributes_, selectedTab_);
			
			SimSortMemorize.Save(SimSortOccasion.StrengthGearSelect, sortRule_, sortAttributes_, 0);
		}
	}
}
