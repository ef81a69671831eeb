/*
 * Runs the input side of the quest detail screen. The constructor looks up the base data by quest
 * id and writes the caller type into shared SimParamManager state. OnInitialize makes the view,
 * cmdCreate waits for it to build, and cmdShow plays a pending scenario once, marks it read and
 * applies the tutorial layout. cmdInput registers button callbacks and waits for a result; the
 * solo, multi and friend buttons also set battleStart_, which adds a stamina check before
 * finishing, and refusing that check returns to waiting. The recording buttons start or stop
 * capture through their own commands, and Update resets those buttons when a reservation ends.
 */
using UnityEngine;
using DRAROTEC;
namespace Simulation
{
    /// <summary>
    /// クエスト詳細入力処理.
    /// </summary>
    public class SimQuestDetailWindow : SimWindowBase
    {
        // クエストデータ.
        SimJsonQuestData questData_ = null;
        // クエストベースデータ.
        private SimJsonQuestBaseData questBaseData_ = null;

        //------------------------------------------------------------
        // 見た目.
        //------------------------------------------------------------
        private SimQuestDetailView view_ = null;

        // 終了時に渡すリザルト.
        SimWindowInputResult inputResult_ = null;
        /// <summary>
        /// Set by the solo, multi and friend handlers, but not by multi join. When true, cmdInput
        /// runs a stamina check before passing on the result, and phase 3 clears it on every path.
        /// </summary>
        private bool battleStart_ = false;

        /// <summary>
        /// クエスト詳細入力処理
        /// </summary>
        /// <param name="questData">クエストデータ</param>
        public SimQuestDetailWindow(SimJsonQuestData questData, SimCallFrom callForm)
            : base()
        {
            this.questData_ = questData;
            // The base data is looked up by the quest's id; OnInitialize and cmdRecStart use it.
            this.questBaseData_ = SimParamManager.jsonQuestBaseDatas[this.questData_.questId];
            // This writes to shared state, so it affects whatever later reads
            // callOtherScene.callFrom.
            SimParamManager.callOtherScene.callFrom = callForm;
        }

        public override SimViewBase OnInitialize()
        {
            // メニュータイトルをセットする
            this.menuTitle = DRAROTEC.SysTextData.GetText("title_quest_detail");
            // The view is kept so that the callbacks and tutorial code can reach its detail panel
            // and recording button.
            this.view_ = new SimQuestDetailView(this.questData_, this.questBaseData_);
            return this.view_;
        }

        //------------------------------------------------------------
        // 作成.
        //------------------------------------------------------------
        public override void cmdCreate()
        {
            switch (phase)
            {
                case 0:
                    // ビューの生成待ち
                    this.WaitCommand(this.view_, this.view_.cmdCreate);
                    phase++;
                    break;

                case 1:
                    // The recording button object becomes goMenuTitle.
                    this.goMenuTitle = this.view_.lobiRecButton.gameObject;
                    this.showBothTitle = true;
                    this.Done();
                    break;
            }
        }

        //------------------------------------------------------------
        // 見せる.
        //------------------------------------------------------------
        public override void cmdShow()
        {
            switch (phase)
            {
                case 0:
                    // The ticker is set up for the quest detail screen before any scenario plays.
                    SimUIManager.ticker.Setup(TickerDef.QUEST_DETAIL);
                    // A scenario sequence runs only when the quest carries a non-empty scenario;
                    // phase 1 runs after it has been waited on.
                    if (!this.questData_.scenario.IsNullOrEmpty())
                    {
                        // シナリオの再生
                        this.WaitSequence(new SimSeqScenario(this.questData_.scenario));
                    }
                    phase++;
                    break;

                case 1:
                    if (this.questData_.scenario.IsNullOrEmpty() == false)
                    {
                        // The scenario is cleared locally before the read request is sent, so
                        // showing this window again does not replay it; the request carries the
                        // quest id.
                        this.questData_.scenario = string.Empty;
                        this.WaitSequence(new SimSeqHttpRequestQuestScenarioRead()
                        {
                            questId = this.questData_.questId
                        });
                    }

                    // チュートリアルのレイアウトを整える
                    this.TutorialLayout();

                    // The base show runs only after the scenario steps and tutorial layout are
                    // done.
                    this.SelfCommand(base.cmdShow, args);
                    this.Done();
                    break;
            }
        }

