//
// フレンドページ: フレンドリスト画面
//
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// フレンドページ: フレンドリスト画面
	/// </summary>
	public class SimFriendSuguListWindow : SimWindowBase
	{
		/// <summary>
		/// listIndex_ and playerData_ hold the chosen entry across the phases of cmdDialog.
		/// </summary>
		private int listIndex_;
		private SimJsonPlayerData playerData_;
		private SimFriendListView view_;						// ビュー
		private SimWindowInputResult inputResult_;	// 入力結果
		private SysCommandRequest cmdRequest_;			// コマンドリクエスト
		/// <summary>
		/// The players found by the nearby search. Cell listIndex values index into this array.
		/// </summary>
		private SimJsonPlayerData[] playerDatas_;

		//-----------------------------------------------------------------
		// ウインドウの基本動作
		//-----------------------------------------------------------------

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="playerDatas">リストページを作成するプレイヤーデータ</param>
		public SimFriendSuguListWindow(SimJsonPlayerData[] playerDatas)
		{
			playerDatas_ = playerDatas;
		}

		/// <summary>
		/// 初期化
		/// </summary>
		/// <returns>ビュー</returns>
		public override SimViewBase OnInitialize()
		{
			menuTitle = SysTextData.GetText("title_friend_sugu_list");

			view_ = new SimFriendListView();
			return view_;
		}

		/// <summary>
		/// 生成中
		/// </summary>
		public override void cmdCreate()
		{
			switch (phase)
			{
				case 0:
					// The cells are built from playerDatas_ in the Request cell type. Phase 2 then
					// gives every cell a Request button.
					if (view != null)
					{
						WaitCommand(view, view.cmdCreate, playerDatas_, SimUICellFriend.CellType.Request);
					}
					phase++;
					break;

				case 1:
					// ホーム画面UI情報を更新
					WaitSequence(new SimSeqUpdateHome());
					phase++;
					break;
				case 2:
					for (int i = 0;i<view_.cellFriends.Count;i++) {
						view_.cellFriends[i].FriendButton(SimFriendOfferedButton.Request);
					}
					goMenuTitle = view_.friendTitle.gameObject;
					view_.friendTitle.menuTitle = SysTextData.GetText("title_friend_sugu_list");
					view_.friendTitle.FriendNum(SimParamManager.jsonHome.userParam.friendNum, SimParamManager.jsonHome.userParam.friendMax);
					Done();
					break;
			}
		}

		/// <summary>
		/// 入力中
		/// </summary>
		public override void cmdInput()
		{
			// This follows the same pattern as the search window's input loop. The difference is
			// that a command ending without a window result refreshes home data and the friend
			// count (101 to 102) before input restarts.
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
					if (cmdRequest_ != null)
					{
						// コマンド実行中
						goto case 100;
					}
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
					phase = 100;
					removeCallback_();
					SimUIManager.EndAcceptButtonPress();
					WaitRequest(cmdRequest_);
					phase++;
					break;

				case 101:
					inputResult_ = cmdRequest_.result as SimWindowInputResult;
					if (inputResult_ != null)
					{
						// 戻る
						Done(inputResult_);
						break;
					}
					// ホーム画面UI情報を更新
					WaitSequence(new SimSeqUpdateHome());
					phase++;
					break;
				// Shows the friend count refreshed by the sequence in case 101, then re-enters
				// phase 0 in the same call.
				case 102:
					view_.friendTitle.FriendNum(SimParamManager.jsonHome.userParam.friendNum, SimParamManager.jsonHome.userParam.friendMax);
					goto case 0;
			}
		}


		//-----------------------------------------------------------------
		// コマンド
		//-----------------------------------------------------------------

		/// <summary>
		/// ダイアログを表示
		/// </summary>
		private void cmdDialog()
		{
			// Phase 0 asks a yes/no question about the chosen player. No ends with no result, and
			// Yes moves to phase 100. Phases 100 to 103 send the offer, report its outcome,
			// refresh home data and return Back.
			switch (phase)
			{
				case 0:
					phase = 0;
					listIndex_ = (int)args[0];
					playerData_ = playerDatas_[listIndex_];
					WaitSequence(
						SimSeqMessageDialog.CreateYesNo(
							SysTextData.GetText("friend_request_real", 	playerData_.name), 
							SysUIPanelId.Dialog
						)
					);
					phase++;
					break;
				case 1:
					switch ((int)lastRequest.result)
					{
						case SimDialogResult.No:
							Done(); break;
						case SimDialogResult.Yes:
							// The phase is set directly, so the next call runs case 100.
							phase = 100;
							break;
					}
					break;
				case 100:
					phase = 100;
					// Sends the friend offer for the chosen player's userId.
					WaitSequence(new SimSeqHttpRequestNearFriendRequestOffer() { fid = playerData_.userId });
					phase++;
					break;
				case 101:
					// If the request fails, the command ends with no result, and cmdInput
					// refreshes and restarts input.
					if (SimHttpUtil.IsFail(lastRequest)) {
						// エラー
						Done();
						break;
					}
					SimJsonNearFriendRequestOffer offerData = (SimJsonNearFriendRequestOffer)lastRequest.result;
					// offer_result values 0, 1 and 2 each select a different confirm message. Any
					// other value shows nothing. In every case the phase still advances to the
					// home refresh.
					switch(offerData.offer_result) {
						case 0:
							WaitSequence(
                                SimSeqMessageDialog.CreateConfirm(
									SysTextData.GetText("friend_request_real_send", playerData_.name), 
									SysUIPanelId.Dialog
								)
							);
							break;
						case 1:
							WaitSequence(
                                SimSeqMessageDialog.CreateConfirm(
									SysTextData.GetText("friend_make_friend", 		playerData_.name), 
									SysUIPanelId.Dialog
								)
							);
							break;
						case 2:
							WaitSequence(
                                SimSeqMessageDialog.CreateConfirm(
									SysTextData.GetText("friend_make_real_friend", 	playerData_.name), 
									SysUIPanelId.Dialog
								)
							);
							break;
					}
					phase++;
					break;
				case 102:
					WaitSequence(new SimSeqUpdateHome());
					phase++;
					break;
				case 103:
					// Updates the title count with the refreshed home data, then leaves the window
					// with SimWindowInputResult.Back.
					view_.friendTitle.FriendNum(SimParamManager.jsonHome.userParam.friendNum, SimParamManager.jsonHome.userParam.friendMax);
					Done(SimWindowInputResult.Back);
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
			// buttonNo is the cell's position in cellFriends. The handlers map it back through
			// cellFriends[buttonNo].listIndex to an index in playerDatas_.
			int buttonNo = 0;
			foreach (SimUICellFriend cell in view_.cellFriends)
			{
				cell.button.buttonNo = buttonNo;
				cell.button.onClick += OnPressFriend;
				cell.button.onLongTap += OnLongTapFriend;
				buttonNo++;
			}
		}

		/// <summary>
		/// コールバックを削除
		/// </summary>
		private void removeCallback_()
		{
			foreach (SimUICellFriend cell in view_.cellFriends)
			{
				cell.button.onClick -= OnPressFriend;
				cell.button.onLongTap -= OnLongTapFriend;
			}
		}
		/// <summary>
		/// フレンドがクリックされました。
		/// </summary>
		/// <param name="buttonNo">ボタン番号</param>
		private void OnPressFriend(int buttonNo)
		{
			// A cell's listIndex may differ from its position, so the index is read from the cell
			// rather than taken from buttonNo.
			int listIndex = view_.cellFriends[buttonNo].listIndex;
			cmdRequest_ = SelfCommand(cmdDialog, listIndex);
		}

		/// <summary>
		/// フレンドが長押しされました。
		/// </summary>
		/// <param name="buttonNo">ボタン番号</param>
		private void OnLongTapFriend(int buttonNo)
		{
			// A long tap sets inputResult_ directly. cmdInput phase 1 sees it is non-null on the
			// next poll and opens the hunter detail window without consulting SimUIManager.
			int listIndex = view_.cellFriends[buttonNo].listIndex;
			inputResult_ = new SimWindowInputResult()
			{
				changeType = SimWindowChangeType.Next,
				nextWindow = new SimHunterDetailWindow(playerDatas_[listIndex]) 
			};
		}
	}
}
