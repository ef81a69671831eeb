/*
 * Runs the tutorial hunter-name entry window. It plays an opening scenario, lets the player type a
 * name, confirms it in a yes/no dialog, registers it with the server, then plays a stamp animation
 * and a closing scenario before exiting. cmdInput is stepped through phase and jumps between cases
 * with goto, so the cases reached that way set phase themselves. The menu buttons are disabled in
 * cmdCreate and re-enabled in OnDestroy, or when the dialog returns a window result.
 */
using System.Collections.Generic;
using System;
using DRAROTEC;

namespace Simulation {
	public class SimHunterNameWindow : SimWindowBase {
		private SimHunterNameView view_ = null;
		
		private SysCommandRequest cmdRequest_ = null;
		private SimWindowInputResult inputResult_ = null;

		private SimSeqHttpRequestUserNameRegist nameRequest_;
		private SimSeqScenario endScenario_;

		#region Method
		// 削除
		protected override void OnDestroy ()
		{
			if (SimUIManager.menuButtons != null){
				SimUIManager.menuButtons.isEnable = true;
			}
			base.OnDestroy ();
		}
		
		public override SimViewBase OnInitialize ()
		{
			SysAudioPlayer.PlayBGM("bgm_sim_common");
			menuTitle = DRAROTEC.SysTextData.GetText("tutorial_hunter_name_input");
			view_ = new SimHunterNameView ();
			return view_;
		}
		
		// 生成
		public override void cmdCreate ()
		{
			switch (phase) {
			case 0:
				WaitCommand (view_, view_.cmdCreate);
				++phase;
				break;
				
			case 1:
				SimUIManager.menuButtons.isEnable = false;
				view_.hunterName.okButton.isEnable = false;
				Done ();
				break;
			}
		}
		
		// 再表示
		public override void cmdShow ()
		{
			SimUIManager.ticker.Setup (TickerDef.TUTORIAL_NAME);
			
			SelfCommand (base.cmdShow, args [0]);
			Done ();
			
		}
		
		// 入力
		public override void cmdInput ()
		{
			switch (phase) {
				
			case 0:		// 最初は必ず入力を受け付けない
				phase = 0;
				inputResult_ = null;
				cmdRequest_ = null;
				// A No answer jumps back here, so the opening scenario plays again before input is
				// accepted.
				WaitSequence(
					new SimSeqScenario(10001)
					);
				addCallback_ ();
				SimUIManager.BeginAcceptButtonPress ();
				++phase;
				break;

			// 入力待ち
			case 1:
				// 名前がすでに名前有りの場合とそうでない場合の名前入力欄の禁止ボタンの切り替え
				view_.hunterName.okButton.isEnable = !view_.hunterName.nameInput.value.IsNullOrEmpty();
				if (cmdRequest_ != null) {		// 確認ダイアログ表示
					goto case 100;
				} else {
					if (inputResult_ == null) {
						// システム操作ボタンが押された
						inputResult_ = SimUIManager.inputResult;
						if (inputResult_ == null) {		// まだ押されていなかったら入力待ちを続ける
							return;
						}
					}
					// 入力終了
					removeCallback_ ();
					SimUIManager.EndAcceptButtonPress ();
					Done (inputResult_);
				}
				break;
				
				// 確認ダイアログ結果通知待ち
			case 100:
				phase = 100;
				removeCallback_ ();
				SimUIManager.EndAcceptButtonPress ();

				WaitRequest (cmdRequest_);
				++phase;
				break;
				
			case 101:
				inputResult_ = cmdRequest_.result as SimWindowInputResult;
				int resultType = (int)cmdRequest_.result;
				if(resultType == (int)SimSeqMessageDialog.ResultType.Yes){
					NameRequest();
					goto case 200;
				}else if(resultType == (int)SimSeqMessageDialog.ResultType.No){
					goto case 0;
				}else{
					// Any other dialog result that is a window result ends the window with it;
					// otherwise the case ends without changing phase and is evaluated again on the
					// next call.
					if(inputResult_ != null){
						SimUIManager.menuButtons.isEnable = true;
						Done(inputResult_);
						break;
					}
				}
				break;

			case 200: // 通信待ち
				phase = 200;
				// While the result code is neither SUCCESS nor above it, the case keeps waiting; a
				// code above SUCCESS returns to case 0 for a new name.
				if(nameRequest_.resCode == CommonResCode.SUCCESS){
					SimParamManager.jsonLoginData.nextTutorialId = nameRequest_.jsonResult.nextTutorialId;
					view_.hunterName.stampAnimation.PlayForward();
					++phase;
				}
				else if(nameRequest_.resCode > CommonResCode.SUCCESS){
					goto case 0;
				}
				break;
			case 201: // 押印待ち
				if(view_.hunterName.stampAnimation.isPlaying == true)break;
				endScenario_ = new SimSeqScenario(10002);
				++phase;
				break;
			case 202:
				// The window exits only after the closing scenario object is destroyed.
				if(endScenario_.isDestroyed == false)break;
				Done(new SimWindowInputResult(){changeType = SimWindowChangeType.Exit});
				break;
			}
		}
		#endregion Method
		private void addCallback_(){
			view_.hunterName.okButton.onPressOn += OnPressOK;
		}
		
		private void removeCallback_(){
			view_.hunterName.okButton.onPressOn -= OnPressOK;
		}	
		
		// OKボタン押し
		private void OnPressOK (int buttonNo)
		{
			cmdRequest_ = SimSeqMessageDialog.CreateYesNo (DRAROTEC.SysTextData.GetText ("tutorial_name_dialog",view_.hunterName.nameInput.value), SysUIPanelId.Dialog).request;
		}


		//名前登録リクエスト送る
		private void NameRequest (){
			// Characters whose printed width is zero are collected, then every occurrence of each
			// is removed from the name that is sent; the text is read from the input's label, not
			// from its value.
			List <string> nullData = new List<string>();
			string name =  view_.hunterName.nameInput.label.text;
			if(view_.hunterName.nameInput.label.text.Length > 0){
				for(int i=0;i < view_.hunterName.nameInput.label.text.Length; ++i){
					string str = view_.hunterName.nameInput.label.text.Substring(i,1);
					if(NGUIText.CalculatePrintedSize(str).x == 0f){
						nullData.Add(str);
					}
				}
				
				foreach(string str in nullData){
					name = name.Replace(str,string.Empty);
				}
			}
			nameRequest_ = new SimSeqHttpRequestUserNameRegist();
			nameRequest_.user_name = name;
		}
	}
}
