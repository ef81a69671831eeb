/*
 * Runs the ranking difficulty window for either a gacha quest set or an event quest set, chosen by
 * which constructor is used. cmdCreate builds the view, asks it to fill its list through
 * OnUpdateList, waits for the list to finish, and then sets up the panel header from the same
 * data. cmdInput registers press handlers, may show a tutorial arrow on the first row, and polls
 * until a handler or SimUIManager supplies a result. That result either closes the window or opens
 * the ranking main window or a quest detail window. Handlers are added at the start of input and
 * removed before it ends.
 */
using UnityEngine;

/// <summary>
/// ウィンドウ
/// </summary>
namespace Simulation
{
	public class SimRankingDifficultyWindow : SimWindowBase
    {
        #region private
        private SimJsonGachaQuestData gachaQuestData_;
        private SimJsonEventQuestData eventQuestData_;
        private SimRankingDifficultyView view_;
        private SimWindowInputResult inputResult_;

        /// <summary>
        /// Records which constructor ran; it is passed on to the quest detail window.
        /// </summary>
        private SimCallFrom callFrom_;
        #endregion

        #region new
        public SimRankingDifficultyWindow(SimJsonEventQuestData eventQuestData)
        {
            this.eventQuestData_ = eventQuestData;
            this.callFrom_ = SimCallFrom.EventQuest;
        }

        public SimRankingDifficultyWindow(SimJsonGachaQuestData gachaQuestData)
        {
            this.gachaQuestData_ = gachaQuestData;
            this.callFrom_ = SimCallFrom.GachaQuest;
        }
        #endregion

        //---------------------------------------------------------
        public override SimViewBase OnInitialize()
        {
            view_ = new SimRankingDifficultyView();
            return view_;
        }

        //---------------------------------------------------------
        public override void cmdCreate()
        {
            switch (phase)
            {
                case 0:
                    // 一画面目作成
                    WaitCommand(view_, view_.cmdCreate);

                    phase++;
                    break;
                case 1:
                    view_.InitList(OnUpdateList, gachaQuestData_, eventQuestData_);
                    phase++;
                    break;
                case 2:
                    // Returns without advancing until the view's setup callback has run, so Setup
                    // and the later cmdInput see a complete button array.
                    if(view_.isCompleteInitList == false) return;

                    // Each constructor sets only one of the two data fields, so at most one branch
                    // runs.
                    if (gachaQuestData_ != null)
                    {
                        view_.rankingDifficulty.Setup(gachaQuestData_);
                    }
                    else if (eventQuestData_ != null)
                    {
                        view_.rankingDifficulty.Setup(eventQuestData_);
                    }

                    Done();
                    break;
            }
        }

        /// <summary>
        /// リスト更新
        /// </summary>
        private void OnUpdateList(SimUILoopScrollView.OnInitializeItemData data)
        {
            // Called by the scroll view with a row object; mRealIndex selects the quest that row
            // should show.
            SimUIRankingDifficultyItem comp = data.mGameObject.GetComponent<SimUIRankingDifficultyItem>();
            int index = data.mWrapIndex;
            int realIndex = data.mRealIndex;

            if (comp != null)
            {
                SimJsonQuestData[] questData = null;
                // Gacha rows always pass true for hasCompReward; event rows take the flag from the
                // event data.
                bool hasCompReward = true;
                if (gachaQuestData_ != null)
                {
                    questData = gachaQuestData_.questData;
                }
                else if (eventQuestData_ != null)
                {
                    questData = eventQuestData_.questData;
                    hasCompReward = eventQuestData_.hasCompReward;
                }

                // Rows past the end of the data are hidden instead of filled; for example,
                // realIndex 5 with 5 quests is out of range.
                if (questData != null && realIndex < questData.Length)
                {
                    // The row's button takes the list position the row now shows.
                    comp.button.buttonNo = realIndex;
                    comp.UpdateDisp(questData[realIndex], hasCompReward);
                    comp.gameObject.SetActive(true);
                }
                else
                {
                    comp.gameObject.SetActive(false);
                }
            }
        }

