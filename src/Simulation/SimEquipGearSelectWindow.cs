/*
 * Runs a window where the player picks a piece of gear for one equipment slot of one hunter in a
 * deck. It works through phased commands. cmdCreate fetches the equipment list if none is cached,
 * builds the view and sorts it. cmdInput waits for an icon press, the sort dialog or a result from
 * SimUIManager, then ends with a result that names the next window. Update fills the icon gallery
 * a batch of NUM_CELLS icons per frame and runs the first sort once every gear has an icon. The
 * sort rule and attribute filter are loaded and saved through SimSortMemorize, and a tutorial mode
 * dims icons and tabs and routes the back button.
 */
using UnityEngine;

namespace Simulation
{
    public class SimEquipGearSelectWindow : SimWindowBase
    {
        /// <summary>
        /// Depth given to the gallery scroll panel when an icon is pressed. While the depth holds
        /// this value, Update leaves it alone, so the gallery is not pulled back to the view
        /// panel's depth.
        /// </summary>
        private const int DEPTH_BACK = -100;
		private SimEquipGearSelectView					view_;
		private SimWindowInputResult					inputResult_;
		private SimSeqSortDialog						sortDialog_;
        /// <summary>
        /// Gear category code. The constructor and OnPressTab map 110 to weapon, 101 to helmet, 102
        /// to armor and 103 to gauntlet; the code is passed to Sort and compared with 110 to choose
        /// the weapon sort dialog.
        /// </summary>
        private int                                     selectedTab_;
        /// <summary>
        /// Gear the hunter has in the selected slot; it is handed to SimEquipGearChangeWindow along
        /// with the pressed gear.
        /// </summary>
        private SimJsonGearData                         equipGearData_;

        /// <summary>
        /// Pending equipment-list request. It is non-null only when OnInitialize found no cached
        /// list, and cmdCreate clears it once the result is stored.
        /// </summary>
        private SimSeqHttpRequestGetEquipData           equipData_;
		private int										deckId_;
		private int										hunterId_;
		private SimSortRule								sortRule_ = SimSortRule.Rarity;
		private SimSortAttribute						sortAttributes_ = SimSortAttribute.All;
		/// <summary>
		/// Set after Update has done the first full sort, so that sort runs only once after the
		/// gallery is filled.
		/// </summary>
		private bool									firstSort_;
		/// <summary>
		/// Most icons Update adds in one frame. For example, with 60 gear the frames add 25, 25 and
		/// then 10, and the frame after that does the first sort.
		/// </summary>
		private int										NUM_CELLS = 25;
        /// <summary>
        /// For a type outside the four codes, equipGearData_ stays null.
        /// </summary>
        public SimEquipGearSelectWindow(int type, int deckId, int hunterId)
        {
            selectedTab_ = type;
			deckId_ = deckId;
			hunterId_ = hunterId;
            switch (selectedTab_) {
            case 110:
                equipGearData_ = SimParamManager.jsonDeckDatas [deckId].hunterData [hunterId].weapon;
                break;
            case 101:
                equipGearData_ = SimParamManager.jsonDeckDatas [deckId].hunterData [hunterId].helmet;
                break;
            case 102:
                equipGearData_ = SimParamManager.jsonDeckDatas [deckId].hunterData [hunterId].armor;
                break;
            case 103:
                equipGearData_ = SimParamManager.jsonDeckDatas [deckId].hunterData [hunterId].gauntlet;
                break;

            default:
                break;
            }
        }
		
		public override SimViewBase OnInitialize()
		{
			// Restores the saved sort rule. GetNoneSortCheckTab returns a different rule when the
			// saved one does not suit this tab, and in that case the attribute filter is also
			// reset to All.
			SimSortMemorize.Load(SimSortOccasion.EquipGearSelect, ref sortRule_, ref sortAttributes_);
			SimSortRule noneSortRule = SimIconUtil.GetNoneSortCheckTab(sortRule_, selectedTab_);
			if (noneSortRule != sortRule_)
			{
				sortRule_ = noneSortRule ;
				sortAttributes_ = SimSortAttribute.All;
			}
			menuTitle = DRAROTEC.SysTextData.GetText("equip_gear_select");
			// The request is created here and then polled in cmdCreate phase 0.
			if(SimParamManager.jsonEquipDatas == null) {
				equipData_ = new SimSeqHttpRequestGetEquipData();
			}
			view_ = new SimEquipGearSelectView(sortRule_, SimParamManager.jsonDeckDatas[deckId_].hunterData[hunterId_], deckId_);
			return view_;
		}
		
