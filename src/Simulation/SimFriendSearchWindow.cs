//
// フレンドIDサーチ画面:ウインドウクラス
//
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// フレンドIDサーチ画面のウインドウクラス
	/// </summary>
	public class SimFriendSearchWindow : SimWindowBase
	{
		/// <summary>
		/// The view is created in OnInitialize. Its dialog and title are usable only after the
		/// view's own cmdCreate finishes.
		/// </summary>
		private SimFriendSearchView view_;						// ビュー
		private SimWindowInputResult inputResult_;		// 入力結果
		/// <summary>
		/// Set by the button callbacks and polled by cmdInput phase 1. While it is non-null, input
		/// handling switches to waiting on that command.
		/// </summary>
		private SysCommandRequest cmdRequest_;				// コマンドリクエスト

		//-----------------------------------------------------------------
		// ウインドウの基本動作
		//-----------------------------------------------------------------

		/// <summary>
		/// 初期化
		/// </summary>
		/// <returns>ビュー</returns>
		public override SimViewBase OnInitialize()
		{
			menuTitle = SysTextData.GetText("title_friend_search");
			view_ = new SimFriendSearchView();
			return view_;
		}

		/// <summary>
		/// 生成中
		/// </summary>
		public override void cmdCreate()
		{
			// Steps run one per call. Phase 0 builds the view UI, and phase 1 runs the home-update
			// sequence. Phase 2 fills the title, so the friend count it shows is read after that
			// sequence.
			switch (phase)
			{
				case 0:
					// UI生成
					WaitCommand(view_, view_.cmdCreate);
					phase++;
					break;

				case 1:
					// ホーム画面UI情報を更新
					WaitSequence(new SimSeqUpdateHome());
					phase++;
					break;

				case 2:
					goMenuTitle = view_.title.gameObject;
					view_.title.menuTitle = SysTextData.GetText("title_friend_search");
					view_.title.FriendNum(SimParamManager.jsonHome.userParam.friendNum, SimParamManager.jsonHome.userParam.friendMax);
					Done();
					break;
			}
		}

		/// <summary>
		/// 入力中
		/// </summary>
		public override void cmdInput()
		{
			// Phase 0 clears state and hooks the buttons. Phase 1 polls for either a button
			// command or a UI result. Phases 100 and 101 wait for the command and then leave or
			// restart.
			switch (phase)
			{
				case 0:
					phase = 0;
					inputResult_ = null;
					cmdRequest_ = null;
					addCallback_();
					SimUIManager.BeginAcceptButtonPress();
					phase++;
					break;

				case 1:
					// A callback has set cmdRequest_, so control goes to case 100 in the same
					// call.
					if (cmdRequest_ != null)
					{
						// コマンド実行中
						goto case 100;
					}
					// A UI result, such as the back button, ends input with that result and
					// unhooks the callbacks first.
					if (inputResult_ == null)
					{
						inputResult_ = SimUIManager.inputResult;
						if (inputResult_ == null)
						{
							break;
						}
					}
					// 戻る
					removeCallback_();
					SimUIManager.EndAcceptButtonPress();
					Done(inputResult_);
					break;

				case 100:
					// The phase is assigned explicitly because this case is reached by goto from
					// phase 1. The later phase++ therefore lands on 101.
					phase = 100;
					// Callbacks are removed while the command runs, so another press cannot
					// overwrite cmdRequest_.
					removeCallback_();
					SimUIManager.EndAcceptButtonPress();
					WaitRequest(cmdRequest_);
					phase++;
					break;

				case 101:
					// Only a successful search yields a SimWindowInputResult. An invalid-ID
					// dialog, a copy dialog or a failed search gives no such result, so control
					// returns to case 0 and re-hooks the buttons.
					inputResult_ = cmdRequest_.result as SimWindowInputResult;
					if (inputResult_ != null)
					{
						// 戻る
						Done(inputResult_);
						break;
					}
					goto case 0;
			}
		}


		//-----------------------------------------------------------------
		// コマンド
		//-----------------------------------------------------------------

		/// <summary>
		/// フレンドリスト生成
		/// </summary>
		private void cmdFriendList()
		{
			// args[0] is the friend code passed in by SelfCommandParallel in OnPressSearch.
			int friend_code = (int)args[0];
			switch (phase)
			{
				case 0:
					WaitSequence(
						new SimSeqHttpRequestFriendSearch() { friend_code = friend_code }
					);
					phase++;
					break;
				case 1:
					// When the request fails, Done is called with no result. cmdInput case 101
					// then finds no window result and restarts input.
					if (SimHttpUtil.IsFail(lastRequest))
					{	// エラー
						Done();
						break;
					}
					// On success, the parsed search response is handed to a new list window as a
					// Next transition.
					Done(new SimWindowInputResult()
					{
						changeType = SimWindowChangeType.Next,
						nextWindow = new SimFriendListSearchWindow((SimJsonFriendSearch)lastRequest.result)
					});
					break;

			}
		}

		//-----------------------------------------------------------------
		// コールバック
		//-----------------------------------------------------------------

		/// <summary>
		/// コールバックを追加
		/// </summary>
		private void addCallback_()
		{
			// This must be balanced by removeCallback_. cmdInput adds the handlers on every pass
			// through phase 0 and removes them before leaving phase 1.
			view_.dialog.button.button.onPressOn += OnPressSearch;
			view_.dialog.buttonIDCopy.button.onPressOn += OnPressIDCopy;
		}

		/// <summary>
		/// コールバックを削除
		/// </summary>
		private void removeCallback_()
		{
			view_.dialog.button.button.onPressOn -= OnPressSearch;
			view_.dialog.buttonIDCopy.button.onPressOn -= OnPressIDCopy;
		}

		/// <summary>
		/// 検索ボタンがクリックされました。
		/// </summary>
		/// <param name="buttonNo">ボタン番号</param>
		private void OnPressSearch(int buttonNo)
		{
			int friend_code;
			// The ID must parse as an int in the range 100000000 to 999999999, which means exactly
			// nine digits. For example, "12345" parses but fails the range check, and "abc" fails
			// TryParse. Both show the invalid-ID dialog.
			bool friendcodeIsInt = int.TryParse(view_.dialog.playerId, out friend_code);
			if (friendcodeIsInt) {
				friendcodeIsInt = (friend_code >= 100000000) && (friend_code <= 999999999);
			}
			if (!friendcodeIsInt) {
				// The confirm dialog's request is stored as cmdRequest_. cmdInput waits on it, and
				// because it yields no window result, input restarts afterwards.
				cmdRequest_ = SimSeqMessageDialog.CreateConfirm(
					SysTextData.GetText("friend_dialog_search_invalid"),
					SysUIPanelId.Dialog 
				).request;
			}
			else
			{
				// The search runs as a parallel command. Its result becomes the result cmdInput
				// receives in case 101.
				cmdRequest_ = SelfCommandParallel(cmdFriendList, friend_code);
			}
		}
		/// <summary>
		/// フレンドIDコピーボタンがクリックされました。
		/// </summary>
		/// <param name="buttonNo">ボタン番号</param>
		private void OnPressIDCopy(int buttonNo)
		{
			// Copies the player's own friend code to the clipboard. It then shows a confirm dialog
			// with the code inserted into the message.
			CopyClipBoardPlugin.SetClipBoard(SimParamManager.jsonPlayerData.friendcode);
			cmdRequest_ = SimSeqMessageDialog.CreateConfirm(
				SysTextData.GetText("friend_dialog_copy_friendcode", new string[]{SimParamManager.jsonPlayerData.friendcode}),
				SysUIPanelId.Dialog 
			).request;
		}


	}
}
