/*
 * Runs the monster reference screen as a set of phase-driven commands. OnInitialize restores the
 * saved sort settings and starts HTTP requests for the monster list, the gacha lineup and the
 * gacha quest list, plus the quest list only when none is cached yet. cmdCreate polls those
 * requests, reissues any that fail, publishes the results to SimParamManager and then has the view
 * build itself from the monster list. cmdInput binds the sort button and icon callbacks and waits
 * for either a window result or an icon press. An icon press fetches that monster's detail,
 * refetches the list and yields a Next transition to a profile window.
 */
using System;
using DRAROTEC;
using UnityEngine;

namespace Simulation
{
    public class SimReferenceWindow : SimWindowBase
    {
        /// <summary>
        /// Button number recorded by OnPressIcon; cmdPushIcon passes it through view_.arrayNum to
        /// get the monster id for the detail request.
        /// </summary>
        private int buttonNo_;
        private SimReferenceView view_;
		private SimWindowInputResult inputResult_;
		/// <summary>
		/// Request object that cmdCreate, cmdGetMonsterList and cmdPushIcon poll; it is set to null
		/// once its jsonResult has been copied into jsonMonsterList_.
		/// </summary>
		private SimSeqHttpRequestMonsterList monsterList_;
		private SimJsonMonsterList jsonMonsterList_;
        private SimSeqSortDialog sortDialog_;
        /// <summary>
        /// Starting values only; OnInitialize overwrites both fields by reference from
        /// SimSortMemorize.
        /// </summary>
        private SimSortRule sortRule_ = SimSortRule.Numerical;
        private SimSortAttribute sortAttributes_ = SimSortAttribute.All;
        /// <summary>
        /// Value passed to view_.Sort: 0 for Numerical or an unlisted rule, 1 to 5 for Beast
        /// through Dragon, or view_.monster_new_arrival for NewArrival.
        /// </summary>
        private int selectGenum_;

		private SimSeqHttpRequestGachaLineup gachaLineup_;
		private SimSeqHttpRequestGachaQuestList gearQuestList_;
		private SimSeqHttpRequestQuestList questList_;
		/// <summary>
		/// Set by OnPressIcon and cleared by addCallback_; it lets cmdInput leave its wait even
		/// when no inputResult_ has arrived.
		/// </summary>
		private bool isPushIcon_;
		/// <summary>
		/// Detail request built in cmdPushIcon; ChangeWindow reads its jsonResult.monster, so it is
		/// null until the first icon press.
		/// </summary>
		private SimSeqHttpRequestMonsterDetail monpedia_;

		public SimReferenceWindow()
        {
        }

        public override SimViewBase OnInitialize()
        {
            // The saved rule and attributes are written into the fields before cmdShow sorts with
            // them and before OnSortChange compares against them.
            SimSortMemorize.Load(SimSortOccasion.Reference, ref sortRule_, ref sortAttributes_);

            // メニュー背景
            bgType = SimBGType.BgReference;

            // タイトル
            menuTitle = SysTextData.GetText("equip_monster_dictionary");
			monsterList_ = new SimSeqHttpRequestMonsterList();
			gachaLineup_ = new SimSeqHttpRequestGachaLineup();
			gearQuestList_ = new SimSeqHttpRequestGachaQuestList();

			// The quest list is only requested when nothing is cached; cmdCreate tests the same
			// condition, so questList_ is left null and never polled otherwise.
			if (SimParamManager.jsonQuestList == null) {
				questList_ = new SimSeqHttpRequestQuestList(){ 
					potato = SysAccount.accountId
				};
			}

			view_ = new SimReferenceView();
			return view_;
        }