		public override void cmdCreate()
        {
            // Phase 0 waits for the equipment request and caches its result, phase 1 waits for the
            // view to be created, and phase 2 sorts, applies the tutorial limits and finishes.
            switch (phase)
            {
                case 0:
				if (equipData_ != null) {
					if(!equipData_.request.isDone) {
						// Leaving phase at 0 makes the next call poll the request again.
						break;
					}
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
				view_.Sort(sortRule_, sortAttributes_, selectedTab_);
				view_.IconEquipDataReset(deckId_);

				if (SimTutorialUtil.IsOptionTutorial(TutorialDef.OPTION_EQUIP_CHANGE))
				{
					// Tutorial setup: dims gear icons with argument 3, disables the sort button,
					// shows the arrow on the back button and darkens tab buttons 2 to 4.
					view_.DimGearIcons(3);
					view_.buttonSort.button.isEnable = false;
					Quaternion rotationQ = new Quaternion(0, 0, 180, 0);
					WaitCommand(SimUIManager.tutorialArrow, SimUIManager.tutorialArrow.cmdCreateAsChild, SimUIManager.menuTitle.buttonBack.transform, true, Vector2.zero, rotationQ);

					view_.tabGear.tabButton[2].Setup(SimEquipTabType.Dark);
					view_.tabGear.tabButton[3].Setup(SimEquipTabType.Dark);
					view_.tabGear.tabButton[4].Setup(SimEquipTabType.Dark);
				}
				Done();
                break;
            }
        }
		
		public override void cmdInput()
        {
            // Phase 0 hooks the handlers and moves to 1. Phase 1 polls on each call. Phases 100
            // and 101 run the sort dialog and then return to input.
            switch (phase)
            {
                case 0:
				beginInput_();
				break;

                case 1:
				{
					// sortDialog_ is set only by OnPressSortButton. While it is null, the window
					// waits for inputResult_, which comes either from the icon handlers or from
					// SimUIManager.inputResult.
					if (sortDialog_ == null)
					{
                        if (inputResult_ == null)
                        {
							inputResult_ = SimUIManager.inputResult;
                            if (inputResult_ == null)
                            {
                                break;
                            }
							// When the player goes to the top screen, this deck becomes the
							// player's deck and the loadout request is sent before the window
							// finishes.
							if (inputResult_.changeType == SimWindowChangeType.Top) {
								changePlayerHunterRequest();
							}
                        }
						// Handlers and button acceptance are ended before Done, so no later press
						// reaches this window.
						removeCallback_();
						SimUIManager.EndAcceptButtonPress();
						Done(inputResult_);
						break;
					}
					else
					{
						openSortDialog_();
					}
				}
				break;

                case 100:
				openSortDialog_();
				break;
				
                case 101:
				{
					// If the dialog returns a window result, that result ends this window.
					// Otherwise the handler is detached and input restarts through beginInput_.
					inputResult_ = lastRequest.result as SimWindowInputResult;
					if (inputResult_ != null)
					{
						Done(inputResult_);
						break;
					}
					else
					{
						sortDialog_.onSortChange -= OnSortChange;
						sortDialog_ = null;
						beginInput_();
					}
				}
				break;
            }
        }

		private void beginInput_()
		{
			// Phase is set to 0 and raised to 1 at the end, so cmdInput continues in phase 1
			// whether this was called from phase 0 or phase 101.
			phase = 0;
			inputResult_ = null;
			sortDialog_ = null;
			// Matches the gallery depth to the view panel depth again, undoing DEPTH_BACK set by
			// an earlier icon press.
			view_.iconGallery.simScrollView.scrollView.panel.depth = DRAROTEC.SysUIPanelManager.GetPanel(view_.panelId).panel.depth;
			addCallback_();
			SimUIManager.BeginAcceptButtonPress();
			// In the tutorial, button acceptance is ended right after it begins; OnTutorialBack
			// begins it again.
			if (SimTutorialUtil.IsOptionTutorial(TutorialDef.OPTION_EQUIP_CHANGE))
			{
				SimUIManager.EndAcceptButtonPress();
			}
			phase++;
		}

		private void openSortDialog_()
		{
			// Phase 100 is raised to 101, so when the dialog sequence completes, cmdInput reads
			// the dialog's result in phase 101.
			phase = 100;
			removeCallback_();
			SimUIManager.EndAcceptButtonPress();
			WaitSequence(sortDialog_);
			phase++;
		}

		public override void cmdShow() {
			// args[0] holds the change type. On Back the list is sorted again and the equipped
			// marks are reset, because gear may have changed in the window just closed.
			SimWindowChangeType windowChangeType = (SimWindowChangeType)args[0];
			if (windowChangeType == SimWindowChangeType.Back)
			{
				view_.Sort(sortRule_, sortAttributes_, selectedTab_);
				view_.IconEquipDataReset(deckId_);
			}
			SimUIManager.ticker.Setup(TickerDef.EQUIP_GEAR_CHANGE_SELECT);
			SelfCommand(base.cmdShow, args[0]);
			Done();
		}
		
		public override void cmdRelease()
		{
			SimSeqHttpRequestGearIsNewOff equipUpdateSeq = null;
			bool equipUpdate = false;
			// Clears isNew on every gear in the cached list and sends a single request only if at
			// least one flag was set.
			foreach(SimJsonGearData jsonGearData in SimParamManager.jsonEquipDatas.gear) {
				if(jsonGearData.isNew) {
					equipUpdate = true;
					jsonGearData.isNew = false;
				}
			}
			if(equipUpdate) {
				equipUpdateSeq = new SimSeqHttpRequestGearIsNewOff();
			}
			if (equipUpdateSeq != null) {
				WaitSequence(equipUpdateSeq);
			}
			Done();
		}
		
		public override void Update()
		{
			if (view_ == null) {
				return;
			}
			if (view_.iconGallery == null) {
				return;
			}
			// Puts the gallery depth back in step with the view panel unless it is held at
			// DEPTH_BACK, and resets the scroll position after the change.
			if (view_.iconGallery.simScrollView.scrollView.panel.depth != DRAROTEC.SysUIPanelManager.GetPanel(view_.panelId).panel.depth &&
				view_.iconGallery.simScrollView.scrollView.panel.depth != DEPTH_BACK)
			{
				view_.iconGallery.simScrollView.scrollView.panel.depth = DRAROTEC.SysUIPanelManager.GetPanel(view_.panelId).panel.depth;
				view_.iconGallery.simScrollView.ResetPosition();
			}
			
			// New icons are created inactive, in batches of at most NUM_CELLS per frame.
			if (view_.iconGallery.icons.Count < SimParamManager.jsonEquipDatas.gear.Length)
			{
				int addNum = System.Math.Min(NUM_CELLS, SimParamManager.jsonEquipDatas.gear.Length - view_.iconGallery.icons.Count);
				for (int i = 0; i < addNum; i++)
				{
					view_.AddGearIcon(view_.iconGallery.icons.Count);
					view_.iconGallery.icons[view_.iconGallery.icons.Count - 1].gameObject.SetActive(false);
				}
				
				// Every usable icon is hooked here, and any handler from an earlier frame is
				// taken off first so each icon keeps a single handler.
				foreach (SimUICommonIcon icon in view_.iconGallery.icons)
				{
					if(icon.button.isEnable && icon.button.isDisplay)
					{
						icon.button.onClick -= OnPressIcon;
						icon.button.onLongTap -= OnLongPressIcon;
						icon.button.onClick += OnPressIcon;
						icon.button.onLongTap += OnLongPressIcon;
					}
				}
				if (view_.iconGallery.isEmptymessage)
				{
					view_.iconGallery.isEmptymessage = false;
				}
				view_.iconGallery.simScrollView.ResetPosition();
				view_.iconGallery.simScrollView.scrollView.panel.depth = DRAROTEC.SysUIPanelManager.GetPanel(view_.panelId).panel.depth;
			}
			else if(!firstSort_)
			{
				view_.Sort(sortRule_, sortAttributes_, selectedTab_);
                view_.IconEquipDataReset(deckId_);
				if (SimTutorialUtil.IsOptionTutorial(TutorialDef.OPTION_EQUIP_CHANGE))
				{
					view_.DimGearIcons(3);
					view_.buttonSort.button.isEnable = false;
					view_.tabGear.tabButton[2].Setup(SimEquipTabType.Dark);
					view_.tabGear.tabButton[3].Setup(SimEquipTabType.Dark);
					view_.tabGear.tabButton[4].Setup(SimEquipTabType.Dark);
				}
				view_.iconGallery.isEmptymessage =  view_.iconGallery.showIconsMaxNum == 0;
				firstSort_ = true;
			}
        }

		/// <summary>
		/// Icon handlers are removed before they are added, so a repeated call does not double
		/// them. The sort and tab handlers are added without removal, so each call must be matched
		/// by removeCallback_.
		/// </summary>
		private void addCallback_()
		{
			view_.buttonSort.button.onPressOn += OnPressSortButton;
			
			foreach (SimUICommonIcon icon in view_.iconGallery.icons)
			{
				if(icon.button.isEnable && icon.button.isDisplay)
				{
					icon.button.onClick -= OnPressIcon;
					icon.button.onLongTap -= OnLongPressIcon;
					icon.button.onClick += OnPressIcon;
					icon.button.onLongTap += OnLongPressIcon;
				}
			}
			foreach (SimUIEquipTabIcon tabIcon in view_.tabGear.tabButton)
			{
				tabIcon.button.onPressOn += OnPressTab;
			}
			if (SimTutorialUtil.IsOptionTutorial(TutorialDef.OPTION_EQUIP_CHANGE))
			{
				SimUIManager.menuTitle.buttonBack.onClick += OnTutorialBack;
			}
		}

		/// <summary>
		/// Unsubscribes itself so it runs once, restores button acceptance, destroys the arrow if
		/// there is one, and then presses back through the menu title's command.
		/// </summary>
		private void OnTutorialBack(int buttonNo)
		{
			SimUIManager.menuTitle.buttonBack.onClick -= OnTutorialBack;
			SimUIManager.BeginAcceptButtonPress();
			if (SimUIManager.tutorialArrow != null)
			{
				WaitCommand(SimUIManager.tutorialArrow, SimUIManager.tutorialArrow.cmdDestroy);
			}
			WaitCommand(SimUIManager.menuTitle, TutorialMenuTitleBack);
		}

		private void TutorialMenuTitleBack()
		{
			SimUIManager.menuTitle.cmdPressBackButton();
		}
		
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
			foreach (SimUIEquipTabIcon tabIcon in view_.tabGear.tabButton)
			{
				tabIcon.button.onPressOn -= OnPressTab;
			}
		}
		
