/*
 * Handles input on the difficulty screen during the tutorial, reusing a view that already exists.
 * It turns off the menu buttons, the cancel button and every difficulty button except the first,
 * but leaves them displayed. Only button 0 gets a callback, which opens the quest detail window
 * for questData[0] with the stored caller type. The command waits for that result, or one from
 * SimUIManager, then removes the callback and finishes with it.
 */
using UnityEngine;

namespace Simulation
{
    public class SimQuestDifficultyTutorialWindow : SimWindowBase
    {
        // ビュー
        private SimQuestDifficultyView baseView_ = null;
        // 入力終了
        private SimWindowInputResult inputResult_ = null;
        // ガチャクエストデータ
        private SimJsonGachaQuestData gachaQuestData_ = null;
        // コールフロム
        private SimCallFrom callFrom_;

        public SimQuestDifficultyTutorialWindow(SimQuestDifficultyView view, SimJsonGachaQuestData questData, SimCallFrom callFrom)
        {
            this.baseView_ = view;
            this.gachaQuestData_ = questData;
            this.callFrom_ = callFrom;
        }

        public override void cmdInput()
        {
            switch (this.phase)
            {
                case 0:
                    this.phase = 0;
                    this.inputResult_ = null;
                    // コールバックを登録
                    this.addCallback_();
                    
                    // ボタン操作を許可する
                    SimUIManager.BeginAcceptButtonPress();
                    // The menu buttons are disabled here and not enabled again by this class.
                    SimUIManager.menuButtons.isEnable = false;

                    this.baseView_.questDifficulty.buttonCancel.isEnable = false;
                    this.baseView_.questDifficulty.buttonCancel.isDisplay = true;
                    // The loop starts at index 1, so button 0 stays enabled as the only choice.
                    for (var i = 1; i < this.baseView_.questDifficulty.buttons.Length; ++i)
                    {
                        this.baseView_.questDifficulty.buttons[i].isEnable = false;
                        this.baseView_.questDifficulty.buttons[i].isDisplay = true;
                    }

                    this.phase++;
                    break;

                case 1:
                    if (inputResult_ == null)
                    {
                        // ボタン操作待ち
                        this.inputResult_ = SimUIManager.inputResult;
                        // A null result keeps the command waiting in this phase until the callback
                        // or SimUIManager gives one.
                        if (this.inputResult_ == null)
                        {
                            return;
                        }
                    }

                    // コールバックを除去
                    this.removeCallback_();
                    
                    // ボタン操作を禁止する
                    SimUIManager.EndAcceptButtonPress();

                    // 次窓遷移
                    this.Done(inputResult_);
                    break;
            }
        }

        /// <summary>
        /// コールバック登録
        /// </summary>
        private void addCallback_()
        {
            // buttonNo is set to 0, so OnPressButton opens questData[0].
            this.baseView_.questDifficulty.buttons[0].buttonNo = 0; // ページとして0番ボタンを登録
            this.baseView_.questDifficulty.buttons[0].onPressOn += this.OnPressButton;
        }

        /// <summary>
        /// コールバック削除
        /// </summary>
        private void removeCallback_()
        {
            this.baseView_.questDifficulty.buttons[0].onPressOn -= this.OnPressButton;
        }

        /// <summary>
        /// buttonNo indexes the gacha quest list; here it is always 0.
        /// </summary>
        private void OnPressButton(int buttonNo)
        {
            // クエスト詳細へ
            this.inputResult_ = new SimWindowInputResult
            {
                changeType = SimWindowChangeType.Next,
                nextWindow = new SimQuestDetailWindow(this.gachaQuestData_.questData[buttonNo], this.callFrom_)
            };
        }
    }
}