        // Unityリソースの読み込みを要求する
        public override void cmdCreate()
        {
            // Phase 0 polls the requests in a fixed order and stops at the first one still
            // running. A failed request is replaced with a new instance and polling goes on in
            // later calls, so there is no retry limit. Results are stored only after every request
            // has finished without failure.
            switch(phase) {
			case 0:
				if (!monsterList_.request.isDone) {
					break;
				}
				if (monsterList_.isFail) {
					monsterList_ = new SimSeqHttpRequestMonsterList();
					break;
				}
				if (!gachaLineup_.request.isDone) {
					break;
				}
				if (gachaLineup_.isFail) {
					gachaLineup_ = new SimSeqHttpRequestGachaLineup();
					break;
				}
				if (!gearQuestList_.request.isDone) {
					break;
				}
				if (gearQuestList_.isFail) {
					gearQuestList_ = new SimSeqHttpRequestGachaQuestList();
					break;
				}
				if (SimParamManager.jsonQuestList == null) {
					if (!questList_.request.isDone) {
						break;
					}
					if (questList_.isFail) {
						questList_ = new SimSeqHttpRequestQuestList(){ 
							potato = SysAccount.accountId
						};
						break;
					}
					// Caching the quest list globally makes later windows skip the request because
					// of the null check in OnInitialize.
					SimParamManager.jsonQuestList = questList_.jsonResult;
				}
				SimParamManager.jsonGachaLineup = gachaLineup_.jsonResult;
				gachaLineup_ = null;
				SimParamManager.jsonGachaQuestList = gearQuestList_.jsonResult;
				gearQuestList_ = null;
				jsonMonsterList_ = monsterList_.jsonResult;
				monsterList_ = null;
				// The new-monster badge count is zeroed only after the monster list has arrived,
				// and OnBadgeData is called after that.
				SimParamManager.jsonBadgeData.newMonster = 0;
				SimParamManager.OnBadgeData();
				++phase;
				break;
			case 1:
				if (view_ != null){
					// jsonMonsterList_ becomes the argument of the view's cmdCreate; with no view
					// this step is skipped and the phase still advances.
					WaitCommand(view_, view_.cmdCreate, jsonMonsterList_);
				}
				++phase;
				break;
			case 2:
				Done();
				break;
            }
        }


        // ウィンドウ表示
        public override void cmdShow()
        {
            switch (phase)
            {
                case 0:
                    SimUIManager.ticker.Setup(TickerDef.OPTION_PICTURE);

                    // Beyond computing selectGenum_, SelectGenum reloads the view data from
                    // jsonMonsterList_ and rebinds the icon callbacks before the sort is applied.
                    this.SelectGenum(this.sortRule_, this.sortAttributes_);
                    this.view_.Sort(this.sortRule_, this.sortAttributes_, this.selectGenum_, true);

                    ++phase;
                    break;
                case 1:
                    ++phase;
                    break;
                case 2:
                    // base.cmdShow runs one call after the sort, and args[0] is forwarded to it
                    // unchanged.
                    SelfCommand(base.cmdShow, args[0]);
                    ++phase;
                    break;
                case 3:
                    // The icon gallery is activated only after the base show step has been issued.
                    this.view_.iconGallery.gameObject.SetActive(true);
                    Done();
                    break;

            }
        }
        
        // ウィンドウ破棄
        public override void cmdRelease()
        {
            switch (phase)
            {
                case 0:
                    // The first call only advances; base.cmdRelease and Done run on the next call.
                    phase = 1;
                    break;
                case 1:
                    SelfCommand(base.cmdRelease);
                    Done();
                    break;
            }
        }

		/// <summary>
		/// Refetches the monster list, retrying on failure; phase 2 stores the result and
		/// calls Done.
		/// </summary>
		public void cmdGetMonsterList()
		{
			switch(phase) {
				case 0:
					monsterList_ = null;
					monsterList_ = new SimSeqHttpRequestMonsterList();
					++phase;
					break;
				case 1:
					if (!monsterList_.request.isDone) {
						break;
					}
					if (monsterList_.isFail) {
						monsterList_ = new SimSeqHttpRequestMonsterList();
						break;
					}
					++phase;
					break;
				case 2:
					// The refreshed list is only stored in the field; the view picks it up the
					// next time SelectGenum calls MonsterpediaDataReset.
					jsonMonsterList_ = monsterList_.jsonResult;
					monsterList_ = null;
					Done();
					break;
			}
		}

