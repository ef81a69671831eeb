/*
 * Runs the medal exchange screen as a chain of phase-driven commands. cmdCreate fetches the gacha
 * lineup, stores it in SimParamManager, maps gear by trade id and then waits for the view to
 * build. cmdInput attaches button callbacks, waits until one of them records a press or
 * SimUIManager reports a result, detaches the callbacks and then dispatches to a tab change, a
 * purchase or the gear detail window. cmdPurchase matches the trade id against the stored lineup
 * to build a TradeInfo, checks the medal balance, asks for confirmation, posts the purchase,
 * refreshes home data and shows the outcome. The press handlers and the commands share state
 * through buttonPress_, buttonNo_, currentTrade_ and overLimit_.
 */
using System.Collections.Generic;
using DRAROTEC;

namespace Simulation
{
    public class SimGachaMedalExchangeWindow : SimWindowBase
    {
        /// <summary>
        /// Kind of press recorded by the callbacks; while it stays None and there is no UI result,
        /// cmdInput keeps polling.
        /// </summary>
        private enum ButtonPress
        {
            None,
            Tab,
            Purchase,
            Detail,
        }

        /// <summary>
        /// Summary of one purchasable trade, holding only what the confirmation dialog, the result
        /// dialog and the gear-capacity check read.
        /// </summary>
        private class TradeInfo
        {
            /// <summary>
            /// Price in medals; it is compared with userParam.coin and added back to the refreshed
            /// coin to show the balance before purchase.
            /// </summary>
            public int medal;
            public int itemId;
            /// <summary>
            /// Quantity granted; it is added to the owned gear count and tested against gearMax.
            /// </summary>
            public int num;
            public SimItemType itemType;
            public string name;

            /// <summary>
            /// Entry for a set trade (cell 1): the count is fixed at 4, the type is gear, and the
            /// name is the gacha_lineup_set text with the monster's base-data name inserted.
            /// </summary>
            public static TradeInfo CreateTradeInfoSet(SimJsonTradeData data)
            {
                return new TradeInfo
                { 
                    medal = data.medal, 
                    itemId = data.itemId, 
                    num = 4,
                    name = SysTextData.GetText("gacha_lineup_set", SimBaseDataUtil.GetMonsterBaseData(data.monsterId).name),
                    itemType = SimItemType.Gear
                };
            }

            /// <summary>
            /// Entry for one gear piece inside a set trade; the id comes from the nested gear and
            /// the count is always 1.
            /// </summary>
            public static TradeInfo CreateTradeInfoGear(SimJsonTradeDataGear data)
            {
                return new TradeInfo
                {
                    medal = data.medal,
                    itemId = data.gear.id,
                    num = 1,
                    name = SimBaseDataUtil.GetBaseData(data.gear).name,
                    itemType = SimItemType.Gear
                };
            }

            /// <summary>
            /// Entry for a plain trade; the count comes from the data and the item type from the
            /// item id.
            /// </summary>
            public static TradeInfo CreateTradeInfo(SimJsonTradeData data)
            {
                TradeInfo info = new TradeInfo();

                info.medal = data.medal;
                info.itemId = data.itemId;
                info.num = data.num;

                info.itemType = SimItemUtil.GetItemType(info.itemId);
                // A single gear item is shown by name alone; any other item gets an x followed by
                // the amount that SimItemUtil.GetItemNum derives from the id and num.
                if (info.itemType == SimItemType.Gear && info.num == 1)
                {
                    info.name = SimItemUtil.GetItemName(info.itemId);
                }
                else
                {
                    info.name = SimItemUtil.GetItemName(info.itemId) + "x" + SimItemUtil.GetItemNum(info.itemId, info.num);
                }

                return info;
            }
        }

