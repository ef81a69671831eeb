/*
 * Asks the player whether to skip the first tutorial battle, through a loop of two dialogs. A
 * first result of 1 leads to a yes/no confirmation; a confirmation result of 2 sets the skip flag
 * and ends the task, any other answer repeats from the first dialog, and any other first result
 * ends without skipping. Message text comes from text data when the login data has a non-zero
 * nextTutorialId, and from an inline string otherwise. The open dialog is kept in a field so
 * Dispose can destroy it if the sequence is abandoned while waiting.
 */
using UnityEngine;

using System.Collections;
using Rpg.Battle.Transition;
using Rpg.Battle.CutScene;
using DRAROTEC;

using Simulation;

namespace Rpg.Battle.MicroThread
{
    public class TutorialFarstBattleSkipSequence : MicroThread
    {
        // メッセージダイアログのシークエンス
        Simulation.SimSeqMessageDialog messageDialog;

        // バトルスキップフラグ
        bool mIsBattleSkip;
        /// <summary>
        /// Only meaningful once the task has finished; it stays false unless the confirmation
        /// dialog returned 2.
        /// </summary>
        public bool IsBattleSkip
        {
            get
            {
                return mIsBattleSkip;
            }
        }
        public TutorialFarstBattleSkipSequence (BattleMaster battleMaster)
        {
            // init
            mIsBattleSkip = false;
            task = Build (battleMaster);
        }

        public void Dispose ()
        {
            // メッセージダイアログ開いていたら破棄
            if (messageDialog != null)
            {
                messageDialog.Destroy();
                messageDialog = null;
            }
        }

        private IEnumerator Build (BattleMaster battleMaster)
        {
            while (true)
            {
                // Picked again on every pass of the loop, so a declined confirmation shows the
                // first dialog afresh.
                var message = ( SimParamManager.jsonLoginData.nextTutorialId != 0) ? DRAROTEC.SysTextData.GetText ("tutorial_skip_first_battle_message") : "DEBUG用\nバトルスキップしますか？";

                messageDialog = Simulation.SimSeqMessageDialog.CreateTutorialSkip(message, SysUIPanelId.Dialog);

                // Polls once per frame until the dialog's request reports done.
                while (!messageDialog.request.isDone) {
                    yield return null;
                }

                // The result is read before Destroy because the dialog is released right after.
                var result = (int)messageDialog.request.result;

                messageDialog.Destroy();
                messageDialog = null;

                // Only a result of 1 moves on to confirmation; every other value ends the sequence
                // with no skip.
                if (result == 1)
                {

                    // スキップ確認
                    message = ( SimParamManager.jsonLoginData.nextTutorialId != 0) ? DRAROTEC.SysTextData.GetText ("tutorial_skip_first_battle_message2") : "DEBUG用\nスキップしますか？";

                    messageDialog = Simulation.SimSeqMessageDialog.CreateYesNo (message, SysUIPanelId.Dialog);
                    while (!messageDialog.request.isDone) {
                        yield return null;
                    }

                    result = (int)messageDialog.request.result;

                    messageDialog.Destroy ();
                    messageDialog = null;

                    // 「はい」でスキップ開始
                    if (result == 2)
                    {
                        // Flag is set before yield break so IsBattleSkip reads true once the task
                        // ends.
                        mIsBattleSkip = true;
                        yield break;
                    }
                    // 「いいえ」はループ
                }
                else
                {
                    yield break;
                }
            }
        }
    }
}
