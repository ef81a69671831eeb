/*
 * Drives input on the helper list during the tutorial, reusing a SimQuestHelperListView built
 * elsewhere, so create and show only step through two empty phases. cmdInput hooks click and
 * long-tap handlers onto each friend cell and opens button input. It then polls for a result set
 * by a handler or by SimUIManager; once one arrives, it removes the handlers, closes input and
 * ends with that result. A tap leads to deck select with that helper, and a long tap to that
 * helper's hunter detail. When cmdRequest_ is set, input moves to phases 100 and 101, which wait
 * on the request and then either finish with its window result or restart input.
 */
using DRAROTEC;

namespace Simulation
{
    //
    // クエストヘルパーリスト入力処理
    //
    public class SimQuestHelperListTutorialWindow : SimWindowBase
    {
        // ビュー
        private SimQuestHelperListView baseView_ = null;
        // 終了時に渡すリザルト.
        SimWindowInputResult inputResult_ = null;
        // コマンドリクエスト
        private SysCommandRequest cmdRequest_ = null;

        // クエストデータ
        private SimJsonQuestData questData_;

        /// <summary>
        /// Uses the helper list view that another window created; this window loads and shows
        /// nothing itself.
        /// </summary>
        public SimQuestHelperListTutorialWindow(SimQuestHelperListView view, SimJsonQuestData questData)
            : base()
        {
            this.baseView_ = view;
            this.questData_ = questData;
        }

        /// <summary>
        /// Nothing is loaded here, so the two phases only cost one extra call before Done; cmdShow
        /// works the same way.
        /// </summary>
        public override void cmdCreate()
        {
            switch (phase)
            {
                case 0:

                    phase++;
                    break;
                case 1:
                    this.Done();
                    break;
            }
        }

        //--------------------------------------------------------------
        // 見せる.
        //--------------------------------------------------------------
        public override void cmdShow()
        {
            switch (phase)
            {
                case 0:

                    phase++;
                    break;
                case 1:
                    this.Done();
                    break;
            }
        }

        //------------------------------------------------------------
        // 制御.
        //------------------------------------------------------------
        public override void cmdInput()
        {
            switch (phase)
            {
                case 0:
                    // beginInput_ leaves phase at 1, so the next call starts polling for input.
                    this.beginInput_();
                    break;

                case 1:
                    // A pending command request sends input to phase 100/101 until it finishes.
                    if (this.cmdRequest_ != null)
                    {
                        this.waitRequest_();
                        break;
                    }

                    // A handler may already have set inputResult_; only if it has not is the
                    // manager's result read, on each call until it is non-null.
                    if (inputResult_ == null)
                    {
                        // ボタン操作待ち
                        this.inputResult_ = SimUIManager.inputResult;
                        if (this.inputResult_ == null)
                        {
                            return;
                        }

                    }
                    // Handlers come off before the result is passed on, so a late press cannot
                    // overwrite it.
                    this.removeCallback_();

                    // ボタン操作を禁止する
                    SimUIManager.EndAcceptButtonPress();
                    // 終了
                    this.Done(inputResult_);
                    break;

                // Reached only after waitRequest_ has set phase; the phase++ there leaves 101 for
                // the next call.
                case 100:
                    this.waitRequest_();
                    break;

                case 101:
                    // ここに到達したってことはコマンドが終わってる状態
                    // でも入力が入ってる状態
                    this.inputResult_ = this.cmdRequest_.result as SimWindowInputResult;
                    // The cast yields null when the request produced anything other than a window
                    // result, and input then restarts through beginInput_.
                    if (this.inputResult_ != null)
                    {
                        this.Done(this.inputResult_);
                        return;
                    }
                    this.beginInput_();
                    break;
            }
        }

        //------------------------------------------------------------
        // 入力受け付けの準備.
        //------------------------------------------------------------
        private void beginInput_()
        {
            // Also reached from phase 101, so phase and all state are reset before callbacks are
            // added again.
            this.phase = 0;
            this.inputResult_ = null;
            this.cmdRequest_ = null;
            this.addCallback_();

            // ボタン操作を許可する
            SimUIManager.BeginAcceptButtonPress();
            // Menu buttons are turned off right after input opens, so during this step only the
            // friend cells take presses.
            SimUIManager.menuButtons.isEnable = false;

            // チュートリアル中なら
            if (SimParamManager.jsonLoginData.nextTutorialId == TutorialDef.START_QUEST_BOSS)
            {
                // チュートリアル１３
                this.WaitSequence(new SimSeqScenario(10013));
            }

            // Phase ends at 1 whether or not the scenario was queued, so polling resumes once any
            // sequence is over.
            phase++;
        }

        //------------------------------------------------------------
        // コマンドの終了待ち.
        //------------------------------------------------------------
        private void waitRequest_()
        {
            // Forcing phase to 100 and then incrementing leaves 101 for the call after the wait; a
            // call from phase 100 repeats the same steps.
            this.phase = 100;
            this.removeCallback_();

            // ボタン操作を禁止する
            SimUIManager.EndAcceptButtonPress();
            // Holds this command until cmdRequest_ completes; phase 101 then reads its result.
            this.WaitRequest(this.cmdRequest_);
            phase++;
        }

        //------------------------------------------------------------
        // コールバックの登録.
        //------------------------------------------------------------
        private void addCallback_()
        {
            // Numbers are cell positions; listIndex maps each cell to its entry in the helper
            // list.
            for (int i = 0; i < this.baseView_.cellFriends.Count; ++i)
            {
                this.baseView_.cellFriends[i].button.buttonNo = i;
                // Each add here must be matched by removeCallback_ before beginInput_ runs again,
                // or one press would fire the handler twice.
                this.baseView_.cellFriends[i].button.onClick += this.OnPressFriend;
                this.baseView_.cellFriends[i].button.onLongTap += this.OnLongTapFriend;
            }
        }

        //------------------------------------------------------------
        // コールバックの除去.
        //------------------------------------------------------------
        private void removeCallback_()
        {
            // Walks the same cell list as addCallback_; removing a handler that was never added
            // changes nothing.
            foreach (SimUICellFriend cell in this.baseView_.cellFriends)
            {
                cell.button.onClick -= this.OnPressFriend;
                cell.button.onLongTap -= this.OnLongTapFriend;
            }
        }

        //------------------------------------------------------------
        // 友達ボタン決定.
        //------------------------------------------------------------
        private void OnPressFriend(int buttonNo)
        {
			// Cell index and helper index differ; listIndex links the visible cell to
			// jsonQuestHelper.helper.
			int listIndex = this.baseView_.cellFriends[buttonNo].listIndex;
            // デッキ選択ウィンドウへ遷移
            this.inputResult_ = new SimWindowInputResult
            {
                changeType = SimWindowChangeType.Next,
                nextWindow = new SimQuestDeckSelectWindow(this.questData_, SimParamManager.jsonQuestHelper.helper[listIndex])
            };
        }

        //------------------------------------------------------------
        // 友達ボタン長押し.
        //------------------------------------------------------------
        private void OnLongTapFriend(int buttonNo)
        {
			// Uses the same cell-to-helper mapping as a tap: for example, cell 0 holding listIndex
			// 3 opens the detail for helper[3].
			int listIndex = this.baseView_.cellFriends[buttonNo].listIndex;
            // ハンターデータウィンドウへ遷移
            this.inputResult_ = new SimWindowInputResult
            {
                changeType = SimWindowChangeType.Next,
                nextWindow = new SimHunterDetailWindow(SimParamManager.jsonQuestHelper.helper[listIndex])
            };
        }
    }
}
