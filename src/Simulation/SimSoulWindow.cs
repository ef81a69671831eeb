/*
 * Runs the soul menu top screen. Each OnInitialize plays the common BGM, sets the equip background
 * and starts a fresh equip data request. cmdCreate stores that data in SimParamManager, waits for
 * a badge update, builds SimSoulView and locks any cell whose menu id appears in the home menu
 * limits. cmdInput attaches cell click handlers and polls. Cell 0 leads to the sell selection
 * window and cell 1 to the soul box window, both opened as Next with tab 0.
 */
using DRAROTEC;
using UnityEngine;

namespace Simulation
{
    /// <summary>
    /// ソウルメニュー
    /// </summary>
    public class SimSoulWindow : SimWindowBase
    {
        /// <summary>
        /// ビュー
        /// </summary>
        SimSoulView view_;
        /// <summary>
        /// 戻り値の変動値
        /// </summary>
        SimWindowInputResult inputResult_;
        /// <summary>
        /// リクエスト
        /// </summary>
        SysCommandRequest cmdRequest_;
        /// <summary>
        /// 装備情報(ハイドの場合のみ)
        /// </summary>
        SimSeqHttpRequestGetEquipData equipData_;

        /// <summary>
        /// メニューID
        /// </summary>
        private int[] menuId = {9, 0};


        /// <summary>
        /// コンストラクト
        /// </summary>
        public SimSoulWindow()
        {
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <returns>ビュー</returns>
        public override SimViewBase OnInitialize()
        {
            SysAudioPlayer.PlayBGM("bgm_sim_common");
            bgType = SimBGType.BgEquip;
            // The request is made on every entry, unlike the select windows, which fetch only when
            // the cache is null.
            equipData_ = new SimSeqHttpRequestGetEquipData();
            menuTitle = SysTextData.GetText("equip_soul_menu");

            view_ = new SimSoulView();
            return view_;
        }

        /// <summary>
        /// ビュー生成
        /// </summary>
        public override void cmdCreate()
        {
            switch (phase) {
                case 0:
                    if (equipData_ != null) {
                        if (!equipData_.request.isDone) return;
                        SimParamManager.jsonEquipDatas = equipData_.jsonResult;
                        equipData_ = null;
                    }
                    // The badge update is waited on only after the new equip data is in the cache.
                    WaitSequence(new SimSeqUpdateBadgeData());
                    phase++;
                    break;

                case 1:
                    WaitCommand(view_, view_.cmdCreate);
                    phase++;
                    break;

                case 2:
                    if (view_ == null) break;

                    // ボタンの押せなさチェック
                    for (int i=0; i<view_.cells.Count; i++) {
                        // menuId maps cell index to menu id, so cell 0 uses 9 and cell 1 uses 0.
                        // It has two entries, matching the two cells SimSoulView creates.
                        int menuID = menuId[i];
                        // A cell is locked when any limit entry carries its menu id: the inactive
                        // overlay is shown, both inactive labels get the release mission number
                        // and the button is disabled.
                        foreach (SimJsonMenuLimitData limit in SimParamManager.jsonHome.menuLimit) {
                            if (menuID == limit.menuId) {
                                // 元になる表示を隠し、演出用のオブジェクトを表示
                                view_.cells[i].inactive.SetActive(true);
                                view_.cells[i].labelInactive = limit.releaseMissionNo;
                                view_.cells[i].labelInactiveSub = limit.releaseMissionNo;
                                view_.cells[i].button.isEnable = false;
                            }
                        }
                    }

                    Done(null);
                    break;
            }
        }

        /// <summary>
        /// 入力処理
        /// </summary>
        public override void cmdInput()
        {
            switch (phase) {
                case 0:
                    // ループの開始を待つ
                    beginInput_();
                    break;

                case 1:
                    // While cmdRequest_ holds a request, input pauses in waitRequest_ and phase
                    // 101 reads the request's result.
                    if (cmdRequest_ != null) {
                        waitRequest_();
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
                    waitRequest_();
                    break;

                case 101:
                    // A non-null result ends the window with it; otherwise input restarts through
                    // beginInput_.
                    inputResult_ = cmdRequest_.result as SimWindowInputResult;
                    if (inputResult_ != null) {
                        Done(inputResult_);
                    }
                    else {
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
            // Clears both triggers, so an earlier result or request cannot act again once
            // callbacks are reattached.
            phase = 0;
            inputResult_ = null;
            cmdRequest_ = null;

            addCallback_();
            SimUIManager.BeginAcceptButtonPress();
            phase++;
        }

        /// <summary>
        /// リクエストの完了待ち
        /// </summary>
        private void waitRequest_()
        {
            // Phase 100 plus the increment below makes the next call read the result in case 101.
            phase = 100;
            removeCallback_();
            SimUIManager.EndAcceptButtonPress();

            WaitRequest(cmdRequest_);
            phase++;
        }

        /// <summary>
        /// 表示
        /// </summary>
        public override void cmdShow()
        {
            SimUIManager.ticker.Setup(10030);
            SelfCommand(base.cmdShow, args[0]);
            Done(null);
        }

        /// <summary>
        /// 非表示
        /// </summary>
        public override void cmdHide()
        {
            SelfCommand(base.cmdHide, args);
            Done(null);
        }

        /// <summary>
        /// コールバックの登録
        /// </summary>
        private void addCallback_()
        {
            foreach (SimUICellText cell in view_.cells) {
                cell.button.onClick += OnClickCell;
            }
        }

        /// <summary>
        /// コールバックの解除
        /// </summary>
        private void removeCallback_()
        {
            foreach (SimUICellText cell in view_.cells) {
                cell.button.onClick -= OnClickCell;
            }
        }

        /// <summary>
        /// セルをクリックしたときの処理
        /// </summary>
        /// <param name="buttonNo">ボタンの番号</param>
        private void OnClickCell(int buttonNo)
        {
            // Only buttons 0 and 1 set a result; any other number leaves inputResult_ null and
            // cmdInput keeps polling.
            switch (buttonNo)
            {
                case 0: // 店売りソウル売却系統
                    inputResult_ = new SimWindowInputResult() {
                        changeType = SimWindowChangeType.Next,
                        nextWindow = new SimSoulSellSelectWindow(0),
                    };
                    break;

                case 1: // ソウルボックス系統
                    inputResult_ = new SimWindowInputResult() {
                        changeType = SimWindowChangeType.Next,
                        nextWindow = new SimSoulSelectWindow(0),
                    };
                    break;

            }
        }
    }
}
