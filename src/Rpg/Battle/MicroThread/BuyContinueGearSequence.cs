/*
 * Micro-thread for the continue-gear purchase. It pauses the battle, opens a shop dialog, waits
 * until the dialog answers or reports isEnd, and closes it. Dispose pauses or resumes the battle
 * to match the state recorded when Build first ran, and closes the dialog if it is still open.
 */
namespace Rpg.Battle.MicroThread
{
    using System.Collections;
    using UnityEngine;
    using DRAROTEC;
    using Rpg.Battle.Widget;


    public class BuyContinueGearSequence : MicroThread
    {
        private ShopDialog shopDialog = null;
        bool isPause_;
        private BattleMaster battleMaster_;

        public BuyContinueGearSequence(BattleMaster battleMaster) : base()
        {
            // Build is an iterator, so its body first runs when the task is advanced, not here.
            task = Build(battleMaster);
            battleMaster_ = battleMaster;
        }

        public void Dispose()
        {
            // Restores the pause state from before the sequence. If Build never ran, isPause_ is
            // still false and the battle is resumed.
            if (isPause_)
            {
                battleMaster_.Pause();
            }
            else
            {
                battleMaster_.Resume();
            }
            if (shopDialog != null)
            {
                shopDialog.Close(shopDialog.Dispose);
                shopDialog = null;
            }
        }

        /// 構築
        private IEnumerator Build(BattleMaster battleMaster)
        {
            // Records the pause state before pausing, so Dispose can restore it.
            isPause_ = battleMaster.IsPaused;
            battleMaster.Pause();
            shopDialog = ShopDialog.Open();
            while (shopDialog.NowResponse == ConfirmDialog.Response.None)
            {
                if (shopDialog.isEnd)
                    break;
                yield return null;
            }
            // Build clears shopDialog after closing it, so Dispose does not close it again.
            shopDialog.Close(shopDialog.Dispose);
            shopDialog = null;
            // Yields one more frame after closing the dialog before the sequence ends.
            yield return null;
        }
    }
}
