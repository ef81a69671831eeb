/*
 * Runs the gear box window: a gear icon list that can be filtered by tab and sorted, where tapping
 * an icon opens gear details. The sort rule and attributes are loaded from and saved to memorized
 * settings and checked against the current tab. Equipment data is fetched if it is not cached.
 * `Update` adds icons in batches and sorts once after all of them exist. `cmdInput` polls for an
 * icon choice or a sort dialog and handles the dialog's outcome. Releasing the window clears the
 * local "new" flags on gear and tells the server when any were set.
 */
using UnityEngine;
using System;

namespace Simulation
{
	/// <summary>
	/// 装備：オーグ錬成
	/// </summary>
	public class SimGearSelectWindow : SimWindowBase
	{
		private SimEquipGearSelectView view_;
		private SimWindowInputResult inputResult_;
		private SimSeqSortDialog sortDialog_;
		private SimSortRule sortRule_ = SimSortRule.Rarity;
		private SimSortAttribute sortAttributes_ = SimSortAttribute.All;
		private	int		selectedTab_;
		/// <summary>
		/// Largest number of icons `Update` adds in one call.
		/// </summary>
		private int NUM_CELLS = 25;
		private SimSeqHttpRequestGetEquipData equipData_;
		/// <summary>
		/// Set after the first sort that follows the last icon batch, so that sort runs only once.
		/// </summary>
		private bool firstSort_;

		public SimGearSelectWindow(int type) : base()
		{
			selectedTab_ = type;
		}

		public override SimViewBase OnInitialize()
		{
			// Restores the last sort settings; they are then checked against the starting tab.
			SimSortMemorize.Load(SimSortOccasion.GearSelect, ref sortRule_, ref sortAttributes_);

			// タブによるソートタイプのバリデーション
			var noneSortCheck = SimIconUtil.GetNoneSortCheckTab(sortRule_, selectedTab_);
			// If the tab does not allow the stored rule, the replacement rule is used and the
			// attribute filter is reset to All.
			if (noneSortCheck != sortRule_)
            {
				sortRule_ = noneSortCheck;
				sortAttributes_ = SimSortAttribute.All;
            }

            menuTitle = DRAROTEC.SysTextData.GetText("equip_gear_box");
			if (SimParamManager.jsonEquipDatas == null)
			{
				equipData_ = new SimSeqHttpRequestGetEquipData();
			}
			view_ = new SimEquipGearSelectView(sortRule_, null, 99);
			return view_;
		}

		public override void cmdCreate()
		{
			switch (phase)
			{
				case 0:
					if (equipData_ != null)
					{
						if (!equipData_.request.isDone)
							break;
						SimParamManager.jsonEquipDatas = this.equipData_.jsonResult;
						equipData_ = null;
					}
					phase++;
					break;
				case 1:
					WaitCommand(view_, view_.cmdCreate);
					phase++;
					break;
				case 2:
					// The first sort runs before all icons exist; `Update` sorts again once the
					// batches are finished.
					view_.Sort(sortRule_, sortAttributes_, selectedTab_, true);
					Done();
					break;
			}
		}

		public override void cmdInput()
		{
			switch (phase)
			{
				case 0:
					phase = 0;
					inputResult_ = null;
					sortDialog_ = null;
					addCallback_();
					SimUIManager.BeginAcceptButtonPress();
					phase++;
					break;

				case 1:
					// `OnPressIcon` sets `inputResult_`, and `OnPressSortButton` sets
					// `sortDialog_`; when neither is set, the shared UI manager's result is polled
					// instead.
					if (sortDialog_ == null)
					{
						if (inputResult_ == null)
						{
							inputResult_ = SimUIManager.inputResult;
							if (inputResult_ == null) return;
						}
						removeCallback_();
						SimUIManager.EndAcceptButtonPress();
						Done(inputResult_);
					}
					else
					{
						// Set to 100 and then incremented, so the sort dialog's outcome is handled
						// in case 101.
						phase = 100;

						removeCallback_();
						SimUIManager.EndAcceptButtonPress();

						WaitSequence(sortDialog_);
						phase++;
					}
					break;

				case 100:
				case 101:
					{
						// A dialog result that is a window change ends input. Otherwise, the sort
						// handler is unhooked and input restarts from phase 0.
						inputResult_ = lastRequest.result as SimWindowInputResult;
						if (inputResult_ != null)
						{
							Done(inputResult_);
							return;
						}
						sortDialog_.onSortChange -= OnSortChange;
						sortDialog_ = null;
						goto case 0;
					}
			}
		}