        //------------------------------------------------------------
        // 入力受け付けの開始.
        //------------------------------------------------------------
        public override void cmdInput()
        {
            switch (phase)
            {
                case 0:
                    // With tutorial id 8, a preset result opens the tutorial window at once.
                    if (SimParamManager.jsonLoginData.nextTutorialId == TutorialDef.START_QUEST_BOSS)
                    {
                        inputResult_ = new SimWindowInputResult
                        {
                            changeType = SimWindowChangeType.Open,
                            nextWindow = new SimQuestDetailTutorialWindow(this.view_, this.questData_)
                        };
                        // Returning here skips phase 1, so this window registers no callbacks and
                        // enables no buttons; the tutorial window takes over input.
                        this.Done(inputResult_);
                        return;
                    }

                    phase++;
                    break;

                case 1:
                    // Cleared at every entry to phase 1, including when phase 3 sends control back
                    // here after the stamina check is declined.
                    inputResult_ = null;

                    // コールバックを登録
                    this.addCallback_();

                    // ボタン操作を許可する
                    SimUIManager.BeginAcceptButtonPress();

                    phase++;
                    break;

                case 2:
                    // A button callback may already have set inputResult_; otherwise
                    // SimUIManager.inputResult is polled, and a null result keeps the command
                    // waiting.
                    if (inputResult_ == null)
                    {
                        // ボタン操作待ち
                        this.inputResult_ = SimUIManager.inputResult;
                        if (this.inputResult_ == null)
                        {
                            return;
                        }
                    }

                    // マルチチュートリアルで戻る場合は
                    this.MultiTutorialBack();

                    // コールバックを除去
                    this.removeCallback_();

                    // ボタン操作を禁止する
                    SimUIManager.EndAcceptButtonPress();

                    // Any tutorial arrow, such as the one TutorialLayout attaches under the multi
                    // button, is destroyed before moving on.
                    if (SimUIManager.tutorialArrow != null)
                    {
                        this.WaitCommand(SimUIManager.tutorialArrow, SimUIManager.tutorialArrow.cmdDestroy);
                    }
                    // With battleStart_ false (multi join, or a result taken from SimUIManager),
                    // the result is passed on directly with no stamina check.
                    if (battleStart_ == false)
                    {
                        // ボタン操作の終了を通知
                        this.Done(inputResult_);
                    }
                    else
                    {
                        // Checks stamina against the quest's stamina cost; phase 3 reads the
                        // sequence's result.
                        this.WaitSequence(new SimSeqConsumeCheck(SimConsumeType.Stamina, questData_.stamina));
                        phase++;
                    }
                    break;
                case 3:
                    {
                        // The check's result is either a window result, which is used in place of
                        // the button's, or a bool saying whether to go ahead.
                        SimWindowInputResult result = this.lastRequest.result as SimWindowInputResult;
                        if (result != null)
                        {
                            battleStart_ = false;
                            this.Done(result);
                            return;
                        }
                        // On false, control returns to phase 1, which clears inputResult_ and adds
                        // the callbacks again; removeCallback_ has already run, so each handler
                        // stays subscribed once.
                        bool isChallenge = (bool)this.lastRequest.result;   // true:スタミナ消費する
                        if (isChallenge == false){
                            battleStart_ = false;
                            phase = 1;
                            return;
                        }
                        battleStart_ = false;
                        // On true, the result saved from the button press is passed on, such as
                        // the helper list or deck select window.
                        this.Done(inputResult_);
                    }
                    break;
            }
        }

        //------------------------------------------------------------
        // 片づけ.
        //------------------------------------------------------------
        public override void cmdRelease()
        {
            // Capture is stopped on release unless the last window change was Exit.
            if (SimWindowManager.lastInputResult.changeType != SimWindowChangeType.Exit)
            {
                SimLobiSetting.StopCapturing();
            }
            this.Done();
        }

