/*
 * Lists the multiplayer rooms the server returns for the invite id in SimSNSHandler.tap_mid, and
 * turns the player's choice into a window change. cmdShow builds the base view, requests the
 * rooms, and then either fills the view's cells or stores a return-home result. cmdInput runs a
 * phase loop that polls the flags and results set by the button callbacks. Callbacks are attached
 * at the start of each input round and detached before any request or dialog, so taps during those
 * waits are ignored.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	//
	//ソーシャル一覧
	//
	public class SimURLMultiRoomSearchWindow : SimWindowBase
	{
		SimQuestRoomSearchView view_;
		SimWindowInputResult inputResult_;
		bool reload_;
		/// <summary>
		/// Latest room response; cell listIndex values index into its room array, so a reload
		/// replaces it together with the cells.
		/// </summary>
		SimJsonURLMultiRoom jsonMultiRoom_;

		//
		// コンストラクタ
		public SimURLMultiRoomSearchWindow()
		{
		}

		//
		// 初期化
		public override SimViewBase OnInitialize()
		{
			//クエスト部屋選択
			menuTitle = SysTextData.GetText("title_quest_room_select");
			//戻るボタン
			bookmark 	= true;

			view_ = new SimQuestRoomSearchView();
			return view_;
		}

		//
		// 表示
		public override void cmdShow()
		{
			switch (phase)
			{
			case 0:
				inputResult_		= null;
				SimUIManager.ticker.Setup(10028);
				// The base show runs first, so the view exists by the time cells are created from
				// the response.
				SelfCommand(base.cmdShow, args);
				phase++;
				break;
			case 1:
				phase				= 1;
				WaitSequence(new SimSeqHttpRequestURLMultiRoom(){mid = SimSNSHandler.tap_mid});
				phase++;
				break;
			case 2:
				jsonMultiRoom_		= (SimJsonURLMultiRoom)lastRequest.result;
				// A server error or an expired room sends the player home; the result is used at
				// the first input step.
				if (jsonMultiRoom_.res != CommonResCode.SUCCESS)
				{
					inputResult_		= new SimWindowInputResult();
					inputResult_.changeType		= SimWindowChangeType.Top;
					inputResult_.nextWindow		= new SimHomeWindow(true);
				}
				else if (jsonMultiRoom_.expired)
				{
					WaitSequence(SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("url_multi_room_expired"), SysUIPanelId.Dialog));
					inputResult_		= new SimWindowInputResult();
					inputResult_.changeType		= SimWindowChangeType.Top;
					inputResult_.nextWindow		= new SimHomeWindow(true);
				}
				else
				{
					if (view_ != null)
						WaitCommand(view_, view_.cmdCreateCell, new object[] { jsonMultiRoom_.room });
					// An empty list still rebuilds the cells, which removes any stale ones, and
					// then shows a notice; the window stays open.
					if (jsonMultiRoom_.room.Length == 0)
					{
						WaitSequence(SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("url_multi_room_empty"), SysUIPanelId.Dialog));
					}
				}
				phase++;
				break;
			case 3:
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
			// 初回
			case 0:
				phase				= 0;
				// A pending result from show ends input at once; the rest of this step still runs.
				if (inputResult_ != null)
					Done(inputResult_);
				inputResult_		= null;
				addCallback_();
				SimUIManager.BeginAcceptButtonPress();
				phase++;
				break;
			// 入力
			case 1:
				// Keeps polling until a reload, a cell tap or another UI result arrives.
				if (!reload_ && inputResult_ == null && SimUIManager.inputResult == null)
					break;
				// Detaching before branching keeps late taps from changing inputResult_ while a
				// reload or dialog is pending.
				removeCallback_();
				SimUIManager.EndAcceptButtonPress();
				// If a reload and a cell tap land in the same round, the reload wins and the tap
				// result is cleared at phase 0.
				if (reload_)
					goto case 100;
				// A result from outside this window asks for confirmation before moving elsewhere.
				if (SimUIManager.inputResult != null)
					goto case 200;
				Done(inputResult_);
				break;
			// 再読み込み
			case 100:
				phase				= 100;
				WaitSequence(new SimSeqHttpRequestURLMultiRoom(){mid = SimSNSHandler.tap_mid});
				phase++;
				break;
			case 101:
				jsonMultiRoom_		= (SimJsonURLMultiRoom)lastRequest.result;
				if (jsonMultiRoom_.expired)
				{
					WaitSequence(SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("url_multi_room_expired"), SysUIPanelId.Dialog));
					Done(new SimWindowInputResult() {changeType = SimWindowChangeType.Top, nextWindow = new SimHomeWindow(true)});
					break;
				}
				if (jsonMultiRoom_.res != CommonResCode.SUCCESS)
				{
					Done(new SimWindowInputResult() {changeType = SimWindowChangeType.Top, nextWindow = new SimHomeWindow(true)});
					break;
				}
				// The view is not null-checked here because this path runs only after show has
				// built it.
				WaitCommand(view_, view_.cmdCreateCell, new object[] { jsonMultiRoom_.room });
				if (jsonMultiRoom_.room.Length == 0)
				{
					WaitSequence(SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("url_multi_room_empty"), SysUIPanelId.Dialog));
				}
				phase++;
				break;
			case 102:
				// Returning to phase 0 re-attaches callbacks to the rebuilt cells, so button
				// numbers match the new list.
				goto case 0;
			// 画面遷移確認
			case 200:
				phase				= 200;
				WaitSequence(SimSeqMessageDialog.CreateYesNo(SysTextData.GetText("url_multi_change_other_window"), SysUIPanelId.Dialog));
				phase++;
				break;
			case 201:
				// Only button 2 confirms leaving; any other answer goes back to input.
				if ((int)lastRequest.result == SimDialogResult.Yes)
				{
					// Passes on the outside result that triggered the question, not this window's
					// own inputResult_.
					Done(SimUIManager.inputResult);
					break;
				}
				goto case 0;
			}
		}

		// コールバック追加
		private void addCallback_()
		{
			int i = 0;
			// Callbacks are added on every input round, but removeCallback_ detaches them first
			// each time, so handlers do not pile up.
			foreach (var item in view_.cellFriends)
			{
				// buttonNo is the cell position; listIndex maps it back into the room array.
				item.button.buttonNo = i;
				item.button.onClick			+= OnPressFriend;
				item.button.onLongTap		+= OnLongTapFriend;

				++i;
			}

			view_.buttonReload.onPressOn	+= OnPressReload;
			reload_							= false;
		}

		// コールバック削除
		private void removeCallback_()
		{
			foreach (var item in view_.cellFriends)
			{
				item.button.onClick			-= OnPressFriend;
				item.button.onLongTap		-= OnLongTapFriend;
			}

			view_.buttonReload.onPressOn	-= OnPressReload;
		}

		// クエスト部屋選択ボタンが押された
		private void OnPressFriend(int buttonNo)
		{
			inputResult_			= new SimWindowInputResult();
			inputResult_.changeType	= SimWindowChangeType.Next;
			// For example, tapping the third visible cell gives buttonNo 2, and that cell's
			// listIndex selects the room to join as a guest.
			inputResult_.nextWindow	= new SimQuestDeckSelectGuestWindow(jsonMultiRoom_.room[view_.cellFriends[buttonNo].listIndex], true);
		}

		// 長押し
		private void OnLongTapFriend(int buttonNo)
		{
			int		roomNo			= view_.cellFriends[buttonNo].listIndex;
			SimJsonQuestRoomData		jsonData	= jsonMultiRoom_.room[roomNo];
			inputResult_			= new SimWindowInputResult();
			inputResult_.changeType	= SimWindowChangeType.Next;
			// A long tap opens the room player's hunter details instead of joining the room.
			inputResult_.nextWindow	= new SimHunterDetailWindow(jsonData.player);
		}

		// リロードボタンが押された
		private void OnPressReload(int buttonNo)
		{
			// Only sets the flag; cmdInput phase 1 picks it up on its next poll.
			reload_						= true;
		}
	}
}
