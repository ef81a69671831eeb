/*
 * Runs a gear-picking window through the phase-stepped commands of its base class. OnInitialize
 * restores the saved sort and starts a gear-data request only when no data is cached. cmdCreate
 * then waits for that request and for the view, and sorts. Update builds icons in batches across
 * frames and sorts once more after all of them exist. cmdInput hooks the tab, sort and icon
 * handlers, then waits for a result or hands control to the sort dialog, unhooking the handlers
 * before it finishes. Tab and sort changes re-sort the view and store the choice.
 */
using System;
using System.Linq;
using UnityEngine;
using DRAROTEC;

namespace Simulation {
	public class SimOrbGearSelectWindow : SimWindowBase {

		private SimEquipGearSelectView view_ = null;
		private SimWindowInputResult inputResult_ = null;
		private SimSeqSortDialog sortDialog_ = null;
		/// <summary>
		/// Holds a SimEquipGearSelectTab value cast to int, set by the constructor and by
		/// OnPressTab; every Sort call and the sort dialog type depend on it.
		/// </summary>
		private int selectedTab_ = 0;	// 選択されているタブ

		/// <summary>
		/// Upper bound on icons added by one Update call; with 60 gear entries the gallery grows by
		/// 25, 25, then 10 over three frames.
		/// </summary>
		private int NUM_CELLS = 25;

		/// <summary>
		/// Pending gear-data download; stays null when SimParamManager already holds the data, and
		/// is cleared once cmdCreate copies the result.
		/// </summary>
		private SimSeqHttpRequestGetEquipData equipData_ = null;

		/// <summary>
		/// Set after Update sorts the fully built gallery, so that late sort runs only once.
		/// </summary>
		private bool firstSort_ = false;

		private SimSortAttribute sortAttributes_ = SimSortAttribute.All;
		private SimSortRule sortRule_ = SimSortRule.Rarity;

		public SimOrbGearSelectWindow(int type) {
			// コンストラクタ
			// 選択されているタブ 0:片手剣,110:大剣,101:両刃,102:片刃,103:タングr
			selectedTab_ = type;
			bookmark = false;
		}

		/// <summary>
		/// ShowContents
		/// </summary>
		public override SimViewBase OnInitialize() {
			// Overwrites the default rule and filter above with the choice stored for this screen.
			SimSortMemorize.Load(
				SimSortOccasion.GearSelect,
				ref this.sortRule_,
				ref this.sortAttributes_);

			// GetNoneSortCheckTab may swap the rule for one that suits this tab; when it does, the
			// attribute filter is reset to All along with it.
			SimSortRule sortRule = SimIconUtil.GetNoneSortCheckTab(this.sortRule_, selectedTab_);
			if (sortRule != this.sortRule_) {
				this.sortRule_ = sortRule;
				this.sortAttributes_ = SimSortAttribute.All;
			}

			menuTitle = SysTextData.GetText("equip_cell_gear");
			if (SimParamManager.jsonEquipDatas == null) {
				equipData_ = new SimSeqHttpRequestGetEquipData();
			}

			view_ = new SimEquipGearSelectView(this.sortRule_, null, 99);
			return view_;
		}

		public override void cmdCreate() {
			switch (phase) {
			case 0:
				// Phase 0 repeats on each call until the request finishes, then stores the JSON
				// where Update and the handlers read SimParamManager.jsonEquipDatas.
				if (equipData_ != null) {
					if (!equipData_.request.isDone) {
						break;
					}

					SimParamManager.jsonEquipDatas = equipData_.jsonResult;
					equipData_ = null;
				}
				++phase;
				break;

			case 1:
				WaitCommand(view_, view_.cmdCreate);
				++phase;
				break;

			case 2:
				// Sorts only the icons that exist so far; Update adds the rest and sorts once more
				// through firstSort_.
				view_.Sort(sortRule_, sortAttributes_, selectedTab_, true);

				Done();
				break;
			}
		}