        // 入力ハンドラ登録
        public override void cmdInput()
        {
            switch (phase)
            {
                case 0:
                    // This matters when case 3 jumps back with goto case 0: phase would still be
                    // 3, so it is reset before the ++phase below makes it 1.
                    phase = 0;
                    inputResult_ = null;
                    this.sortDialog_ = null;
                    this.addCallback_();
                    SimUIManager.BeginAcceptButtonPress();
                    // The scroll view panel is given the same depth as the view's own UI panel.
                    this.view_.iconGallery.simScrollView.scrollView.panel.depth
                        = SysUIPanelManager.GetPanel(this.view_.panelId).panel.depth;
                    ++phase;
                    break;
                case 1:
                    // The first non-null input result is latched, and later calls keep polling
                    // until there is either a result or an icon press.
                    if (this.inputResult_ == null) {
                        this.inputResult_ = SimUIManager.inputResult;
                    }
                    if (isPushIcon_ == false && this.inputResult_ == null) {
                        return;
                    }

                    // Callbacks are removed and button acceptance ends before the detail request
                    // starts, so no further presses are taken while it runs.
                    removeCallback_();
                    SimUIManager.EndAcceptButtonPress();
                    if (isPushIcon_) {
                        SelfCommand(cmdPushIcon);
                    }
                    ++phase;
                    break;
                case 2:
                    // This relies on monpedia_ holding its response by the time phase 2 runs;
                    // ChangeWindow replaces inputResult_ with a Next result to the profile window.
                    if (isPushIcon_) {
                        ChangeWindow();
                    }
                    if (this.inputResult_ != null)
                    {
                        Done(this.inputResult_);
                        return;
                    }
                    ++phase;
                    break;
                case 3:    // ユーザの操作を待つ
                    // A SimWindowInputResult from the last request ends the command; any other
                    // result re-arms the callbacks through goto case 0 and waits again.
                    this.inputResult_ = lastRequest == null
                                                        ? null
                                                        : lastRequest.result as SimWindowInputResult;
                    if (this.inputResult_ != null)
                    {
                        Done(this.inputResult_);
                        return;
                    }
                    goto case 0;
            }
        }

		/// <summary>
		/// Fetches the pressed monster's detail, then refetches the monster list with unlimited
		/// retries, then builds the Next result and finishes.
		/// </summary>
		private void cmdPushIcon()
		{
			switch(phase) {
			case 0:
				// 詳細画面
				this.monpedia_ = new SimSeqHttpRequestMonsterDetail() {
					monsterId = view_.arrayNum(buttonNo_),
				};
				WaitSequence(monpedia_);
				++phase;
				break;
			case 1:
				// ボタン一覧にリストを戻す
				monsterList_ = new SimSeqHttpRequestMonsterList();
				++phase;
				break;
			case 2:
				if (!monsterList_.request.isDone) {
					break;
				}
				if (monsterList_.isFail) {
					monsterList_ = new SimSeqHttpRequestMonsterList();
					break;
				}
				jsonMonsterList_ = monsterList_.jsonResult;
				monsterList_ = null;
				++phase;
				break;
			case 3:
				ChangeWindow();
				Done();
				break;
			}
		}

		/// <summary>
		/// Builds a Next transition to a profile window for the detail response's monster; it needs
		/// monpedia_ to be set and to hold its response first.
		/// </summary>
		private void ChangeWindow()
		{
			inputResult_ = new SimWindowInputResult() {
				changeType = SimWindowChangeType.Next,
				nextWindow = new SimMonsterDetailProfileWindow(monpedia_.jsonResult.monster),
			};
		}



        private void addCallback_()
        {
			isPushIcon_ = false;

            this.view_.buttonSort.button.onPressOn += this.OnPressSortButton;
            this.addIconCallBack_();
        }

        private void removeCallback_()
        {
            bgType = SimBGType.BgReference;

            this.view_.buttonSort.button.onPressOn -= this.OnPressSortButton;
            this.removeIconCallBack_();
        }

        private void addIconCallBack_()
        {
            foreach (var icon in this.view_.iconGallery.icons)
            {
                // Only icons that are enabled, displayed and not dimmed get the click handler, so
                // dimmed icons cannot start a detail request.
                if (icon.button.isEnable && icon.button.isDisplay && !icon.button.isDim)
                {
                    icon.button.onClick += this.OnPressIcon;
                }
            }
        }

        private void removeIconCallBack_()
        {
            foreach (var icon in this.view_.iconGallery.icons)
            {
                // The dim check is absent here, but removing a delegate that was never added
                // leaves the event unchanged, so dimmed icons are unaffected.
                if (icon.button.isEnable && icon.button.isDisplay)
                {
                    icon.button.onClick -= this.OnPressIcon;
                }
            }
        }

