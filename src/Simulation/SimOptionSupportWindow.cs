/*
 * Runs the support option window: cmdInput waits on the dialog's two buttons. Copying the account
 * id puts it on the clipboard and shows a confirmation, and the support button opens a web view
 * window. The handlers only set cmdRequest_ or isSupport_, which cmdInput checks before the UI
 * manager's general input result.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimOptionSupportWindow : SimWindowBase
	{
		
		SimOptionSupportView view_;
		
		SimWindowInputResult inputResult_;
		SysCommandRequest	cmdRequest_;
		
		bool isSupport_ = false;
		
		public SimOptionSupportWindow(){}
		public override SimViewBase OnInitialize ()
		{
			menuTitle = SysTextData.GetText("option_support");
			view_ = new SimOptionSupportView();
			return view_;
		}
		
		public override void cmdCreate ()
		{
			switch(phase){
			case 0:
				WaitCommand(view_,view_.cmdCreate);
				phase = phase + 1;
				break;
			case 1:
				Done();
				break;
			}
		}
		
		public override void cmdInput ()
		{
			switch(phase){
			case 0:
				// Reset explicitly because phases 101 and 202 jump back here to re-arm input.
				phase = 0;
				inputResult_ = null;
				cmdRequest_ = null;
				addCallback_();
				SimUIManager.BeginAcceptButtonPress();
				phase = phase + 1;
				break;
			case 1:
				// Checked in this order, so a pending confirmation dialog is handled before the
				// support flag.
				if( cmdRequest_ != null )
					goto case 100;
				if(this.isSupport_){
					goto case 200;
				}
				
				if( inputResult_ == null )
				{
					inputResult_ = SimUIManager.inputResult;
					if( inputResult_ == null )
					{
						// 何も押されていない場合
						return;
					}
				}
				
				removeCallback_();
				SimUIManager.EndAcceptButtonPress();
				Done( inputResult_ );
				break;
				
			case 100:
				// ダイアログを押した時は処理を行う
				phase = 100;
				removeCallback_();
				SimUIManager.EndAcceptButtonPress();
				WaitRequest( cmdRequest_ );
				phase = phase + 1;
				break;
			case 101:
				inputResult_ = cmdRequest_.result as SimWindowInputResult;
				if( inputResult_ == null )
					goto case 0;
				
				Done( inputResult_ );
				break;

			case 200:
				phase = 200;
				removeCallback_();
				SimUIManager.EndAcceptButtonPress();
				// A non-null result finishes the command with it; otherwise phases 201 and 202
				// lead back to phase 0.
				inputResult_ = SimWebViewWindow.Create(5);
				if(inputResult_ != null){
					Done( inputResult_ );
					break;
				}
				phase = phase + 1;
				break;
			case 201:
				phase = phase + 1;
				break;
			case 202:
				goto case 0;
			}
		}
		
		private void addCallback_(){
			
			// Clears the support flag each time input is armed, so an earlier press is not acted
			// on again.
			isSupport_ = false;
			view_.dialog.buttonCopyId.onPressOn += OnPressCopyId;
			view_.dialog.buttonSupport.onPressOn += OnPressSupport;
		}
		private void removeCallback_(){
			view_.dialog.buttonCopyId.onPressOn -= OnPressCopyId;
			view_.dialog.buttonSupport.onPressOn -= OnPressSupport;
		}
		
		/// <summary>
		/// アカウントIDをコピー
		/// </summary>
		/// <param name="buttonNo"></param>
		private void OnPressCopyId(int buttonNo){
			CopyClipBoardPlugin.SetClipBoard(SysAccount.accountId);
			cmdRequest_ = SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("option_support_confirm"),SysUIPanelId.Dialog).request;
		}
		
		/// <summary>
		/// サポートボタン処理
		/// </summary>
		/// <param name="buttonNo"></param>
		private void OnPressSupport(int buttonNo){
			isSupport_ = true;
		}
	}
}
