/*
 * Window for the guild office friend list. Its creation command first builds the view. It then
 * loads either an invite list or a helper list from the server, depending on guild membership, and
 * stores that list globally before the view builds its rows from it. The input command waits for a
 * long tap, another window result or a press of a row's join or invite button. A button press
 * opens a yes/no dialog and then a confirmation dialog. After that it either reloads this window
 * or jumps back to guild creation.
 */
namespace Simulation {

/// <summary>.
/// 集会所フレンド仮表示用リストウィンドウ.
/// </summary>
public class SimGuildOfficeFriendSearchListWindow : SimWindowBase {

	//*** field ***

	// ビュー.
	private SimGuildOfficeFriendSearchListView	mView = null;
	
	// 入力結果.
	private SimWindowInputResult				mInputResult = null;

	// 待受コマンド.
	private DRAROTEC.SysCommandRequest				mCmdRequest = null;

	// ヘルパー情報
	private SimSeqHttpRequestQuestHelper		mHelperList;

	// 招待情報
	private SimSeqHttpRequestQuestHelper		mInvitePlayerList;

	//*** function ***

	// ビュー初期化
	public override SimViewBase OnInitialize() {
		menuTitle = DRAROTEC.SysTextData.GetText("guild_information_office_title");
		mView = new SimGuildOfficeFriendSearchListView();

		return mView;
	}

	// フェーズ: 生成.
	private enum CommandCreatePhase {
		INIT,

		INVITE_LIST_REQUEST,
		INVITE_LIST_WAIT,

		HELPER_LIST_REQUEST,
		HELPER_LIST_WAIT,

		CREATE_CELL,

		DONE,
	}

	// 生成.
	public override void cmdCreate() {
		switch ((CommandCreatePhase)phase) {
		case CommandCreatePhase.INIT:	// 初期化.
			// ビュー初期化.
			WaitCommand(
				view,
				view.cmdCreate);

			// Members go to the invite list and non-members to the helper list; only one of the
			// two requests is made.
			phase = SimParamManager.guildManager.isGuild ?
						(int)CommandCreatePhase.INVITE_LIST_REQUEST : (int)CommandCreatePhase.HELPER_LIST_REQUEST;
			break;
		
		// 以下、招待一覧

		case CommandCreatePhase.INVITE_LIST_REQUEST:
			// Creating the request object is what sends the request; the next phase just polls it.
			mInvitePlayerList = new SimSeqHttpRequestQuestHelper();

			phase++;
			break;

		case CommandCreatePhase.INVITE_LIST_WAIT:
			if (!mInvitePlayerList.request.isDone)
				break;

			if (mInvitePlayerList.isFail) {
				// A failed request is replaced by a new one while the phase stays the same, so the
				// fetch is retried until it succeeds.
				mInvitePlayerList = new SimSeqHttpRequestQuestHelper();
			}
			else {
				SimParamManager.jsonQuestHelper = mInvitePlayerList.jsonResult;
				// Jumps straight to CREATE_CELL because HELPER_LIST_REQUEST comes next in the
				// enum; a plain increment would fetch the second list too.
				phase = (int)CommandCreatePhase.CREATE_CELL;
			}		
			break;

		// 以下、ヘルパー一覧
		case CommandCreatePhase.HELPER_LIST_REQUEST:
			mHelperList = new SimSeqHttpRequestQuestHelper();

			phase++;
			break;

		case CommandCreatePhase.HELPER_LIST_WAIT:
			if (!mHelperList.request.isDone)
				break;

			if (mHelperList.isFail) {
				mHelperList = new SimSeqHttpRequestQuestHelper();
			}
			else {
				SimParamManager.jsonQuestHelper = mHelperList.jsonResult;
				// The result is stored in the global slot before cell creation, since the view's
				// cmdCreateCell reads the rows from there.
				phase = (int)CommandCreatePhase.CREATE_CELL;
			}			
			break;

		case CommandCreatePhase.CREATE_CELL:	// セル作成.
			WaitCommand(
				mView,
				mView.cmdCreateCell);

			phase = (int)CommandCreatePhase.DONE;
			break;

		case CommandCreatePhase.DONE:	// 終了.
			Done(null);
			break;
		}
	}

	// フェーズ: 入力.
	private enum CommandInputPhase {
		INIT,
		INPUT_WAIT,

		DISP_GUILD_JOIN_INVITE_CONFIRM_DIALOG,
		GUILD_JOIN_INVITE_CONFIRM_WAIT,

		DISP_GUILD_JOIN_INVITE_COMPLETE,
		GUILD_JOIN_INVITE_COMPLETE,

		DONE,
	}