        private void OnPressSortButton(int buttonNo)
        {
            // Each press creates a new dialog seeded with the current settings; its choice comes
            // back through OnSortChange. cmdInput phase 0 clears the stored reference.
            this.sortDialog_ = new SimSeqSortDialog(this.sortRule_, this.sortAttributes_, SimSortDialogType.Monpedia);
            this.sortDialog_.onSortChange += this.OnSortChange;
        }

        private void OnSortChange(SimSortRule sortRule, SimSortAttribute sortAttributes)
        {
            // Picking the current settings again does nothing. Otherwise the settings are applied
            // and sorted, and then saved so the next OnInitialize restores them.
            if (this.sortRule_ != sortRule || this.sortAttributes_ != sortAttributes)
            {
                this.SortGenum(sortRule, sortAttributes);
                this.view_.Sort(this.sortRule_, this.sortAttributes_, this.selectGenum_, true);

                SimSortMemorize.Save(SimSortOccasion.Reference, this.sortRule_, this.sortAttributes_);
            }
        }

        private void OnPressIcon(int buttonNo)
        {
			isPushIcon_ = true;
			buttonNo_ = buttonNo;
        }

         /// <summary>
         /// Maps the rule to selectGenum_ and stores both settings. For example, Insect gives 2,
         /// NewArrival takes the view's monster_new_arrival, and any other non-Numerical rule gives
         /// 0 and forces the attributes to All. Unlike SelectGenum, this method does not reload
         /// view data.
         /// </summary>
         private void SortGenum(SimSortRule sortRule, SimSortAttribute sortAttributes)
        {
            if (sortRule != SimSortRule.Numerical)
            {
                switch (sortRule)
                {
                    case SimSortRule.Beast:
                        this.selectGenum_ = 1;
                        break;
                    case SimSortRule.Insect:
                        this.selectGenum_ = 2;
                        break;
                    case SimSortRule.Aquatic:
                        this.selectGenum_ = 3;
                        break;
                    case SimSortRule.GodBeast:
                        this.selectGenum_ = 4;
                        break;
                    case SimSortRule.Dragon:
                        this.selectGenum_ = 5;
                        break;
                    case SimSortRule.NewArrival:
                        this.selectGenum_ = this.view_.monster_new_arrival;
                        break;
                    default:
                        sortAttributes = SimSortAttribute.All;
                        this.selectGenum_ = 0;
                        break;
                }
            }
            else
            {
                this.selectGenum_ = 0;
            }
            this.sortRule_ = sortRule;
            this.sortAttributes_ = sortAttributes;

        }

        /// <summary>
        /// Uses the same mapping as SortGenum, then reloads the view data from jsonMonsterList_.
        /// Icon callbacks are removed before the reset and added again after it, so the bindings
        /// follow the icons' enabled, displayed and dim states after the reload.
        /// </summary>
        private void SelectGenum(SimSortRule sortRule, SimSortAttribute sortAttributes)
        {
            if (sortRule != SimSortRule.Numerical)
            {
                switch (sortRule)
                {
                    case SimSortRule.Beast:
                        this.selectGenum_ = 1;
                        break;
                    case SimSortRule.Insect:
                        this.selectGenum_ = 2;
                        break;
                    case SimSortRule.Aquatic:
                        this.selectGenum_ = 3;
                        break;
                    case SimSortRule.GodBeast:
                        this.selectGenum_ = 4;
                        break;
                    case SimSortRule.Dragon:
                        this.selectGenum_ = 5;
                        break;
                    case SimSortRule.NewArrival:
                        this.selectGenum_ = this.view_.monster_new_arrival;
                        break;
                    default:
                        sortAttributes = SimSortAttribute.All;
                        this.selectGenum_ = 0;
                        break;
                }
            }
            else
            {
                this.selectGenum_ = 0;
            }
            this.sortRule_ = sortRule;
            this.sortAttributes_ = sortAttributes;

            this.removeIconCallBack_();
            this.view_.MonsterpediaDataReset(jsonMonsterList_);
            this.addIconCallBack_();


        }
    }
}