        /// <summary>
        /// Trade being bought; it is cleared and resolved again at the start of each cmdPurchase
        /// run, and its later dialog phases read it.
        /// </summary>
        private TradeInfo currentTrade_ = null;
        /// <summary>
        /// Lineup request shared by cmdCreate and the recovery phases of cmdPurchase; a failed
        /// request is replaced by a new one, so polling continues until a request succeeds.
        /// </summary>
        private SimSeqHttpRequestGachaLineup gachaLineup_;
        private SimGachaMedalExchangeView view_;
        /// <summary>
        /// Gear data keyed by trade id; setupGearDatas_ rebuilds it after each lineup fetch, and a
        /// long press on an icon reads it.
        /// </summary>
        private Dictionary<int, SimJsonGearData> gearDatas_ = new Dictionary<int, SimJsonGearData>();
        /// <summary>
        /// Result that ends cmdInput: the tutorial window, the UI manager's result, or the result
        /// of the last sub-command.
        /// </summary>
        private SimWindowInputResult inputResult_;

        /// <summary>
        /// Last press recorded by the callbacks, with buttonNo_ holding the number of the pressed
        /// button; addCallback_ clears both.
        /// </summary>
        private ButtonPress buttonPress_;
        private int buttonNo_;
        /// <summary>
        /// Number of gear items above gearMax after the purchase, or 0 when the purchase fits; it
        /// chooses the text of the result dialog.
        /// </summary>
        private int overLimit_ = 0;

        /// <summary>
        /// Tab the view opens on; it is passed to SimGachaMedalExchangeView at initialization.
        /// </summary>
        private int defaultTab_;

        public SimGachaMedalExchangeWindow(int defaultTab = 0)
        {
            defaultTab_ = defaultTab;
        }

        //============================================================================

        public override SimViewBase OnInitialize()
        {
            menuTitle = SysTextData.GetText("title_gacha_medal_exchange");
            bgType = SimBGType.BgMedalExchange;

            // The view is kept in a field so that the command phases can wait on it and read its
            // buttons.
            view_ = new SimGachaMedalExchangeView(defaultTab_);
            return view_;
        }

        public override void cmdCreate()
        {
            switch (phase)
            {
                
                // Starts the lineup request; phase 1 polls it on each call.
                case 0:
                    gachaLineup_ = new SimSeqHttpRequestGachaLineup();
                    phase++;
                    break;

                case 1:
                    // Until the request completes, this returns without changing phase, so the
                    // next call polls again.
                    if (!gachaLineup_.request.isDone) break;

                    // A failure starts a new request without advancing phase, so the fetch repeats
                    // until it succeeds.
                    if (gachaLineup_.isFail)
                    {
                        gachaLineup_ = new SimSeqHttpRequestGachaLineup();
                    }
                    else
                    {
                        // The lineup is stored globally before the gear map and the view are
                        // built, because setupGearDatas_ and the view's creation read it.
                        SimParamManager.jsonGachaLineup = gachaLineup_.jsonResult;
                        SimGachaTopWindow.UpdateBadgeData(gachaLineup_.jsonResult);
                        setupGearDatas_(SimParamManager.jsonGachaLineup);
                        // Phase 2 runs only after the view's cmdCreate has finished.
                        WaitCommand(view_, view_.cmdCreate);
                        phase++;
                    }
                    break;

                case 2:
                    Done();
                    break;
            }
        }

