/*
 * Runs the continue prompt after a defeat as a coroutine stepped by Execute. Monsters are set
 * idle, then an ask dialog loops: accepting spends a continue through the negotiator, a shortfall
 * detours into a gear purchase sequence, and declining needs a second confirmation. In multiplay
 * with no invoked continue, a second loop then offers retirement until the player declines or
 * retires. IsExitContinue on the negotiator stays true between the two loops, and Dispose tears
 * down whichever dialog is still open and restores the resource bar menu.
 */
using System.Collections;
using Rpg.Battle.Data;
using Rpg.Battle.Widget;
using UnityEngine;
using DRAROTEC;

namespace Rpg.Battle.MicroThread {

	public class ContinueSequence : MicroThread {

		/// <summary>
		/// Each dialog field is non-null only while its dialog is open, so Dispose closes just the
		/// one still showing.
		/// </summary>
		private ContinueDialog continueDialog = null;
		private TipsDialog     tipsDialog     = null;
		private BuyContinueGearSequence buySeq = null;

		private Simulation.SimSeqMessageDialog retireDialog = null;

		public ContinueSequence (
			BattleMaster battleMaster
		) {
			// The menu stays disabled until Dispose turns it back on.
			RpgUIManager.resourceBar.IsEnableMenu = false;
			task = Build(battleMaster);
		}

		public void Dispose() {
			if (continueDialog != null) {	continueDialog.Close( continueDialog.Dispose );	continueDialog = null; }
			if (tipsDialog     != null) {	tipsDialog    .Close( tipsDialog    .Dispose );	tipsDialog     = null; }
			if (buySeq != null) {	buySeq.Dispose();	buySeq = null; }

			if (retireDialog != null) {	retireDialog.Destroy();	retireDialog = null; }

			RpgUIManager.resourceBar.IsEnableMenu = true;
		}

		private IEnumerator Build(BattleMaster battleMaster) {
			foreach (Monster monster in battleMaster.MonsterList) {
				monster.SetActivity(battleMaster, "IdleAction");
				// Monsters whose current policy carries NoCancelAction keep their state, and only
				// their activity is reset to idle.
				if ((monster.Status.NowActionPolicy & MonsterStatus.ActionPolicy.NoCancelAction) == 0) {
					monster.SetState(battleMaster, "OnIdle");
				}
			}

			var negotiator = battleMaster.Negotiator;
			var context = BattleContext.Instance;

			// Single play always enters the ask loop, while multiplay enters it only with
			// continues left.
			bool isLoop = !negotiator.IsMultiPlay || context.RemainContinueNum > 0;
			while (isLoop) {
				continueDialog = ContinueDialog.Open( ContinueDialog.Mode.Ask );
				continueDialog.Count = -1;
				continueDialog.RemainContinueNum = Simulation.SimParamManager.jsonHome.userParam.cp;

				if (context.RemainContinueNum == 0) {
					continueDialog.OkButton.isDim    = true;
					continueDialog.OkButton.isEnable = false;
				}

				// A continue invoked through the negotiator ends the wait with no response, and
				// the check after this block then leaves the loop.
				while (continueDialog.NowResponse == ConfirmDialog.Response.None) {
					if (negotiator.IsInvokeContinue) {
						break;
					}
					yield return null;
				}

				var isConfirmOk = continueDialog.NowResponse == ConfirmDialog.Response.Ok;
				continueDialog.Close(continueDialog.Dispose);	continueDialog = null;

				if (isConfirmOk) {
					// Needs a remaining continue and at least 8 on the cp field. The 8 is deducted
					// and logged only once the negotiator reports the continue invoked, and an
					// abort leaves the loop.
					if (context.RemainContinueNum > 0 && Simulation.SimParamManager.jsonHome.userParam.cp >= 8) {
						negotiator.SendContinue();
						while (!negotiator.IsInvokeContinue && !negotiator.IsAbortContinue) {
							yield return null;
						}
						if (negotiator.IsInvokeContinue) {
							Simulation.SimParamManager.jsonHome.userParam.cp -= 8;
							GAUtil.LogCPUsedEvent (
								GAUtil.CPUsedType.CONTINUE, BattleContext.Instance.QuestId, 8
							);
						}
						if (negotiator.IsAbortContinue) {
							break;
						}

					} else {
						buySeq = new BuyContinueGearSequence( battleMaster );
						while (buySeq.Execute()) {
							yield return null;
						}
						buySeq.Dispose();	buySeq = null;
						// After a purchase the ask dialog opens again, so the new balance is
						// checked again.
						continue;
					}
				}

				if (negotiator.IsInvokeContinue) {
					break;
				}

				// Reached only when the ask was not accepted and no continue was invoked: Ok here
				// ends the loop, and any other answer returns to the ask dialog.
				continueDialog = ContinueDialog.Open( ContinueDialog.Mode.Confirm );
				while (continueDialog.NowResponse == ConfirmDialog.Response.None) {
					if (negotiator.IsInvokeContinue) {
						break;
					}
					yield return null;
				}
				if (continueDialog.NowResponse == ConfirmDialog.Response.Ok) {
					isLoop = false;
				}
				continueDialog.Close(continueDialog.Dispose);	continueDialog = null;

				if (negotiator.IsInvokeContinue) {
					break;
				}
			}

			// 継続処理終了を伝える
			negotiator.IsExitContinue = true;

			// マルチプレイなら継続の選択をする
			isLoop = !negotiator.IsInvokeContinue && negotiator.IsMultiPlay;
			while (isLoop) {
				float waitTime = 0.0f;

				// 選択通知
				ContinueDialog noticeDialog = ContinueDialog.Open( ContinueDialog.Mode.Notice );
				// 一定時間待つ
				while (noticeDialog.NowResponse == ConfirmDialog.Response.None || waitTime < 0.5f) {
					// 継続先で全員リタイヤさせられた場合
					if (negotiator.IsExitContinueAll || negotiator.IsInvokeContinue) {
						break;
					}
					// Even after an answer, the notice stays up for at least 0.5 seconds, unless
					// everyone was made to retire or a continue is invoked.
					waitTime += Time.deltaTime;
					yield return null;
				}
				// リタイヤを選択したか否か
				bool isRetireOk = noticeDialog.NowResponse == ConfirmDialog.Response.Ok;
				noticeDialog.Close(noticeDialog.Dispose);	noticeDialog = null;
	
				// リタイヤを選択した場合
				if (isRetireOk) {
					var message = string.Format (
						"{0}\n\n{1}",
						SysTextData.GetText("battle_title_retire"),
						SysTextData.GetText("battle_msg_retire")
					);
					retireDialog = Simulation.SimSeqMessageDialog.CreateYesNo (
						message, DRAROTEC.SysUIPanelId.Dialog
					);
					while (!retireDialog.request.isDone) {
						// 継続先で全員リタイヤさせられた場合
						if (negotiator.IsExitContinueAll || negotiator.IsInvokeContinue) {
							break;
						}
						yield return null;
					}
					// リタイヤ確認「はい」
					if (retireDialog.request.isDone && (int)retireDialog.request.result != Simulation.SimDialogResult.No) {
						battleMaster.Retire();
						isLoop = false;
					}

				} else {
					isLoop = false;
				}
			}

			// 継続処理終了フラグを閉じる
			negotiator.IsExitContinue = false;
		}
	}

}
