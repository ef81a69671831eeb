/*
 * Window for creating a link-invite multiplayer room. cmdCreate sends the create request with the
 * constructor's settings, retrying on failure, then builds the view with the reply. cmdInput waits
 * for a window result, a copy or invite press, or an SNS event from SimSNSHandler. A host event
 * sends a battle-start request and moves on to the quest room window. Copy and invite run as
 * parallel commands; when they finish, input restarts and the button callbacks are registered
 * again.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	//
	//ソーシャルマルチ
	//
	public class SimURLMultiRoomCreateWindow : SimWindowBase
	{
		// 遷移用メソッド呼び出し用に固有のデータを渡す
		int					questId_;
		/// <summary>
		/// The boolean settings are sent as 0/1 and keyword_ as the password in the create request.
		/// </summary>
		int					deckNo_;
		bool				rec_					= false;                   // 他プレイヤー視点映像撮影
		bool				invite_					= false;                   // ソーシャル招待
		bool				isLocked_				= false;                   // 鍵つき
		int					keyword_				= 0;                       // 合言葉
		/// <summary>
		/// Create reply; its mid, message and line_url are used by the battle start, copy and
		/// invite steps.
		/// </summary>
		SimJsonURLMultiCreate		jsonMultiCreate_;

		SimJsonURLMultiBattleStart	jsonMultiStart_;

		SimURLMultiRoomCreateView	view_;
		SimWindowInputResult inputResult_;
		SysCommandRequest		cmdRequest_;

		public SimURLMultiRoomCreateWindow(int questId, int deckNo, bool rec, bool invite, bool isLocked, int keyword)
		{
			questId_		= questId;
			deckNo_			= deckNo;
			rec_			= rec;
			invite_			= invite;
			isLocked_		= isLocked;
			keyword_		= keyword;
		}

		//
		// 初期化
		public override SimViewBase OnInitialize()
		{
			//タイトル設定
			menuTitle 	= SysTextData.GetText("title_url_multi_invite");

			view_ = new SimURLMultiRoomCreateView();
			return view_;
		}

		protected override void OnDestroy()
		{

			// Every path that leaves this window sets SimSNSHandler.restart back to true.
			SimSNSHandler.restart		= true;

			base.OnDestroy();
		}

		//
		// 生成
		public override void cmdCreate()
		{
			switch (phase)
			{
			case 0:
				// 通信中
				phase	= 0;
				WaitSequence(new SimSeqHttpRequestURLMultiCreate(){questId = questId_, deckNo = deckNo_, rec = rec_ ? 1 : 0, invite = invite_ ? 1 : 0, isPassword = isLocked_ ? 1 : 0, password = keyword_, campaign_id="monstergear_invite", platform = 1});
				phase++;
				break;
			case 1:
				if (SimHttpUtil.IsFail(lastRequest))
					goto case 0;
				jsonMultiCreate_		= (SimJsonURLMultiCreate)lastRequest.result;
				SimSNSHandler.my_mid	= jsonMultiCreate_.mid;
				// The reply is passed as the argument to the base create step, which the view
				// reads as args[0].
				SelfCommand(base.cmdCreate, jsonMultiCreate_ );
				phase++;
				break;
			case 2:
				Done();
				break;
			}
		}

		//
		// 入力
		public override void cmdInput()
		{
			switch (phase)
			{
			// 初回入力
			case 0:
				// Both are cleared so the checks in case 1 start fresh each time input begins or
				// restarts.
				phase					= 0;
				inputResult_			= null;
				cmdRequest_				= null;
				addCallback_();
				SimUIManager.BeginAcceptButtonPress();
				phase++;
				break;
			// 入力
			case 1:
				// An SNS event takes priority over button input: the host goes to battle start,
				// and anyone else reloads scene 0.
				if (SimSNSHandler.isHandled)
				{
					// 相手の起動によって入力を終了
					if (SimSNSHandler.isHost)
						goto case 200;
					// 参加者は最初に戻す
					UnityEngine.Application.LoadLevel(0);
					break;
				}
				else if (cmdRequest_ == null)
				{
					// With no copy or invite pending, this case polls SimUIManager.inputResult
					// each call and ends input once it is set.
					if (inputResult_ == null)
					{
						inputResult_ = SimUIManager.inputResult;
						if (inputResult_ == null)
							break;
					}
					removeCallback_();
					SimUIManager.EndAcceptButtonPress();
					SimSNSHandler.restart		= true;
					Done(inputResult_);
					break;
				}
				goto case 100;
			// 戻るボタンのみ使う場合の通信
			case 100:
				phase				= 100;
				// Callbacks are removed here and added again in case 0, so they are never
				// registered twice.
				removeCallback_();
				SimUIManager.EndAcceptButtonPress();
				WaitRequest(cmdRequest_);
				phase++;
				break;
			case 101:
				// When the finished command gives no SimWindowInputResult, input restarts at case
				// 0.
				inputResult_		= cmdRequest_.result as SimWindowInputResult;
				if (inputResult_ != null)
				{
					SimSNSHandler.restart	= true;
					Done(inputResult_);
					break;
				}
				goto case 0;
			// 戦闘待機
			case 200:
				phase				= 200;
				removeCallback_();
				SimUIManager.EndAcceptButtonPress();
				phase++;
				break;
			case 201:
				// The event is cleared before the request so the next input pass does not see it
				// again.
				SimSNSHandler.isHandled= false;
				SimSNSHandler.restart	= true;
				WaitSequence(new SimSeqHttpRequestURLMultiBattleStart(){mid = jsonMultiCreate_.mid, clientRec = SimLobiSetting.IsEnableCapture(LobiRecordingType.Quest) ? 1 : 0});
				phase++;
				break;
			case 202:
				jsonMultiStart_		= (SimJsonURLMultiBattleStart)lastRequest.result;
				if (jsonMultiStart_ != null && jsonMultiStart_.expired)
				{
					// Shows the expiry dialog and sets phase to 0, so input starts over once the
					// dialog closes.
					WaitSequence(SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("url_multi_room_expired"), SysUIPanelId.Dialog));
					phase		= 0;
					break;
				}
				if (SimHttpUtil.IsFail(lastRequest))
					goto case 0;
				// The quest room is built from the battle-start reply with isURLMulti set;
				// maxPlayer is the first multi entry, or 0 when there is none.
				Done(new SimWindowInputResult()	{changeType = SimWindowChangeType.Next, nextWindow = new SimQuestRoomWindow(jsonMultiStart_.questData, new SimQuestRoomInfo(){questId = jsonMultiStart_.questId, deckId = jsonMultiStart_.deckNo, msHost = jsonMultiStart_.msHost, msPort=jsonMultiStart_.msPort, isLocked = jsonMultiStart_.isPassword, keyword = jsonMultiStart_.password, isURLMulti = true, maxPlayer = jsonMultiStart_.questData.QuestQualifyData.multi.Length > 0 ? jsonMultiStart_.questData.QuestQualifyData.multi[0] : 0}, false)});
				break;
			}
		}

		//
		// コピー
		private void cmdCopy()
		{
			switch (phase)
			{
			case 0:
				// Clears restart before copying the room message; cmdInput sets it back to true
				// when it finishes.
				SimSNSHandler.restart		= false;
				CopyClipBoardPlugin.SetClipBoard(jsonMultiCreate_.message);
				WaitSequence(SimSeqMessageDialog.CreateClose(SysTextData.GetText("url_multi_message_copied"), SysUIPanelId.Dialog));
				phase++;
				break;
			case 1:
				Done();
				break;
			}
		}

		//
		// 招待
		private void cmdInvite()
		{
			switch (phase)
			{
			case 0:
				phase				= 0;
				WaitSequence(new SimSeqMessageDialog(SysTextData.GetText("url_multi_line_open_message"), SimDialogButtonInfo.Cancel, new SimDialogButtonInfo(){text = SysTextData.GetText("url_multi_line_open"), color = SimDialogButtonColor.Green}, null));
				phase++;
				break;
			case 1:
				// Button1 ends the command without copying or opening anything.
				if ((int)lastRequest.result == SimDialogResult.Button1)
				{
					Done();
					break;
				}
				// Copies the room message first, then opens line_url in the external browser.
				CopyClipBoardPlugin.SetClipBoard(jsonMultiCreate_.message);
				SimSNSHandler.restart= false;
				ExternalBrowser.SafeOpenURL(jsonMultiCreate_.line_url);
				phase++;
				break;
			case 2:
				Done();
				break;
			}
		}

		private void addCallback_()
		{
			view_.buttonCopy.onPressOn		+= OnPressCopy;
			view_.buttonLine.onPressOn		+= OnPressInvite;
		}

		private void removeCallback_()
		{
			view_.buttonCopy.onPressOn		-= OnPressCopy;
			view_.buttonLine.onPressOn		-= OnPressInvite;
		}

		/// <summary>
		/// Each press starts the command in parallel and stores its request, which cmdInput case 1
		/// then waits on.
		/// </summary>
		private void OnPressCopy(int buttonNo)
		{
			cmdRequest_ = SelfCommandParallel(cmdCopy);
		}

		private void OnPressInvite(int buttonNo)
		{
			cmdRequest_ = SelfCommandParallel(cmdInvite);
		}
	}
}
