/*
 * Lists the souls cached in SimParamManager.jsonEquipDatas in two windows: SimSoulSelectWindow for
 * browsing and SimSoulSellSelectWindow for picking a soul to sell. Both are phase-driven commands.
 * cmdCreate fetches equip data only when the shared cache is null, builds SimSoulSelectView and
 * sorts it with the rule and attributes restored from SimSortMemorize. cmdInput attaches button
 * callbacks and polls until a callback or SimUIManager supplies a result, then closes with it;
 * when the sort button was pressed, it detours through a sort dialog in phases 100 and 101 and
 * then restarts input. Sort and tab changes save the settings under each window's own
 * SimSortOccasion.
 */
using DRAROTEC;
using System;
using UnityEngine;

namespace Simulation
{
    /// <summary>
    /// ソウル選択
    /// </summary>
    public class SimSoulSelectWindow : SimWindowBase
    {
        /// <summary>
        /// バック強制の深度
        /// </summary>
        private const int DEPTH_BACK = -100;
        /// <summary>
        /// ビュー
        /// </summary>
        SimSoulSelectView view_;
        /// <summary>
        /// 入力結果
        /// </summary>
        SimWindowInputResult inputResult_;
        /// <summary>
        /// ソートダイアログ
        /// </summary>
        SimSeqSortDialog sortDialog_;
        /// <summary>
        /// 選択中タブ
        /// </summary>
        int selectedTab_;
        /// <summary>
        /// 装備情報取得(ハイドの場合のみ)
        /// </summary>
        SimSeqHttpRequestGetEquipData equipData_ = null;

        /// <summary>
        /// ソートルール(非保存)
        /// </summary>
        private SimSortRule sortRule_ = SimSortRule.Rarity;
        /// <summary>
        /// ソート属性(非保存)
        /// </summary>
        private SimSortAttribute sortAttributes_ = SimSortAttribute.All;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="type">タブの種類</param>
        public SimSoulSelectWindow(int type)
        {
            // The tab index is passed to every view_.Sort call, and tab presses overwrite it.
            selectedTab_ = type;
        }

        /// <summary>
        /// 生成時のコールバック
        /// </summary>
        /// <returns>初期化したビュー</returns>
        public override SimViewBase OnInitialize()
        {
            // ソートの復元
            SimSortMemorize.Load(SimSortOccasion.SoulSelect, ref sortRule_, ref sortAttributes_);
            menuTitle = SysTextData.GetText("equip_soul_box");

            // The request is created only when no window has filled the shared cache yet;
            // otherwise equipData_ stays null and cmdCreate phase 0 passes straight through.
            if (SimParamManager.jsonEquipDatas == null) {
                equipData_ = new SimSeqHttpRequestGetEquipData();
            }

            view_ = new SimSoulSelectView();
            return view_;
        }

        /// <summary>
        /// リソースの生成
        /// </summary>
        public override void cmdCreate()
        {
            // Each case does one step per call; a return without phase++ makes the same case run
            // again on the next call.
            switch (phase) {
                case 0:
                    if (equipData_ != null) {
                        // While the HTTP request is unfinished, phase stays 0, so this check
                        // repeats on every call until the request is done.
                        if (!equipData_.request.isDone) return;
                        // The result goes into the shared cache that OnPressIcon and cmdRelease
                        // index later. Clearing equipData_ keeps it from being read twice.
                        SimParamManager.jsonEquipDatas = equipData_.jsonResult;
                        equipData_ = null;
                    }
                    phase++;
                    break;

                case 1:
                    // ビューのリソース生成
                    WaitCommand(view_, view_.cmdCreate);
                    phase++;
                    break;

                case 2:
                    // データのソート(並べるだけだからソートだけでよい)
                    view_.Sort(sortRule_, sortAttributes_, selectedTab_, true);
                    // 画面生成完了
                    Done(null);
                    break;
            }
        }

