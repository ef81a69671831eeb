//
// フレンド: トップ画面
//
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// フレンド: トップ画面のウインドウクラス
	/// </summary>
	public class SimFriendTopWindow : SimWindowBase
	{
		/// <summary>
		/// Created in OnInitialize, but its frendTitle and cells are read only after the view's own
		/// cmdCreate has finished in cmdCreate phase 0.
		/// </summary>
		private SimFriendTopView view_;							// ビュー
		/// <summary>
		/// Either OnClickCell sets it or cmdInput phase 1 takes it from SimUIManager.inputResult;
		/// once it is non-null, the input command ends with it.
		/// </summary>
		private SimWindowInputResult inputResult_;	// 入力結果
		private SysCommandRequest cmdRequest_;			// コマンドリクエスト

		//-----------------------------------------------------------------
		// ウインドウの基本動作
		//-----------------------------------------------------------------

		/// <summary>
		/// 初期化
		/// </summary>
		/// <returns>ビュー</returns>
		public override SimViewBase OnInitialize()
		{
			menuTitle = SysTextData.GetText("title_friend_top");

			// The ticker stays locked until cmdShow phase 2 unlocks it and sets it up for the
			// friend option.
			SimUIManager.ticker.Lock = true;
			view_ = new SimFriendTopView();
			return view_;
		}

		/// <summary>
		/// 生成中
		/// </summary>
		public override void cmdCreate()
		{
			// Each WaitCommand or WaitSequence holds the phase until it completes, so phase 2
			// reads friend counts that the phase 1 home update has just refreshed.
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
					goMenuTitle = view_.frendTitle.gameObject;
					view_.frendTitle.menuTitle = SysTextData.GetText("title_friend_top");
					view_.frendTitle.FriendNum(SimParamManager.jsonHome.userParam.friendNum, SimParamManager.jsonHome.userParam.friendMax);
					Done();
					break;
			}
		}

		/// <summary>
		/// 入力中
		/// </summary>
		public override void cmdInput()
		{
			switch (phase)
			{
				case 0:
					// Setting the phase explicitly matters because case 102 jumps here with goto,
					// which restarts input from a clean state.
					phase = 0;
					inputResult_ = null;
					cmdRequest_ = null;
					// Both exit paths, phase 1 and phase 100, remove these handlers, so
					// re-entering phase 0 does not register them twice.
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
					// A value already set by a cell press takes priority over
					// SimUIManager.inputResult. If both are null, the break keeps phase 1 and
					// polls again on the next update.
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
					// A cell press sets inputResult_ directly, so only dialog-type requests reach
					// this branch.
					inputResult_ = cmdRequest_.result as SimWindowInputResult;
					if (inputResult_ != null)
					{
						// 戻る
						Done(inputResult_);
						break;
					}
					// ホーム画面ＵＩ情報を更新
					WaitSequence(new SimSeqUpdateHome());
					phase++;
					break;
				// Refreshes the count with the updated home data, then jumps to phase 0 to
				// re-register callbacks and resume input.
				case 102:
					view_.frendTitle.FriendNum(SimParamManager.jsonHome.userParam.friendNum, SimParamManager.jsonHome.userParam.friendMax);
					goto case 0;
			}
		}

		/// <summary>
		/// 表示中
		/// </summary>
		public override void cmdShow()
		{
			switch (phase)
			{
				// Runs each time the window is shown again, so the friend count is current after
				// returning from a sub-window.
				case 0:
					goMenuTitle = view_.frendTitle.gameObject;
					WaitSequence(new SimSeqUpdateHome());
					phase++;
					break;
				case 1:
					view_.frendTitle.FriendNum(SimParamManager.jsonHome.userParam.friendNum, SimParamManager.jsonHome.userParam.friendMax);
					phase++;
					break;
				case 2:
					// The unlock and setup happen only after the title count is updated in phase
					// 1.
					SimUIManager.ticker.Lock = false;
                    SimUIManager.ticker.Setup(TickerDef.OPTION_FRIEND);
					// Passes only args[0] to the base cmdShow, while the nearby-player window
					// passes the whole args.
					SelfCommand(base.cmdShow, args[0]);
					Done();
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
			// Every cell, whatever its type, routes its press to the same OnClickCell handler.
			foreach (SimUICellText cell in view_.cells)
			{
				cell.button.onPressOn += OnClickCell;
			}
		}

		/// <summary>
		/// コールバックを削除
		/// </summary>
		private void removeCallback_()
		{
			foreach (SimUICellText cell in view_.cells)
			{
				cell.button.onPressOn -= OnClickCell;
			}
		}
		/// <summary>
		/// セルがクリックされた時のコールバック
		/// </summary>
		/// <param name="buttonNo">ボタン番号</param>
		private void OnClickCell(int buttonNo)
		{
			// buttonNo is the SimFriendTopCellType value that was assigned to the cell when it was
			// created in the view.
			switch ((SimFriendTopCellType)buttonNo)
			{
				// Each case only stores a Next transition; cmdInput phase 1 picks it up on its
				// next poll, removes the callbacks and finishes.
				case SimFriendTopCellType.SuguFure:
					// すぐ触れるがクリック。
					inputResult_ = new SimWindowInputResult()
					{
						changeType = SimWindowChangeType.Next,
						nextWindow = new SimFriendSuguWindow()
					};
					break;
				case SimFriendTopCellType.FriendList:
					// フレンド一覧がクリック
					inputResult_ = new SimWindowInputResult()
					{
						changeType = SimWindowChangeType.Next,
						nextWindow = new SimFriendListWindow()
					};
					break;
				case SimFriendTopCellType.Offered:
					// フレンド申請がクリック
					inputResult_ = new SimWindowInputResult()
					{
						changeType = SimWindowChangeType.Next,
						nextWindow = new SimFriendOfferedWindow()
					};
					break;
				case SimFriendTopCellType.Search:
					// フレンドＩＤを調べるがクリック
					inputResult_ = new SimWindowInputResult()
					{
						changeType = SimWindowChangeType.Next,
						nextWindow = new SimFriendSearchTopWindow()
					};
					break;
				// An unknown number leaves inputResult_ null, so input simply continues.
				default:
					// そのようなボタンはない
					break;
			}
		}
	}
}
