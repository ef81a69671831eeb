/*
 * Runs the gacha top screen as a set of commands that each advance through numbered phases, one
 * step per tick. cmdCreate fetches the lineup and builds the view, and cmdShow selects the tab and
 * lays out the medal exchange and the tutorial. cmdInput then arms the button handlers, waits for
 * a press and dispatches to cmdTabChange, cmdGachaDraw, cmdScrollNormal, the recording commands or
 * cmdUpdateGacha. The handlers only record the press in buttonPress_, buttonNo_ and isFree_, and
 * the input loop reads those fields on later ticks. cmdGachaDraw checks the balance, confirms,
 * buys, deducts the cost from the cached JSON in SimParamManager, and then either plays the draw
 * here or hands off to SimGachaDrawWindow.
 */
using UnityEngine;
using System;
using DRAROTEC;
using System.Linq;

namespace Simulation
{
	/// <summary>
	/// Every cmd method is re-entered on each tick and switches on phase. A step that waits on a
	/// sequence or sub-command advances phase, and the next case reads the outcome from
	/// lastRequest.
	/// </summary>
	public class SimGachaTopWindow : SimWindowBase
    {
        // メダル交換所を解放するミッション番号
        private int releaseMissionNo_ = 3;

		/// <summary>
		/// lineupId_ picks the tab that cmdCreate opens the view on. While the next tutorial step
		/// is START_GACHA it is forced to 100, whatever the argument.
		/// </summary>
		public SimGachaTopWindow( int lineupId = 1 )
		{
			lineupId_ = lineupId;

            if (SimParamManager.jsonLoginData.nextTutorialId == TutorialDef.START_GACHA)
            {
				lineupId_ = 100;
                GAUtil.LogTutorial(GAUtil.TutorialType.GACHA_TOP);
            }

            // The medal exchange is sealed exactly when the home data's menuLimit list holds the
            // medal-trade menu id. If several entries match, the last one's mission number is
            // kept.
            medalExchangeSealed_ = false;
            foreach (SimJsonMenuLimitData d in SimParamManager.jsonHome.menuLimit)
            {
                if (d.menuId == GameDef.RELEASE_MENU_MEDAL_TRADE)
                {
                    medalExchangeSealed_ = true;
                    releaseMissionNo_ = d.releaseMissionNo;
                }
            }
		}
		
		/// <summary>
		/// Only creates the view object here. cmdCreate fills it once the lineup arrives, and every
		/// later command uses view_.
		/// </summary>
		public override SimViewBase OnInitialize()
		{
			SysAudioPlayer.PlayBGM( "bgm_sim_common" );

			menuTitle = SysTextData.GetText( "title_gacha_top" );
			bgType = SimBGType.BgGachaTop;

			view_ = new SimGachaTopView();

			return view_;
		}

		/// <summary>
		/// Destroys any draw sequence that is still alive, for example when the window goes away
		/// mid-animation. Each field is nulled, so a repeated call skips it.
		/// </summary>
		protected override void OnDestroy()
		{
            if (gachaDraw_ != null)
            {
                gachaDraw_.Destroy();
                gachaDraw_ = null;
            }
            if (gachaDraw2_ != null)
            {
                gachaDraw2_.Destroy();
                gachaDraw2_ = null;
            }
            if (gachaDraw2Set_ != null)
            {
                gachaDraw2Set_.Destroy();
                gachaDraw2Set_ = null;
            }

			base.OnDestroy();
		}

		/// <summary>
		/// Before finishing, removes a leftover tutorial arrow and, if a recording is still
		/// running, stops it and shows the post screen.
		/// </summary>
		public override void cmdRelease()
		{
            if (SimUIManager.tutorialArrow != null)
            {
                WaitCommand(SimUIManager.tutorialArrow, SimUIManager.tutorialArrow.cmdDestroy);
            }

			if (SimLobiSetting.isRecording)
			{
				SimLobiSetting.StopCapturing();
				SimLobiSetting.PresentLobiPost();
			}
			
			Done();
		}

		public override void cmdCreate()
		{
			// Phase 0 starts the lineup request, phase 1 polls it, and phase 2 hands the record
			// button to the title bar and ends.
			switch (phase)
			{
			case 0:
				SimUIManager.compositionType = SimWindowCompositionType.FadeBG;
				
				gachaLineup_ = new SimSeqHttpRequestGachaLineup();
				
				++phase;
				break;

			case 1:
				// Polled every tick until the request completes. A failure is replaced by a new
				// request with no retry limit, so phase stays 1 until one succeeds.
				if (gachaLineup_.request.isDone == true)
				{
					// 失敗したらやりなおし
					if (gachaLineup_.isFail == true)
					{
						gachaLineup_ = new SimSeqHttpRequestGachaLineup();
					}
					else
					{
						// やったー成功！
						SimParamManager.jsonGachaLineup = gachaLineup_.jsonResult;
						UpdateBadgeData(gachaLineup_.jsonResult);
						
						WaitSequence(new SimSeqUpdateBadgeData());
						// The view opens on lineupId_, which is 100 during the gacha tutorial.
						WaitCommand(view_, view_.cmdCreate, lineupId_);
						
						++phase;
					}
				}
				break;

            case 2:
                {
                    goMenuTitle = view_.lobiRecButton.gameObject;
                    showBothTitle = true;
                
                    Done();
                }
                break;
			}
		}

		public override void cmdShow()
		{
			switch (phase)
			{
			case 0:
				// currentGachaLinuup_ must be set before cmdInput runs, because addCallback_ reads
				// its isOpen flag. A tab with no matching lineupId leaves it null.
				updateCurrentLineup_( view_.selectedTab );
				WaitCommand(view_, view_.cmdTabChange, view_.selectedTab);

				++phase;
				break;

            case 1:
                // When sealed, the exchange button is disabled, the inactive overlay and the
                // unlocking mission number are shown, and the jump button is hidden. Update
                // reapplies the same state every frame.
                if (view_.medalExchange != null)
                {
                    if (medalExchangeSealed_)
                    {
                        view_.medalExchange.openMission = releaseMissionNo_;
                    }
                    view_.medalExchange.inactive.SetActive(medalExchangeSealed_);
                    view_.medalExchange.button.isEnable = !medalExchangeSealed_;
                    view_.medalExchange.nextSceneButton.gameObject.SetActive(!medalExchangeSealed_);
                }
                ++phase;
                break;

			case 2:
				SimUIManager.compositionType = SimWindowCompositionType.FadeBG;
				
				// The base show runs as a sub-command. The ticker texts and tutorial layout are
				// applied in the same tick, after it is queued.
				SelfCommand( base.cmdShow, args );
                SimUIManager.ticker.texts = SimParamManager.jsonGachaLineup.tickers;
                // Has an effect only when the next tutorial step is START_GACHA.
                TutorialLayout();
                ++phase;
				break;

            case 3:
                if (view_.medalExchange != null) 
                {
                    // Called once the base show has run, so the banner shows the freshly fetched
                    // lineup.
                    view_.medalExchange.SetBannerInfo(SimParamManager.jsonGachaLineup);
                }
				Done();
				break;
			}
		}

