/*
 * A window that shows the competition rules under the compe_rule title. It waits for the view to
 * finish creating and then accepts input until its OK button is pressed. OK produces a Close
 * result. Input uses the same poll loop and the same request-wait phases, 100 and 101, as the
 * ranking window.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimCompeRuleWindow : SimWindowBase
	{
		private SimCompeRuleView view_ = null;
		private SysCommandRequest cmdRequest_ = null;
		private SimWindowInputResult inputResult_ = null;

		public SimCompeRuleWindow()
		{
		}

		public override SimViewBase OnInitialize()
		{
			menuTitle = SysTextData.GetText("compe_rule");
			view_ = new SimCompeRuleView();
			return view_;
		}

		/**
		 *  @brief	作成処理：ビューの作成など.
		 */
		public override void cmdCreate()
		{
			switch( phase )
			{
			case	0:
				WaitCommand( view_, view_.cmdCreate );
				++phase;
				break;
			case	1:
				Done();
				break;
			}
		}

		/**
		 *  @brief	入力処理.
		 */
		public override void cmdInput()
		{
			switch( phase )
			{
			case	0:
				phase        = 0;
				inputResult_ = null;
				cmdRequest_  = null;
				addCallback_();
				SimUIManager.BeginAcceptButtonPress();
				++phase;
				break;

			case	1:
				// A pending request takes priority and hands control to waitRequest_.
				if( cmdRequest_ != null )
				{
					waitRequest_();
					break;
				}

				// UI側からの終了結果を取得.
				if( inputResult_ == null )
				{
					inputResult_ = SimUIManager.inputResult;
					// Returns while neither OK nor the manager has supplied a result; phase stays
					// 1.
					if( inputResult_ == null ){ return; }
				}

				removeCallback_();
				SimUIManager.EndAcceptButtonPress();
				Done( inputResult_ ); return;

			case	100:
				waitRequest_();
				break;

			case	101:
				inputResult_ = cmdRequest_.result as SimWindowInputResult; // 終了要求があるならここで確定し終了.
				if( inputResult_ != null )
				{
					Done( inputResult_ ); return;
				}
				break;
			}
		}

		// リクエスト待ち.
		private void waitRequest_()
		{
			// phase 100, then ++ gives 101, where the request's result is read after WaitRequest
			// ends.
			phase = 100;
			removeCallback_();
			SimUIManager.EndAcceptButtonPress();
			WaitRequest( cmdRequest_ );
			++phase;
		}

		// コールバック設定.
		private void addCallback_()
		{
			view_.rule.okButton.onPressOn += OnPressOK;
		}

		// コールバック除去.
		private void removeCallback_()
		{
			view_.rule.okButton.onPressOn -= OnPressOK;
		}

		// OKボタンが押された.
		private void OnPressOK( int buttonNo )
		{
			inputResult_ = new SimWindowInputResult();
			// Only changeType is set, with no nextWindow, so the result just closes this window.
			inputResult_.changeType = SimWindowChangeType.Close;
		}
	}
}
