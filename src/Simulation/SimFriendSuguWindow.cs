//
// フレンドすぐ触れるページ: すぐ触れる画面
//
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// フレンドすぐ触れるページ: すぐ触れる画面
	/// </summary>
	public class SimFriendSuguWindow : SimWindowBase
	{
		/// <summary>
		/// The delay in seconds between failed find requests.
		/// </summary>
		private const float RetryWaitTime = 2.0f;	// リトライ時の再通信速度
		/// <summary>
		/// The number of find attempts allowed. retryCounter_ starts at 0 after registration and
		/// rises on each failure. The fifth failure reaches 5 and goes to case 800, so there are 5
		/// finds with 4 waits between them.
		/// </summary>
		private const int RetryCount = 5;	// 最大リトライ回数

		private int retryCounter_;
		private SimJsonPlayerData[] playerDatas_;
		private SimFriendSuguView view_;					// ビュー
		private SimWindowInputResult inputResult_;// 入力結果
		private SysCommandRequest cmdRequest_;		// コマンドリクエスト
		private SimLocationResult location_;			// 位置情報
		/// <summary>
		/// Set by OnPressCancel. It is checked at the start of every polling phase of cmdSuguTap,
		/// and reset when a search starts.
		/// </summary>
		private bool isCanceled_;							// 検索をキャンセルしたかどうか
		/// <summary>
		/// This is kept apart from cmdRequest_, which holds the whole parallel cmdSuguTap command.
		/// cmdRequest2_ holds the current HTTP or wait request, which the command polls itself.
		/// </summary>
		private SysCommandRequest cmdRequest2_;		// コマンドリクエスト2

		/// <summary>
		/// Kept as a field so OnDestroy can tear down the location sequence and its UI if the
		/// window goes away mid-acquisition.
		/// </summary>
		private SimSeqGetLocation getLocation_;		// 位置情報取得コマンド

		//-----------------------------------------------------------------
		// ウインドウの基本動作
		//-----------------------------------------------------------------

		/// <summary>
		/// 初期化
		/// </summary>
		/// <returns>ビュー</returns>
		public override SimViewBase OnInitialize()
		{
			menuTitle = SysTextData.GetText("friend_top_sugufure");

			// The ticker stays locked from initialisation until cmdShow phase 2 unlocks it and
			// sets it up.
			SimUIManager.ticker.Lock = true;
			view_ = new SimFriendSuguView();
			return view_;
		}
		/// <summary>
		/// コントロール解放開始時
		/// </summary>
		protected override void OnDestroy()
		{
			if (getLocation_ != null)
			{
				getLocation_.Destroy();
				getLocation_.DestroyUI();
				getLocation_ = null;
			}
			base.OnDestroy();
		}


		/// <summary>
		/// 生成中
		/// </summary>
		public override void cmdCreate()
		{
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
					view_.title.menuTitle = SysTextData.GetText("friend_top_sugufure");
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
			switch (phase)
			{
				case 0:
					phase = 0;
					inputResult_ = null;
					cmdRequest_ = null;
					
					//すぐ触れるチュートリアルがまだ行われていなければ遷移させる
					if(SimTutorialUtil.IsOptionTutorial(TutorialDef.OPTION_SUGU)) {
						inputResult_ = new SimWindowInputResult() { 
							changeType = SimWindowChangeType.Open, 
							nextWindow = new SimTutorialDialogWindow(TutorialDef.OPTION_SUGU) 
						};
						Done(inputResult_);
					}else{
						addCallback_();
						SimUIManager.BeginAcceptButtonPress();
						phase++;
					}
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

				// cmdSuguTap returns a window result only when players are found. On every other
				// ending, home data and the title count are refreshed before input restarts.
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
				case 102:
					view_.title.FriendNum(SimParamManager.jsonHome.userParam.friendNum, SimParamManager.jsonHome.userParam.friendMax);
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
				case 0:
					goMenuTitle = view_.title.gameObject;
					WaitSequence(new SimSeqUpdateHome());
					phase++;
					break;
				case 1:
					view_.title.FriendNum(SimParamManager.jsonHome.userParam.friendNum, SimParamManager.jsonHome.userParam.friendMax);
					phase++;
					break;
				case 2:
					SimUIManager.ticker.Lock = false;
                    SimUIManager.ticker.Setup(TickerDef.OPTION_FRIEND_FAST);
					SelfCommand(base.cmdShow, args);
					Done();
					break;
			}
		}


		//-----------------------------------------------------------------
		// コマンド
		//-----------------------------------------------------------------

		/// <summary>
		/// すぐ触れるの内部処理
		/// </summary>
		protected void cmdSuguTap()
		{
			// The flow gets the location, registers it (500 to 501), then polls find with retries
			// (600 to 602). Finding players goes to 700 to 701. Running out of retries goes to
			// 800, and a cancel at any polling phase goes to 900.
			switch (phase)
			{
				case 0:
					phase = 0;

					// 位置情報取得
					getLocation_ = new SimSeqGetLocation(true);
					WaitSequence(getLocation_);
					phase++;
					break;

				case 1:
					// The result of the location sequence that completed in phase 0.
					location_ = (SimLocationResult)lastRequest.result;

					// 位置情報取得終了
					getLocation_.Destroy();
					getLocation_.DestroyUI();
					getLocation_ = null;

					// If no location is available, the command ends with no result, and cmdInput
					// restarts input.
					if (!location_.succeed)
					{
						// 位置情報取得失敗
						Done();
						break;
					}

					// 検索処理、キャンセル処理追加
					isCanceled_ = false;
					addCallback2_();
					view_.showLoading = true;
					// The overlay and cancel handler are in place, so the registration starts in
					// this same call.
					goto case 500;

				case 500:
					// The phase is assigned because this case is reached by goto. The cases that
					// follow are reached the same way.
					phase = 500;
					if (isCanceled_) goto case 900;

					// The request is polled by hand instead of through WaitSequence, so a cancel
					// can be noticed on every call while it is pending.
					cmdRequest2_ = new SimSeqHttpRequestNearFriendRequestRegist() { pos_x = location_.latitude, pos_y = location_.longitude }.request;
					phase++;
					break;

				case 501:
					if (isCanceled_) goto case 900;

					// The request is still pending, so this returns and polls again on the next
					// call.
					if (!cmdRequest2_.isDone)
					{
						// フリーズ対策
						break;
					}
					// A failed registration hides the overlay and ends the command with no result,
					// and no retry is made.
					if (SimHttpUtil.IsFail(cmdRequest2_))
					{
						// エラー
						removeCallback2_();
						view_.showLoading = false;
						Done();
						break;
					}
					retryCounter_ = 0;
					goto case 600;

				case 600:
					phase = 600;
					if (isCanceled_) goto case 900;

					cmdRequest2_ = new SimSeqHttpRequestNearFriendRequestFind().request;
					phase++;
					break;

				case 601:
					if (isCanceled_) goto case 900;

					if (!cmdRequest2_.isDone)
					{
						// フリーズ対策
						break;
					}
					// ステータスチェック
					if (SimHttpUtil.IsSuccess(cmdRequest2_))
					{
						// 成功
						SimJsonNearFriendRequestFind findData = (SimJsonNearFriendRequestFind)cmdRequest2_.result;
						if (findData.found != 0)
						{
							// 見つかった
							playerDatas_ = findData.user_list;
							goto case 700;
						}
					}

					// 検索失敗時
					retryCounter_++;
					if (retryCounter_ >= RetryCount) goto case 800;

					// リトライ
					cmdRequest2_ = new SimSeqWaitForSeconds(RetryWaitTime).request;
					phase++;
					break;

				case 602:
					if (isCanceled_) goto case 900;

					if (!cmdRequest2_.isDone)
					{
						// フリーズ対策
						break;
					}
					goto case 600;

				case 700:
					phase = 700;
					removeCallback2_();
					view_.showLoading = false;
					// ホーム画面UI情報を更新
					WaitSequence(new SimSeqUpdateHome());
					phase++;
					break;

				case 701:
					Done(new SimWindowInputResult()
					{
						changeType = SimWindowChangeType.Next,
						nextWindow = new SimFriendSuguListWindow(playerDatas_)
					});
					break;

				case 800:
					phase = 800;
					removeCallback2_();
					view_.showLoading = false;
					// The remove request is created without being waited on, and its result is
					// never read.
					new SimSeqHttpRequestNearFriendRequestRemove();
					// メッセージ表示
					WaitSequence(
                        SimSeqMessageDialog.CreateConfirm(
							SysTextData.GetText("friend_fail_near_player"), 
							SysUIPanelId.Dialog
						)
					);
					phase++;
					break;

				case 801:
					Done();
					break;

				case 900:
					phase = 900;
					removeCallback2_();
					view_.showLoading = false;
					new SimSeqHttpRequestNearFriendRequestRemove();
					// メッセージ表示
					WaitSequence(
                        SimSeqMessageDialog.CreateConfirm(
							SysTextData.GetText("friend_search_cancel"), 
							SysUIPanelId.Dialog
						)
					);
					phase++;
					break;

				case 901:
					Done();
					break;
			}
		}

		/// <summary>
		/// 更新処理
		/// </summary>
		public override void Update()
		{
			// Escape calls OnPressCancel on every frame it is pressed, whatever the state. It only
			// sets the flag, which a running search checks and the next search resets.
			if (Input.GetKeyDown(KeyCode.Escape)) OnPressCancel(1);
		}

		//-----------------------------------------------------------------
		// コールバック
		//-----------------------------------------------------------------

		/// <summary>
		/// コールバックを追加
		/// </summary>
		private void addCallback_()
		{
			view_.dialog.button.onPressOn += OnPressSugu;
		}

		/// <summary>
		/// コールバックを削除
		/// </summary>
		private void removeCallback_()
		{
			view_.dialog.button.onPressOn -= OnPressSugu;
		}

		/// <summary>
		/// すぐ触れるボタンがクリックされました。
		/// </summary>
		/// <param name="buttonNo">ボタン番号</param>
		private void OnPressSugu(int buttonNo)
		{
			// A second press cannot start another search while cmdRequest_ is set. cmdInput phase
			// 0 clears it after each command.
			if (cmdRequest_ == null)
			{
				cmdRequest_ = CommandParallel(cmdSuguTap);
			}
		}

		/// <summary>
		/// コールバックを追加2
		/// </summary>
		private void addCallback2_()
		{
			// The cancel button lives on the loading overlay, and these handlers are hooked only
			// while a search is running.
			view_.loading.button.onPressOn += OnPressCancel;
		}

		/// <summary>
		/// コールバックを削除2
		/// </summary>
		private void removeCallback2_()
		{
			view_.loading.button.onPressOn -= OnPressCancel;
		}

		/// <summary>
		/// キャンセルボタンがクリックされた際のコールバック
		/// </summary>
		/// <param name="buttonNo">ボタン番号</param>
		private void OnPressCancel(int buttonNo)
		{
			// 検索中をキャンセル
			isCanceled_ = true;
		}
	}
}