        private void cmdRecStart()
        {
            switch (this.phase)
            {
                case 0:
                    // Dialog raycast priority is pushed for the dialog and popped in phase 1
                    // before any branch, so every outcome keeps the push and pop balanced.
                    SysUIPanelManager.PushRaycastPriority(SysUILayerId.Dialog);
                    this.WaitSequence(new SimSeqLobiRecDialog());
                    this.phase++;
                    break;

                case 1:
                    SysUIPanelManager.PopRaycastPriority(SysUILayerId.Dialog);

                    // Cancel and any unknown result end the command without saving settings or
                    // reserving capture.
                    switch ((SimLobiRecDialogResult)lastRequest.result)
                    {
                        case SimLobiRecDialogResult.Cancel:
                        default:
                            this.Done();
                            return;
                        case SimLobiRecDialogResult.Record:
                            // Record and RecordMic differ only in the useMic setting, which is
                            // saved before the capture is reserved.
                            SimLobiSetting.useMic = false;
                            break;
                        case SimLobiRecDialogResult.RecordMic:
                            SimLobiSetting.useMic = true;
                            break;
                    }

                    SimLobiSetting.Save();
                    // The capture is tagged with three strings: the quest tag text, the world name
                    // of the quest's kind, and the quest title on one line.
                    SimQuestKind questKind = SimParamManager.questKind[this.questBaseData_.questId];
                    string title = SimQuestUtil.GetQuestTitleOneLine(this.questBaseData_);
                    SimLobiSetting.ReserveCapturing(LobiRecordingType.Quest,
                        new[] { DRAROTEC.SysTextData.GetText("lobi_tag_quest"), SimQuestUtil.GetWorldName(questKind.worldId), title });
                    // Once capture is reserved, only the stop button is shown; Update swaps them
                    // back when the reservation ends.
                    this.view_.lobiRecButton.buttonStart.isDisplay = false;
                    this.view_.lobiRecButton.buttonStop.isDisplay = true;
                    this.Done();
                    return;
            }
        }

        /// <summary>
        /// Restores the start button and stops capture at once, without a dialog.
        /// </summary>
        private void cmdRecStop()
        {
            this.view_.lobiRecButton.buttonStart.isDisplay = true;
            this.view_.lobiRecButton.buttonStop.isDisplay = false;
            SimLobiSetting.StopCapturing();
            this.Done();
        }

        /// <summary>
        /// Runs outside the command phases: if the stop button is still shown but no recording is
        /// reserved anymore, it puts the start button back.
        /// </summary>
        public override void Update()
        {
            if (this.view_ != null && this.view_.lobiRecButton != null &&
                this.view_.lobiRecButton.buttonStop.isDisplay && !SimLobiSetting.isRecordReservation)
            {
                this.view_.lobiRecButton.buttonStart.isDisplay = true;
                this.view_.lobiRecButton.buttonStop.isDisplay = false;
            }
        }

        //------------------------------------------------------------
        // コールバックの設定.
        //------------------------------------------------------------
        private void addCallback_()
        {
            ///ボタンコールバックはここに書いてちょ
            if (this.view_.questDetail.buttonSolo != null)
            {
                // Each press handler is attached only when its button exists; removeCallback_
                // repeats the same null checks so the two stay paired.
                this.view_.questDetail.buttonSolo.onPressOn += this.OnPressSolo;
            }
            if (this.view_.questDetail.buttonMulti != null)
            {
                this.view_.questDetail.buttonMulti.onPressOn += this.OnPressMulti;
            }
            if (this.view_.questDetail.ButtonMultiJoin != null)
            {
                this.view_.questDetail.ButtonMultiJoin.onPressOn += this.OnPressMultiJoin;
            }
            if (this.view_.questDetail.buttonMultiFriend != null)
            {
                this.view_.questDetail.buttonMultiFriend.onPressOn += this.OnPressMultiFriend;
            }

            if (this.view_.questDetail.buttonSolo != null)
            {
                this.view_.questDetail.buttonSolo.onPressOnDisable += this.OnPressSoloDisable;
            }
            // Disabled-press handlers for multi and multi join are attached only when no tutorial
            // is pending. removeCallback_ repeats this test, so both calls must see the same
            // tutorial id for the subscriptions to stay balanced.
            if (SimParamManager.jsonLoginData.nextTutorialId == 0)
            {
                if (this.view_.questDetail.buttonMulti != null)
                {
                    this.view_.questDetail.buttonMulti.onPressOnDisable += this.OnPressMultiDisable;
                }
                if (this.view_.questDetail.ButtonMultiJoin != null)
                {
                    this.view_.questDetail.ButtonMultiJoin.onPressOnDisable += this.OnPressMultiJoinDisable;
                }
            }
            if (this.view_.questDetail.buttonMultiFriend != null)
            {
                // The friend button's disabled press reuses OnPressMultiDisable and is attached
                // whatever the tutorial state.
                this.view_.questDetail.buttonMultiFriend.onPressOnDisable += this.OnPressMultiDisable;
            }
            // The recording buttons are subscribed without a null check, since cmdCreate has
            // created lobiRecButton.
            this.view_.lobiRecButton.buttonStart.onPressOn += OnPressRecStart;
            this.view_.lobiRecButton.buttonStop.onPressOn += OnPressRecStop;
        }