        /// <summary>
        /// Each pass through the phases is one input cycle: phase 0 attaches the callbacks, phase 1
        /// polls for a press, and phase 2 reads the sub-command result and loops back to phase 0
        /// unless that result ends the window.
        /// </summary>
        public override void cmdInput()
        {
            switch (phase)
            {
                case 0:
                    {
                        // Phase is set explicitly because phase 2 jumps here with goto.
                        phase = 0;
                        inputResult_ = null;

                        // While the trade option tutorial is pending, its dialog opens in place of
                        // input and the window finishes with that result.
                        if (SimTutorialUtil.IsOptionTutorial(TutorialDef.OPTION_TRADE))
                        {
                            inputResult_ = new SimWindowInputResult
                            {
                                changeType = SimWindowChangeType.Open,
                                nextWindow = new SimTutorialDialogWindow(TutorialDef.OPTION_TRADE)
                            };
                            Done(inputResult_);
                            return;
                        }

                        // Callbacks are attached only while input is accepted and are removed
                        // before any dispatch, so presses made during a sub-command are not
                        // recorded.
                        addCallback_();
                        SimUIManager.BeginAcceptButtonPress();
                        phase++;
                    }
                    break;

                case 1:
                    // A result from an earlier poll is kept; otherwise the UI manager's current
                    // result is taken.
                    if (inputResult_ == null)
                    {
                        inputResult_ = SimUIManager.inputResult;
                    }

                    // With no press and no result, this returns and polls again on the next call.
                    if (buttonPress_ == ButtonPress.None && inputResult_ == null) return;

                    removeCallback_();
                    SimUIManager.EndAcceptButtonPress();

                    // A UI manager result takes priority over a recorded button press.
                    if (inputResult_ != null)
                    {
                        Done(inputResult_);
                        return;
                    }

                    switch (buttonPress_)
                    {
                        // Tab and purchase run as sub-commands of this window; phase 2 then reads
                        // their result.
                        case ButtonPress.Tab: SelfCommand(cmdTabChange, buttonNo_); break;
                        case ButtonPress.Purchase: SelfCommand(cmdPurchase, buttonNo_); break;
                        case ButtonPress.Detail:
                            {
                                // The icon's button number is used as a key into gearDatas_, which
                                // is keyed by trade id, so icon numbers have to match trade ids; a
                                // key that is not present throws KeyNotFoundException.
                                Done(new SimWindowInputResult { nextWindow = new SimGearDetailWindow(gearDatas_[buttonNo_]), changeType = SimWindowChangeType.Next });
                            }
                            break;
                    }
                    phase++;
                    break;

                case 2:
                    // Only a SimWindowInputResult from the finished sub-command ends the window; a
                    // null lastRequest or any other result type gives null, and input resumes.
                    inputResult_ = lastRequest == null ? null : lastRequest.result as SimWindowInputResult;

                    if (inputResult_ != null)
                    {
                        Done(inputResult_);
                        return;
                    }

                    // Jumping to case 0 attaches the callbacks again for the next press.
                    goto case 0;
            }
        }

        public override void cmdShow()
        {
            SimUIManager.ticker.Setup(10057/*交換所*/);

            // The first argument is forwarded to the base show before this command finishes.
            SelfCommand(base.cmdShow, args[0]);
            Done();
        }

        /// <summary>
        /// Passes the tab number to the view's tab change and finishes once that completes.
        /// </summary>
        private void cmdTabChange()
        {
            switch (phase)
            {
                case 0:
                    WaitCommand(view_, view_.cmdTabChange, args[0]);
                    phase ++;
                    break;

                case 1: Done(); break;
            }
        }