		/// <summary>
		/// Maps a tab index to a category code; index 0 sets code 0 and uses the weapon gear. An
		/// unknown index returns without sorting. The rule is then checked against the new tab as
		/// in OnInitialize.
		/// </summary>
		private void OnPressTab(int buttonNo)
		{
			switch (buttonNo)
			{
				case 0:
					selectedTab_ = 0;
					equipGearData_ = SimParamManager.jsonDeckDatas [deckId_].hunterData [hunterId_].weapon;
					break;
				case 1:
                    selectedTab_ = 110;
                    equipGearData_ = SimParamManager.jsonDeckDatas [deckId_].hunterData [hunterId_].weapon;
                    break;
				case 2:
                    selectedTab_ = 101;
                    equipGearData_ = SimParamManager.jsonDeckDatas [deckId_].hunterData [hunterId_].helmet;
					break;
				case 3:
					selectedTab_ = 102;
                    equipGearData_ = SimParamManager.jsonDeckDatas [deckId_].hunterData [hunterId_].armor;
					break;
				case 4:
					selectedTab_ = 103;
                    equipGearData_ = SimParamManager.jsonDeckDatas [deckId_].hunterData [hunterId_].gauntlet;
					break;
				default:
					return;
			}
			SimSortRule noneSortRule = SimIconUtil.GetNoneSortCheckTab(sortRule_, selectedTab_);
			if (noneSortRule != sortRule_)
			{
				sortRule_ = noneSortRule;
				sortAttributes_ = SimSortAttribute.All;
			}
			view_.Sort(sortRule_, sortAttributes_, selectedTab_);
			SimSortMemorize.Save(SimSortOccasion.GearSelect, sortRule_, sortAttributes_);
		}
		