        //------------------------------------------------------------
        // コールバックの削除.
        //------------------------------------------------------------
        private void removeCallback_()
        {
            ///ボタンコールバックはここに書いてちょ
            if (this.view_.questDetail.buttonSolo != null)
            {
                // Mirrors addCallback_ step for step, with the same null and tutorial checks, so
                // each handler added there is removed here.
                this.view_.questDetail.buttonSolo.onPressOn -= this.OnPressSolo;
            }
            if (this.view_.questDetail.buttonMulti != null)
            {
                this.view_.questDetail.buttonMulti.onPressOn -= this.OnPressMulti;
            }
            if (this.view_.questDetail.ButtonMultiJoin != null)
            {
                this.view_.questDetail.ButtonMultiJoin.onPressOn -= this.OnPressMultiJoin;
            }
            if (this.view_.questDetail.buttonMultiFriend != null)
            {
                this.view_.questDetail.buttonMultiFriend.onPressOn -= this.OnPressMultiFriend;
            }

            if (this.view_.questDetail.buttonSolo != null)
            {
                this.view_.questDetail.buttonSolo.onPressOnDisable -= this.OnPressSoloDisable;
            }
            if (SimParamManager.jsonLoginData.nextTutorialId == 0)
            {
                if (this.view_.questDetail.buttonMulti != null)
                {
                    this.view_.questDetail.buttonMulti.onPressOnDisable -= this.OnPressMultiDisable;
                }
                if (this.view_.questDetail.ButtonMultiJoin != null)
                {
                    this.view_.questDetail.ButtonMultiJoin.onPressOnDisable -= this.OnPressMultiJoinDisable;
                }
            }
            if (this.view_.questDetail.buttonMultiFriend != null)
            {
                this.view_.questDetail.buttonMultiFriend.onPressOnDisable -= this.OnPressMultiDisable;
            }
            this.view_.lobiRecButton.buttonStart.onPressOn -= OnPressRecStart;
            this.view_.lobiRecButton.buttonStop.onPressOn -= OnPressRecStop;
        }

        /// <summary>
        /// Solo leads to the helper list window and sets battleStart_, so a stamina check runs
        /// before the change.
        /// </summary>
        private void OnPressSolo(int buttonNo)
        {
            // ヘルパー選択ウィンドウへ遷移
            this.inputResult_ = new SimWindowInputResult
            {
                changeType = SimWindowChangeType.Next,
                nextWindow = new SimQuestHelperListWindow(this.questData_)
            };
            battleStart_ = true;
        }

        /// <summary>
        /// The three multi entries differ only in their two flags: multi passes (false, true), join
        /// (false, false) and friend (true, false).
        /// </summary>
        private void OnPressMulti(int buttonNo)
        {
            // デッキ選択ウィンドウへ遷移
            this.inputResult_ = new SimWindowInputResult
            {
                changeType = SimWindowChangeType.Next,
                nextWindow = new SimQuestDeckSelectMultiWindow(this.questData_, false, true)
            };
            battleStart_ = true;
        }