        /// <summary>
        /// 入出のコールバック
        /// </summary>
        public override void cmdInput()
        {
            // Phase 0 starts input, phase 1 polls for a result, and phases 100 and 101 show the
            // sort dialog and read what it returns.
            switch (phase) {
                case 0:
                    // ループの開始を待つ
                    beginInput_();
                    break;

                case 1:
                    // ボタンが押されたらソートダイアログ表示
                    if (sortDialog_ != null) {
                        openSortDialog_();
                        break;
                    }
                    // inputResult_ may already hold a result set by OnPressIcon. If not, the
                    // window falls back to SimUIManager.inputResult, and when both are null it
                    // returns with phase still 1 to poll again.
                    if (inputResult_ == null) {
                        inputResult_ = SimUIManager.inputResult;
                        if (inputResult_ == null) return;
                    }

                    // Handlers and button acceptance are switched off before Done so that no press
                    // lands while the window hands over to the next one.
                    removeCallback_();
                    SimUIManager.EndAcceptButtonPress();

                    Done(inputResult_);
                    break;

                case 100:
                    openSortDialog_();
                    break;

                case 101:
                    // lastRequest is read here as the outcome of the sort dialog sequence waited
                    // on in openSortDialog_. A non-null result is passed on as this window's
                    // result; null means the dialog just closed.
                    inputResult_ = lastRequest.result as SimWindowInputResult;
                    if (inputResult_ != null) {
                        Done(inputResult_);
                    }
                    else {
                        // ソートダイアログを破棄
                        sortDialog_.onSortChange -= OnSortChange;
                        sortDialog_ = null;
                        beginInput_();
                    }
                    break;
            }
        }

        /// <summary>
        /// 入力受付の開始
        /// </summary>
        private void beginInput_()
        {
            // Both pending triggers are cleared so that a result or dialog left from before cannot
            // fire again; phase goes 0 and then 1 at the end.
            phase = 0;
            inputResult_ = null;
            sortDialog_ = null;

            // Puts the gallery's scroll panel back at its view panel's depth, undoing the
            // DEPTH_BACK value that OnPressIcon set before a dialog opened.
            view_.iconGallery.simScrollView.scrollView.panel.depth = SysUIPanelManager.GetPanel(view_.panelId).panel.depth;

            addCallback_();
            SimUIManager.BeginAcceptButtonPress();
            phase++;
        }

        /// <summary>
        /// ソートダイアログの表示
        /// </summary>
        private void openSortDialog_()
        {
            // Phase is set to 100 explicitly because this is also called from phase 1; after the
            // increment below, the next call runs case 101.
            phase = 100;
            removeCallback_();
            SimUIManager.EndAcceptButtonPress();

            WaitSequence(sortDialog_);
            phase++;
        }

        /// <summary>
        /// 表示のコールバック
        /// </summary>
        public override void cmdShow()
        {
            SimUIManager.ticker.Setup(10051);
            SelfCommand(base.cmdShow, args[0]);
            Done(null);
        }

        /// <summary>
        /// 非表示のコールバック
        /// </summary>
        public override void cmdRelease()
        {
            // 未見フラグ解除
            SimSeqHttpRequestSoulIsNewOff seqOff = null;
            bool releaseCheck = false; // ハズレチェック、ローカルデータ書き換えただけでフラグは立たない

            // Clears isNew on every soul in the cache, whether or not any request follows.
            foreach (SimJsonSoulData data in SimParamManager.jsonEquipDatas.soul) {
                if (data.isNew) {
                    releaseCheck = true;
                    data.isNew = false;
                }
            }

            if (releaseCheck) {
                // The server request is built only when at least one flag was cleared, so closing
                // with nothing new sends nothing.
                seqOff = new SimSeqHttpRequestSoulIsNewOff();
            }

            if (seqOff != null) {
                WaitSequence(seqOff);
            }

            // 完了
            Done(null);
        }

        /// <summary>
        /// コールバックの登録
        /// </summary>
        private void addCallback_()
        {
            // Must stay the mirror of removeCallback_. Each beginInput_ adds the handlers once and
            // each exit path removes them once, so they do not stack on repeated entries.
            view_.buttonSort.button.onPressOn += OnPressSortButton;
            foreach (SimUICommonIcon icon in view_.iconGallery.icons) {
                icon.button.onClick += OnPressIcon;
            }
            foreach (SimUIEquipTabIcon buttons in view_.tabSoul.tabButton) {
                buttons.button.onPressOn += OnPressTab;
            }
        }

        /// <summary>
        /// コールバックの解除
        /// </summary>
        private void removeCallback_()
        {
            view_.buttonSort.button.onPressOn -= OnPressSortButton;
            foreach (SimUICommonIcon icon in view_.iconGallery.icons) {
                icon.button.onClick -= OnPressIcon;
            }
            foreach (SimUIEquipTabIcon buttons in view_.tabSoul.tabButton) {
                buttons.button.onPressOn -= OnPressTab;
            }
        }