		/// <summary>
		/// Ons the command input.
		/// </summary>
		public override void cmdInput() {
			switch (phase) {
			case 0:
				phase = 0;
				inputResult_ = null;
				sortDialog_ = null;

				SimParamManager.isOrbCreate = false;

				// While the orb tutorial option is pending, input ends by opening the tutorial
				// dialog, and no handlers are hooked.
				if (SimTutorialUtil.IsOptionTutorial(TutorialDef.OPTION_ORB_GROW)) {
					inputResult_ = new SimWindowInputResult {
					                             changeType = SimWindowChangeType.Open,
					                             nextWindow = new SimTutorialDialogWindow(TutorialDef.OPTION_ORB_GROW)
					};
					Done(inputResult_);

				} else {
					// The handlers fill inputResult_ or sortDialog_, which phase 1 then polls;
					// button presses are accepted between BeginAcceptButtonPress and the matching
					// End call.
					addCallback_ ();
					SimUIManager.BeginAcceptButtonPress();
					++phase;
				}
				break;

			case 1:
				// ソートダイアログを開いたら他のイベントは受け付けない.
				if (sortDialog_ != null) {
					phase = 100;
					cmdInput();
				} else {
					// An icon press fills inputResult_ directly; otherwise the UI manager's result
					// is polled, and the method returns until one arrives.
					if (inputResult_ == null) {
						inputResult_ = SimUIManager.inputResult;
						if (inputResult_ == null) {
							return;
						}
					}
					removeCallback_ ();
					SimUIManager.EndAcceptButtonPress();
					Done(inputResult_);
				}
				break;

			case 100:
				phase = 100;
				// Handlers and button input are turned off while the sort dialog runs as its own
				// sequence; phase 101 reads its result.
				removeCallback_ ();
				SimUIManager.EndAcceptButtonPress();
				WaitSequence(sortDialog_);
				++phase;
				break;

			case 101:
				// A non-null dialog result ends this window's input with it. A null result unhooks
				// OnSortChange and restarts at phase 0, which hooks all buttons again.
				inputResult_ = lastRequest.result as SimWindowInputResult;
				if (inputResult_ != null) {
					Done(inputResult_);

				} else {
					sortDialog_.onSortChange -= OnSortChange;
					sortDialog_ = null;
					phase = 0;
					cmdInput();
				}
				break;
			}
		}

		/// <summary>
		/// Ons the command show.
		/// </summary>
		public override void cmdShow() {
			// args[0] tells how this window was reached; only Back and Bookmark returns reload the
			// gear data and redo the sort and dimming.
			SimWindowChangeType backType = (SimWindowChangeType)args[0];
			// 戻る場合表示更新
			if ((backType == SimWindowChangeType.Back)||(backType == SimWindowChangeType.Bookmark)) {
				view_.EquipDataReset();
				view_.Sort(sortRule_, sortAttributes_, selectedTab_, true);
				view_.DimGearIcons (5);
			}

			SimUIManager.ticker.Setup(TickerDef.EQUIP_ORB_STRENGTH_ATTACHED);	//10072:ハンターの攻撃力

			// 実績参照位置で継承先(cmdshow)の処理の後、自身の処理(メニュー表示)を
			SelfCommand(base.cmdShow, args[0]);
			Done();
		}

		/// <summary>
		/// Ons the command release.
		/// </summary>
		public override void cmdRelease() {
			// Clears every isNew flag in the cached gear and sends one clearing request only if at
			// least one flag was set.
			SimSeqHttpRequestGearIsNewOff gearIsNewOff = null;
			bool bSendReq = false;
			foreach (SimJsonGearData gearData in SimParamManager.jsonEquipDatas.gear) {
				if (gearData.isNew) {
					bSendReq = true;
					gearData.isNew = false;
				}
			}
			
			if (bSendReq) {
				gearIsNewOff = new SimSeqHttpRequestGearIsNewOff();
			}
			
			if (gearIsNewOff != null) {
				WaitSequence(gearIsNewOff);
			}
			Done();
		}