		public override void cmdShow()
		{
            // When returning from another window, the view reloads its equipment data and re-sorts
            // before it is shown.
            SimWindowChangeType type = (SimWindowChangeType)args[0];
            if (type == SimWindowChangeType.Back)
			{
                view_.EquipDataReset();
				view_.Sort(sortRule_, sortAttributes_, selectedTab_, true);
            }
            SimUIManager.ticker.Setup(TickerDef.EQUIP_GEAR_BOX);
            SelfCommand(base.cmdShow, args[0]);
			Done();
		}

		public override void cmdRelease()
		{
			SimSeqHttpRequestGearIsNewOff request = null;
			bool isNew = false;
			// Clears every "new" flag locally. One request to the server is sent only if at least
			// one flag was set.
			foreach (var gear in SimParamManager.jsonEquipDatas.gear)
			{
				if (gear.isNew)
				{
					isNew = true;
					gear.isNew = false;
				}
			}
			if (isNew)
			{
				request = new SimSeqHttpRequestGearIsNewOff();
			}
			if (request != null)
			{
				WaitSequence(request);
			}
			Done();
		}

		public override	void	Update()
		{
			if (view_ == null) return;
			if (view_.iconGallery == null) return;
			// Keeps the scroll view's panel depth equal to its owning panel's depth and re-lays it
			// out after a change.
			if (view_.iconGallery.simScrollView.scrollView.panel.depth !=
				DRAROTEC.SysUIPanelManager.GetPanel(view_.panelId).panel.depth)
			{
				view_.iconGallery.simScrollView.scrollView.panel.depth =
					DRAROTEC.SysUIPanelManager.GetPanel(view_.panelId).panel.depth;
				view_.iconGallery.simScrollView.ResetPosition();
			}

			//遅延追加
			if (view_.iconGallery.icons.Count < SimParamManager.jsonEquipDatas.gear.Length)
			{
				// Adds at most `NUM_CELLS` hidden icons per call. For example, 60 gear and 0 icons
				// gives batches of 25, 25 and 10 over three calls.
				int addNum = Math.Min(NUM_CELLS
                    , SimParamManager.jsonEquipDatas.gear.Length - view_.iconGallery.icons.Count);
				for (int i = 0; i < addNum; i++)
				{
					view_.AddGearIcon(view_.iconGallery.icons.Count);
					// The new icon is hidden until a sort decides which icons are shown.
					view_.iconGallery.icons[view_.iconGallery.icons.Count - 1].gameObject.SetActive(false);
				}
				view_.iconGallery.simScrollView.ResetPosition();
				foreach (var icon in view_.iconGallery.icons)
				{
					icon.button.onClick += OnPressIcon;
				}
			}
			else if (!firstSort_)
			{
				// This runs once, on the first call that finds every gear item has an icon.
				view_.Sort(sortRule_, sortAttributes_, selectedTab_, true);
				firstSort_ = true;
			}
		}

		private void addCallback_()
		{
			view_.buttonSort.button.onPressOn += OnPressSortButton;
			foreach (var icon in view_.iconGallery.icons)
			{
				icon.button.onClick += OnPressIcon;
			}
			foreach (var button in view_.tabGear.tabButton)
			{
				button.button.onPressOn += OnPressTab;
			}
		}