	// 入力.
	public override void cmdInput() {
		switch ((CommandInputPhase)phase) {
		case CommandInputPhase.INIT:	// 初期化.
			mInputResult = null;
			AddCallback();
			SimUIManager.BeginAcceptButtonPress();
			phase++;
			break;

		case CommandInputPhase.INPUT_WAIT:
			// 一般ダイアログの結果待ち
			if (mCmdRequest != null) {
				// A row's join or invite button has opened a dialog, so the dialog flow is taken
				// instead of ending input.
				phase++;
				break;
			}

			// 入力結果があったら終了.
			if (mInputResult == null) {
				// A long tap may already have filled mInputResult, in which case the global input
				// result is not polled.
				mInputResult = SimUIManager.inputResult;
				if (mInputResult == null) {
					return;
				}
			}

			RemoveCallback();
			SimUIManager.EndAcceptButtonPress();
			phase = (int)CommandInputPhase.DONE;
			break;

		case CommandInputPhase.DISP_GUILD_JOIN_INVITE_CONFIRM_DIALOG:
			// 集会加入確認ダイアログ表示を待機
			WaitRequest(mCmdRequest);
			phase++;
			break;

		// 確認ダイアログの結果待ち
		case CommandInputPhase.GUILD_JOIN_INVITE_CONFIRM_WAIT:
			// Any result other than Yes or No leaves the phase unchanged, so this check repeats
			// until the dialog is answered.
			int result1 = (int)mCmdRequest.result;
			if (result1 == SimDialogResult.Yes) {
				// 確認ダイアログのリクエストを破棄
				mCmdRequest = null;
				
				// 集会加入招待完了ダイアログ表示
				mCmdRequest = SimSeqMessageDialog.CreateConfirm(
					DRAROTEC.SysTextData.GetText("guild_office_guild_join_decide"), 
					DRAROTEC.SysUIPanelId.Dialog).request;
				phase++;
			}
			else if (result1 == SimDialogResult.No) {
				// リストに戻る
				mInputResult = null;
				mCmdRequest = null;

				// Returns to waiting without running INIT again; the callbacks and button
				// acceptance stay active from the first pass.
				phase = (int)CommandInputPhase.INPUT_WAIT;
			}
			break;

		case CommandInputPhase.DISP_GUILD_JOIN_INVITE_COMPLETE:
			// 集会加入招待ダイアログ表示を待機
			WaitRequest(mCmdRequest);
			phase++;
			break;

		case CommandInputPhase.GUILD_JOIN_INVITE_COMPLETE:
			int result2 = (int)mCmdRequest.result;
			// Any other result leaves the window in this phase.
			if (result2 == 1) {
				// 所属していたらリストに戻る
				if (SimParamManager.guildManager.isGuild) {
					// A member gets a new instance of this same window, which fetches and shows
					// the list again.
					mInputResult = new SimWindowInputResult() {
						changeType	= SimWindowChangeType.Next,
						nextWindow	= new SimGuildOfficeFriendSearchListWindow() };
				}
				// 所属していなかったら作成ダイアログに戻る
				else {
					// A non-member is sent back to the bookmarked screen with the transition type
					// set to guild creation.
					SimGuildOfficeManager.TransitionTypeInfo = SimGuildOfficeManager.TransitionType.GUILD_CREATE;
					mInputResult = new SimWindowInputResult() {
						changeType = SimWindowChangeType.Bookmark
					};
				}
				RemoveCallback();
				SimUIManager.EndAcceptButtonPress();
				phase = (int)CommandInputPhase.DONE;
			}
			break;

		case CommandInputPhase.DONE:	// 終了.
			// The stored result is handed to the window system, which uses it to move to the next
			// window or bookmark.
			Done(mInputResult);
			break;
		}
	}

	// 表示.
	public override void cmdShow() {
		SimUIManager.ticker.Setup(10025);

		// The base show runs as a sub-command with the first argument, and this command is marked
		// done straight after.
		SelfCommand(base.cmdShow, args[0]);
		Done(null);
	}

	// コールバック追加.
	private void AddCallback() {
		int cnt = 0;
		foreach (var cell in mView.FriendSearchListCell) {
			// Each cell's main button is given its position in the view's cell list, and
			// OnLongTapFriend uses it to find the cell again.
			cell.CellButton.buttonNo = cnt;
			cell.CellButton.onClick 	+= OnPressFriend;
			cell.CellButton.onLongTap	+= OnLongTapFriend;
			cell.GuildButton.onClick += OnPressGuildButton;
			cell.InviteButton.onClick += OnPressInviteButton;
			cell.InviteCancelButton.onClick += OnPressInviteCancelButton;
			cnt++;
		}
	}

	// コールバック削除.
	private void RemoveCallback() {
		foreach (var cell in mView.FriendSearchListCell) {
			cell.CellButton.onClick 	-= OnPressFriend;
			cell.CellButton.onLongTap	-= OnLongTapFriend;
			cell.GuildButton.onClick -= OnPressGuildButton;
			cell.InviteButton.onClick -= OnPressInviteButton;
			cell.InviteCancelButton.onClick -= OnPressInviteCancelButton;
		}
	}

	//
	//*　ボタンが押されたときの制御
	//*

	// フレンドボタン押下
	private void OnPressFriend(int buttonNo) {
		DRAROTEC.SysDebug.Log("■フレンドボタン押下");
	}

	// ロングタップ時のボタン処理
	private void OnLongTapFriend(int buttonNo) {
		// The button number picks the cell, and the cell's listIndex picks the player: cell 2 with
		// listIndex 2 opens the detail window for helper[2].
		int listIndex = mView.FriendSearchListCell[buttonNo].listIndex;

		// ウィンドウ表示
		mInputResult = new SimWindowInputResult() {
			changeType	= SimWindowChangeType.Next,
			nextWindow	= new SimHunterDetailWindow(SimParamManager.jsonQuestHelper.helper[listIndex])};
	}

	// 集会加入ボタン
	private void OnPressGuildButton(int buttonNo) {
		// 集会加入確認ダイアログ表示
		mCmdRequest = SimSeqMessageDialog.CreateYesNo(
			DRAROTEC.SysTextData.GetText("guild_office_guild_join_confirm"), 
			DRAROTEC.SysUIPanelId.Dialog).request;
	}

	// 招待ボタン
	private void OnPressInviteButton(int buttonNo) {
		// 集会加入招待確認ダイアログ表示
		mCmdRequest = SimSeqMessageDialog.CreateYesNo(
			DRAROTEC.SysTextData.GetText("guild_office_guild_invite_confirm"), 
			DRAROTEC.SysUIPanelId.Dialog).request;
	}

	// 招待取り消しボタン
	private void OnPressInviteCancelButton (int buttonNo) {
		DRAROTEC.SysDebug.Log("■招待取り消しボタン押下");
	}
}

} // namespace Simulation