        /// <summary>
        /// ソートボタンが押されたときのコールバックメソッド
        /// </summary>
        /// <param name="buttonNo">ボタンの番号</param>
        private void OnPressSortButton(int buttonNo)
        {
            // Only creates the dialog and subscribes to its sort change; cmdInput phase 1 opens it
            // on its next pass.
            sortDialog_ = new SimSeqSortDialog(sortRule_, sortAttributes_, SimSortDialogType.Soul);
            sortDialog_.onSortChange += OnSortChange;
        }

        /// <summary>
        /// ソートダイアログによってソートが変更されたときの処理
        /// </summary>
        /// <param name="sortRule">ソートルール</param>
        /// <param name="sortAttributes">ソート属性</param>
        private void OnSortChange(SimSortRule sortRule, SimSortAttribute sortAttributes)
        {
            // An unchanged rule and attribute pair skips both the re-sort and the save.
            if (sortRule_ != sortRule || sortAttributes_ != sortAttributes) {
                sortRule_ = sortRule;
                sortAttributes_ = sortAttributes;

                // ソートを並び替える
                view_.Sort(sortRule_, sortAttributes_, selectedTab_, true);
                SimSortMemorize.Save(SimSortOccasion.SoulSelect, sortRule_, sortAttributes_);
            }
        }

        /// <summary>
        /// アイコンボタンが押されたときのコールバックメソッド
        /// </summary>
        /// <param name="buttonNo">ボタンの番号</param>
        private void OnPressIcon(int buttonNo)
        {
            // buttonNo indexes jsonEquipDatas.soul directly; with 5 souls, buttonNo 5 or higher,
            // or a null slot, returns without doing anything.
            if (SimParamManager.jsonEquipDatas.soul.Length <= buttonNo || SimParamManager.jsonEquipDatas.soul[buttonNo] == null) return;
            // Sends the gallery panel behind the dialog that is about to open; beginInput_
            // restores the depth when input resumes.
            view_.iconGallery.simScrollView.scrollView.panel.depth = DEPTH_BACK;
            // Opens the profile dialog over this window; cmdInput phase 1 picks up the result on
            // its next pass.
            inputResult_ = new SimWindowInputResult()
            {
                changeType = SimWindowChangeType.Open,
                nextWindow = new SimSoulProfileDialogWindow(SimParamManager.jsonEquipDatas.soul[buttonNo]),
            };
        }

        /// <summary>
        /// タブボタンが押されたときのコールバック
        /// </summary>
        /// <param name="buttonNo">ボタンIDが入っている</param>
        private void OnPressTab(int buttonNo)
        {
            selectedTab_ = buttonNo;
            // Only the rule and attributes are saved below; the selected tab itself is not stored.
            view_.Sort(sortRule_, sortAttributes_, selectedTab_, true);
            SimSortMemorize.Save(SimSortOccasion.SoulSelect, sortRule_, sortAttributes_);
        }
    }

    /// <summary>
    /// ソウル売却選択
    /// </summary>
    public class SimSoulSellSelectWindow : SimWindowBase
    {
        /// <summary>
        /// バック強制の深度
        /// </summary>
        private const int DEPTH_BACK = -100;
        /// <summary>
        /// ビュー
        /// </summary>
        SimSoulSelectView view_;
        /// <summary>
        /// 入力結果
        /// </summary>
        SimWindowInputResult inputResult_;
        /// <summary>
        /// ソートダイアログ
        /// </summary>
        SimSeqSortDialog sortDialog_;
        /// <summary>
        /// 選択中タブ
        /// </summary>
        int selectedTab_;
        /// <summary>
        /// オーブの装備データ
        /// </summary>
        private SimJsonGearData equipGearData_;
        /// <summary>
        /// 装備情報取得(ハイドの場合のみ)
        /// </summary>
        private SimSeqHttpRequestGetEquipData equipData_ = null;

        /// <summary>
        /// ソートルール(非保存)
        /// </summary>
        private SimSortRule sortRule_ = SimSortRule.Rarity;
        /// <summary>
        /// ソート属性(非保存)
        /// </summary>
        private SimSortAttribute sortAttributes_ = SimSortAttribute.All;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="type">タブの種類</param>
        public SimSoulSellSelectWindow(int type)
        {
            // Every construction replaces the shared delivery parameter, so isDelivery starts
            // fresh for this window and is read in beginInput_.
            selectedTab_ = type;
            SimParamManager.deliveryParameter = new SimDeliveryParameter();
        }