        /// <summary>
        /// Phases are grouped: 0 resolves the trade and checks funds; 100 to 104 confirm, post and
        /// report; 1000 and 1100 show choice dialogs; 1200 fetches the lineup again after a failed
        /// request and redraws the current tab.
        /// </summary>
        private void cmdPurchase()
        {
            // The trade id is read in every phase, so args must carry it for the whole command.
            int tradeId = (int)args[0];

            switch (phase)
            {
                case 0:
                    {
                        phase = 0;

                        currentTrade_ = null;
                        // Every trade of every lineup is searched; a trade matches either on its
                        // own id or on the id of one of its four gear pieces.
                        foreach (SimJsonTradeLineupData lineup in SimParamManager.jsonGachaLineup.tradeLineup)
                        {
                            foreach (SimJsonTradeData trade in lineup.trade)
                            {                                
                                if (trade.tradeId == tradeId)
                                {
                                    // cell 1 marks a set trade, which gets the fixed-count set
                                    // entry; any other cell gets the plain entry.
                                    if (trade.cell == 1)
                                    {
                                        currentTrade_ = TradeInfo.CreateTradeInfoSet(trade);
                                    }
                                    else
                                    {
                                        currentTrade_ = TradeInfo.CreateTradeInfo(trade);
                                    }
                                    // This break leaves only the inner loop, so the outer loop
                                    // goes on through later lineups and a later match replaces
                                    // this one.
                                    break;
                                }
                                else if (trade.weapon.tradeId == tradeId)
                                {
                                    currentTrade_ = TradeInfo.CreateTradeInfoGear(trade.weapon);
                                    break;
                                }
                                else if (trade.helmet.tradeId == tradeId)
                                {
                                    currentTrade_ = TradeInfo.CreateTradeInfoGear(trade.helmet);
                                    break;
                                }
                                else if (trade.gauntlet.tradeId == tradeId)
                                {
                                    currentTrade_ = TradeInfo.CreateTradeInfoGear(trade.gauntlet);
                                    break;
                                }
                                else if (trade.armor.tradeId == tradeId)
                                {
                                    currentTrade_ = TradeInfo.CreateTradeInfoGear(trade.armor);
                                    break;
                                }
                            }
                        }
                        // An unknown trade id ends the command without a dialog.
                        if (currentTrade_ == null)
                        {
                            Done();
                            return;
                        }

                        overLimit_ = 0;
                        // Example: gear 98, num 4 and gearMax 100 give overLimit_ 2; gear 96 gives
                        // 0.
                        if (currentTrade_.itemType == SimItemType.Gear &&
                            SimParamManager.jsonHome.userParam.gear + currentTrade_.num > SimParamManager.jsonHome.userParam.gearMax)
                        {
                            overLimit_ = (SimParamManager.jsonHome.userParam.gear + currentTrade_.num) - SimParamManager.jsonHome.userParam.gearMax;
                        }

                        // Too few medals leads to the lack-of-medal dialog; otherwise the yes/no
                        // confirmation follows.
                        if (currentTrade_.medal > SimParamManager.jsonHome.userParam.coin)
                        {
                            /* 残念　足りない！ */
                            goto case 1100;
                        }

                        goto case 100;
                    }
                    
                case 100:
                    // Phase is set explicitly because this case is entered by goto from phase 0.
                    phase = 100;
                    WaitSequence(SimSeqMessageDialog.CreateYesNo(SysTextData.GetText("medal_dialog_ask_purchase",
                        currentTrade_.name, currentTrade_.medal.ToString(), SimParamManager.jsonHome.userParam.coin.ToString())));
                    phase++;
                    break;

                case 101:
                    // Dialog result 1 ends the command without buying; any other result posts the
                    // purchase.
                    if ((int)lastRequest.result == 1)
                    {
                        /* いりません */
                        Done();
                        return;
                    }
                    
                    WaitSequence(new SimSeqHttpRequestTradePurchase { tradeId = tradeId });
                    phase++;
                    break;

                case 102:
                    // A failed purchase request leads to the lineup fetch at 1200.
                    if (SimHttpUtil.IsFail(lastRequest)) goto case 1200;

                    // Home data is refreshed so that userParam shows the new coin and gear counts
                    // before the result dialog.
                    WaitSequence(new SimSeqUpdateHome());
                    phase++;
                    break;

                case 103:
                    {
                        string key = "medal_dialog_purchase";
                        if (overLimit_ > 0)
                        {
                            key = "medal_dialog_purchase_over";
                        }
                        // The balance before purchase is rebuilt as the refreshed coin plus the
                        // price, so coin 30 after a price of 50 shows 80 and 30; overLimit_ is
                        // passed as the last text argument.
                        WaitSequence(SimSeqMessageDialog.CreateConfirm(SysTextData.GetText(key, currentTrade_.name, (SimParamManager.jsonHome.userParam.coin + currentTrade_.medal).ToString(), SimParamManager.jsonHome.userParam.coin.ToString(), overLimit_.ToString())));
                        // The banner is refreshed while the result dialog is open.
                        view_.UpdateBanner();
                        phase++;
                    }
                    break;

                case 104:
                    // Runs only after the result dialog has closed.
                    SimParamManager.jsonEquipDatas = null;
                    Done();
                    break;

                case 1000:
                    phase = 1000;
                    // Three-button dialog: result 1 opens gear strengthening, result 2 opens
                    // delivery selection, and anything else ends the command.
                    WaitSequence(new SimSeqMessageDialog(SysTextData.GetText("gacha_dialog_gear_full"),
                        new SimDialogButtonInfo { text = SysTextData.GetText("common_gear_strengs") },
                        new SimDialogButtonInfo { text = SysTextData.GetText("common_gear_delivery") },
                        new SimDialogButtonInfo { text = SysTextData.GetText("common_cancel") }));
                    phase++;
                    break;

                case 1001:
                    switch ((int)lastRequest.result)
                    {
                        case 1: /* 装備強化へ */
                            Done(new SimWindowInputResult { changeType = SimWindowChangeType.Next, nextWindow = new SimStrengthGearSelectWindow() });
                            break;

                        case 2: /* プレゼントへ */
                            Done(new SimWindowInputResult { changeType = SimWindowChangeType.Next, nextWindow = new SimDeliverySelectWindow() });
                            break;

                        default:
                        case 3: /* いや・・・ */
                            Done();
                            break;
                    }
                    break;

                case 1100:
                    /* メダルが足りない */
                    phase = 1100;
                    // Two-button dialog that shows the current coin; result 1 opens delivery
                    // selection, and anything else ends the command.
                    WaitSequence(new SimSeqMessageDialog(SysTextData.GetText("medal_dialog_lack_medal", SimParamManager.jsonHome.userParam.coin.ToString()),
                        new SimDialogButtonInfo { text = SysTextData.GetText("common_gear_delivery") },
                        new SimDialogButtonInfo { text = SysTextData.GetText("common_cancel"), color = SimDialogButtonColor.Red }));
                    phase++;
                    break;

                case 1101:
                    switch ((int)lastRequest.result)
                    {
                        case 1: /* プレゼントへ */
                            Done(new SimWindowInputResult { changeType = SimWindowChangeType.Next, nextWindow = new SimDeliverySelectWindow() });
                            break;

                        default:
                        case 2: /* いや・・・ */
                            Done();
                            break;
                    }
                    break;

                case 1200:
                    /* 通信エラー */
                    phase = 1200;
                    // The lineup fetch is restarted so that the screen matches server data after
                    // the failed purchase.
                    gachaLineup_ = new SimSeqHttpRequestGachaLineup();
                    phase++;
                    break;

                case 1201:
                    // Polls in the same way as cmdCreate phase 1 and retries failed requests.
                    if (!gachaLineup_.request.isDone) break;

                    if (gachaLineup_.isFail)
                    {
                        gachaLineup_ = new SimSeqHttpRequestGachaLineup();
                    }
                    else
                    {
                        SimParamManager.jsonGachaLineup = gachaLineup_.jsonResult;
                        SimGachaTopWindow.UpdateBadgeData(gachaLineup_.jsonResult);
                        setupGearDatas_(SimParamManager.jsonGachaLineup);
                        // The selected tab is redrawn with the new lineup; the view itself is not
                        // rebuilt.
                        SelfCommand(cmdTabChange, view_.selectedTab);
                        phase++;
                    }
                    break;

                case 1202:
                    Done();
                    break;
            }
        }

