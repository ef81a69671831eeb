/*
 * Runs as a sequence that starts a multiplayer battle for the room id held in
 * SimSNSHandler.tap_mid and moves to the quest room or back home. Phase 0 sends the battle-start
 * request. Phase 1 branches on the reply: an expired room goes to 100 (fade, expiry dialog, home
 * window), a failed request goes to 200 (fade, home window), and success opens the quest room as
 * the first window and waits for that switch. Each branch ends with Done.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimSeqURLMultiHost : SysSequenceBase
	{
		private SimJsonURLMultiBattleStart	jsonMultiStart_;
		private SysCommandRequest			request_;

		public SimSeqURLMultiHost()
		{
		}

		protected override void cmdEntry()
		{
			switch (phase)
			{
			case 0:
				phase	= 0;
				SimSNSHandler.restart	= true;
				// clientRec is 1 when quest capture is enabled in SimLobiSetting, else 0.
				WaitSequence(new SimSeqHttpRequestURLMultiBattleStart(){mid = SimSNSHandler.tap_mid, clientRec = SimLobiSetting.IsEnableCapture(LobiRecordingType.Quest) ? 1 : 0});
				phase++;
				break;
			case 1:
				jsonMultiStart_ = (SimJsonURLMultiBattleStart)lastRequest.result;
				// Checked before IsFail, so an expired reply goes to the room-expired branch
				// rather than the error branch.
				if (jsonMultiStart_ != null && jsonMultiStart_.expired)
					goto case 100;
				if (SimHttpUtil.IsFail(lastRequest))
					goto case 200;
				SimParamManager.callOtherScene.callFrom = SimCallFrom.Battle;
				// When the reply asks for recording, a capture is reserved with three tags: the
				// quest tag text, the world name of the quest, and its one-line title.
				if (jsonMultiStart_.rec)
				{
					SimQuestKind		quest				= SimParamManager.questKind[jsonMultiStart_.questId];
					string				questName			= SimQuestUtil.GetQuestTitleOneLine(jsonMultiStart_.questId);
					SimLobiSetting.ReserveCapturing(LobiRecordingType.Quest, new string[] {SysTextData.GetText("lobi_tag_quest"), SimQuestUtil.GetWorldName(quest.worldId), questName});
				}
				// maxPlayer takes the first entry of the quest's multi array, or 0 when it is
				// empty; for example, multi = {4} gives 4.
				request_				= SimWindowManager.SetFirstWindow(new SimQuestRoomWindow(jsonMultiStart_.questData, new SimQuestRoomInfo(){questId = jsonMultiStart_.questId, deckId = jsonMultiStart_.deckNo, msHost = jsonMultiStart_.msHost, msPort=jsonMultiStart_.msPort, isLocked = jsonMultiStart_.isPassword, keyword = jsonMultiStart_.password, maxPlayer = jsonMultiStart_.questData.QuestQualifyData.multi.Length > 0 ? jsonMultiStart_.questData.QuestQualifyData.multi[0] : 0}, true), SimMenuButtonSelect.NotChange);
				WaitRequest(request_);
				phase++;
				break;
			case 2:
				Done();
				return;

			// ルーム解散
			case 100:
				// Setting phase here means the phase++ below moves to 101 whether this case was
				// reached by goto or directly.
				phase	= 100;
				WaitSequence(new SysSeqFadeClear(0.2f));
				phase++;
				break;
			case 101:
				WaitSequence(SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("url_multi_room_expired"), SysUIPanelId.Dialog));
				phase++;
				break;
			case 102:
				request_				= SimWindowManager.SetFirstWindow(new SimHomeWindow(true), SimMenuButtonSelect.Home);
				WaitRequest(request_);
				phase++;
				break;
			case 103:
				Done();
				return;

			// 通信エラー
			case 200:
				// Same phase handling as case 100, so the next step is 201.
				phase	= 200;
				WaitSequence(new SysSeqFadeClear(0.2f));
				phase++;
				break;
			case 201:
				request_				= SimWindowManager.SetFirstWindow(new SimHomeWindow(true), SimMenuButtonSelect.Home);
				WaitRequest(request_);
				phase++;
				break;
			case 202:
				Done();
				return;
			}
		}
	}
}
