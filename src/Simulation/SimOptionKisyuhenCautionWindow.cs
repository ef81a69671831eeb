/*
 * Window shown before a model change: it creates the caution view, fades the background when
 * shown, and waits for input. Pressing the view's button with number 0 creates a Back result whose
 * next window is SimOptionKisyuhenWindow. cmdInput finishes with whichever result appears first,
 * the handler's or one from SimUIManager.
 */
using UnityEngine;

namespace Simulation
{
	public class SimOptionKisyuhenCautionWindow : SimWindowBase
	{

		SimOptionKisyuhenCautionView view_;

		/// <summary>
		/// コールバック（Post）
		/// </summary>
		private SimWindowInputResult inputResult_ = null;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SimOptionKisyuhenCautionWindow()
		{
		}
		
		/// <summary>
		/// ビュー生
		/// </summary>
		public override SimViewBase OnInitialize()
		{
			menuTitle = DRAROTEC.SysTextData.GetText("title_option_model_change");
			view_ = new SimOptionKisyuhenCautionView();
			
			return view_;
		}
		
		public override void cmdCreate()
		{
			switch (phase)
			{
			case 0:
				//ビュー生成
				WaitCommand(view_, view_.cmdCreate);
				phase++;
				
				break;
			case 1:
				view_.Setup();

				// 終了
				Done();
				break;
			}
		}

		/// <summary>
		/// 表示
		/// </summary>
		public override void cmdShow()
		{
			switch(phase)
			{
			// The first call only advances the phase, so the fade setting and the standard show
			// start on the second call.
			case 0:
				phase++;
				break;
			case 1:
				SimUIManager.compositionType = SimWindowCompositionType.FadeBG;
				
				// 標準演出
				SelfCommand(base.cmdShow, args[0]);
				
				Done();
				break;
			}
		}
		
		/// <summary>
		/// 解放
		/// </summary>
		public override void cmdRelease()
		{
			switch(phase)
			{
			// As in cmdShow, the first call only advances the phase, and the standard release runs
			// on the next call.
			case 0:
				phase = 1;
				break;
			case 1:
				// 標準
				SelfCommand(base.cmdRelease);
				
				Done();
				break;
			}
		}

		/// <summary>
		/// 入力待ち
		/// </summary>
		public override void cmdInput()
		{
			switch(phase)
			{
			case 0:
				phase = 0;
				inputResult_ = null;
				
				// コールバック 追加
				addCallback_();
				
				// ボタン押下の受付開始
				SimUIManager.BeginAcceptButtonPress();
				
				phase++;
				break;
			case 1:
				//コールバック設定
				if(inputResult_ == null)
				{
					//コールバック設定
					inputResult_ = SimUIManager.inputResult;
					//コールバックを得るまで戻る
					if(inputResult_ == null) { return; }
				}
				
				// コールバック 削除
				removeCallback_();
				
				// ボタン押下の受付終了
				SimUIManager.EndAcceptButtonPress();
				
				// 終了
				Done(inputResult_);
				break;
			}
		}
		
		//-------------------------------------------------------------------
		//  WindowイベントListenr
		//-------------------------------------------------------------------
		/// <summary>
		/// イベントListener追加
		/// </summary>
		private void addCallback_()
		{
			// This subscribes to onClick, while the other windows here use onPressOn.
			view_.selectButton.onClick += OnPressEquip;
		}

		/// <summary>
		/// イベントListener削除
		/// </summary>
		private void removeCallback_()
		{
		}

		/// <summary>
		/// キャンセルボタンを押した時のイベント
		/// </summary>
		private void OnPressEquip(int buttonNo)
		{
			// Only button number 0 sets a result; any other number leaves inputResult_ null, so
			// cmdInput keeps waiting.
			switch(buttonNo)
			{
			case 0:
				inputResult_ = new SimWindowInputResult()
				{
					changeType = SimWindowChangeType.Back,
					nextWindow = new SimOptionKisyuhenWindow(),
				};
				break;
			}
		}
	}
}