        /// <summary>
        /// 生成時のコールバック
        /// </summary>
        /// <returns>初期化したビュー</returns>
        public override SimViewBase OnInitialize()
        {
            // ソートの復元
            SimSortMemorize.Load(SimSortOccasion.SoulSellSelect, ref sortRule_, ref sortAttributes_);
            // Apart from the title key and the sort occasion, set-up matches SimSoulSelectWindow,
            // including the equip data fetch only when the cache is null.
            menuTitle = SysTextData.GetText("equip_soul_delivery");

            if (SimParamManager.jsonEquipDatas == null) {
                equipData_ = new SimSeqHttpRequestGetEquipData();
            }

            view_ = new SimSoulSelectView();
            return view_;
        }

        /// <summary>
        /// リソースの生成
        /// </summary>
        public override void cmdCreate()
        {
            // Waits for the optional equip data request, waits for view creation and then sorts,
            // in the same order as the browse window.
            switch (phase) {
                case 0:
                    if (equipData_ != null) {
                        if (!equipData_.request.isDone) return;
                        SimParamManager.jsonEquipDatas = equipData_.jsonResult;
                        equipData_ = null;
                    }
                    phase++;
                    break;

                case 1:
                    // ビューのリソース生成
                    WaitCommand(view_, view_.cmdCreate);
                    phase++;
                    break;

                case 2:
                    // データのソート(並べるだけだからソートだけでよい)
                    view_.Sort(sortRule_, sortAttributes_, selectedTab_, true);
                    // 画面生成完了
                    Done(null);
                    break;
            }
        }

        /// <summary>
        /// 入出のコールバック
        /// </summary>
        public override void cmdInput()
        {
            // Same phase layout as the browse window: 0 start, 1 poll, 100 and 101 for the sort
            // dialog.
            switch (phase) {
                case 0:
                    // ループの開始を待つ
                    beginInput_();
                    break;

                case 1:
                    // ボタンが押されたらソートダイアログ表示
                    if (sortDialog_ != null) {
                        openSortDialog_();
                        break;
                    }
                    if (inputResult_ == null) {
                        inputResult_ = SimUIManager.inputResult;
                        if (inputResult_ == null) return;
                    }

                    removeCallback_();
                    SimUIManager.EndAcceptButtonPress();

                    Done(inputResult_);
                    break;

                case 100:
                    openSortDialog_();
                    break;

                case 101:
                    // A non-null dialog result is passed on; otherwise the dialog is released and
                    // input restarts.
                    inputResult_ = lastRequest.result as SimWindowInputResult;
                    if (inputResult_ != null) {
                        Done(inputResult_);
                    }
                    else {
                        // ソートダイアログを破棄
                        sortDialog_.onSortChange -= OnSortChange;
                        sortDialog_ = null;
                        beginInput_();
                    }
                    break;
            }
        }

        /// <summary>
        /// 入力受付の開始
        /// </summary>
        private void beginInput_()
        {
            phase = 0;
            inputResult_ = null;
            sortDialog_ = null;

            view_.iconGallery.simScrollView.scrollView.panel.depth = SysUIPanelManager.GetPanel(view_.panelId).panel.depth;

            // When tutorial 108 applies, the window ends at once with an Open of the tutorial
            // dialog. It returns before adding callbacks and with phase still 0.
            if (SimTutorialUtil.IsOptionTutorial(108)) {
                inputResult_ = new SimWindowInputResult() {
                    changeType = SimWindowChangeType.Open,
                    nextWindow = new SimTutorialDialogWindow(108),
                };
                Done(inputResult_);
                return;
            }

            // After a sale has set isDelivery, the flag is cleared and the view's equip data is
            // reset and re-sorted before input resumes, so the list is rebuilt.
            if (SimParamManager.deliveryParameter.isDelivery)
            {
                SimParamManager.deliveryParameter.isDelivery = false;
                view_.EquipDataReset();
                view_.Sort(sortRule_, sortAttributes_, selectedTab_, true);
            }

            addCallback_();
            SimUIManager.BeginAcceptButtonPress();
            phase++;
        }

        /// <summary>
        /// ソートダイアログの表示
        /// </summary>
        private void openSortDialog_()
        {
            // Forces phase 100 so that the increment leads to the result-reading case 101.
            phase = 100;
            removeCallback_();
            SimUIManager.EndAcceptButtonPress();

            WaitSequence(sortDialog_);
            phase++;
        }

        /// <summary>
        /// 表示のコールバック
        /// </summary>
        public override void cmdShow()
        {
            SimUIManager.ticker.Setup(10048);
            SelfCommand(base.cmdShow, args[0]);
            Done(null);
        }

