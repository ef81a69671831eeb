/*
 * Offers revive options while the player's own hunter is dead and no continue has been invoked.
 * Each pass shows a rebirth dialog. Accepting spends a continue through the negotiator or opens a
 * gear purchase, and declining shows a small in-world dialog that waits for its button. Dispose
 * closes any open dialog or purchase sequence and re-enables the resource bar menu.
 */
using System.Collections;
using Rpg.Battle.Data;
using Rpg.Battle.Widget;
using Simulation;
using UnityEngine;

namespace Rpg.Battle.MicroThread {

	public class RebirthSequence : MicroThread {

		private RebirthDialog dialog = null;
		private GameObject    tinyDialog;

		private BuyContinueGearSequence buySeq = null;

		public RebirthSequence (
			BattleMaster battleMaster
		) {
			RpgUIManager.resourceBar.IsEnableMenu = false;
			task = Build(battleMaster);
		}

		public bool IsRebirth { get; private set; }

		public void Dispose() {
			if (dialog    != null) {	dialog.Close(dialog.Dispose);	dialog = null; }
			if (tinyDialog != null) {	Object.Destroy(tinyDialog);	tinyDialog = null; }
			if (buySeq    != null) {	buySeq.Dispose();	buySeq = null; }

			RpgUIManager.resourceBar.IsEnableMenu = true;
		}

		private IEnumerator Build(BattleMaster battleMaster) {
			var negotiator = battleMaster.Negotiator;
			var context    = BattleContext.Instance;
			
			// In multiplay with no continues left the task never ends, so Execute keeps returning
			// true.
			if (negotiator.IsMultiPlay && context.RemainContinueNum <= 0) {
				RpgUIManager.resourceBar.IsEnableMenu = true;
				// マルチプレイ時は回数無いと何もしない
				while(true) {
					yield return null;
				}
			}

			while (!negotiator.IsInvokeContinue && !battleMaster.MyOwnHunter.Status.IsAlive ) {
				// Dispose at the start of each pass clears leftovers but re-enables the menu,
				// which is why the next line disables it again.
				Dispose();
				RpgUIManager.resourceBar.IsEnableMenu = false;
				dialog = RebirthDialog.Open();
				dialog.RemainContinueNum = SimParamManager.jsonHome.userParam.cp;
				if (context.RemainContinueNum == 0) {
					dialog.OkButton.isDim    = true;
					dialog.OkButton.isEnable = false;
				}
				while (dialog.NowResponse == ConfirmDialog.Response.None) {
					yield return null;
				}
				var isConfirmOk = dialog.NowResponse == ConfirmDialog.Response.Ok;
				dialog.Close(dialog.Dispose);	dialog = null;

				if (isConfirmOk) {
					// Same rule as the continue prompt: at least 8 on cp, deducted only when the
					// continue is invoked, and an abort leaves the loop.
					if (context.RemainContinueNum > 0 && SimParamManager.jsonHome.userParam.cp >= 8) {
						// （リ）コンティニューしますか？
						negotiator.SendContinue();
						while (!negotiator.IsInvokeContinue && !negotiator.IsAbortContinue) {
							yield return null;
						}
						if (negotiator.IsInvokeContinue) {
							SimParamManager.jsonHome.userParam.cp -= 8;
							GAUtil.LogCPUsedEvent (
								GAUtil.CPUsedType.CONTINUE, BattleContext.Instance.QuestId, 8
							);
						}
						if (negotiator.IsAbortContinue) {
							break;
						}
					} else {
						// コンティニューが足りないとき
						buySeq = new BuyContinueGearSequence( battleMaster );
						while (buySeq.Execute()) {
							yield return null;
						}
						buySeq.Dispose();	buySeq = null;
					}
				}

				// いいえ
				if (!isConfirmOk) {
					// コンティニューしないとき
					// ミニダイアログを表示する
					var path = Data.BattleResources.CommonModelPath ("RebirthMiniDialog");
					var prefab = Data.BattleResources.Instance.GetPrefab( path );
					// Without the prefab nothing waits, and the rebirth dialog opens again at once
					// if the hunter is still dead.
					if (prefab != null) {
						bool isLoop = true;
						// Dialog.PanelはカメラのNear前面に押し出されるので位置はいじらせない
						tinyDialog = DRAROTEC.SysUIPanelManager.Instantiate3d (
							RpgUIManager.GetPanelId(RpgUIPanelId.Above),
		                	prefab,
							battleMaster.MyOwnHunter.View.ParentTrans.position
						);
						var button = tinyDialog.GetComponentInChildren<SimUIButton>();
						if (button != null) {
							button.onClick += delegate(int buttonNo) {
								isLoop = false;
							};
						}
						// The menu is usable while the mini dialog waits for its button.
						RpgUIManager.resourceBar.IsEnableMenu = true;
						while (isLoop) {
							yield return null;
						}
						RpgUIManager.resourceBar.IsEnableMenu = false;
					}
				}
			}
		}
	}

}