        /// <summary>
        /// Multi join does not set battleStart_, so its result is passed on with no stamina check.
        /// </summary>
        private void OnPressMultiJoin(int buttonNo)
        {
            // デッキ選択ウィンドウへ遷移
            this.inputResult_ = new SimWindowInputResult
            {
                changeType = SimWindowChangeType.Next,
                nextWindow = new SimQuestDeckSelectMultiWindow(this.questData_, false, false)
            };
        }

        private void OnPressMultiFriend(int buttonNo)
        {
            // デッキ選択ウィンドウへ遷移
            this.inputResult_ = new SimWindowInputResult
            {
                changeType = SimWindowChangeType.Next,
                nextWindow = new SimQuestDeckSelectMultiWindow(this.questData_, true, false)
            };
            battleStart_ = true;
        }

        private void OnPressSoloDisable(int buttonNo)
        {
            // All three disabled-press handlers show the same confirm dialog, built from the same
            // text key.
            this.WaitSequence(SimSeqMessageDialog.CreateConfirm(DRAROTEC.SysTextData.GetText("quest_limit_multi"), DRAROTEC.SysUIPanelId.Dialog));
        }

        private void OnPressMultiDisable(int buttonNo)
        {
            this.WaitSequence(SimSeqMessageDialog.CreateConfirm(DRAROTEC.SysTextData.GetText("quest_limit_multi"), DRAROTEC.SysUIPanelId.Dialog));
        }

        private void OnPressMultiJoinDisable(int buttonNo)
        {
            this.WaitSequence(SimSeqMessageDialog.CreateConfirm(DRAROTEC.SysTextData.GetText("quest_limit_multi"), DRAROTEC.SysUIPanelId.Dialog));
        }

        // チュートリアルのレイアウトを適応
        private void TutorialLayout()
        {
            // チュートリアルなら
            if (SimParamManager.jsonLoginData.nextTutorialId > 0)
            {
                // During a tutorial (nextTutorialId > 0) every multi button is disabled;
                // addCallback_ attaches disabled-press handlers for multi and join only when the
                // id is 0.
                if (this.view_.questDetail.buttonMulti != null)
                {
                    // マルチボタンを消す
                    this.view_.questDetail.buttonMulti.isEnable = false;
                }
                if (this.view_.questDetail.ButtonMultiJoin != null)
                {
                    // ボタンを消す
                    this.view_.questDetail.ButtonMultiJoin.isEnable = false;
                }
                if (this.view_.questDetail.buttonMultiFriend != null)
                {
                    // 友達と協力ボタンを消す
                    this.view_.questDetail.buttonMultiFriend.isEnable = false;
                }
            }

            // マルチチュートリアル中なら
            if (SimParamManager.isSelectMultiMission != null &&
                SimParamManager.isSelectMultiMission[0] &&
                this.questData_.questId == SimMissionUtil.GetTransitionParam(9))
            {
                // チュートリアル矢印を表示
                Vector2 offset = new Vector2(0f, 0f);
                // The arrow is attached under the multi button only while the multi mission flag
                // is set and this quest's id equals the value GetTransitionParam returns for 9.
                this.WaitCommand(SimUIManager.tutorialArrow, SimUIManager.tutorialArrow.cmdCreateAsChild, this.view_.questDetail.buttonMulti.transform, true, offset);
            }
        }

		private void OnPressRecStart(int buttonNo)
		{
			// The press handlers only queue the recording commands, so the dialog flow in
			// cmdRecStart runs as a command with its own phases.
			this.SelfCommand(this.cmdRecStart);
		}

		private void OnPressRecStop(int buttonNo)
		{
			this.SelfCommand(this.cmdRecStop);
		}

        //------------------
        // 戻った時特別な処理があれば行う
        //------------------
        private void MultiTutorialBack()
        {
            // Only a result other than Next clears the multi mission flag, so leaving this screen
            // any other way ends that tutorial state; a Next result keeps it.
            if (this.inputResult_ == null)
            {
                return;
            }

            // マルチチュートリアルの場合
            if (this.inputResult_.changeType != SimWindowChangeType.Next &&
                SimParamManager.isSelectMultiMission != null)
            {
                // フラグを落としておく
                SimParamManager.isSelectMultiMission[0] = false;
            }
        }

    }
}