        /// <summary>
        /// コールバックの登録
        /// </summary>
        private void addCallback_()
        {
            // The sell window also listens for long taps, which open the profile instead of the
            // sale dialog.
            view_.buttonSort.button.onPressOn += OnPressSortButton;
            foreach (SimUICommonIcon icon in view_.iconGallery.icons) {
                icon.button.onClick += OnPressIcon;
                icon.button.onLongTap += OnLongTapIcon;
            }
            foreach (SimUIEquipTabIcon buttons in view_.tabSoul.tabButton) {
                buttons.button.onPressOn += OnPressTab;
            }
        }

        /// <summary>
        /// コールバックの解除
        /// </summary>
        private void removeCallback_()
        {
            view_.buttonSort.button.onPressOn -= OnPressSortButton;
            foreach (SimUICommonIcon icon in view_.iconGallery.icons) {
                icon.button.onClick -= OnPressIcon;
                icon.button.onLongTap -= OnLongTapIcon;
            }
            foreach (SimUIEquipTabIcon buttons in view_.tabSoul.tabButton) {
                buttons.button.onPressOn -= OnPressTab;
            }
        }

        /// <summary>
        /// ソートボタンが押されたときのコールバックメソッド
        /// </summary>
        /// <param name="buttonNo">ボタンの番号</param>
        private void OnPressSortButton(int buttonNo)
        {
            sortDialog_ = new SimSeqSortDialog(sortRule_, sortAttributes_, SimSortDialogType.Soul);
            sortDialog_.onSortChange += OnSortChange;
        }

        /// <summary>
        /// ソートダイアログによってソートが変更されたときの処理
        /// </summary>
        /// <param name="sortRule">ソートルール</param>
        /// <param name="sortAttributes">ソート属性</param>
        private void OnSortChange(SimSortRule sortRule, SimSortAttribute sortAttributes)
        {
            if (sortRule_ != sortRule || sortAttributes_ != sortAttributes) {
                sortRule_ = sortRule;
                sortAttributes_ = sortAttributes;

                // ソートを並び替える
                view_.Sort(sortRule_, sortAttributes_, selectedTab_, true);
                SimSortMemorize.Save(SimSortOccasion.SoulSellSelect, sortRule_, sortAttributes_);
            }
        }

        /// <summary>
        /// アイコンボタンが押されたときのコールバックメソッド
        /// </summary>
        /// <param name="buttonNo">ボタンの番号</param>
        private void OnPressIcon(int buttonNo)
        {
            // An index past the end returns early; a null slot falls through the next check and
            // also does nothing.
            if (SimParamManager.jsonEquipDatas.soul.Length <= buttonNo)
            {
                return;
            }

            if (SimParamManager.jsonEquipDatas.soul[buttonNo] != null) {
                view_.iconGallery.simScrollView.scrollView.panel.depth = DEPTH_BACK;
                inputResult_ = new SimWindowInputResult() {
                    changeType = SimWindowChangeType.Open,
                    nextWindow = new SimSoulDeliveryDialogWindow(SimParamManager.jsonEquipDatas.soul[buttonNo]),
                };
                // Only the sale path raises the raycast priority to the Dialog layer; the long-tap
                // profile path does not.
                SysUIPanelManager.PushRaycastPriority(SysUILayerId.Dialog);
            }
        }

        /// <summary>
        /// アイコンのロングタップのコールバック
        /// </summary>
        /// <param name="buttonNo">ボタン番号（ゲンガー）</param>
        private void OnLongTapIcon(int buttonNo)
        {
            // Same bounds and null guard as OnPressIcon; a long tap opens the profile dialog, as a
            // tap does in the browse window.
            if (SimParamManager.jsonEquipDatas.soul.Length <= buttonNo || SimParamManager.jsonEquipDatas.soul[buttonNo] == null) return;
            view_.iconGallery.simScrollView.scrollView.panel.depth = DEPTH_BACK;
            inputResult_ = new SimWindowInputResult() {
                changeType = SimWindowChangeType.Open,
                nextWindow = new SimSoulProfileDialogWindow(SimParamManager.jsonEquipDatas.soul[buttonNo]),
            };
        }

        /// <summary>
        /// タブボタンが押されたときのコールバック
        /// </summary>
        /// <param name="buttonNo">ボタンIDが入っている</param>
        private void OnPressTab(int buttonNo)
        {
            // Re-sorts the list for the new tab and saves the rule and attributes under the sell
            // window's occasion.
            selectedTab_ = buttonNo;
            view_.Sort(sortRule_, sortAttributes_, selectedTab_, true);
            SimSortMemorize.Save(SimSortOccasion.SoulSellSelect, sortRule_, sortAttributes_);
        }
    }
}
