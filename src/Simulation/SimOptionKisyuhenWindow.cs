/*
 * Runs the model-change option window. It enables the setup button only for a valid, matching
 * password pair, and it either submits that password or links a Facebook account. cmdInput hooks
 * the two button callbacks and then polls on every step. A button press starts cmdSendData or
 * cmdFacebookLogin in parallel and stores its request in cmdRequest_. cmdInput then unhooks the
 * callbacks and waits on that request. cmdSendData finishes with a result that moves to the
 * caution window. cmdFacebookLogin finishes with null, so input is armed again. Inside
 * cmdFacebookLogin, phase values are set by the login callback and after each server or dialog
 * sequence.
 */
using UnityEngine;
using System;
using DRAROTEC;

namespace Simulation
{
	public class SimOptionKisyuhenWindow : SimWindowBase
	{
		public SimOptionKisyuhenWindow() {}
		
		public override SimViewBase OnInitialize()
		{						
			menuTitle = SysTextData.GetText("title_option_model_change");
			// view_ is created here and used by every command, so OnInitialize must run before
			// cmdCreate and before the input handlers.
			view_ = new SimOptionKisyuhenView();
			return view_;
		}
		
		public override void cmdCreate()
		{
			switch( phase )
			{
			case 0:
				// The view's own cmdCreate instantiates the prefab. Setup runs in phase 1, after
				// that command has been waited on.
				WaitCommand( view_, view_.cmdCreate );
				phase++;
				break;
			case 1:
				view_.Setup();
				Done( null );
				break;
			}
		}
		
		public override void cmdShow()
		{
			switch( phase )
			{
			case 0:
				// The setup button starts disabled each time the window is shown, and cmdInput
				// re-evaluates it on every polling step.
				view_.simOptionKisyuhenFront.setupButton.isEnable = false;
				phase++;
				break;
			case 1:
				SimUIManager.compositionType = SimWindowCompositionType.FadeBG;
				SimUIManager.ticker.Setup( TickerDef.OPTION_CHANGE );
				// Only the first argument is forwarded to the base show command.
				SelfCommand( base.cmdShow, args[0] );
				Done( null );
				break;
			}
		}
		
		public override void cmdRelease()
		{
			switch( phase )
			{
			case 0:
				phase++;
				break;
			case 1:
				SelfCommand( base.cmdRelease );
				Done( null );
				break;
			}
		}
		
