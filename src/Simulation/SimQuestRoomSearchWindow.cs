/*
 * Lists joinable quest rooms for a guest and turns the player's choice into the next window.
 * cmdShow fetches the room list with filter values copied from the constructor's request, retries
 * on failure, fills the view and shows a not-found dialog when no room comes back. cmdInput hooks
 * cell and reload handlers, then waits for a tap, a long tap, a reload or a dialog choice. A
 * reload re-requests the list in phases 100 to 102 and then returns to phase 0 to hook the new
 * cells. A tap opens SimQuestRoomGuestWindow and a long tap opens a player detail window.
 */
using System;
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimQuestRoomSearchWindow : SimWindowBase
	{
		private SimQuestRoomSearchView				view_;
		private SimWindowInputResult				inputResult_;
		private	SimSeqHttpRequestQuestRoomList		httpRequest_;
		/// <summary>
		/// Set by the reload button and reset in addCallback_; it takes precedence over any other
		/// input result.
		/// </summary>
		private bool								reload_;

		/// <summary>
		/// Marks a reload started from the not-found dialog, so phase 102 destroys that dialog.
		/// </summary>
		private	bool								mIsRetryFindRoom  = false;

		/// <summary>
		/// The given request serves only as a filter template copied into each new request; deckID
		/// is passed on to the guest window.
		/// </summary>
		public SimQuestRoomSearchWindow(SimSeqHttpRequestQuestRoomList info, int deckID)
		{
			mRoomFilterInfo = info;
			mDeckID = deckID;
		}

		private SimSeqHttpRequestQuestRoomList		mRoomFilterInfo = null;
		private	int									mDeckID			= -1;
		
		public override SimViewBase OnInitialize()
		{
			menuTitle = SysTextData.GetText("title_quest_room_select");
			bookmark = true;

			view_ = new SimQuestRoomSearchView();
			return view_;
		}
		
		public override void cmdShow()
		{
			switch (phase) {
			case 0:
				SimUIManager.ticker.Setup(TickerDef.QUEST_ROOM_SEARCH);
				
				RequestQuestRoomList();
				++phase;
				break;
			case 1:
				if (httpRequest_.request.isDone == false) {
					return;
				}
				if (httpRequest_.isFail == true) {
					// A failed request is replaced by a fresh one and phase stays 1 until one
					// succeeds.
					RequestQuestRoomList();
				}else{
					if (view_ != null) {
						WaitCommand(view_, view_.cmdCreateCell, new object[] { httpRequest_.jsonResult.room });
					}
					//　QuestRoomNotFoundDialogを表示
					if(httpRequest_.jsonResult.room.Length == 0)
					{
						// The empty-list dialog is shown here, and cmdInput later waits for its
						// choice.
						SimQuestRoomNotFoundDialog.CreateDialog();
					}
					++phase;
					break;
				}
				break;
				
			case 2:
				SelfCommand(base.cmdShow, args);
				++phase;
				break;
			case 3:
				Done();
				break;
			}
		}

		public override void cmdInput()
		{
			switch (phase) {
			case 0:
				phase = 0;
				
				// May queue a tutorial scenario before input is accepted.
				MultiTutorialSetup();
				inputResult_ = null;
				addCallback_();
				SimUIManager.BeginAcceptButtonPress();
				++phase;
				break;

			case 1:
				//　QuestRoomNotFoundDialogが表示中であればReloadが押されるまで待ち続ける
				if(httpRequest_.jsonResult.room.Length == 0)
				{
					// While the list is empty the dialog is recreated if it has gone, and input
					// waits on its result.
					if(SimQuestRoomNotFoundDialog.Dialog == null)
					{
						SimQuestRoomNotFoundDialog.CreateDialog();
					}
					if(SimQuestRoomNotFoundDialog.Dialog.request.isDone == false) 
					{
						return;
					}
					
					int result = (int)SimQuestRoomNotFoundDialog.Dialog.request.result;
					//　backが押されたらSelectWindowへ戻る
					if(result == (int)SimQuestRoomNotFoundDialog.NotFoundDialogResults.Exit)
					{
						removeCallback_();
						SimUIManager.EndAcceptButtonPress();
						SimQuestRoomNotFoundDialog.DestroyDialog();
						Done(SimWindowInputResult.Back);
						return;
					}
					//　Reloadが押されたら一覧を取り直す
					if(result == (int)SimQuestRoomNotFoundDialog.NotFoundDialogResults.Reload)
					{
						mIsRetryFindRoom	= true;
						goto	case 100;
					}
				}
				// A handler may already have set inputResult_; otherwise SimUIManager's result is
				// polled until one arrives.
				if (reload_ == false && inputResult_ == null) {
					inputResult_ = SimUIManager.inputResult;
					if (inputResult_ == null) {
						return;
					}
				}
				
				MultiTutorialBack();
				removeCallback_();
				SimUIManager.EndAcceptButtonPress();
				
				// Destroyed on every exit path so no dialog outlives the selection.
				SimQuestRoomNotFoundDialog.DestroyDialog();
				
				if (reload_) {
					goto	case 100;
				}
				Done(inputResult_);
				break;

			case 100:
				// Set explicitly because this case is also reached by goto from phases 1 and 101.
				phase = 100;
				RequestQuestRoomList();
				++phase;
				break;

			case 101:
				if (httpRequest_.request.isDone == false) {
					return;
				}
				if (httpRequest_.isFail == true) {
					// A failed reload is retried by issuing another request.
					goto	case 100;
				}
				// Rebuilds the cells from the new list; the new cells still need button numbers
				// and handlers, which phase 0 provides.
				WaitCommand(view_, view_.cmdCreateCell, new object[] { httpRequest_.jsonResult.room });
				++phase;
				break;

			case 102:
				if ( mIsRetryFindRoom )
				{
					SimQuestRoomNotFoundDialog.DestroyDialog();
				}
				// Phase 0 clears the result, renumbers the new cells and subscribes to them again.
				goto	case 0;
			}
		}

		private void addCallback_()
		{
			int index = 0;

			foreach (SimUICellFriend cell in view_.cellFriends) {
				// buttonNo equals the cell's position in cellFriends, and handlers use it to find
				// the cell and then its listIndex into the room list.
				cell.button.buttonNo = index;
				++index;
			}

			foreach (SimUICellFriend cell in view_.cellFriends) {
				cell.button.onClick += this.OnPressFriend;
				cell.button.onLongTap += this.OnLongTapFriend;
			}
			view_.buttonReload.onPressOn += this.OnPressReload;

			reload_ = false;
		}

		private void removeCallback_()
		{
			foreach (SimUICellFriend cell in view_.cellFriends) {
				cell.button.onClick -= this.OnPressFriend;
				cell.button.onLongTap -= this.OnLongTapFriend;
			}
			view_.buttonReload.onPressOn -= this.OnPressReload;
		}

		private void OnPressFriend(int buttonNo)
		{
			//Guestでの入場
			SimJsonQuestRoomData data = httpRequest_.jsonResult.room[view_.cellFriends[buttonNo].listIndex];
			int deckId = mDeckID;
			int keyword = 0;
			// If the stored password is not numeric, TryParse leaves keyword at 0.
			Int32.TryParse(RequestQuestRoomListInfo.mRequestInfo.mRoomPassword, out keyword);
			inputResult_ = new SimWindowInputResult { changeType = SimWindowChangeType.Next, nextWindow = new SimQuestRoomGuestWindow(data, deckId, keyword, false) };
			if(SimParamManager.isSelectMultiMission != null)
			{
				SimParamManager.isSelectMultiMission[1] = false;
			}
		}

		private void OnLongTapFriend(int buttonNo)
		{
			int listIndex = view_.cellFriends[buttonNo].listIndex;
			SimJsonQuestRoomData data = httpRequest_.jsonResult.room[listIndex];
			inputResult_ = new SimWindowInputResult { changeType = SimWindowChangeType.Next, nextWindow = new SimHunterDetailWindow(data.player) };
		}

		private void OnPressReload(int buttonNo)
		{
			reload_ = true;
		}
		
		/// <summary>
		/// When isSelectMultiMission[1] is set, queues one of two scenarios depending on whether
		/// any rooms were found.
		/// </summary>
		private void MultiTutorialSetup()
		{
			if(SimParamManager.isSelectMultiMission != null) {
				if(SimParamManager.isSelectMultiMission[1] == true) {
					if (httpRequest_.jsonResult.room.Length > 0) {
						WaitSequence(new SimSeqScenario(302000));
					}
					else{
						WaitSequence(new SimSeqScenario(301000));
					}
					
				}
			}
		}

		private void MultiTutorialBack()
		{
			// Keeps the flag only for a Next result with select 0; any other result clears
			// isSelectMultiMission[1].
			if(inputResult_ == null) return;
			if(inputResult_.changeType == SimWindowChangeType.Next)
			{
				if(inputResult_.select == 0)
				{
					return;
				}
				else
				{
					if(SimParamManager.isSelectMultiMission != null) {
						SimParamManager.isSelectMultiMission[1] = false;
					}
				}
			}
			else
			{
				if(SimParamManager.isSelectMultiMission != null) {
					SimParamManager.isSelectMultiMission[1] = false;
				}
			}
		}
		
		private void RequestQuestRoomList()
		{
			// Each call builds a new request with the same filter fields, and replacing
			// httpRequest_ makes the handlers index into the newest room list.
			httpRequest_ = new SimSeqHttpRequestQuestRoomList();
			httpRequest_.pos_x 				= mRoomFilterInfo.pos_x;
			httpRequest_.pos_y 				= mRoomFilterInfo.pos_y;
			httpRequest_.playStyle 			= mRoomFilterInfo.playStyle;
			httpRequest_.minLevel 			= mRoomFilterInfo.minLevel;
			httpRequest_.minTotalPower 		= mRoomFilterInfo.minTotalPower;
			httpRequest_.questGenre 		= mRoomFilterInfo.questGenre;
			httpRequest_.questId 			= mRoomFilterInfo.questId;
			httpRequest_.guestLevel 		= mRoomFilterInfo.guestLevel;
			httpRequest_.guestTotalPower 	= mRoomFilterInfo.guestTotalPower;
			httpRequest_.instantlyFlag 		= mRoomFilterInfo.instantlyFlag;
			httpRequest_.roomPassword		= mRoomFilterInfo.roomPassword;
		}
	}
}