		/// <summary>
		/// Phase 0 arms the handlers and phase 1 polls for a press. Phases 100 and 101 run the
		/// chosen action and loop back to 0, and phases 200 and 201 refresh the lineup and loop
		/// back to 0.
		/// </summary>
		public override void cmdInput()
		{
			switch (phase)
			{
			case 0:
				// Setting phase explicitly matters when this case is reached by goto from 101 or
				// 201, since goto leaves phase unchanged. Clearing inputResult_ drops the previous
				// action's result.
				phase = 0;
				inputResult_ = null;

				addCallback_();
				SimUIManager.BeginAcceptButtonPress();

				++phase;
				break;

            case 1:
                {
					if (inputResult_ == null)
						inputResult_ = SimUIManager.inputResult;

                    if (SimUIManager.tutorialArrow != null)
                    {
                        SimUIManager.tutorialArrow.isDisplay = true;
                    }

                    // The refresh check comes before the press check, so a needed reload wins over
                    // a pending button press. Phase 200 removes the handlers itself.
                    if (isReloadGacha_() == true) goto case 200;

                    // Returning without advancing keeps phase at 1, so this test repeats every
                    // tick until something arrives.
                    if (buttonPress_ == ButtonPress.None
                        && inputResult_ == null) return;

                    // Handlers are removed before any action runs, so a tab change cannot alter
                    // currentGachaLinuup_ between addCallback_ and removeCallback_.
                    removeCallback_();
                    SimUIManager.EndAcceptButtonPress();

					if (inputResult_ != null)
					{
						Done( inputResult_ );
						return;
					}

					goto case 100;
                }

			case 100:
				// Reached by goto from phase 1, so phase is set explicitly. The ++phase below
				// makes 101 the next step, and 101 reads the sub-command's outcome.
				phase = 100;

				switch (buttonPress_)
				{
				case ButtonPress.Tab:
					SelfCommand(cmdTabChange, buttonNo_);
					break;

				case ButtonPress.Single:
					SelfCommand(cmdGachaDraw, buttonNo_, false);
					break;

				case ButtonPress.Multi:
					SelfCommand(cmdGachaDraw, buttonNo_, true);
					break;

				case ButtonPress.Lineup:
					// currentGacha_ was set by OnPressGachaLineup through updateCurrentGacha_.
					Done(new SimWindowInputResult(){ changeType = SimWindowChangeType.Next, nextWindow = new SimGachaLineupWindow( currentGacha_ ) });
					return;

                case ButtonPress.MedalExchange:
                    // defaultTab_ is 0 from the exchange button, or 0 to 2 from the banner jump in
                    // onPressNextScene.
                    Done(new SimWindowInputResult() { changeType = SimWindowChangeType.Next, nextWindow = new SimGachaMedalExchangeWindow(defaultTab_) });
                    return;
				case ButtonPress.NormalGacha:
					SelfCommand(cmdScrollNormal);
					break;
				case ButtonPress.RecStart:
					SelfCommand(cmdRecStart);
					break;
				case ButtonPress.RecStop:
					SelfCommand(cmdRecStop);
					break;
				}

				++phase;
				break;

			case 101:
				// A sub-command can end with a SimWindowInputResult to move to another window. Any
				// other result, including none, loops back to phase 0, which re-arms the handlers.
				inputResult_ = ((lastRequest == null) ? null : lastRequest.result as SimWindowInputResult);
				if (inputResult_ != null)
				{
					Done(inputResult_);
					return;
				}

				goto case 0;

            case 200:
                {
					// Reached by goto from phase 1, where the handlers are still attached, so they
					// are detached here before refreshing.
					phase = 200;
                    
                    removeCallback_();
                    SimUIManager.EndAcceptButtonPress();

                    SelfCommand(cmdUpdateGacha);
                    ++phase;
                    break;
                }

            case 201:
                // After the refresh, input is re-armed from the start.
                goto case 0;
			}
		}

        /// <summary>
        /// Runs every frame and reapplies the sealed state that cmdShow set. If the stop button is
        /// showing but SimLobiSetting no longer reports recording, the buttons flip back to start.
        /// </summary>
        public override void Update()
        {
            if (view_ != null && view_.medalExchange != null)
            {
                view_.medalExchange.button.isEnable = !medalExchangeSealed_;
                view_.medalExchange.inactive.SetActive(medalExchangeSealed_);
                view_.medalExchange.nextSceneButton.gameObject.SetActive(!medalExchangeSealed_);
                if(medalExchangeSealed_)
                {
                    view_.medalExchange.openMission = releaseMissionNo_;
                }
            }

            if (view_ != null && view_.lobiRecButton != null)
            {
                if (view_.lobiRecButton.buttonStop.isDisplay == true &&
                    SimLobiSetting.isRecording == false)
                {
                    view_.lobiRecButton.buttonStart.isDisplay = true;
                    view_.lobiRecButton.buttonStop.isDisplay = false;
                }
            }

            if (view_ != null && view_.medalExchange != null)
                view_.medalExchange.SetBannerInfo(SimParamManager.jsonGachaLineup);
        }

		/// <summary>
		/// args[0] is a lineup id: addCallback_ stores each tab icon's lineupId as its buttonNo.
		/// </summary>
		private void cmdTabChange()
		{
			switch (phase)
			{
			case 0:
				// The current lineup is switched before the view changes tab, so later handler
				// wiring sees the new isOpen flag.
				updateCurrentLineup_((int)args[0]);
				WaitCommand(view_, view_.cmdTabChange, args[0]);

				++phase;
				break;

			case 1:
				view_.PlayGachaBanner();

				SysResourceRequestPool.GarbageCollect();

				Done();
				break;
			}
		}