		/// <summary>
		/// Update this instance.
		/// </summary>
		public override void Update() {
			if (view_ == null) {
				return;
			}

			if (view_.iconGallery == null) {
				return;
			}

			// Keeps the scroll view's clipping panel at the window panel's depth, resetting the
			// scroll position whenever the depth had to be copied.
			if(view_.iconGallery.simScrollView.scrollView.panel.depth != SysUIPanelManager.GetPanel(view_.panelId).panel.depth) {
				view_.iconGallery.simScrollView.scrollView.panel.depth = SysUIPanelManager.GetPanel(view_.panelId).panel.depth;
				view_.iconGallery.simScrollView.ResetPosition();
			}

			// Icons are added hidden until a sort shows them; afterwards icons are dimmed again
			// and the gallery's icons are hooked, with dimmed icons getting no click handler.
			if (view_.iconGallery.icons.Count	< SimParamManager.jsonEquipDatas.gear.Length) {
				int num = Math.Min(NUM_CELLS, SimParamManager.jsonEquipDatas.gear.Length - view_.iconGallery.icons.Count);

				for (int i = 0; i < num; ++i) {
					view_.AddGearIcon(view_.iconGallery.icons.Count);
					view_.iconGallery.icons[view_.iconGallery.icons.Count - 1].gameObject.SetActive(false);
				}
				view_.DimGearIcons (5);
                view_.iconGallery.simScrollView.ResetPosition ();

				foreach (SimUICommonIcon icon in view_.iconGallery.icons)
				{
					if (!icon.button.isDim) {
						icon.button.onClick += OnPressIcon;
					}
					icon.button.onLongTap += OnLongPressIcon;
				}
			} else if (!this.firstSort_) {
				// 最初のソートがまだだったらソートをかける。
				view_.Sort(sortRule_, sortAttributes_, selectedTab_, true);
				view_.DimGearIcons (5);
				this.firstSort_ = true;
			}
		}

		/// <summary>
		/// Each handler added here has a matching removal in removeCallback_, including the same
		/// dim check on onClick.
		/// </summary>
		private void addCallback_() {
			view_.buttonSort.button.onPressOn += OnPressSortButton;
			foreach (SimUICommonIcon icon in view_.iconGallery.icons) {
				if (!icon.button.isDim) {
					icon.button.onClick += OnPressIcon;
				}
				icon.button.onLongTap += OnLongPressIcon;
			}
			foreach (SimUIEquipTabIcon equip in view_.tabGear.tabButton) {
				equip.button.onPressOn += OnPressTab;
			}
		}

		private void removeCallback_() {
			view_.buttonSort.button.onPressOn -= OnPressSortButton;
			foreach (SimUICommonIcon icon in view_.iconGallery.icons) {
				if (!icon.button.isDim) {
					icon.button.onClick -= OnPressIcon;
				}
				icon.button.onLongTap -= OnLongPressIcon;
			}
			foreach (SimUIEquipTabIcon equip in view_.tabGear.tabButton) {
				equip.button.onPressOn -= OnPressTab;
			}
		}

		/// <summary>
		/// ソートダイアログ
		/// </summary>
		/// <param name="buttonNo">ボタンNo.</param>
		private void OnPressSortButton(int buttonNo) {
			// Weapon gives the GearWeapon dialog, All gives Gear, and any other tab gives
			// GearGuard.
			if (selectedTab_ == (int)SimEquipGearSelectTab.Weapon) {
				sortDialog_ = new SimSeqSortDialog(sortRule_, sortAttributes_, SimSortDialogType.GearWeapon);
			} else if (selectedTab_ == (int)SimEquipGearSelectTab.All) {
				sortDialog_ = new SimSeqSortDialog(sortRule_, sortAttributes_, SimSortDialogType.Gear);
            } else {
                sortDialog_ = new SimSeqSortDialog(sortRule_, sortAttributes_, SimSortDialogType.GearGuard);				
			}
			// cmdInput phase 1 sees the non-null dialog and runs it; phase 101 removes this
			// subscription.
			sortDialog_.onSortChange += OnSortChange;
		}

