/*
 * Window for entering a code that pairs with SimCodeInputView: OnInitialize sets the menu title
 * and creates the view, and cmdCreate waits for the view's own cmdCreate to finish. cmdInput
 * attaches the OK-button handler and opens button acceptance in phase 0. In phase 1 it polls
 * SimUIManager.inputResult, and when a result arrives it detaches the handler, ends acceptance and
 * finishes with that result. When cmdRequest_ is set, it instead goes through phases 100 and 101,
 * waits for that request, and finishes with the request's window result.
 */
using UnityEngine;

namespace Simulation
{
	/// <summary>
	/// コード入力ウィンドウ.
	/// </summary>
	public class SimCodeInputWindow : SimWindowBase
	{
		const int DEPTH_BACK = -100;

		SimCodeInputView view_;

		DRAROTEC.SysCommandRequest cmdRequest_;
		SimWindowInputResult inputResult_;

		SimSeqHttpRequestGetEquipData equipData_;

		/// <summary>
		/// 初期化処理
		/// </summary>
		/// <returns>使用するViewを返します。</returns>
		public override SimViewBase OnInitialize()
		{
			menuTitle = DRAROTEC.SysTextData.GetText("option_inputcode");

			view_ = new SimCodeInputView();
			return view_;
		}

		/// <summary>
		/// サスペンドから復帰して生成コマンドが呼ばれた時処理
		/// </summary>
		public override void cmdCreate()
		{
			switch (phase)
			{
			case 0:
				// Viewの生成待ち
				WaitCommand(view_, view_.cmdCreate);
				phase++;
				break;

			case 1:
				Done();
				break;
			}
		}

		/// <summary>
		/// 入力コマンドの処理
		/// </summary>
		public override void cmdInput()
		{
			switch(phase) {
			case 0:
				phase = 0;
				// Clears results left over from an earlier input round so that phase 1 waits for a
				// new one.
				inputResult_ = null;
				cmdRequest_ = null;

				// ##### 通常入力初期化 #####
				addCallback_();

				// 決定系ボタンの押下受付開始
				SimUIManager.BeginAcceptButtonPress();

				phase++;
				break;

			// ##### 通常入力 #####
			case 1:
				// ここから先に入った時点で「サスペンドから復帰して入力コマンドが呼ばれた」事を意味する
				if (cmdRequest_ == null)
				{
					if (inputResult_ == null)
					{
						// This is polled on every call; returning keeps phase at 1 until the UI
						// manager supplies a result.
						inputResult_ = SimUIManager.inputResult;
						if (inputResult_ == null)
						{
							return;
						}
					}

					// The handler is detached before finishing so that the next round's
					// addCallback_ does not attach OnPressOK a second time.
					removeCallback_();

					// 決定系ボタンの押下受付終了
					SimUIManager.EndAcceptButtonPress();

					Done(inputResult_);
					break;
				}
				goto case 100;

			case 100:
				phase = 100;

				removeCallback_();

				// 決定系ボタンの押下受付終了
				SimUIManager.EndAcceptButtonPress();

				// Phase 101 reads cmdRequest_.result after this wait completes.
				WaitRequest(cmdRequest_);
				phase++;
				break;

			case 101:
				// Window遷移用リクエストの終了待ち
				inputResult_ = cmdRequest_.result as SimWindowInputResult;
				// If the result is not a SimWindowInputResult, the phase stays at 101 and the
				// check runs again on the next call.
				if(inputResult_ != null)
				{
					Done(inputResult_);
					return;
				}

				break;
			}
		}

		/// <summary>
		/// 表示コマンドが呼ばれた時処理
		/// </summary>
		public override void cmdShow()
		{
			// The ticker is set up before the base show command runs with the first argument.
			SimUIManager.ticker.Setup(TickerDef.OPTION_CODE);
			SelfCommand(base.cmdShow, args[0]);

			Done();
		}

		/// <summary>
		/// 通常入力コールバックを追加
		/// </summary>
		void addCallback_()
		{
			view_.codeInput.okButton.onPressOn += OnPressOK;
		}

		/// <summary>
		/// 通常入力コールバックを削除
		/// </summary>
		void removeCallback_()
		{
			view_.codeInput.okButton.onPressOn -= OnPressOK;
		}

		void OnPressOK(int buttonNo)
		{
		}
	}
}