		private void cmdGachaDraw()
		{
			// args[0] is a gacha id and args[1] the multi flag, both passed by cmdInput.
			int gachaId = (int)args[0];
			bool isMulti = (bool)args[1];
            // Recomputed on every tick from currentGacha_ and isFree_. A free draw costs 0;
            // otherwise a multi draw costs multiItemNum and a single draw costs singleItemNum, so
            // with multiItemNum 30 a paid multi draw costs 30.
            int price = isFree_ ? 0 : ((isMulti == true) ? currentGacha_.multiItemNum : currentGacha_.singleItemNum);

			switch (phase)
			{
			case 0:
                phase = 0;

                // A single draw of a ticket gacha is paid in tickets when enough are held, for
                // example price 1 with 3 tickets. A free single draw has price 0 and always takes
                // this route when isTicket is set. Otherwise the draw falls through to the item
                // currency check.
                if (isMulti == false &&
                    currentGacha_.isTicket == true &&
                    (SimParamManager.jsonHome.userParam.ticket >= price))
                {
                    goto case 100;
                }

                // Each known item id is compared with its own balance. On a shortage the dialog
                // phase is set directly and the method returns, so the dialog starts on the next
                // tick.
                switch (currentGacha_.itemId)
                {
                case 10000002:
                    // CP不足
                    if (price > SimParamManager.jsonHome.userParam.cp)
                    {
                        phase = 1100;
                        return;
                    }
                    break;

                case 10000004:
                    // FP不足
                    if (price > SimParamManager.jsonBadgeData.fp)
                    {
                        phase = 1200;
                        return;
                    }
                    break;

                case 10000005:
                        // コンペ不足
                    if (price > SimParamManager.jsonHome.userParam.competition)
                    {
                        phase = 1300;
                        return;
                    }
                    break;

                // An unknown item id is logged and the draw ends without a dialog.
                default:
                    SysDebug.Log("Unknown itemId: {0}".FormatString(currentGacha_.itemId));
                    Done();
                    return;
                }
                // All checks passed, so the draw goes on to the item-cost confirmation.
                goto case 200;

			case 100:
                phase = 100;

				// The yes/no dialog shows the ticket cost and the tickets currently held.
				WaitSequence(SimSeqMessageDialog.CreateYesNo(
					currentGacha_.title,
					SysTextData.GetText("gacha_dialog_ticket", SimItemUtil.GetItemNum(20000003, price), SimItemUtil.GetItemNum(20000003, SimParamManager.jsonHome.userParam.ticket)),
					SysUIPanelId.Dialog
				));
                ++phase;
				break;

			case 101:
				// A dialog result of 1 ends the command without buying.
				if ((int)lastRequest.result == 1)
				{
					Done();
					return;
				}

                WaitSequence(new SimSeqHttpRequestGachaPurchase()
                {
                    gachaId = gachaId,
                    multi = (isMulti == true) ? 1 : 0
                });

				++phase;
				break;

			case 102:
				// On a failed purchase the lineup is refetched before ending, so the screen
				// matches the server again.
				if (SimHttpUtil.IsFail(lastRequest) == true)
				{
                    SelfCommand(cmdUpdateGacha);
					Done();
					return;
				}

				// The purchase result is kept in purchase_ for the draw steps from 300 on.
				purchase_ = (SimJsonGachaPurchase)lastRequest.result;
                // Both the home cache and the lineup cache hold a ticket count, so both are
                // lowered before ApplyToUI redraws. This route skips GAResultLog.
                SimParamManager.jsonHome.userParam.ticket -= price;
                SimParamManager.jsonGachaLineup.ticket -= price;
                SimUserParamUtil.ApplyToUI();

				goto case 300;

			case 200:
                phase = 200;

                // チュートリアル中
                if (SimParamManager.jsonLoginData.nextTutorialId != 0 && SimUIManager.tutorialArrow != null)
                {
                    WaitCommand(SimUIManager.tutorialArrow, SimUIManager.tutorialArrow.cmdDestroy);
                }

                // A price of 0 gets the free-draw dialog, which shows only the draw count: 1, or
                // multiNum for a multi draw.
                if (price != 0)
                {
                    // チュートリアル中
                    if (SimParamManager.jsonLoginData.nextTutorialId != 0)
                    {
                        // The tutorial places a new arrow at a fixed offset and rotation from the
                        // centre before showing its own dialog text.
                        UnityEngine.Vector2 pos = new UnityEngine.Vector2(124, -124);
                        Quaternion rot = new Quaternion(0, 0, 180, 0);
                        WaitCommand(SimUIManager.tutorialArrow, SimUIManager.tutorialArrow.cmdCreate, SysUIAnchorType.Center, pos, true, rot);
                        WaitSequence(SimSeqMessageDialog.CreateYesNoEnable(
                            currentGacha_.title,
                            SysTextData.GetText("gacha_dialog_item_tutorial"),
                            SysUIPanelId.Dialog
                        ));
                    }
                    else
                    {
                        WaitSequence(SimSeqMessageDialog.CreateYesNo(
                            currentGacha_.title,
                            SysTextData.GetText("gacha_dialog_item", SimItemUtil.GetItemName(currentGacha_.itemId), SimItemUtil.GetItemNum(currentGacha_.itemId, price), (isMulti == true) ? currentGacha_.multiNum.ToString() : "1"),
                            SysUIPanelId.Dialog
                        ));
                    }
                }
                else
                {
                    WaitSequence(SimSeqMessageDialog.CreateYesNo(
                        currentGacha_.title,
                        SysTextData.GetText("gacha_dialog_item_free", (isMulti == true) ? currentGacha_.multiNum.ToString() : "1"),
                        SysUIPanelId.Dialog
                    ));
                }

				++phase;
				break;

			case 201:
				// Outside the tutorial, a result of 1 cancels the draw. During the tutorial the
				// answer is not checked and the purchase always goes ahead, after the arrow is
				// removed.
				if (SimParamManager.jsonLoginData.nextTutorialId == 0)
				{
					if ((int)lastRequest.result == 1)
					{
						Done();
						return;
					}
				}
				else if (lastRequest.isDone && SimUIManager.tutorialArrow != null)
				{
					WaitCommand(SimUIManager.tutorialArrow, SimUIManager.tutorialArrow.cmdDestroy);
				}

                WaitSequence(new SimSeqHttpRequestGachaPurchase()
                {
                    gachaId = gachaId,
                    multi = (isMulti == true) ? 1 : 0
                });

				++phase;
				break;

			case 202:
				if (SimHttpUtil.IsFail(lastRequest) == true)
				{
                    SelfCommand(cmdUpdateGacha);
					Done();
					return;
				}

				purchase_ = (SimJsonGachaPurchase)lastRequest.result;
                {
                    // The cost is taken from every cache that holds that currency. The fp currency
                    // appears in the home, lineup and badge data, so all three drop and badge
                    // listeners are notified.
                    switch (currentGacha_.itemId)
                    {
                    case 10000002:
                        SimParamManager.jsonHome.userParam.cp -= price;
                        GAUtil.LogCPUsedEvent(GAUtil.CPUsedType.GACHA, gachaId, price);
                        break;

                    case 10000004:
                        SimParamManager.jsonHome.userParam.fp -= price;
                        SimParamManager.jsonGachaLineup.fp -= price;
                        SimParamManager.jsonBadgeData.fp -= price;
                        SimParamManager.OnBadgeData();
                        break;

                    case 10000005:
                        SimParamManager.jsonHome.userParam.competition -= price;
                        SimParamManager.jsonGachaLineup.competition -= price;
                        break;

                    default:
                        SysDebug.Log("Unknown itemId: {0}".FormatString(currentGacha_.itemId));
                        break;
                    }

                    SimUserParamUtil.ApplyToUI();
                }

                // ガチャ結果をログに送る
                GAResultLog(purchase_.capsule);

				goto case 300;

			case 300:
                phase = 300;

                // A nonzero nextTutorialId from the server moves the tutorial on. Zero leaves the
                // current step unchanged.
                if (purchase_.nextTutorialId != 0)
                {
                    SimParamManager.jsonLoginData.nextTutorialId = purchase_.nextTutorialId;
                }
                
                // Drops the cached equipment data once the purchase has gone through.
                SimParamManager.jsonEquipDatas = null;
                // Exactly one capsule plays in place from 400. Any other count goes to 600 and
                // hands off to SimGachaDrawWindow.
                if (purchase_.capsule.Length != 1) goto case 600;

                goto case 400;

			case 400:
                phase = 400;

                // Memory is reclaimed before the fade and the draw sequence are created.
                GC.Collect();
                Resources.UnloadUnusedAssets();

                WaitSequence(new SysSeqFadeBlack(0.2f));

				++phase;
				break;

			case 401:
				// The top view's panel is hidden while the draw plays, and it is shown again at
				// 405.
				view_.panel.gameObject.SetActive(false);

				gachaDraw_ = new SimSeqGachaDraw(currentGachaLinuup_, currentGacha_, purchase_, SysUIPanelId.Main);
                // Shows the skip button and resets skip_ to false for this draw.
                addCallback2_();

                ++phase;
				break;

			case 402:
				// Waits for the first stage to finish, unless skip was pressed, in which case it
				// is destroyed at once.
				if (skip_ == false && gachaDraw_.request.isDone == false) break;

				gachaDraw_.Destroy();
				gachaDraw_ = null;

				// A capsule that contains a set uses the set presentation at 500. Otherwise the
				// second single-item stage plays.
				if (purchase_.capsule[0].set.Length > 0) goto case 500;
				
				gachaDraw2_ = new SimSeqGachaDraw2(currentGacha_, purchase_.capsule[0], view_.panel.gameObject.GetComponentsInChildren<UIPanel>(), false);

				++phase;
				break;

			case 403:
				// skip_ is copied on every tick, so a skip pressed during the second stage still
				// reaches it.
				gachaDraw2_.skip = skip_;

				// ガチャ演出終わるの待ちます
				if (gachaDraw2_.request.isDone == false) break;

				gachaDraw2_.Destroy();
                gachaDraw2_ = null;

                removeCallback2_();

                // A SimWindowInputResult found in lastRequest.result is kept. Outside the
                // tutorial, it ends the command at 405 instead of fading back in.
                inputResult_ = lastRequest.result as SimWindowInputResult;
				// The lineup is refetched after the draw, so the free state and badge match the
				// server.
				gachaLineup_ = new SimSeqHttpRequestGachaLineup();
				WaitSequence(gachaLineup_);

				++phase;
				break;

			case 404:
				// 失敗したらやりなおし
				if (gachaLineup_.isFail == true)
				{
					gachaLineup_ = new SimSeqHttpRequestGachaLineup();
					WaitSequence(gachaLineup_);
					break;
				}

				// やったー成功！
				SimParamManager.jsonGachaLineup = gachaLineup_.jsonResult;
				UpdateBadgeData(gachaLineup_.jsonResult);

				GC.Collect();
				Resources.UnloadUnusedAssets();
				
				// Rebuilds the current tab from the new lineup before the panel is shown again.
				WaitCommand(view_, view_.cmdTabChange, view_.selectedTab);

				++phase;
				break;

			case 405:
				view_.panel.gameObject.SetActive(true);

				// NEWバナー流しとく
				view_.PlayGachaBanner();

                // チュートリアル中
                if (SimParamManager.jsonLoginData.nextTutorialId != 0)
                {
					inputResult_ = new SimWindowInputResult(){
						changeType = SimWindowChangeType.Top,
						nextWindow = new SimHomeWindow( true ),
						select = SimMenuButtonSelect.Home,
					};
                    Done(inputResult_);
                    return;
                }

				// 強制じゃねえから
				if (inputResult_ != null)
				{
					Done(inputResult_);
					return;
				}

                // Only a normal finish fades back in. Both early exits above leave the screen
                // black.
                WaitSequence(new SysSeqFadeClear(0.2f));

				++phase;
				break;

			case 406:
				Done();
				break;

			case 500:
                phase = 500;

                // The set presentation runs here, and the result is then shown by
                // SimGachaDrawWindow with its final flag true. The multi-capsule route at 601
                // passes false.
                gachaDraw2Set_ = new SimSeqGachaDraw2Set(currentGacha_, purchase_.capsule[0], view_.panel.gameObject.GetComponentsInChildren<UIPanel>());

				++phase;
				break;

			case 501:
				gachaDraw2Set_.skip = skip_;

				if (gachaDraw2Set_.request.isDone == false) break;

				gachaDraw2Set_.Destroy();
                gachaDraw2Set_ = null;

                removeCallback2_();

                // A black fade is used as the transition to the result window.
                SimUIManager.compositionType = SimWindowCompositionType.FadeBlack;
                Done(new SimWindowInputResult()
                {
                    changeType = SimWindowChangeType.Next,
                    nextWindow = new SimGachaDrawWindow(currentGachaLinuup_, currentGacha_, purchase_, view_, true)
                });
				break;

			case 600:
                phase = 600;

                WaitSequence(new SysSeqFadeBlack(0.2f));

				++phase;
				break;

			case 601:
                SimUIManager.compositionType = SimWindowCompositionType.FadeBlack;

                Done(new SimWindowInputResult()
                {
                    changeType = SimWindowChangeType.Next,
                    nextWindow = new SimGachaDrawWindow(currentGachaLinuup_, currentGacha_, purchase_, view_, false)
                });
				break;

            case 1000:
                // A three-button dialog: result 1 opens gear strengthening, result 2 opens
                // delivery selection, and any other result just ends.
                phase = 1000;

                string msg = SysTextData.GetText("gacha_dialog_gear_full");
                SimDialogButtonInfo strenghtButton = new SimDialogButtonInfo { text = SysTextData.GetText("common_gear_strengs") };
                SimDialogButtonInfo deliveryButton = new SimDialogButtonInfo { text = SysTextData.GetText("common_gear_delivery") };
                SimDialogButtonInfo cancelButton = new SimDialogButtonInfo { text = SysTextData.GetText("common_cancel") };
                WaitSequence(new SimSeqMessageDialog(msg, strenghtButton, deliveryButton, cancelButton));

                ++phase;
                break;

            case 1001:
                switch ((int)lastRequest.result)
                {
                default:
                    Done();
                    break;

                case 1:
                    Done(new SimWindowInputResult()
                    {
                        changeType = SimWindowChangeType.Next,
                        nextWindow = new SimStrengthGearSelectWindow(0)
                    });
                    break;

                case 2:
                    Done(new SimWindowInputResult()
                    {
                        changeType = SimWindowChangeType.Next,
                        nextWindow = new SimDeliverySelectWindow(0)
                    });
                    break;
                }

                break;

            case 1100:
                phase = 1100;
                // The shortage dialog has a single red cancel button. In 1101, a result of 2 opens
                // the shop and anything else ends the command.
                WaitSequence(new SimSeqMessageDialog(SysTextData.GetText("gacha_dialog_lack_cp"), new SimDialogButtonInfo()
                    {
                        text = SysTextData.GetText("common_cancel"),
                        color = SimDialogButtonColor.Red
                    }, null, null));
                ++phase;
                break;

            case 1101:
                switch ((int)lastRequest.result)
                {
                default:
                    Done();
                    break;

                case 2:
                    Done(new SimWindowInputResult()
                    {
                        changeType = SimWindowChangeType.Next,
                        nextWindow = new SimShopWindow()
                    });
                    break;
                }

                break;

            case 1200:
                phase = 1200;
                // The confirm dialog shows the required amount, and closing it ends the command in
                // 1201.
                WaitSequence(SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("gacha_dialog_lack_fp", SimItemUtil.GetItemNum(10000004, price)), SysUIPanelId.Dialog));
                ++phase;
                break;

            case 1201:
                Done();
                break;

            case 1300:
                phase = 1300;
                WaitSequence(SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("gacha_dialog_lack_competition", SimItemUtil.GetItemNum(10000005, price)), SysUIPanelId.Dialog));
                ++phase;
                break;

