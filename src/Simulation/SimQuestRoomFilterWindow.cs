/*
 * Wraps a SimQuestRoomFilterView as a window with no title and, in cmdInput, waits for the
 * dialog's OK or Cancel button. Both buttons close the window, but only OK saves the dialog's
 * current values through SimQuestRoomFilterMemorize.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	// 検索フィルタウィンドウクラス.
	public class SimQuestRoomFilterWindow : SimWindowBase
	{
		private enum CommandInputPhase
		{
			INIT = 0,
			INPUT_WAIT,
		}

		private SimQuestRoomFilterView	mFilterView;		// 検索フィルターView.
		private	SimWindowInputResult	mInputResult;		// 入力結果.

		// コンストラクタ.
		public SimQuestRoomFilterWindow( SimQuestRoomFilterView.WindowType type )
		{
			mFilterView = new SimQuestRoomFilterView(type);
		}

		// 初期化.
		public override SimViewBase OnInitialize()
		{
			menuTitle = string.Empty;
			return mFilterView;
		}
		
		// 入力.
		public override void cmdInput()
		{
			switch ((CommandInputPhase)phase)
			{
			case CommandInputPhase.INIT:

				// 入力初期化処理.
				mInputResult = null;

				// The dialog only exists after the view's create command has instantiated it, so
				// this call depends on that command having run.
				addCallback_();
				
				phase = (int)CommandInputPhase.INPUT_WAIT;
				break;
			case CommandInputPhase.INPUT_WAIT:
				
				// 入力結果が返ってきたら終了する.
				if( mInputResult == null )
				{
					return;
				}
				// Detached before finishing, so button presses after the result is returned no
				// longer reach this window.
				removeCallback_();
					
				Done(mInputResult);
				break;
			}
		}

		// コールバックの追加.
		private void addCallback_(  )
		{
			mFilterView.FilterDialog.OKButton.onPressOn += new System.Action<int>(OnPressOK);
			mFilterView.FilterDialog.CancelButton.onPressOn += new System.Action<int>(OnPressCancel);
		}

		// コールバックの削除.
		private void removeCallback_(  )
		{
			mFilterView.FilterDialog.OKButton.onPressOn -= OnPressOK;
			mFilterView.FilterDialog.CancelButton.onPressOn -= OnPressCancel;
		}

		// OKボタンを押した時.
		private void OnPressOK( int buttonNo )
		{
			mInputResult = new SimWindowInputResult();
			mInputResult.changeType = SimWindowChangeType.Close;

			// Saving also copies the values into the room list request info and sets the session
			// filter flag.
			SimQuestRoomFilterMemorize.Save(mFilterView.FilterDialog);
		}

		// キャンセルボタンを押した時.
		private void OnPressCancel( int buttonNo )
		{
			mInputResult = new SimWindowInputResult();
			mInputResult.changeType = SimWindowChangeType.Close;
		}
	}

}
