/*
 * Shows the victory result: monsters are cleared and hunters are placed by rank slot and cheer.
 * After two seconds the detail view waits for a screen click, opening or hiding the hunter dialog
 * in between.
 */
using System.Collections;
using Rpg.Battle.Data;
using Rpg.Battle.Widget;
using UnityEngine;

namespace Rpg.Battle.MicroThread {

	public class ResultSuccessSequence : MicroThread {

		public ResultSuccessSequence (
			BattleMaster battleMaster
		) {
			task = Build( battleMaster );
		}

		private IEnumerator Build(BattleMaster battleMaster) {
			RpgUIManager.comboCtrl.Reset();

			var resultView = ResultSuccessView.Create();

			battleMaster.ClearMonsters();

			for (int i = 0; i < battleMaster.HunterRankList.Length; ++ i) {
				var hunter = battleMaster.HunterRankList[i];
				resultView.PlaceHunter( i, hunter );
				hunter.SetActivity(battleMaster, "IdleAction");
				hunter.SetState( battleMaster, "OnJoy" );
				hunter.View.ShowSub( false );
				hunter.View.ShowInfo( false );	// 戦闘エントリーのレベルとHPを非表示にする
			}

			float startTime = Time.time;
			while (Time.time - startTime < 2f) {
				yield return null;
			}

			resultView.ShowDetail();
			// Each flag is cleared once handled, and the detail button is disabled while the
			// dialog is open, so one click opens the dialog only once.
			while (!resultView.DetailView.onClickScreen) {
				if (resultView.DialogView.gameObject.activeSelf) {
					if (resultView.DialogView.isClose) {
						resultView.HideDialog();
						resultView.DialogView.isClose               = false;
						resultView.DetailView.Button.isEnable = true;
					}
				} else if (resultView.DetailView.onClick) {
					resultView.ShowDialog(battleMaster.HunterRankList);
					resultView.DetailView.onClick        = false;
					resultView.DetailView.Button.isEnable = false;
				}
				yield return null;
			}
		}
	}

}
