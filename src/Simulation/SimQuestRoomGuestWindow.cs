/*
 * Runs a guest's wait in a multiplayer quest room: it connects through Rpg.RpgNegotiator, mirrors
 * member updates into the view, and turns the room's outcome into a window result. cmdCreate hides
 * the start and reload buttons and disables cancel. cmdInput then connects and polls the
 * negotiator to enable cancel or close the room, until a callback sets inputResult_. The callbacks
 * share inputResult_ and battleStart_. Only a started battle goes on to fetch battle parameters by
 * HTTP, using the quest or ranking request by quest type, and stores them in SimParamManager
 * before finishing.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimQuestRoomGuestWindow : SimWindowBase
	{
		private SimQuestRoomView					view_;
		private SimWindowInputResult				inputResult_;
		private SimJsonQuestRoomData				roomInfo_;
		private int									deckId_;
		/// <summary>
		/// Guards addCallback_ and removeCallback_ so the button handlers are subscribed at most
		/// once and never unsubscribed twice.
		/// </summary>
		private bool								setCallback_;
		/// <summary>
		/// Set true only by OnBattleStart; cmdInput reads it once inputResult_ exists to tell a
		/// started battle from a cancel or an error.
		/// </summary>
		private bool								battleStart_;
		private int									keyword_;
		private bool								isURLMulti_;
		/// <summary>
		/// At most one of these two requests is made per battle start, chosen by
		/// roomInfo_.questType.
		/// </summary>
		private SimSeqHttpRequestQuestMultiBattleParameter	reqBattleParameter_;
		private SimSeqHttpRequestRankingMultiBattleParameter _reqRankingBattleParameter;

		/// <summary>
		/// Stores the values later passed to Connect; urlMulti decides each member slot's
		/// matchingNear flag in cmdCreate.
		/// </summary>
		public SimQuestRoomGuestWindow(SimJsonQuestRoomData roomInfo, int deckId, int keyword, bool urlMulti)
		{
			roomInfo_ = roomInfo;
			deckId_ = deckId;
			keyword_ = keyword;
			isURLMulti_ = urlMulti;
		}
		
		public override SimViewBase OnInitialize()
		{
			menuTitle = SimQuestUtil.GetQuestTitleOneLine(roomInfo_.questId);
			hideBack = true;

			view_ = new SimQuestRoomView();
			return view_;
		}
		
		/// <summary>
		/// Phase 0 runs the base create, which builds the view; phase 1 then configures the view's
		/// buttons and member slots.
		/// </summary>
		public override void cmdCreate()
		{
			switch (phase) {
			case 0:
				SelfCommand(base.cmdCreate, args);
				++phase;
				break;
			case 1:
				view_.buttonStart.isDisplay = false;
				view_.buttonReload.isDisplay = false;

				view_.questRoom.showRec = (roomInfo_.rec != 0);
				view_.SetupQuestLimitation(roomInfo_.QuestQualifyData);
                
				// Cancel stays disabled until the negotiator reports IsEnableCancel in cmdInput.
				view_.buttonCancel.isEnable = false;

				foreach(SimUIQuestRoomMember member in view_.questRoom.members) {
					// matchingNear is true for every slot unless the room was entered through a
					// URL.
					member.matchingNear = !isURLMulti_;
				}

				Done();
				break;
			}
		}

		public override void cmdShow()
		{
			// Menu buttons stay disabled while this window is shown and are re-enabled in cmdHide.
			SimUIManager.menuButtons.isEnable = false;
			SelfCommand(base.cmdShow, args);
			Done();
		}
		
		public override void cmdHide()
		{
			SimUIManager.menuButtons.isEnable = true;
			SelfCommand(base.cmdHide, args);
			Done();
		}
		
		public override void cmdInput()
		{
			switch (phase) {
			case 0:
				// Clearing the result matters when a failed parameter request resets phase to 0,
				// because the previous Exit result would otherwise end the window at once.
				inputResult_ = null;
				addCallback_();
				// Of the three callbacks, OnBattleCancel and OnBattleError each set inputResult_,
				// which ends the wait below.
				Rpg.RpgNegotiator.instance.Connect(roomInfo_, deckId_, keyword_, OnUpdateQuestRoom, OnBattleCancel, OnBattleError);
				++phase;
				break;
			case 1:
				//キャンセルボタンを有効化
				if (Rpg.RpgNegotiator.instance.IsEnableCancel) {
					view_.buttonCancel.isEnable = true;
				}
			
				if (Rpg.RpgNegotiator.instance.IsEnableClose) {
					// Close is requested every time this phase runs while IsEnableClose holds; its
					// success callback, OnBattleStart, sets battleStart_ and inputResult_.
					Rpg.RpgNegotiator.instance.Close(()=>{OnBattleStart();}, OnBattleError);
				}
			
				if (inputResult_ == null) {
					// Stays in phase 1 until a callback or the cancel button produces a result.
					return;
				}
				removeCallback_();
			
				//キャンセルされた場合はここまで
				if (battleStart_ == false) {
					Done(inputResult_);
					return;
				}
				//バトル開始処理
				if(roomInfo_.questType != GameDef.QUEST_TYPE_RANKING) {
					// Non-ranking quests request the quest battle parameters and wait in phase 2;
					// ranking quests jump to case 10.
					reqBattleParameter_ = new SimSeqHttpRequestQuestMultiBattleParameter();
	            	WaitSequence(reqBattleParameter_);
                	++phase;
                } else {
	                goto case 10;
                }
				break;
			case 2:
				//バトル開始失敗は通信エラー時処理に飛ばす
				if (SimHttpUtil.IsFail(reqBattleParameter_.request)) {
					
					//共通エラー用処理
					Rpg.RpgNegotiator.instance.Disconnect();
					// After a failed request the window goes back to phase 0, which reconnects and
					// clears the stale result.
					view_.buttonCancel.isEnable = false;
					battleStart_ = false;
					phase = 0;
					return;
				}
				

				SimJsonQuestMultiBattleParameter jsonData = reqBattleParameter_.jsonResult;
				SimJsonQuestBaseData questData = SimBaseDataUtil.GetQuestBaseData(roomInfo_.questId);

				// Difficulty is fixed at 1 and the battle is flagged as multiplayer.
				SimParamManager.battleParameter = new SimBattleParameter {
                    battleData = jsonData.battleParameter,
					difficulty = 1,
                    cp = jsonData.cp,
                    questName = SimQuestUtil.GetQuestTitleTwoLine(questData),
                    isMulti = true
                };
				SimParamManager.callOtherScene = new SimCallOtherScene {
					callFrom = SimCallFrom.Home,
					questId = roomInfo_.questId
				};
				Done(inputResult_);
				break;
			// Reached by goto from case 1 while phase is still 1, which is why phase is set to 10
			// before the increment moves it to 11.
			case 10:
				//イベントマルチ
				phase = 10;
	            _reqRankingBattleParameter = new SimSeqHttpRequestRankingMultiBattleParameter();
	            WaitSequence(_reqRankingBattleParameter);
                ++phase;
				break;
			case 11:
				//バトル開始失敗は通信エラー時処理に飛ばす
				if (SimHttpUtil.IsFail(_reqRankingBattleParameter.request)) {
					
					//共通エラー用処理
					Rpg.RpgNegotiator.instance.Disconnect();
					view_.buttonCancel.isEnable = false;
					battleStart_ = false;
					phase = 0;
					return;
				}

				SimJsonRankingMultiBattleParameter jsonData2 = _reqRankingBattleParameter.jsonResult;
				SimJsonQuestBaseData questData2 = SimBaseDataUtil.GetQuestBaseData(roomInfo_.questId);

				// Same hand-off as the quest path, with isRanking also set.
				SimParamManager.battleParameter = new SimBattleParameter {
                    battleData = jsonData2.battleParameter,
					difficulty = 1,
                    cp = jsonData2.cp,
                    questName = SimQuestUtil.GetQuestTitleTwoLine(questData2),
                    isMulti = true,
                    isRanking = true,
                };
				SimParamManager.callOtherScene = new SimCallOtherScene {
					callFrom = SimCallFrom.Home,
					questId = roomInfo_.questId
				};
				Done(inputResult_);
				break;
			}
		}
		
		/// <summary>
		/// Subscribes the reload, start and cancel buttons.
		/// </summary>
		private void addCallback_()
		{
			if (setCallback_) {
				return;
			}
			setCallback_ = true;

			view_.buttonReload.onPressOn += this.OnPressReload;
			view_.buttonStart.onPressOn += this.OnPressStart;
			view_.buttonCancel.onPressOn += this.OnPressCancel;
		}

		private void removeCallback_()
		{
			if (!setCallback_) {
				return;
			}
			setCallback_ = false;

			view_.buttonReload.onPressOn -= this.OnPressReload;
			view_.buttonStart.onPressOn -= this.OnPressStart;
			view_.buttonCancel.onPressOn -= this.OnPressCancel;
		}

		private void OnPressReload(int buttonNo)
		{
		}

		private void OnPressStart(int buttonNo)
		{
		}

		/// <summary>
		/// Success callback of Close: ends the wait with an Exit result and marks the battle as
		/// started, so cmdInput goes on to the parameter request.
		/// </summary>
		private void OnBattleStart()
		{
			removeCallback_();
			inputResult_ = new SimWindowInputResult { changeType = SimWindowChangeType.Exit };
			battleStart_ = true;
			GAUtil.LogEvent(GAUtil.EventType.QUEST_ENTER, string.Empty, roomInfo_.questId.ToString(), 0L );
		}

		/// <summary>
		/// Called when the negotiator reports the room as cancelled: it disconnects, queues an
		/// error dialog and leaves with a Bookmark result.
		/// </summary>
		private void OnBattleCancel()
		{
			Rpg.RpgNegotiator.instance.Disconnect();
			WaitSequence(SimSeqMessageDialog.CreateError(DRAROTEC.SysTextData.GetText("quest_matching_error_room_canceled"), DRAROTEC.SysUIPanelId.System));
			inputResult_ = new SimWindowInputResult { changeType = SimWindowChangeType.Bookmark };
		}
		
		private void OnBattleError(int errCode, int resCode, uint gsResCode)
		{
			Rpg.RpgNegotiator.instance.Disconnect();
			DRAROTEC.SysDebug.Log("[Dorbetor.NativeConstants]{0}", resCode);
			// A non-zero gsResCode takes precedence, and its message comes from GetResCodeMessage;
			// otherwise resCode chooses the text.
			if(gsResCode != 0u) {
				WaitSequence(SimSeqMessageDialog.CreateError(DalreNor.Utils.GetResCodeMessage(gsResCode,"quest_matching_error_guest"), DRAROTEC.SysUIPanelId.System));
				inputResult_ = new SimWindowInputResult { changeType = SimWindowChangeType.Bookmark };
			}
			else{
				switch (resCode) {
				case 5://battleIDエラー：5
					WaitSequence(SimSeqMessageDialog.CreateError(DRAROTEC.SysTextData.GetText("quest_matching_error_keyword"), DRAROTEC.SysUIPanelId.System));
					// The keyword error is the only case that returns with Back; every other case
					// returns with Bookmark.
					inputResult_ = new SimWindowInputResult { changeType = SimWindowChangeType.Back };
					break;
				case 3://取得不可エラー：3
					WaitSequence(SimSeqMessageDialog.CreateError(DRAROTEC.SysTextData.GetText("quest_matching_error_max_user"), DRAROTEC.SysUIPanelId.System));
					inputResult_ = new SimWindowInputResult { changeType = SimWindowChangeType.Bookmark };
					break;
				case 16://ルームが見つからない場合
					WaitSequence(SimSeqMessageDialog.CreateError(DRAROTEC.SysTextData.GetText("quest_matching_error_room_not_found"), DRAROTEC.SysUIPanelId.System));
					inputResult_ = new SimWindowInputResult { changeType = SimWindowChangeType.Bookmark };
					break;
				case 1://ルームが締め切られてた場合
					WaitSequence(SimSeqMessageDialog.CreateError(DRAROTEC.SysTextData.GetText("quest_matching_error_closed"), DRAROTEC.SysUIPanelId.System));
					inputResult_ = new SimWindowInputResult { changeType = SimWindowChangeType.Bookmark };
					break;
				default:
					WaitSequence(SimSeqMessageDialog.CreateError(DRAROTEC.SysTextData.GetText("quest_matching_error_guest"), DRAROTEC.SysUIPanelId.System));
					inputResult_ = new SimWindowInputResult { changeType = SimWindowChangeType.Bookmark };
					break;
				}
			}
			// Cleared so cmdInput finishes with the error result instead of starting a battle.
			battleStart_ = false;
		}

		/// <summary>
		/// Same exit as a room cancel, but without a dialog.
		/// </summary>
		private void OnPressCancel(int buttonNo)
		{
			Rpg.RpgNegotiator.instance.Disconnect();
			inputResult_ = new SimWindowInputResult { changeType = SimWindowChangeType.Bookmark };
			battleStart_ = false;
		}

		private void OnUpdateQuestRoom(Rpg.RpgNegotiator.PacketUserProperty[] userPropList)
		{
			int		changeCount = 0;
			// Pairs entries by index and stops at the shorter array; for example, 3 properties
			// with 4 slots update slots 0 to 2 and leave slot 3 untouched.
			for (int i = 0, endIndex = Mathf.Min(userPropList.Length, view_.questRoom.members.Length); i < endIndex; ++i) {
				if (Rpg.RpgNegotiator.UpdateMemberInfo(userPropList[i], view_.questRoom.members[i])) {
					++changeCount;
				}
			}
		}
	}
}