		/// <summary>
		/// Only builds the dialog. On its next call, cmdInput phase 1 finds sortDialog_ set and
		/// opens it.
		/// </summary>
		private void OnPressSortButton(int buttonNo)
		{
            if (selectedTab_ == 110)
            {
                sortDialog_ = new SimSeqSortDialog(sortRule_, sortAttributes_, SimSortDialogType.GearWeapon);
            }
            else
            {
                sortDialog_ = new SimSeqSortDialog(sortRule_, sortAttributes_, SimSortDialogType.GearGuard);
            }
			sortDialog_.onSortChange += OnSortChange;
		}
		
		private void OnSortChange(SimSortRule sortRule, SimSortAttribute sortAttributes)
		{
			// Sorts and saves only when the rule or the filter actually changed.
			if (sortRule_ != sortRule || sortAttributes_ != sortAttributes)
			{
				sortRule_ = sortRule;
				sortAttributes_ = sortAttributes;
				view_.Sort(sortRule_, sortAttributes_, selectedTab_);
				SimSortMemorize.Save(SimSortOccasion.EquipGearSelect, sortRule_, sortAttributes_);
			}
		}
		
		private void OnPressIcon(int buttonNo)
		{
			// buttonNo is used as an index into the cached gear list, so out-of-range presses are
			// ignored.
			if (SimParamManager.jsonEquipDatas.gear.Length <= buttonNo) {
				return;
			}
			if (view_.iconGallery == null) {
				return;
			}
			if (SimParamManager.jsonEquipDatas.gear[buttonNo] != null)
			{
				// Holds the gallery at DEPTH_BACK so Update does not raise it while the change
				// window opens. cmdInput phase 1 picks up inputResult_ on its next poll.
				view_.iconGallery.simScrollView.scrollView.panel.depth =DEPTH_BACK;

                inputResult_ = new SimWindowInputResult
                {
                    changeType = SimWindowChangeType.Open,
                    nextWindow = new SimEquipGearChangeWindow
                        (
                            equipGearData_,
                            SimParamManager.jsonEquipDatas.gear[buttonNo],
                            deckId_,
                            hunterId_
                        ),
                };
			}

			if (SimUIManager.tutorialArrow != null)
			{
				WaitCommand(SimUIManager.tutorialArrow, SimUIManager.tutorialArrow.cmdDestroy);
			}
		}
		