        /// <summary>
        /// On each Update call the stored lineup is pushed into the banner, but only while the
        /// current tab has a medal exchange panel.
        /// </summary>
        public override void Update()
        {
            if (view_ != null && view_.medalExchange != null)
            {
                view_.medalExchange.SetBannerInfo(SimParamManager.jsonGachaLineup);
            }
        }

        private void addCallback_()
        {
            // Clears any earlier press before subscribing, so that only presses made during this
            // input cycle are seen.
            buttonPress_ = ButtonPress.None;
            buttonNo_ = 0;

            for (int i = 0; i < view_.tab.buttons.Length; i++)
            {
                // Tab buttons get their index as button number before they are subscribed.
                view_.tab.buttons[i].buttonNo = i;
                view_.tab.buttons[i].onPressOn += OnPressTab;
            }

            foreach (SimUIButton b in view_.buttons)
            {
                b.onClick += OnPressPurchase;
            }

            foreach (SimUIButton b in view_.buttonIcons)
            {
                b.onLongTap += OnLongPressIcon;
            }

            if (view_.medalExchange != null)
            {
                view_.medalExchange.arrowLeftButton.onClick += OnPressMedalArrowLeft;
                view_.medalExchange.arrowRightButton.onClick += OnPressMedalArrowRight;
            }
        }

