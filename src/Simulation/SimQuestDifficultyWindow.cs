/*
 * Handles input on the difficulty selection screen for either event quests or gacha quests. Each
 * constructor sets one data source and the caller type, and OnInitialize builds the view from
 * whichever is set, event first. cmdInput registers the cancel button and numbered difficulty
 * buttons and may show a tutorial arrow, then waits for a result. It then clears the multi mission
 * flag on a non-Next result, removes the arrow and callbacks, and finishes with that result. A
 * difficulty button's index picks the quest data entry passed to the detail window.
 */
using UnityEngine;

namespace Simulation
{
    /// <summary>
    /// クエスト難易度選択入力処理.
    /// </summary>
    public class SimQuestDifficultyWindow : SimWindowBase
    {
        // ガチャクエストデータ
        private SimJsonGachaQuestData gachaQuestData_ = null;

        // イベントクエストデータ
        private SimJsonEventQuestData eventQuestData_ = null;

        //------------------------------------------------------------
        // 見た目.
        //------------------------------------------------------------
        private SimQuestDifficultyView view_ = null;

		// 終了時に渡すリザルト.
		SimWindowInputResult inputResult_ = null;

        // コールフロム.
        private SimCallFrom callFrom_;

        /// <summary>
        /// クエスト選択で遷移した際に使われる難易度選択入力処理
        /// </summary>
        public SimQuestDifficultyWindow(SimJsonEventQuestData eventQuestData)
            : base()
        {
            // Each constructor sets just one data field and leaves the other null; OnInitialize
            // and OnPressButton branch on which one is set.
            this.eventQuestData_ = eventQuestData;
            this.callFrom_ = SimCallFrom.EventQuest;
        }

        /// <summary>
        /// 狩ガチャで遷移した際に使われる難易度選択入力処理
        /// </summary>
        public SimQuestDifficultyWindow(SimJsonGachaQuestData gachaQuestData)
            : base()
        {
            this.gachaQuestData_ = gachaQuestData;
            this.callFrom_ = SimCallFrom.GachaQuest;
        }

        public override SimViewBase OnInitialize()
        {
            // 狩ガチャ、イベントクエストで画面分岐
            if (this.eventQuestData_ != null)
            {
                // Event data is checked first; if neither field is set, view_ stays null and is
                // returned as null.
                this.view_ = new SimQuestDifficultyView(this.eventQuestData_);
            }
            else if (this.gachaQuestData_ != null)
            {
                this.view_ = new SimQuestDifficultyView(this.gachaQuestData_);
            }
            return this.view_;
        }

        //------------------------------------------------------------
        // 入力受け付けの開始.
        //------------------------------------------------------------
        public override void cmdInput()
        {
            switch (phase)
            {
                case 0:
                    this.inputResult_ = null;

                    // コールバックを登録
                    this.addCallback_();

                    // ボタン操作を許可する
                    SimUIManager.BeginAcceptButtonPress();

                    // チュートリアル矢印を表示
                    if (SimParamManager.isSelectMultiMission != null && this.eventQuestData_ != null &&
                        SimParamManager.isSelectMultiMission[0] && this.eventQuestData_.questData[0].questId == SimMissionUtil.GetTransitionParam(9))
                    {
                        // The arrow goes under the first difficulty button only for event data,
                        // with the multi mission flag set and the first quest's id equal to the
                        // value GetTransitionParam returns for 9; the gacha path never shows it.
                        Vector2 offset = new Vector2(0f, 0f);
                        this.WaitCommand(SimUIManager.tutorialArrow, SimUIManager.tutorialArrow.cmdCreateAsChild, this.view_.questDifficulty.buttons[0].transform, true, offset);
                    }

                    phase++;
                    break;

                case 1:
                    if (this.inputResult_ == null)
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

                    // Any tutorial arrow is destroyed before the callbacks are removed and button
                    // presses are blocked.
                    if (SimUIManager.tutorialArrow != null)
                    {
                        this.WaitCommand(SimUIManager.tutorialArrow, SimUIManager.tutorialArrow.cmdDestroy);
                    }

                    // コールバックを除去
                    this.removeCallback_();

                    // ボタン操作を禁止する
                    SimUIManager.EndAcceptButtonPress();

                    // 次窓遷移
                    this.Done(this.inputResult_);
                    break;
            }
        }

        /// <summary>
        /// コールバック登録
        /// </summary>
        private void addCallback_()
        {
            this.view_.questDifficulty.buttonCancel.onPressOn += this.OnPressCancel;

            for (int i = 0; i < this.view_.questDifficulty.buttons.Length; i++)
            {
                // Each button's number is its index; for example, pressing button 2 opens the
                // detail window for questData[2].
                this.view_.questDifficulty.buttons[i].buttonNo = i; // ボタン番号を登録
                this.view_.questDifficulty.buttons[i].onPressOn += this.OnPressButton;
            }
        }

        /// <summary>
        /// コールバック削除
        /// </summary>
        private void removeCallback_()
        {
            this.view_.questDifficulty.buttonCancel.onPressOn -= this.OnPressCancel;

            for (int i = 0; i < this.view_.questDifficulty.buttons.Length; i++)
            {
                this.view_.questDifficulty.buttons[i].onPressOn -= this.OnPressButton;
            }
        }

        /// <summary>
        /// Cancel produces Close, which MultiTutorialBack treats as a non-Next result and so clears
        /// the multi mission flag.
        /// </summary>
        private void OnPressCancel(int buttonNo)
        {
            //
            // バック
            //
            this.inputResult_ = new SimWindowInputResult
            {
                changeType = SimWindowChangeType.Close
            };
        }

        /// <summary>
        /// Event data is checked first, matching OnInitialize; buttonNo must be a valid index into
        /// the chosen questData.
        /// </summary>
        private void OnPressButton(int buttonNo)
        {
            // 狩ガチャ、イベントクエストで難易度ボタン押下時の処理を分岐
            if (eventQuestData_ != null)
            {
                // クエスト詳細へ
                this.inputResult_ = new SimWindowInputResult
                {
                    changeType = SimWindowChangeType.Next,
                    nextWindow = new SimQuestDetailWindow(this.eventQuestData_.questData[buttonNo], callFrom_)
                };
            }
            else if(gachaQuestData_ != null)
            {
                // クエスト詳細へ
                this.inputResult_ = new SimWindowInputResult
                {
                    changeType = SimWindowChangeType.Next,
                    nextWindow = new SimQuestDetailWindow(this.gachaQuestData_.questData[buttonNo], callFrom_)
                };
            }
        }

        //------------------
        // 戻った時特別な処理があれば行う
        //------------------
        private void MultiTutorialBack()
        {
            // Without a result there is nothing to decide; any result other than Next clears the
            // multi mission flag, the same rule the detail window applies.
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