		private void OnLongPressIcon(int buttonNo)
		{
			if (SimParamManager.jsonEquipDatas.gear.Length <= buttonNo) {
				return;
			}
			// The detail window is not opened while a tutorial id is pending.
			if (SimParamManager.jsonLoginData.nextTutorialId > 0)
			{
				return;
			}
			inputResult_ = new SimWindowInputResult
			{
				changeType = SimWindowChangeType.Next,
				nextWindow = new SimGearDetailWindow
					(
						SimParamManager.jsonEquipDatas.gear[buttonNo],
                        SimParamManager.jsonDeckDatas[deckId_].hunterData[hunterId_].weapon.id,
                        SimParamManager.jsonDeckDatas[deckId_].hunterData[hunterId_].gender,
						SimParamManager.jsonEquipDatas.gear[buttonNo].uniqueId,
						false,
						-1
					),
			};
		}
		
        private void changePlayerHunter()
        {
            // deckNo is 1-based, so deckId_ 0 gives deckNo 1; the player hunter becomes the deck's
            // first hunter.
            SimParamManager.jsonHome.userParam.deckNo = deckId_ + 1;
            SimParamManager.jsonPlayerData.hunter = SimParamManager.jsonDeckDatas [deckId_].hunterData [0];
        }
        private void changePlayerHunterRequest()
        {
            changePlayerHunter();
            // チュートリアルから戻る場合は通信しない
            if (SimParamManager.jsonLoginData.nextTutorialId == 0)
            { 
                // Covers every deck: its 1-based number, then for each hunter the gender and the
                // weapon, helmet, armor and gauntlet unique ids, with a comma after each value.
                // For example, one deck holding one hunter gives "1,g,w,h,a,t,".
                string sendData = string.Empty;

                int i;
                for (i = 0; i < SimParamManager.jsonDeckDatas.Length; i++) {
                    sendData = sendData + (i + 1).ToString () + ",";
                    foreach (SimJsonHunterData temp in SimParamManager.jsonDeckDatas[i].hunterData) {
                        sendData = sendData + temp.gender.ToString () + ",";
                        sendData = sendData + temp.weapon.uniqueId.ToString () + ",";
                        sendData = sendData + temp.helmet.uniqueId.ToString () + ",";
                        sendData = sendData + temp.armor.uniqueId.ToString () + ",";
                        sendData = sendData + temp.gauntlet.uniqueId.ToString () + ",";
                    }
                }
                // 通信
                SimSeqHttpRequestChangeEquip request = new SimSeqHttpRequestChangeEquip()
                {
                    equip = sendData,
                    deckNo = SimParamManager.jsonHome.userParam.deckNo
                };
                WaitSequence(request);
            }
        }
    }
}