        private void removeCallback_()
        {
            // Must remove every handler that addCallback_ attached; any handler left attached
            // would keep recording presses.
            foreach (SimUIButton b in view_.tab.buttons)
            {
                b.onPressOn -= OnPressTab;
            }

            foreach (SimUIButton b in view_.buttons)
            {
                b.onClick -= OnPressPurchase;
            }

            foreach (SimUIButton b in view_.buttonIcons)
            {
                b.onLongTap -= OnLongPressIcon;
            }

            if (view_.medalExchange != null)
            {
                view_.medalExchange.arrowLeftButton.onClick -= OnPressMedalArrowLeft;
                view_.medalExchange.arrowRightButton.onClick -= OnPressMedalArrowRight;
            }
        }

        private void OnPressTab(int buttonNo)
        {
            // Handlers only record the press, and cmdInput acts on it at its next poll; a second
            // press before that replaces the first.
            buttonPress_ = ButtonPress.Tab;
            buttonNo_ = buttonNo;
        }

        private void OnPressPurchase(int buttonNo)
        {
            buttonPress_ = ButtonPress.Purchase;
            buttonNo_ = buttonNo;
        }

        private void OnLongPressIcon(int buttonNo)
        {
            buttonPress_ = ButtonPress.Detail;
            buttonNo_ = buttonNo;
        }

        private void OnPressMedalArrowLeft(int obj)
        {
            // The arrow buttons scroll the banner directly, without going through cmdInput.
            view_.medalExchange.scrollBanner.onPressArrow(false);
        }

        private void OnPressMedalArrowRight(int obj)
        {
            view_.medalExchange.scrollBanner.onPressArrow(true);
        }

        /// <summary>
        /// Rebuilds the map from trade id to gear: cell 2 trades map their own id to their gear,
        /// and cell 1 sets map each piece's id to that piece's gear. Other cells add nothing, and a
        /// repeated id keeps the last gear.
        /// </summary>
        private void setupGearDatas_(SimJsonGachaLineup lineup)
        {
            gearDatas_.Clear();
            foreach (SimJsonTradeLineupData lineupData in lineup.tradeLineup)
            {
                foreach (SimJsonTradeData tradeData in lineupData.trade)
                {
                    if (tradeData.cell == 2)
                    {
                        gearDatas_[tradeData.tradeId] = tradeData.gear;
                    }

                    if (tradeData.cell == 1)
                    {
                        gearDatas_[tradeData.weapon.tradeId] = tradeData.weapon.gear;
                        gearDatas_[tradeData.armor.tradeId] = tradeData.armor.gear;
                        gearDatas_[tradeData.helmet.tradeId] = tradeData.helmet.gear;
                        gearDatas_[tradeData.gauntlet.tradeId] = tradeData.gauntlet.gear;
                    }
                }

            }
        }
    }
}