		private void removeCallback_()
		{
			view_.buttonSort.button.onPressOn -= OnPressSortButton;
			foreach (var icon in view_.iconGallery.icons)
			{
				icon.button.onClick -= OnPressIcon;
			}
			foreach (var button in view_.tabGear.tabButton)
			{
				button.button.onPressOn -= OnPressTab;
			}
		}

		private void OnPressSortButton(int buttonNo)
		{
			// Tab value 110 gets the weapon sort dialog and tab 0 the general gear dialog. Every
			// other tab gets the guard dialog.
			if(this.selectedTab_ == 110) 
			{
					sortDialog_ = new SimSeqSortDialog(sortRule_, sortAttributes_
						, SimSortDialogType.GearWeapon);
			}
			else if (this.selectedTab_ == 0)
			{
				sortDialog_ = new SimSeqSortDialog(sortRule_, sortAttributes_
					, SimSortDialogType.Gear);
			}
			else
			{
				sortDialog_ = new SimSeqSortDialog(sortRule_, sortAttributes_
					, SimSortDialogType.GearGuard);
			}
			sortDialog_.onSortChange += OnSortChange;
		}

		private void OnSortChange(SimSortRule sortRule, SimSortAttribute sortAttributes)
		{
			// Re-sorts and saves only when the rule or attributes actually changed.
			if (sortRule_ != sortRule || sortAttributes_ != sortAttributes)
			{
				sortRule_ = sortRule;
				sortAttributes_ = sortAttributes;
				view_.Sort(sortRule_, sortAttributes_, selectedTab_, true);

				SimSortMemorize.Save(SimSortOccasion.GearSelect, sortRule_, sortAttributes_, 0);
            }
		}

		private void OnPressIcon(int buttonNo)
		{
            // Out-of-range button numbers are ignored, so an icon without matching gear opens
            // nothing.
            if (SimParamManager.jsonEquipDatas.gear.Length <= buttonNo) { return; }

			// The detail window gets the first hunter's weapon id from the first deck, plus the
			// gender of the home friend-list entry found by the user rank index.
			inputResult_ = new SimWindowInputResult
			{
				changeType = SimWindowChangeType.Next,
				nextWindow = new SimGearDetailWindow(SimParamManager.jsonEquipDatas.gear[buttonNo]
					, SimParamManager.jsonDeckDatas[0].hunterData[0].weapon.id
					, SimParamManager.jsonHome.friendList[SimHunterUtil.GetHomeUserRank()].hunter.gender
					, SimParamManager.jsonEquipDatas.gear[buttonNo].uniqueId, true, -1),
			};
		}

		private void OnPressTab(int buttonNo)
		{
			// Maps a tab button index to SimEquipGearSelectTab; other indices return and leave the tab
			// unchanged.
			int select = 0;
			switch (buttonNo)
			{
				case 0:
					select = (int)SimEquipGearSelectTab.All;
					break;
				case 1:
					select = (int)SimEquipGearSelectTab.Weapon;
					break;
				case 2:
					select = (int)SimEquipGearSelectTab.Head;
					break;
				case 3:
					select = (int)SimEquipGearSelectTab.Body;
					break;
				case 4:
					select = (int)SimEquipGearSelectTab.Arm;
					break;
				default:
					return;
			}
			this.selectedTab_ = select;

			// タブによるソートタイプのバリデーション
			var noneSortCheck = SimIconUtil.GetNoneSortCheckTab(sortRule_, selectedTab_);
			// Same tab check as in `OnInitialize`; a rule the new tab does not allow is replaced
			// and the filter is reset to All.
			if (noneSortCheck != sortRule_)
			{
				sortRule_ = noneSortCheck;
				sortAttributes_ = SimSortAttribute.All;
			}

			// Sorts with the new tab and saves the possibly adjusted sort settings.
			view_.Sort(sortRule_, sortAttributes_, selectedTab_, true);

			SimSortMemorize.Save(SimSortOccasion.GearSelect, sortRule_, sortAttributes_, 0);
        }


    }
}