            case 1301:
                Done();
                break;
			}
		}

		private void cmdScrollNormal()
		{
			switch (phase)
			{
			case 0:
				// An empty normal list ends at once, because the scroll target below needs
				// normalGachas[0].
				if (view_.normalGachas.Count == 0)
				{
					Done();
					break;
				}

				// アイテム数が少ないと内側を見せようとしてスクロールが戻るが
				// それを防止するためだけにクリップ位置を無視
				var sprs = view_.scrollView.GetComponents<SpringPanel>();
				// The spring panels are not re-enabled by this command.
				foreach (var spr in sprs) spr.enabled = false;
				
				// ドラッグ演出
				view_.scrollView.dragEffect = UIScrollView.DragEffect.Momentum;
				// The target y aligns the first normal gacha with the top of the clip region: half
				// the clip height plus the soft edge minus the item's local y. With a clip height
				// of 800, softness 10 and item y -300, the target is 400 + 10 + 300 = 710.
				tweener_ = TweenScrollViewPosition.Begin(view_.scrollView.gameObject, 0.3f, new Vector3(
				    0,
					view_.scrollView.panel.baseClipRegion.w / 2 + view_.scrollView.panel.clipSoftness.y - view_.normalGachas[0].transform.localPosition.y,
					0f
				));
				tweener_.method = UITweener.Method.EaseOut;

				++phase;
				break;

			case 1:
				// Waits until the tween disables itself, then restores the spring drag effect.
				if (tweener_.enabled == true) return;

				view_.scrollView.dragEffect = UIScrollView.DragEffect.MomentumAndSpring;
				Done();
				break;
			}
		}

		private void cmdRecStart()
		{
			switch (phase)
			{
			case 0:
				WaitSequence(new SimSeqLobiRecDialog());

				++phase;
				break;

			case 1:
				// Cancel, or any result it does not recognise, ends the command without recording.
				// A record choice saves the mic setting before capture starts.
				switch ((SimLobiRecDialogResult)(int)lastRequest.result)
				{
				case SimLobiRecDialogResult.Cancel:
				default:
					// なにもしない
					Done();
					return;
					
				case SimLobiRecDialogResult.Record:
					// Micを使わない
					SimLobiSetting.useMic = false;
					break;
					
				case SimLobiRecDialogResult.RecordMic:
					// Micを使う
					SimLobiSetting.useMic = true;
					break;
				}

				SimLobiSetting.Save();
				SimLobiSetting.StartCapturing(LobiRecordingType.Gacha, new string[]{ SysTextData.GetText("lobi_tag_gacha") });

				// The start and stop buttons swap so that the stop button is the one shown while
				// recording.
				view_.lobiRecButton.buttonStart.isDisplay = false;
				view_.lobiRecButton.buttonStop.isDisplay = true;
				
				Done();
				break;
			}
		}

		private void cmdRecStop()
		{
			switch (phase)
			{
			case 0:
				// The buttons switch back at once, but capture stops later.
				view_.lobiRecButton.buttonStart.isDisplay = true;
				view_.lobiRecButton.buttonStop.isDisplay = false;

				counter_ = 0;

				goto case 1;

			case 1:
				phase = 1;
				// counter_ is 1 on the first pass, so capture stops and the post screen opens on
				// the tenth pass through this phase.
				++counter_;
				if (counter_ >= 10)
				{
					SimLobiSetting.StopCapturing();
					SimLobiSetting.PresentLobiPost();
					Done();
					break;
				}
				break;
			}
		}

        /// <summary>
        /// ガチャ情報を再取得する
        /// </summary>
        private void cmdUpdateGacha()
        {
            // Phase 0 requests the lineup, phase 1 retries without limit on failure or caches the
            // result and rebuilds the current tab, and phase 2 ends.
            switch (phase)
            {
                case 0:
                    {
                        gachaLineup_ = new SimSeqHttpRequestGachaLineup();
                        WaitSequence(gachaLineup_);
                        ++phase;
                        break;
                    }

                case 1:
                    {
                        // 失敗したらやりなおし
                        if (gachaLineup_.isFail == true)
                        {
                            gachaLineup_ = new SimSeqHttpRequestGachaLineup();
                            WaitSequence(gachaLineup_);
                        }
                        else
                        {
                            SimParamManager.jsonGachaLineup = gachaLineup_.jsonResult;
                            UpdateBadgeData(gachaLineup_.jsonResult);

                            WaitCommand(view_, view_.cmdTabChange, view_.selectedTab);
                            ++phase;
                        }

                        break;
                    }

                case 2:
                    {
                        Done();
                        break;
                    }
            }
        }
		
		/// <summary>
		/// Each button's buttonNo is set to the id its handler needs, and the handler receives it
		/// back: tab icons get lineup ids and gacha buttons get gacha ids.
		/// </summary>
		private void addCallback_()
		{
			// The press state is reset before the handlers are attached, so cmdInput phase 1 waits
			// for a fresh press.
			buttonPress_ = ButtonPress.None;
            buttonNo_ = 0;
			
			foreach (var i in view_.tab.icons)
			{
				i.button.buttonNo = i.lineupId;
				i.button.onClick += OnPressTab;
			}
			foreach (var i in view_.normalGachas)
			{
                i.buttonSingleGacha.buttonNo = i.gachaData.gachaId;
                i.buttonSingleGacha.onClick += OnPressGachaSingle;

                i.buttonMultiGacha.buttonNo = i.gachaData.gachaId;
                i.buttonMultiGacha.onClick += OnPressGachaMulti;

                i.buttonFreeGacha.buttonNo = i.gachaData.gachaId;
                i.buttonFreeGacha.onClick += OnPressGachaSingleFree;

                i.buttonFreeGachaMulti.buttonNo = i.gachaData.gachaId;
                i.buttonFreeGachaMulti.onClick += OnPressGachaMultiFree;

                i.buttonLineup.buttonNo = i.gachaData.gachaId;
                i.buttonLineup.onClick += OnPressGachaLineup;
			}
			foreach (var i in view_.premiumGachas)
			{
                // Premium draw buttons are bound only when the current lineup isOpen; otherwise
                // only their disabled-click event is hooked, to a handler that does nothing.
                // removeCallback_ runs the same test, so currentGachaLinuup_ must not change
                // between the two calls.
                if (currentGachaLinuup_.isOpen) {
					i.frame.buttonSingleGacha.buttonNo = i.frame.gachaData.gachaId;
					i.frame.buttonSingleGacha.onClick += OnPressGachaSingle;
					i.frame.buttonMultiGacha.buttonNo = i.frame.gachaData.gachaId;
					i.frame.buttonMultiGacha.onClick += OnPressGachaMulti;
				}
				else {
                    i.frame.buttonSingleGacha.onClickDisable += OnPressGachaDisable;
                    i.frame.buttonMultiGacha.onClickDisable += OnPressGachaDisable;
				}

                i.frame.buttonLineup.buttonNo = i.frame.gachaData.gachaId;
                i.frame.buttonLineup.onClick += OnPressGachaLineup;
			}

            if (view_.medalExchange != null)
            {
                view_.medalExchange.button.onClick += OnPressMedalExchange;
                view_.medalExchange.arrowLeftButton.onClick += OnPressMedalArrowLeft;
                view_.medalExchange.arrowRightButton.onClick += OnPressMedalArrowRight;
                view_.medalExchange.nextSceneButton.onClick += onPressNextScene;
            }

			if (view_.buttonNormalGacha != null)
			{
				view_.buttonNormalGacha.button.onPressOn += OnPressNormalGacha;
			}

			// An extra layer mask is set while input is armed, and removeCallback_ resets it to 0.
			SysUIPanelManager.additionalLayerMask = 1 << LayerMask.NameToLayer( SimHunterUtil.GetCullingLayerName( SimHunterType.HR ) );
			view_.lobiRecButton.buttonStart.onPressOn += OnPressRecStart;
			view_.lobiRecButton.buttonStop.onPressOn += OnPressRecStop;
		}

		/// <summary>
		/// Mirrors addCallback_ handler for handler, including the isOpen branch, so each attached
		/// delegate is detached.
		/// </summary>
		private void removeCallback_()
		{
			foreach (var i in view_.tab.icons)
			{
				i.button.onClick -= OnPressTab;
			}
			foreach (var i in view_.normalGachas)
			{
                i.buttonSingleGacha.onClick -= OnPressGachaSingle;
                i.buttonMultiGacha.onClick -= OnPressGachaMulti;
                i.buttonFreeGacha.onClick -= OnPressGachaSingleFree;
                i.buttonFreeGachaMulti.onClick -= OnPressGachaMultiFree;
                i.buttonLineup.onClick -= OnPressGachaLineup;
			}
			foreach (var i in view_.premiumGachas)
			{
				if (currentGachaLinuup_.isOpen) {
					i.frame.buttonSingleGacha.onClick -= OnPressGachaSingle;
					i.frame.buttonMultiGacha.onClick -= OnPressGachaMulti;
				}
				else {
                    i.frame.buttonSingleGacha.onClickDisable -= OnPressGachaDisable;
                    i.frame.buttonMultiGacha.onClickDisable -= OnPressGachaDisable;
				}

                i.frame.buttonLineup.onClick -= OnPressGachaLineup;
			}
            
            if (view_.medalExchange != null)
            {
                view_.medalExchange.button.onClick -= OnPressMedalExchange;
                view_.medalExchange.arrowLeftButton.onClick -= OnPressMedalArrowLeft;
                view_.medalExchange.arrowRightButton.onClick -= OnPressMedalArrowRight;
                view_.medalExchange.nextSceneButton.onClick -= onPressNextScene;
            }

			if (view_.buttonNormalGacha != null)
			{
				view_.buttonNormalGacha.button.onPressOn -= OnPressNormalGacha;
			}

			SysUIPanelManager.additionalLayerMask = 0;
			view_.lobiRecButton.buttonStart.onPressOn -= OnPressRecStart;
			view_.lobiRecButton.buttonStop.onPressOn -= OnPressRecStop;
		}

		/// <summary>
		/// Like the other handlers, this only records the press. cmdInput acts on it during its
		/// next tick.
		/// </summary>
		private void OnPressTab(int buttonNo)
		{
			buttonPress_ = ButtonPress.Tab;
			buttonNo_ = buttonNo;
		}
		
		public void OnPressGachaSingle(int buttonNo)
		{
			buttonPress_ = ButtonPress.Single;
			buttonNo_ = buttonNo;
            isFree_ = false;
            // Looks up the pressed gacha now, so the price check in cmdGachaDraw uses it.
            updateCurrentGacha_(buttonNo_);
		}

		private void OnPressGachaMulti(int buttonNo)
		{
			buttonPress_ = ButtonPress.Multi;
			buttonNo_ = buttonNo;
            isFree_ = false;
            updateCurrentGacha_(buttonNo_);
		}
		
		public void OnPressGachaSingleFree(int buttonNo)
		{
            OnPressGachaSingle(buttonNo);
            // isFree_ is set after the call because OnPressGachaSingle clears it.
            isFree_ = true;
		}

		private void OnPressGachaMultiFree(int buttonNo)
		{
            OnPressGachaMulti(buttonNo);
            isFree_ = true;
		}

		private void OnPressGachaLineup(int buttonNo)
		{
			buttonPress_ = ButtonPress.Lineup;
			buttonNo_ = buttonNo;
            updateCurrentGacha_(buttonNo_);
		}

        private void OnPressMedalExchange( int buttonNo )
        {
			buttonPress_ = ButtonPress.MedalExchange;
			buttonNo_ = buttonNo;
            // The exchange button always opens the first exchange tab.
            defaultTab_ = 0;
        }

        private void OnPressMedalArrowLeft(int buttonNo)
        {
            view_.medalExchange.scrollBanner.onPressArrow(false);

        }

        private void OnPressMedalArrowRight(int buttonNo)
        {
            view_.medalExchange.scrollBanner.onPressArrow(true);
        }
        
        /// <summary>
        /// Maps the selected banner's jump value to an exchange tab (10 to 0, 11 to 1, 12 to 2,
        /// anything else to 0). The press is then handled like the exchange button.
        /// </summary>
        private void onPressNextScene(int buttonNo)
        {
            int cellNum = view_.medalExchange.scrollBanner.selectCellNum;
            int bannerJump = view_.medalExchange.scrollBanner.banners[cellNum].bannerData.jump;
            buttonPress_ = ButtonPress.MedalExchange;
            buttonNo_ = 0;
            switch (bannerJump)
            {
                case 10:
                    defaultTab_ = 0;
                    break;

                case 11:
                    defaultTab_ = 1;
                    break;

                case 12:
                    defaultTab_ = 2;
                    break;

                default:
                    defaultTab_ = 0;
                    break;

            }
        }

		private void OnPressNormalGacha(int buttonNo)
		{
			// buttonNo_ is left unchanged, since cmdScrollNormal takes no arguments.
			buttonPress_  = ButtonPress.NormalGacha;
		}

        private void OnPressGachaDisable(int buttonNo)
        {
            // なにもせんで
        }

		private void OnPressRecStart(int buttonNo)
		{
			buttonPress_  = ButtonPress.RecStart;
		}

		private void OnPressRecStop(int buttonNo)
		{
			buttonPress_  = ButtonPress.RecStop;
		}

        private void addCallback2_()
        {
            // skip_ is reset for every draw, so a skip from an earlier draw does not carry over.
            skip_ = false;

            view_.buttonSkip.onClick += onPressSkip_;
            view_.buttonSkip.isDisplay = true;
        }

        private void removeCallback2_()
        {
            view_.buttonSkip.onClick -= onPressSkip_;
            view_.buttonSkip.isDisplay = false;
        }

        private void onPressSkip_(int buttonNo)
        {
            // The button is hidden after one press. The draw sequences read skip_ on their next
            // tick.
            skip_ = true;

            view_.buttonSkip.isDisplay = false;
        }

        /// <summary>
        /// バッチ情報を更新する
        /// </summary>
        /// <param name="lineup"></param>
        public static void UpdateBadgeData(SimJsonGachaLineup lineup)
        {
            // Copies the free state of every normal gacha (gachaType 1) across all lineups into
            // the badge, so with several the last one wins. With none, the badge keeps its old
            // values, but the recovery timer and listeners are still refreshed.
            SimJsonBadgeData badge = SimParamManager.jsonBadgeData;
			var normalGachas = lineup.gachaLineup.SelectMany(p => p.gacha).Where(q => q.gachaType == 1);
			foreach (var i in normalGachas)
			{
				badge.isFree = i.isFree;
				badge.freeTime = i.freeTime;
			}

            SimRecoveryTimeManager.ResetBadge();
            SimParamManager.OnBadgeData();
        }

        private void updateCurrentGacha_(int gachaId)
        {
            // Returns on the first id match. If there is none, both the gacha and its lineup stay
            // null.
            currentGacha_ = null;
            currentGachaLinuup_ = null;
            foreach (var i in SimParamManager.jsonGachaLineup.gachaLineup)
            {
                foreach (var j in i.gacha)
                {
                    if (j.gachaId == gachaId) {
                        currentGacha_ = j;
                        currentGachaLinuup_ = i;
                        return;
                    }
                }
            }
        }
        private void updateCurrentLineup_(int lineupId)
        {
            // Sets currentGachaLinuup_ to the first lineup with this id, or to null if none
            // matches.
            currentGachaLinuup_ = null;
            foreach (var i in SimParamManager.jsonGachaLineup.gachaLineup)
            {
                if (i.lineupId == lineupId)
                {
                    currentGachaLinuup_ = i;
                    return;
                }
            }
        }

        /// <summary>
        /// Tutorial layout: every tab is shown but disabled, the second tab is hidden and dimmed,
        /// and among the draw buttons only the premium single draw stays enabled. The view needs at
        /// least two tab icons.
        /// </summary>
        private void setupTutorialButton_()
        {
            // タブ周り
            foreach(var i in view_.tab.icons)
            {
                i.button.isDisplay = true;
                i.button.isEnable = false;
            }
            // 2番目のタブは非表示にする
            view_.tab.icons[1].button.isDisplay = false;
            view_.tab.icons[1].button.isEnable = false;
            view_.tab.icons[1].button.isDim = true; 
            // ノーマルガチャ
            foreach (var i in view_.normalGachas)
            {
                i.buttonSingleGacha.isDisplay = true;
                i.buttonMultiGacha.isDisplay = false;
                i.buttonSingleGacha.isEnable = false;
            }
            
            // プレミアムガチャ
            foreach (var i in view_.premiumGachas)
            {
                i.frame.buttonSingleGacha.isDisplay = true;
                i.frame.buttonMultiGacha.isDisplay = true;
                i.frame.buttonLineup.isDisplay = true;
                i.frame.buttonSingleGacha.isEnable = true;
                i.frame.buttonMultiGacha.isEnable = false;
                i.frame.buttonLineup.isEnable = false;
            }
                        
            if (view_.medalExchange != null)
            {
                view_.medalExchange.button.isDisplay = false;
                view_.medalExchange.button.isEnable = false;
            }
        }

        /// <summary>
        /// Plays the scenario and then puts the arrow on the first premium gacha's single-draw
        /// button, so at least one premium gacha must be present.
        /// </summary>
        private void TutorialLayout()
        {
            // ガチャチュートリアル開始時
            if (SimParamManager.jsonLoginData.nextTutorialId == TutorialDef.START_GACHA)
            {
                SimUIManager.menuButtons.isEnable = false;
                setupTutorialButton_();
                SimSeqScenario seq = new SimSeqScenario(10018);
                WaitSequence(seq);
                WaitCommand(SimUIManager.tutorialArrow, SimUIManager.tutorialArrow.cmdCreateAsChild, view_.premiumGachas[0].frame.buttonSingleGacha.transform);
            }
        }

        /// <summary>
        /// Returns true only when at least one normal gacha view is not free while the badge says
        /// free, meaning the view and the badge disagree. An empty normal list returns false.
        /// </summary>
        private bool isReloadGacha_()
        {
            bool ret = false;
            // フリーガチャ状態ならfalse
            foreach(var i in view_.normalGachas)
            {
                if (i.isFree == false)
                {
                    ret = true;
                }
            }

            if (ret == false)
            {
                return false;
            }

            SimJsonBadgeData badge = SimParamManager.jsonBadgeData;
            if (badge.isFree == false)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// ガチャ結果を解析してイベントを記録する
        /// </summary>
        /// <param name="dataList"></param>
        private void GAResultLog(SimJsonGachaCapsuleData[] dataList)
        {
            // Works together with CheckGachaType: set capsules are expanded into their members
            // recursively, so each leaf gear is logged once.
            foreach (SimJsonGachaCapsuleData d in dataList)
            {
                CheckGachaType(d);
            }
        }

        /// <summary>
        /// ガチャ結果がセットかどうかを確認する
        /// </summary>
        private void CheckGachaType(SimJsonGachaCapsuleData data)
        {
            // A capsule with no set entries is a single gear and is logged under the current gacha
            // id.
            if (data.set.Length <= 0)
            {
                GAUtil.LogEvent(GAUtil.EventType.GACHA, string.Empty, currentGacha_.gachaId.ToString(), data.gear.id);
            }
            else
            {
                GAResultLog(data.set);
            }
        }

        /// <summary>
        /// Reused by cmdCreate, cmdGachaDraw and cmdUpdateGacha, and replaced on each retry.
        /// </summary>
        SimSeqHttpRequestGachaLineup gachaLineup_;
        SimWindowInputResult inputResult_;
        SimGachaTopView view_;

        SimJsonGachaData currentGacha_;
        /// <summary>
        /// Written by both updateCurrentGacha_ and updateCurrentLineup_. It is null when the last
        /// lookup found no match.
        /// </summary>
        SimJsonGachaLineupData currentGachaLinuup_;
        SimJsonGachaPurchase purchase_;

        UITweener tweener_;
        /// <summary>
        /// Used only by cmdRecStop to delay stopping the capture.
        /// </summary>
        int counter_;

        bool skip_;

		/// <summary>
		/// None means that no press has been recorded since addCallback_ reset the state.
		/// </summary>
		enum ButtonPress
		{
			None,
			Tab,
			Single,
			Multi,
			Lineup,
            MedalExchange,
			NormalGacha,
			RecStart,
			RecStop,
		}
		ButtonPress buttonPress_;
		/// <summary>
		/// What this id means depends on buttonPress_: a lineup id for Tab, a gacha id for draw and
		/// lineup presses, and 0 for the exchange.
		/// </summary>
		int buttonNo_;
		int lineupId_;

		/// <summary>
		/// At most one of these sequences is alive at a time during a draw. Each is destroyed when
		/// its stage ends, or in OnDestroy.
		/// </summary>
		SimSeqGachaDraw gachaDraw_;
		SimSeqGachaDraw2 gachaDraw2_;
		SimSeqGachaDraw2Set gachaDraw2Set_;

        // 無料ガチャかどうか
        bool isFree_;
        // メダル交換所が封印中か
        bool medalExchangeSealed_;

        // メダル交換所の初期ページ
        int defaultTab_;
	}
}