		/// <summary>
		/// ソートダイアログから戻ってきたイベント
		/// </summary>
		/// <param name="sortRule">Sort rule.</param>
		/// <param name="sortAttributes">Sort attributes.</param>
		private void OnSortChange(SimSortRule sortRule, SimSortAttribute sortAttributes) {
			// Re-sorts and saves only on a real change, so confirming the same rule and filter
			// does nothing.
			if ((sortRule_ != sortRule) || (sortAttributes_ != sortAttributes)) {
				sortRule_ = sortRule;
				sortAttributes_ = sortAttributes;
				view_.Sort(sortRule_, sortAttributes_, selectedTab_, true);
				view_.DimGearIcons (5);

				SimSortMemorize.Save (
					SimSortOccasion.GearSelect, 
					sortRule_, 
					sortAttributes_);
			}
		}

		/// <summary>
		/// Ons the press icon.
		/// </summary>
		/// <param name="buttonNo">ボタンNo.</param>
		private void OnPressIcon(int buttonNo) {
			// Out-of-range indexes are ignored. The detail window gets the chosen gear, the weapon
			// id of the first deck's first hunter, and the gender of the home friend-list entry at
			// the user's rank; only this short-press path sets bookmark.
			if (SimParamManager.jsonEquipDatas.gear.Length <= buttonNo) {
				return;
			}

			inputResult_ = new SimWindowInputResult {
	            changeType = SimWindowChangeType.Next,
	            nextWindow = new SimOrbStrengthGearDetailWindow(SimParamManager.jsonEquipDatas.gear[buttonNo], SimParamManager.jsonDeckDatas[0].hunterData[0].weapon.id,
	                                                        SimParamManager.jsonHome.friendList[SimHunterUtil.GetHomeUserRank()].hunter.gender)
			};
			bookmark = true;
		}

		/// <summary>
		/// Ons the press icon.
		/// </summary>
		/// <param name="buttonNo">ボタンNo.</param>
		private void OnLongPressIcon(int buttonNo) {
			// Same bounds check as OnPressIcon; a long press opens SimGearDetailWindow, also
			// passes the gear's uniqueId and false, and leaves bookmark unchanged.
			if (SimParamManager.jsonEquipDatas.gear.Length <= buttonNo) {
				return;
			}
			
			inputResult_ = new SimWindowInputResult {
				changeType = SimWindowChangeType.Next,
				nextWindow = new SimGearDetailWindow(SimParamManager.jsonEquipDatas.gear[buttonNo], SimParamManager.jsonDeckDatas[0].hunterData[0].weapon.id,
				                                     SimParamManager.jsonHome.friendList[SimHunterUtil.GetHomeUserRank()].hunter.gender, SimParamManager.jsonEquipDatas.gear[buttonNo].uniqueId, false)
			};
			
		}

		/// <summary>
		/// Ons the press tab.
		/// </summary>
		/// <param name="buttonNo">ボタンNo.</param>
		private void OnPressTab(int buttonNo) {
			// Buttons 0 to 4 map to All, Weapon, Head, Body and Arm; any other number returns with
			// the tab, sort and stored choice untouched.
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
				return;
			}

			{
				// Same check as in OnInitialize: a rule unsuited to the new tab is replaced and
				// the filter reset to All before the sort and save.
				SimSortRule sortRule = SimIconUtil.GetNoneSortCheckTab(sortRule_, selectedTab_);
				if (sortRule != this.sortRule_) {
					this.sortRule_ = sortRule;
					this.sortAttributes_ = SimSortAttribute.All;
				}
			}

			view_.Sort(sortRule_, sortAttributes_, selectedTab_, true);
			view_.DimGearIcons (5);

			SimSortMemorize.Save (
				SimSortOccasion.GearSelect, 
				sortRule_, 
				sortAttributes_);
		}
	}
}