        //---------------------------------------------------------
        public override void cmdInput()
        {
             switch (phase)
            {
                case 0:
                    // Cleared so that only a result produced during this input session ends it.
                    inputResult_ = null;

                    // コールバック追加
                    addCallback_();

                    // ボタンの押下開始
                    SimUIManager.BeginAcceptButtonPress();

                    //ヘルプアロー
                    if (SimParamManager.isSelectMultiMission != null && eventQuestData_ != null)
                    {
                        // The arrow appears only when the first multi mission flag is set and the
                        // first event quest's id equals the value from GetTransitionParam. It is
                        // attached to the first row's button.
                        if (SimParamManager.isSelectMultiMission[0] && eventQuestData_.questData[0].questId == SimMissionUtil.GetTransitionParam(9))
                        {
                            Vector2 pos = new Vector2(0, 0);
                            WaitCommand(SimUIManager.tutorialArrow, SimUIManager.tutorialArrow.cmdCreateAsChild, view_.buttons[0].transform, true, pos);
                        }
                    }
                    phase++;
                    break;
                case 1:
                    // Press handlers set inputResult_ directly; otherwise the shared
                    // SimUIManager.inputResult is read. While both are null the phase repeats on
                    // later calls.
                    if (inputResult_ == null)
                    {
                        inputResult_ = SimUIManager.inputResult;

                        if (inputResult_ == null)
                        {
                            break;
                        }
                    }

                    // Runs while inputResult_ is known, because it reads the change type to decide
                    // whether to clear the tutorial flag.
                    MultiTutorialBack();
                    // ヘルプアローを消す
                    if (SimUIManager.tutorialArrow != null)
                    {
                        WaitCommand(SimUIManager.tutorialArrow, SimUIManager.tutorialArrow.cmdDestroy);
                    }

                    // コールバック削除
                    removeCallback_();

                    // ボタンの押下終了
                    SimUIManager.EndAcceptButtonPress();

                    // Handlers and button acceptance are torn down before Done returns the result.
                    Done(inputResult_);
                    break;
            }
        }

        //----------------------------------------------------------
        // ボタンが押された時の処理を登録関連
        private void addCallback_()
        {
            // すべてのボタンのコールバック追加
            view_.rankingDifficulty.buttonCancel.onPressOn += OnPressCancel;
            view_.rankingDifficulty.buttonRanking.onPressOn += OnPressRanking;
            // Walks the button array built by InitList's setup. removeCallback_ walks the same
            // array, so it must not be replaced between the two calls.
            for (int i = 0; i < view_.buttons.Length; i++)
            {
                // buttonNo is set by OnUpdateList to the list position the row shows.
                view_.buttons[i].onPressOn += OnPressButton;
            }
        }

        //---------------------------------------------------------
        // ボタンのコールバック削除
        private void removeCallback_()
        {
            // すべてのボタンのコールバック削除
            view_.rankingDifficulty.buttonCancel.onPressOn -= OnPressCancel;
            view_.rankingDifficulty.buttonRanking.onPressOn -= OnPressRanking;
            for (int i = 0; i < view_.buttons.Length; i++)
            {
                view_.buttons[i].onPressOn -= OnPressButton;
            }
        }

        //----------------------------------------------------------
        private void OnPressCancel(int buttonNo)
        {
            // Each handler only records a result; cmdInput phase 1 picks it up on its next call
            // and ends input.
            inputResult_ = new SimWindowInputResult()
            {
                changeType = SimWindowChangeType.Close
            };
        }

        private void OnPressRanking(int buttonNo)
        {
            // Requests the ranking main window as the next window.
            inputResult_ = new SimWindowInputResult()
            {
                changeType = SimWindowChangeType.Next,
                nextWindow = new SimRankingMainWindow()
            };
        }

        /// <summary>
        /// buttonNo is the list position of the row pressed, so it indexes questData directly.
        /// </summary>
        private void OnPressButton(int buttonNo)
        {
            // Event data is checked first. The chosen quest and callFrom_ are passed to the quest
            // detail window.
            if(eventQuestData_ != null)
            {
                inputResult_ = new SimWindowInputResult()
                {
                    changeType = SimWindowChangeType.Next,
                    nextWindow = new SimQuestDetailWindow(eventQuestData_.questData[buttonNo], callFrom_)
                };
            }
            else if(gachaQuestData_ != null)
            {
                inputResult_ = new SimWindowInputResult()
                {
                    changeType = SimWindowChangeType.Next,
                    nextWindow = new SimQuestDetailWindow(gachaQuestData_.questData[buttonNo], callFrom_)
                };
            }
        }

        private void MultiTutorialBack()
        {
            // There is nothing to decide before a result exists.
            if (inputResult_ == null)
            {
                return;
            }

            //チュートリアルやめる場合
            if (inputResult_.changeType != SimWindowChangeType.Next)
            {
                // Any result other than Next, such as Close from the cancel button, clears the
                // first multi mission flag; opening a quest keeps it.
                if (SimParamManager.isSelectMultiMission != null) SimParamManager.isSelectMultiMission[0] = false;
            }
        }
    }
}