		public override void cmdInput()
		{
			switch( phase )
			{
			case 0:
				// Phase 2, and phase 101 when a finished request gives no window result, both jump
				// back here. The state is reset and the callbacks are added again; the request
				// path removed them in phase 100 before the jump.
				phase = 0;
				inputResult_ = null;
				cmdRequest_ = null;
				
				addCallback_();
				SimUIManager.BeginAcceptButtonPress();
				
				phase++;
				break;
			case 1:
			
				// 入力文字チェック
				if( view_.simOptionKisyuhenFront.Password01 == view_.simOptionKisyuhenFront.Password02 )
				{
					// The button is enabled only when both entries match, every character of the
					// first is in hankaku, and its length is exactly 8. For example, two empty
					// entries match but have length 0, so the button stays disabled.
					bool isErrorMes = false;
			
					// The allowed set is digits, ASCII letters and the listed ASCII symbols.
					// IndexOf below returns -1 for any other character, including full-width ones.
					string hankaku = "1234567890abcdefghijklmnopqrstuvwxyzABCDEFGHJIJKLMNOPQRSTUVWXYZ"+
									"!\"#$%&\'()=-~^|\\`@{[}]*:+;_?\\/>.<,";
			
					char[] ch;
					ch = view_.simOptionKisyuhenFront.Password01.ToCharArray();
			
					foreach( char c in ch )
					{
						if(hankaku.IndexOf(c) < 0 )
						{//----半角文字以外
							isErrorMes = true;
							break;
						}
					}
				
					if( !isErrorMes )
					{
						if( view_.simOptionKisyuhenFront.Password01.Length == 8 )
						{
							view_.simOptionKisyuhenFront.setupButton.isEnable = true;
						}
						else
						{
							view_.simOptionKisyuhenFront.setupButton.isEnable = false;
						}
					}
				}
				else
				{
					view_.simOptionKisyuhenFront.setupButton.isEnable = false;
				}
				
				// A button press assigns cmdRequest_ from its callback, so this check sees it on
				// the next poll. Control then goes to phase 100 instead of reading the UI result.
				if( cmdRequest_ != null )
				{
					goto case 100;
				}
				else
				{
					if( inputResult_ == null )
					{
						// With no pending request, a window result from SimUIManager ends input;
						// null means keep polling on the next step.
						inputResult_ = SimUIManager.inputResult;
						if( inputResult_ == null )
						{
							break;
						}
					}
				
					// The callbacks are removed before Done, so a later press cannot start another
					// parallel command.
					removeCallback_();
					
					view_.simOptionKisyuhenFront.setupButton.isEnable = true;
					SimUIManager.EndAcceptButtonPress();
					Done( inputResult_ );
				}
				break;
			
			case 2:
				goto case 0;

// ----------------

			case 100:
				// The phase is set explicitly because this case is entered by goto from phase 1.
				phase = 100;
				
				// Callbacks and button acceptance are turned off while the parallel command runs.
				// No second command can start until phase 0 arms them again.
				removeCallback_();
				SimUIManager.EndAcceptButtonPress();
				WaitRequest( cmdRequest_ );
				
				phase++;
				break;
				
			case 101:
				// cmdSendData finishes with a result naming the caution window, which ends input.
				// cmdFacebookLogin finishes with null, so the cast gives null and input restarts
				// from phase 0.
				inputResult_ = cmdRequest_.result as SimWindowInputResult;
				if( inputResult_ != null )
				{
					Done( inputResult_ );
				}
				else
				{
					goto case 0;
				}
				break;
			}
		}
		
		private SimWindowInputResult inputResult_;
		
		private void cmdSendData()
		{
			switch( phase )
			{
			case 0:
				// Sends the second password entry. cmdInput only enables the setup button when it
				// equals the first.
				WaitSequence( new SimSeqHttpRequestPassword(){ password = view_.simOptionKisyuhenFront.Password02 } );
				phase++;
				break;

// ----------------------	
			case 1:
				SimWindowInputResult result = new SimWindowInputResult();
				result.changeType = SimWindowChangeType.Next;
				result.nextWindow = new SimOptionKisyuhenCautionWindow();
				Done( result );
				// After Done the phase is set back to 0, leaving the command ready to be started
				// again without sending the request a second time.
				phase = 0;
				break;
			}
		}
		
	
		private SimOptionKisyuhenView view_;
		
		private void addCallback_()
		{
			// Each add is paired with removeCallback_ in cmdInput. Adding a second time without
			// removing would subscribe the handler twice.
			view_.simOptionKisyuhenFront.setupButton.onPressOn += OnPressEquip;
			view_.simOptionKisyuhenFront.facebookLogin.onPressOn += OnPressFacebookLogin;
		}
		
		private void removeCallback_()
		{
			view_.simOptionKisyuhenFront.setupButton.onPressOn -= OnPressEquip;
			view_.simOptionKisyuhenFront.facebookLogin.onPressOn -= OnPressFacebookLogin;
		}
		
		private void OnPressEquip( int buttonNo )
		{
			// SelfCommandParallel runs the command alongside cmdInput, and the stored request is
			// what cmdInput polls for.
			cmdRequest_ = SelfCommandParallel( cmdSendData );
		}
		private void OnPressFacebookLogin( int buttonNo )
		{
			cmdRequest_ = SelfCommandParallel( cmdFacebookLogin );
		}
		
		/// <summary>
		/// Null while no button command is running. It is set by OnPressEquip or
		/// OnPressFacebookLogin and reset in cmdInput phase 0.
		/// </summary>
		private DRAROTEC.SysCommandRequest cmdRequest_;
		
		
		//--------Facebook更新--------
		
