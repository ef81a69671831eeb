/*
 * Runs a tips dialog before a battle and waits for the player to answer it. The Build coroutine
 * skips the dialog when the negotiator reports a continue; otherwise it stops local capturing,
 * opens the dialog, polls each frame until a response exists, then closes it. Dispose tears down
 * whichever dialog or object fields are still set, covering a sequence dropped before it finished.
 * getMeta_ builds a JSON string from the current quest's title, two text entries and the player's
 * weapon gear type.
 */
using UnityEngine;

using System.Collections;
using Rpg.Battle.Transition;
using Rpg.Battle.CutScene;
using DRAROTEC;
using System;
using Rpg.Battle.Widget;
using Simulation;
using System.Collections.Generic;

namespace Rpg.Battle.MicroThread
{
    public class TipsSequence : MicroThread
    {
        // メッセージダイアログのシークエンス
        Simulation.SimSeqMessageDialog messageDialog;

        TipsDialog tipsDialog;

        Simulation.SimSeqLobiPlay lobi;

        public TipsSequence (BattleMaster battleMaster)
        {
            task = Build (battleMaster);
        }

        /// <summary>
        /// Clearing each field after teardown makes a second call do nothing.
        /// </summary>
        public void Dispose ()
        {
            // メッセージダイアログ開いていたら破棄
            if (messageDialog != null) {
                messageDialog.Destroy ();
                messageDialog = null;
            }
            // TIPSダイアログ開いていたら破棄
            if (tipsDialog != null)
            {
                // Close receives the dialog's own Dispose as its callback.
                tipsDialog.Close(tipsDialog.Dispose);
                tipsDialog = null;
            }


			if(lobi != null) {

				lobi.Destroy();
				lobi = null;
			}
        }

        private IEnumerator Build (BattleMaster battleMaster)
        {
            RpgNegotiator negotiator = battleMaster.Negotiator;

            bool showTips = true;

            // 2回目の挑戦のときはTIPSは出さない
            if (!negotiator.IsInvokeContinue)
            {
                // ローカル撮影を停止
                SimLobiSetting.StopCapturing();

                if (showTips)
                {
                    tipsDialog = TipsDialog.Open();

					while(tipsDialog.NowResponse == TipsDialog.Response.None) {
                        yield return null;
                    }

					// The field is cleared so a later Dispose does not close the dialog a second
					// time.
					tipsDialog.Close(tipsDialog.Dispose);
					tipsDialog = null;
                }
            }
        }

        /// <summary>
        /// Requires SimParamManager.battleParameter and jsonPlayerData to be set, since both are
        /// read directly.
        /// </summary>
        private String getMeta_ () {

			DRAROTEC.SysJsonData meta = new DRAROTEC.SysJsonData();

			Simulation.SimJsonQuestBaseData json = Simulation.SimBaseDataUtil.GetQuestBaseData( Simulation.SimParamManager.battleParameter.battleData.questId);

			meta["QuestName"] = (DRAROTEC.SysJsonData)Simulation.SimQuestUtil.GetQuestTitleOneLine(json);
            meta["Clear"] = (DRAROTEC.SysJsonData)DRAROTEC.SysTextData.GetText("lobi_tag_clear");
            meta["Continue"] = (DRAROTEC.SysJsonData)DRAROTEC.SysTextData.GetText("lobi_tag_no_continue");
			meta["Weapon"] = (DRAROTEC.SysJsonData)Simulation.SimItemUtil.GetGearType( Simulation.SimParamManager.jsonPlayerData.hunter.weapon.id );

			return meta.ToString(false,true);

		}
    }
}