		int facebookResult = 0;		// Facebookログイン結果
		/// <summary>
		/// These fields hold the other linked data's level, name and last login day from the check
		/// reply. They fill the choice dialog in phase 200 and the confirmation in phase 300.
		/// </summary>
		int mPlayerLevel;			// プレイヤーレベル
		string mPlayerName = string.Empty;		// プレイヤー名

		string mPlayerLastTime = string.Empty;		// 最終ログイン日
		
		private void cmdFacebookLogin()
		{
			switch( phase )
			{
			case 0:
				// The phase moves to 1, which has no case, so the command idles until the login
				// callback sets the phase to 100 or 1000.
				phase++;
			
				SysSingletonBase<FacebookManager>.instance.Login( 
				(FacebookManager.LoginResult resultID, FBResult resultStruct) =>
				{
					switch( resultID )
					{
						case FacebookManager.LoginResult.Success:
							// Asks the server whether the hashed Facebook user id is already
							// linked to game data; phase 100 reads the reply.
							WaitSequence( new SimSeqHttpRequestCheckFbUserIdInGame(){ fbUserId = SysSingletonBase<FacebookManager>.instance.UserIdHashed } );
							
							phase = 100;
							break;
						case FacebookManager.LoginResult.Error:
						case FacebookManager.LoginResult.None:
							WaitSequence( SimSeqMessageDialog.CreateError( SysTextData.GetText( "facebook_error_login" ), SysUIPanelId.Dialog ) );
							
							phase = 1000;
							break;
						// Cancelled, and any value not listed, end the command without a dialog.
						case FacebookManager.LoginResult.Cancelled:
						default :
							phase = 1000;
							break;
					}
				} );
				
				break;
			
			//----infoチェック
			case 100:
				// Polls until the check request is done. A non-zero res jumps to 1000 without a
				// dialog.
				if( lastRequest != null && lastRequest.isDone )
				{
					int resCode = ((SimJsonCheckFbUserIdInGame)lastRequest.result).res;
					
					if( resCode == 0 )				// 成功
					{
						SimJsonCheckFbUserIdInGame checkFbUserIdIngameData = (SimJsonCheckFbUserIdInGame)lastRequest.result;
						
						// Linked data needs both account and uuid. If either is empty, this
						// device's data is registered for the Facebook id instead, and phase 400
						// reads that reply.
						if( !checkFbUserIdIngameData.account.IsNullOrEmpty() && !checkFbUserIdIngameData.uuid.IsNullOrEmpty() )
						{//----おなじデータを選択されたら、ダイアログを出す
							// When the linked data is this device's own account, only a notice is
							// shown and nothing is changed.
							if( checkFbUserIdIngameData.account.Equals( SysAccount.accountId ) &&
								checkFbUserIdIngameData.uuid.Equals( SysAccount.uuid ) )
							{// 同じデータを入力された場合
								WaitSequence( SimSeqMessageDialog.CreateConfirm( SysTextData.GetText( "facebook_same_data_login" ), SysUIPanelId.Dialog ) );
								phase = 1000;
							}
							else
							{
								mPlayerName = checkFbUserIdIngameData.name;
								mPlayerLevel = checkFbUserIdIngameData.level;
								// lastLoginTime is a Unix time, converted here to a day string for
								// the dialog text.
								mPlayerLastTime = SysUIUtil.UnixTime2Day( checkFbUserIdIngameData.lastLoginTime );

								phase = 200;
							}
						}
						else
						{//----該当がない場合は、自分のデータをサーバーに登録して、ダイアログを出す
							WaitSequence( new SimSeqHttpRequestRegistFbUserId() { fbUserId = SysSingletonBase<FacebookManager>.instance.UserIdHashed } );
							phase = 400;
						}
					}
					
					else							// 失敗
					{
						goto case 1000;				// ダイアログの表示はしない
					}
				}
				break;
			
			//----(A)更新した
			case 400:
				if( lastRequest != null && lastRequest.isDone )
				{
					int resCode = ((SimJsonRegistFbUserId)lastRequest.result).res;
					
					if( resCode == 0 )				// 成功
					{
						WaitSequence( SimSeqMessageDialog.CreateConfirm( SysTextData.GetText( "facebook_new_data_login" ), SysUIPanelId.Dialog ) );
						GAUtil.LogEvent(GAUtil.EventType.LOGIN_FACEBOOK, string.Empty, string.Empty, 1);
						phase = 1000;

					}
					else							// 失敗
					{
						goto case 1000;				// ダイアログの表示はしない
					}
				}
				break;
			
			//----どのデータを残すかの選択ダイアログ
			case 200:
			{
				// Cleared so that phase 201 acts only on this dialog's result.
				facebookResult = 0;

				//現在のデータ
				string strLinkFbNow = SysTextData.GetText("facebook_dialog_now_data", new string[] { 
						SimParamManager.jsonPlayerData.name,
						SimParamManager.jsonPlayerData.level.ToString()
				});

				// 切り替えるデータ---古いデータ
				string strLinkFbOld = SysTextData.GetText("facebook_dialog_old_data", new string[] { 
					mPlayerLastTime,
					mPlayerName, 
					mPlayerLevel.ToString() 
				});
			
				// ダイアログ
				SimFacebookDialogButtonInfo button =  new SimFacebookDialogButtonInfo();
				// The first data button shows the other linked data and the second shows this
				// device's data. Phase 201 reads the dialog's int result: 1 as closed, and 3 or 4
				// as a data choice.
				button.text = strLinkFbOld;
				button.color = SimFacebookDialogButtonColor.Blue;
			
				SimFacebookDialogButtonInfo button2 = new SimFacebookDialogButtonInfo();
				button2.text = strLinkFbNow;
				button2.color = SimFacebookDialogButtonColor.Blue;
			
				
				
				WaitSequence( new SimSeqFacebookDialog(
					SysTextData.GetText( "facebook_dialog_title_01" ),
					SysTextData.GetText( "facebook_dialog_message_01" ),
					new SimDialogButtonInfo[]{
						new SimDialogButtonInfo(){ text = SysTextData.GetText( "facebook_dialog_button" ), color = SimDialogButtonColor.Red }
					},
					new SimFacebookDialogButtonInfo[]{ 
						button, button2
					} ) );
			
				phase++;
			}
				break;
			
			//----何番目のボタンが押されたかで、どこにフェイスブックデータを残すか変える
			case 201:
				if( lastRequest != null && lastRequest.isDone )
				{
					// Any result other than 1, 3 or 4 leaves the phase at 201.
					facebookResult = (int)lastRequest.result;
					
					if( facebookResult == 1 )				// ダイアログを閉じた
					{
						phase = 1000;												
					}
					else if( facebookResult == 3 || facebookResult == 4 )	// 新しいデータを残した or 古いデータを残した
					{
						phase = 300;
					}
				}
				break;
			
			//----おなじデータを選択されたら、ダイアログを出す
			case 300:
			{
				string message = "";
				string title = "";
				string message2 = "";
				
				// A result of 3 confirms with this device's data and the 03 title and message; 4
				// uses the other linked data and the 02 texts. The same value later selects the
				// server request in phase 301.
				if( facebookResult == 3 ) // 新しいデータを残した
				{
					message = SysTextData.GetText( "facebook_dialog_now_data", new string[] {
						SimParamManager.jsonPlayerData.name,
						SimParamManager.jsonPlayerData.level.ToString()
					} );
					
					// title
					title =  SysTextData.GetText( "facebook_dialog_title_03" );

					// message2
					message2 = SysTextData.GetText( "facebook_dialog_message_03" );
				}
				else if( facebookResult == 4 )	// 古いデータを残した
				{
					// message
					message = SysTextData.GetText( "facebook_dialog_old_data", new string[] { 
						mPlayerLastTime,
						mPlayerName, 
						mPlayerLevel.ToString() 
					} );
					// title
					title =  SysTextData.GetText( "facebook_dialog_title_02" );

					// message2
					message2 = SysTextData.GetText( "facebook_dialog_message_02" );
				}

				// The summary entry is shown with isDisableCollider set, leaving No and Yes as the
				// answers read in phase 301.
				WaitSequence( new SimSeqFacebookDialog(
					title,
					message2,
					new SimDialogButtonInfo[]{ SimDialogButtonInfo.No, SimDialogButtonInfo.Yes },
					new SimFacebookDialogButtonInfo[]{
						new SimFacebookDialogButtonInfo(){text = message, color = SimFacebookDialogButtonColor.Blue, isDisableCollider = true }
					} ) );
			}
				phase++;
				break;
			
			//----何番目のボタンが押されたかで、分岐
			case 301:
				if( lastRequest != null && lastRequest.isDone )
				{
					int result = (int)lastRequest.result;

					//----いいえを選択したので最初からやり直し
					if( result == SimDialogResult.No )
					{
						// No returns to phase 200, which rebuilds the choice dialog and clears
						// facebookResult.
						phase = 200;
					}
					
					
					//----はいを選択したので処理を終わる
					else if( result == SimDialogResult.Yes )
					{
						if( facebookResult == 3 ) // 新しいデータを残した
						{
							//----ゲームの引き継ぎIDをとった時のデータを送信する
							WaitSequence( new SimSeqHttpRequestRestoreInGame() { fbUserId = SysSingletonBase<FacebookManager>.instance.UserIdHashed } );
							
							// A choice of 3 restores the game data linked to the Facebook id
							// (phase 500); 4 registers this device's data for it (phase 600).
							phase = 500;
						}
						else if( facebookResult == 4 )	// 古いデータを残した
						{
							//----自分のデータをサーバーに登録
							WaitSequence( new SimSeqHttpRequestRegistFbUserId() { fbUserId = SysSingletonBase<FacebookManager>.instance.UserIdHashed } );
							
							phase = 600;
						}
					}
				}
				break;
				
			//----更新が完了たよメッセージ
			case 500:
				if( lastRequest != null && lastRequest.isDone )
				{
					SimJsonRestoreInGame jsonData_ = (SimJsonRestoreInGame)lastRequest.result;					
					if( jsonData_.res == CommonResCode.SUCCESS )				// 成功
					{
						// The restored account replaces the current one. It is added to the
						// account list for simServer and saved with SysGlobalSaveData.Save, all
						// before the restart notice.
						SysAccount.accountId = jsonData_.account;
						SysAccount.uuid = jsonData_.uuid;
						SysAccount.AddAccountList(SysBuildSetting.simServer,new SysAccountData
						{
						    accountId = SysAccount.accountId,
						    uuid = SysAccount.uuid
						});
						SysGlobalSaveData.Save();
						WaitSequence( SimSeqMessageDialog.CreateConfirm( 
							SysTextData.GetText( "facebook_restart_message" ), 
							SysUIPanelId.Dialog ) );
						GAUtil.LogEvent(GAUtil.EventType.LOGIN_FACEBOOK, string.Empty, string.Empty, 1);
						phase++;

					}
					else							// 失敗
					{
						goto case 1000;				// ダイアログの表示はしない
					}
				}
				break;
			case 501:
				if( lastRequest != null && lastRequest.isDone )
				{
					// After the notice, scene 0 is loaded, so this path never calls Done.
					Application.LoadLevel(0);
				}
				break;
				
			//----更新した
			case 600:
				if( lastRequest != null && lastRequest.isDone )
				{
					int resCode = ((SimJsonRegistFbUserId)lastRequest.result).res;
					
					if( resCode == 0 )				// 成功
					{
						WaitSequence( SimSeqMessageDialog.CreateConfirm( SysTextData.GetText( "facebook_new_data_login" ), SysUIPanelId.Dialog ) );
						GAUtil.LogEvent(GAUtil.EventType.LOGIN_FACEBOOK, string.Empty, string.Empty, 1);
						phase = 1000;

					}
					else							// 失敗
					{
						goto case 1000;				// ダイアログの表示はしない
					}
				}
				break;
			
			//----リクエスト送信を終了
			case 1000:
				// Done(null) makes cmdInput's phase 101 cast give null, which returns input to
				// phase 0.
				facebookResult = 0;
			
				Done( null );
				break;
			}
		}
	}
}
