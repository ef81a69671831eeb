/*
 * Runs the profile option screen as phase-driven commands: each override switches on the inherited
 * phase, does one step, and advances until Done is called. Showing and closing the screen both
 * fetch the profile through SimSeqHttpRequestProfile and retry on failure. Before closing, it
 * sends the edited name and comments if they differ from the fetched values. Button handlers only
 * record a choice in inputResult_, buttonSelect or cmdRequest_; cmdInput polls those fields, hands
 * the result on, and queues cmdChangeProfile after a degree or face press. The Facebook button
 * starts cmdFacebookLogin in parallel, which checks, registers or restores an account through
 * server requests and dialogs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimOptionProfileWindow : SimWindowBase
	{
		/// <summary>
		/// Records which profile button ended the input loop; Degree or Face makes cmdInput queue
		/// cmdChangeProfile, which sets it back to None when finished.
		/// </summary>
		private enum ButtonSelect
		{
			None = 0,
			Degree,
			Face,
		}

		private int buttonNo_ = 0;
		private ButtonSelect buttonSelect = ButtonSelect.None;
		
		/// <summary>
		/// Holds the choice read from the first Facebook dialog in phase 201 so phases 300 and 301
		/// can branch on it; phases 200 and 1000 reset it to 0.
		/// </summary>
		private int		facebookResult	= 0;						//< フェイスブックログイン時、クリアする為に必要
		
		private SimOptionProfileView		view_;
		private SimWindowInputResult		inputResult_;
		private SimSeqHttpRequestProfile	profile_;
		private SimJsonHunterData			hunterData_;
		/// <summary>
		/// These three fields hold the server-side account found in phase 100 of cmdFacebookLogin,
		/// so the dialogs in phases 200 and 300 can display it.
		/// </summary>
		private int							mPlayerLevel = 0;
		private SysCommandRequest			cmdRequest_;
		private string						mPlayerName = string.Empty;
		private string						mPlayerLastTime = string.Empty;
		
		public SimOptionProfileWindow( SimJsonHunterData hunterData )
		{
			hunterData_ = hunterData;
		}
		/// <summary>
		/// Creates the profile request and the view before any command runs; the view returned here
		/// is the one cmdCreate waits on.
		/// </summary>
		public override SimViewBase OnInitialize()
		{
			menuTitle = SysTextData.GetText( "title_option_profile" );

			profile_	= new SimSeqHttpRequestProfile();
			view_ 		= new SimOptionProfileView();

			return view_;
		}
		
		public override void cmdCreate()
		{
			switch( phase )
			{
			case 0:
				{
					WaitCommand( view_, view_.cmdCreate );
					phase = phase + 1;
				}
				break;
			case 1:
				{
					Done();
				}
				break;
			}
		}
		
		//----------------------------------------------------------------
		public override void cmdShow()
		{
			switch( phase )
			{
			case 0:
				{
					// Replaces the request created in OnInitialize with a fresh one, so the screen
					// shows current server data each time it is shown.
					profile_ = null;
					profile_ = new SimSeqHttpRequestProfile();
					phase = phase + 1;
					break;
				}
			case 1:
				{
					// A failed request is replaced and polled again, so phase 1 repeats until a
					// fetch succeeds; no retry limit is applied.
					if(profile_.request.isDone){
                    
						if (profile_.isFail == true) {
							//通信エラー
							profile_ = new SimSeqHttpRequestProfile();
						} else {
							phase = phase + 1;
						}
					}
					break;
				}
			case 2:
				{
					SimUIManager.compositionType = SimWindowCompositionType.FadeBG;
					SimUIManager.ticker.Setup( TickerDef.OPTION_PROFILE );
					// Passes this command's first argument on to the base show, then fills the
					// view from the completed profile and the hunter data.
					SelfCommand( base.cmdShow, args[ 0 ] );
					view_.Setup( profile_, hunterData_);
					Done();
				}
				break;
			}
		}
		
		public override void cmdRelease()
		{
			switch( phase )
			{
			case 0:
				{
					// Compares the edited fields with the last fetched values; only if one differs
					// is an update sent, keeping the current degree id and passing each text
					// through TextJustFit.
					view_.profileFront_.setInputShort();
					if(view_.profileFront_.userName != profile_.jsonResult.userName ||
					   view_.profileFront_.txtComment != profile_.jsonResult.comment ||
					   view_.profileFront_.battleComment != profile_.jsonResult.battleComment){
						WaitSequence(new SimSeqHttpRequestUpdateProfile{userName = TextJustFit(view_.profileFront_.userName), degreeId=profile_.jsonResult.degree.id , comment = TextJustFit(view_.profileFront_.txtComment), battleComment = TextJustFit(view_.profileFront_.battleComment) });
					}
					
					// A new fetch follows the update, so phase 2 copies the name the server now
					// holds rather than the local edit.
					profile_ = null;
					profile_ = new SimSeqHttpRequestProfile();
					phase = 1;
					break;
				}
			case 1:
				{
					if(profile_.request.isDone){
						if (profile_.isFail == true) {
							//通信エラー
							profile_ = new SimSeqHttpRequestProfile();
						} else {
							phase = phase + 1;
						}
					}
					break;
				}
			case 2:
				{
					SimParamManager.jsonHome.userParam.name = profile_.jsonResult.userName;
					SelfCommand( base.cmdRelease );
					Done();
				}
				break;
			}
		}
		
		//----------------------------------------------------------------
		public override void cmdInput()
		{
			switch( phase )
			{
			// Phase 2 and phase 601 jump back here, so phase is reset to 0 and the old result and
			// request are cleared before the handlers are attached again.
			case 0:
				phase = 0;
				inputResult_ = null;
				cmdRequest_ = null;
				addCallback_();
				SimUIManager.BeginAcceptButtonPress();
				phase = phase + 1;
				break;
			case 1:
				// A pending parallel command, set by the Facebook button, is handled before any
				// other input.
				if( cmdRequest_ != null )
					goto case 600;
				
				// A result already set by OnPressDegree or OnPressFace is kept; otherwise the UI
				// manager's result is used, and if there is neither, the call returns to poll
				// again.
				if( inputResult_ == null )
				{
					inputResult_ = SimUIManager.inputResult;
					if( buttonSelect == ButtonSelect.None && inputResult_ == null )
						return;
				}
				
				removeCallback_();
				SimUIManager.EndAcceptButtonPress();
				// The input result is handed back first; a degree or face choice then queues
				// cmdChangeProfile on this window.
				Done( inputResult_ );
				if(buttonSelect == ButtonSelect.Degree || buttonSelect == ButtonSelect.Face){
					SelfCommand( cmdChangeProfile );
				}
				
				phase = phase + 1;
				break;
			case 2:
				goto case 0;
				
			// The goto from phase 1 arrives with phase still 1, so phase is set to 600 here and
			// the increment makes it 601.
			case 600:
				phase = 600;
				removeCallback_();
				SimUIManager.EndAcceptButtonPress();
				WaitRequest( cmdRequest_ );
				phase = phase + 1;
				break;
			case 601:
				// If the parallel command produced no SimWindowInputResult, input is re-armed from
				// phase 0 instead of finishing.
				inputResult_ = lastRequest.result as SimWindowInputResult;
				if( inputResult_ == null )
					goto case 0;
				
				Done( inputResult_ );
				break;
			}
		}
		
		/// <summary>
		/// Saves any edited text, fetches the profile again, copies the new name into the home
		/// data, refreshes the UI through SimUserParamUtil.ApplyToUI, then clears buttonSelect so
		/// cmdInput waits for a new press.
		/// </summary>
		private void cmdChangeProfile()
		{
			switch(phase){
			case 0:
				if(view_.profileFront_.userName != profile_.jsonResult.userName ||
				   view_.profileFront_.txtComment != profile_.jsonResult.comment ||
				   view_.profileFront_.battleComment != profile_.jsonResult.battleComment){
					WaitSequence(new SimSeqHttpRequestUpdateProfile{userName = view_.profileFront_.userName, degreeId=profile_.jsonResult.degree.id, comment = view_.profileFront_.txtComment, battleComment = view_.profileFront_.battleComment});
				}
				profile_ = null;
				profile_ = new SimSeqHttpRequestProfile();
				phase = 1;
				break;
			case 1:
				if(profile_.request.isDone){
					if (profile_.isFail == true) {
						//通信エラー
						profile_ = new SimSeqHttpRequestProfile();
					} else {
						phase = phase + 1;
					}
				}
				break;
			case 2:
				SimParamManager.jsonHome.userParam.name = profile_.jsonResult.userName;
				SimUserParamUtil.ApplyToUI();
				phase = phase + 1;
				break;
			case 3:
				buttonSelect = ButtonSelect.None;
				Done();
				break;
			}
		}
		
		/// <summary>
		/// Phases 100 to 600 are jump targets set by the login callback and by earlier phases;
		/// phase 1000 is the common exit.
		/// </summary>
		private void cmdFacebookLogin(){
			switch (phase) {
			case 0:
				// Phase moves to 1 before Login is called so the next call waits idle in phase 1;
				// the login callback later overwrites phase with 100 or 1000.
				phase = phase + 1;
				//ログイン
				FacebookManager.instance.Login(delegate(FacebookManager.LoginResult resultID, FBResult resultStruct) {
					switch(resultID){
					case FacebookManager.LoginResult.Success : //ログイン成功
						{
							//サーバーと照らし合わせて同じ名前が無いかチェック
							WaitSequence(new SimSeqHttpRequestCheckFbUserIdInGame{fbUserId = FacebookManager.instance.UserIdHashed});
							phase = 100;
						}
						break;
					case FacebookManager.LoginResult.Error : //ログイン失敗
					case FacebookManager.LoginResult.None : //よくわからない
						//通信エラー表示
						WaitSequence(SimSeqMessageDialog.CreateError(SysTextData.GetText("facebook_error_login")));
						phase = 1000;
						break;
					case FacebookManager.LoginResult.Cancelled :
					default :
						//キャンセルが押された
						//終了
						phase = 1000;
						break;
					}
				});
                break;
			case 1:
                //ログインが終わるまで待機
				break;
			case 100:
				// If the returned account and uuid both match this device, a same-data message is
				// shown; a different pair is stored for the choice dialog; if either is null or
				// empty, this Facebook id is registered.
				if (lastRequest != null && lastRequest.isDone) {
                    SimJsonCheckFbUserIdInGame response = (SimJsonCheckFbUserIdInGame)lastRequest.result;
					if (response.res == CommonResCode.SUCCESS) {
						//まず、facebookIdが登録された状態かを調べる
						if(!string.IsNullOrEmpty(response.account) && !string.IsNullOrEmpty(response.uuid)){
							//取得できた
							if(response.account.Equals(SysAccount.accountId) && response.uuid.Equals(SysAccount.uuid)){
								//ゲームで利用できるデータが同じ
								//問題ないデータだ
								WaitSequence(SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("facebook_same_data_login")));
								phase = 1000;
							}else{
								mPlayerName = response.name;
								mPlayerLevel = response.level;
								mPlayerLastTime = SysUIUtil.UnixTime2Day(response.lastLoginTime);
								//違うので進める
								phase = 200;
							}
						}else{
							//登録されていない
							//新規で登録する
							WaitSequence(new SimSeqHttpRequestRegistFbUserId{fbUserId = FacebookManager.instance.UserIdHashed});
							phase = 400;
						}
					} else {
						//異常な空気を検知
						//通信失敗
						goto case 1000;
					}
				}
				break;
			case 400:
				// On success, shows a confirmation and logs a Facebook login event; any other
				// response code ends the command.
				if (lastRequest != null && lastRequest.isDone) {
					SimJsonRegistFbUserId registResponse = (SimJsonRegistFbUserId)lastRequest.result;
					if (registResponse.res == CommonResCode.SUCCESS) {
						//成功した
						WaitSequence(SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("facebook_new_data_login")));
						//GAに登録
						GAUtil.LogEvent(GAUtil.EventType.LOGIN_FACEBOOK,string.Empty,string.Empty,1);

						phase = 1000;
					} else {
						//失敗した
						goto case 1000;
					}
				}
				break;
			case 200:
				// Lists the server-side account from the mPlayer fields and the current player
				// from SimParamManager.jsonPlayerData, plus one red button.
				facebookResult = 0;
				//もし、違うデータなら選ばせる
				WaitSequence(new SimSeqFacebookDialog(SysTextData.GetText("facebook_dialog_title_01"),
				  								      SysTextData.GetText("facebook_dialog_message_01"),
								 					  new SimDialogButtonInfo[] {
														new SimDialogButtonInfo{ text = SysTextData.GetText("facebook_dialog_button"),color = SimDialogButtonColor.Red },
													  },
												      new[]{
														new SimFacebookDialogButtonInfo{text = SysTextData.GetText("facebook_dialog_old_data",mPlayerLastTime,mPlayerName,mPlayerLevel.ToString()),color = SimFacebookDialogButtonColor.Blue},
				  										new SimFacebookDialogButtonInfo{text = SysTextData.GetText("facebook_dialog_now_data",SimParamManager.jsonPlayerData.name,SimParamManager.jsonPlayerData.level.ToString()),color = SimFacebookDialogButtonColor.Blue}
				  									  } 
				  ));
				phase = phase + 1;
			break;
			case 201:
				if (lastRequest != null && lastRequest.isDone) {
					// Result 1 ends the command and results 3 or 4 lead to the confirmation; any
					// other value leaves phase at 201, so the same result is read again on the
					// next call.
					facebookResult = (int)lastRequest.result;
					if(facebookResult == 1){
						phase = 1000;
					}else if(facebookResult == 3 || facebookResult == 4){
						phase = 300;
					}
				}
				break;			
			case 300:
                string nowData = string.Empty;
                string titleStr = string.Empty;
                string messageStr = string.Empty;
                // The title, message and data text depend on whether 3 or 4 was chosen; the data
                // button has its collider disabled, so it only displays text.
                if (facebookResult == 3) {
					nowData = SysTextData.GetText("facebook_dialog_now_data",SimParamManager.jsonPlayerData.name,SimParamManager.jsonPlayerData.level.ToString());
					titleStr = SysTextData.GetText("facebook_dialog_title_03");
					messageStr = SysTextData.GetText("facebook_dialog_message_03");
                } else if (facebookResult == 4) {
					nowData = SysTextData.GetText("facebook_dialog_old_data",mPlayerLastTime,mPlayerName,mPlayerLevel.ToString());
					titleStr = SysTextData.GetText("facebook_dialog_title_02");
					messageStr = SysTextData.GetText("facebook_dialog_message_02");
                }
				WaitSequence(new SimSeqFacebookDialog(titleStr,
										              messageStr,
					                                new[]{
													  	SimDialogButtonInfo.No,
													  	SimDialogButtonInfo.Yes,
													  },
				                                    new[]{
														new SimFacebookDialogButtonInfo{text = nowData,color = SimFacebookDialogButtonColor.Blue, isDisableCollider = true},
													})
											);
				phase = phase + 1;
				break;
			case 301:
				//なんか選んだのを得る
				if (lastRequest != null && lastRequest.isDone) {
					// No returns to phase 200 to show the choice dialog again; Yes sends a restore
					// request for 3 or a registration request for 4, both using the hashed
					// Facebook user id.
					int no = (int)lastRequest.result;
					if(no == SimDialogResult.No){
						phase = 200;
					}else if(no == SimDialogResult.Yes){
						//確定
						if(facebookResult == 3){
							WaitSequence(new SimSeqHttpRequestRestoreInGame{fbUserId = FacebookManager.instance.UserIdHashed});
							phase = 500;
						}else if(facebookResult == 4){
							WaitSequence(new SimSeqHttpRequestRegistFbUserId{fbUserId = FacebookManager.instance.UserIdHashed});
							phase = 600;
						}
					}
				}
				break;
			case 600:
				if (lastRequest != null && lastRequest.isDone) {
					SimJsonRegistFbUserId registResponse = (SimJsonRegistFbUserId)lastRequest.result;
					if (registResponse.res == CommonResCode.SUCCESS) {
						//成功した
						WaitSequence(SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("facebook_new_data_login")));
						//GAに登録
						GAUtil.LogEvent(GAUtil.EventType.LOGIN_FACEBOOK,string.Empty,string.Empty,1);

						phase = 1000;
					} else {
						//失敗した
						goto case 1000;
					}
				}
				break;
			case 500:
				//情報を更新する
				if (lastRequest != null && lastRequest.isDone) {

					// On success, the stored account id and uuid are replaced with the restored
					// ones, added to the account list for the current server, and saved before the
					// restart message is shown.
					SimJsonRestoreInGame response = (SimJsonRestoreInGame)lastRequest.result;
					if (response.res == CommonResCode.SUCCESS) {
						//成功した
						SysAccount.accountId = response.account;
						SysAccount.uuid = response.uuid;
						SysAccount.AddAccountList(SysBuildSetting.simServer, new SysAccountData{ accountId = SysAccount.accountId, uuid = SysAccount.uuid });
						SysGlobalSaveData.Save();

						WaitSequence(SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("facebook_restart_message")));
						//GAに登録
						GAUtil.LogEvent(GAUtil.EventType.LOGIN_FACEBOOK,string.Empty,string.Empty,1);
						phase = phase + 1;
					} else {
						//失敗した
						goto case 1000;
					}
				}
				break;
			case 501:
				if (lastRequest != null && lastRequest.isDone) {
					// Once the restart message is done, scene index 0 is loaded; this path ends
					// there instead of calling Done.
					UnityEngine.Application.LoadLevel(0);
				}
			break;
			case 1000:
				facebookResult = 0;
				Done();
				break;
				
			}
		}
		
		//----------------------------------------------------------------
		private void addCallback_()
		{
			// The degree button may be absent, hence the null check here and in removeCallback_;
			// attach and detach must cover the same handlers so a re-run of phase 0 does not add
			// duplicates.
			if( view_.profileFront_.buttonDegree != null )
				view_.profileFront_.buttonDegree.onClick += OnPressDegree;
			
			view_.profileFront_.buttonChangeFace.onClick 					+= OnPressFace;
			view_.profileFront_.facebookLogin.onClick						+= OnPressFacebookLogin;
			view_.profileFront_.setInputCollider(true);
		}
		
		//----------------------------------------------------------------
		private void removeCallback_()
		{
			if( view_.profileFront_.buttonDegree != null )
				view_.profileFront_.buttonDegree.onClick -= OnPressDegree;
			
			view_.profileFront_.buttonChangeFace.onClick 					-= OnPressFace;
			
			view_.profileFront_.facebookLogin.onClick						-= OnPressFacebookLogin;
			view_.profileFront_.setInputCollider(false);
		}
		
		//----------------------------------------------------------------
		private void OnPressDegree( int buttonNo )
		{
			// Stores a result that opens the degree window with the current profile and hunter
			// data; cmdInput picks it up on its next call.
			buttonSelect = ButtonSelect.Degree;
			inputResult_ = new SimWindowInputResult{
				changeType = SimWindowChangeType.Next,
				nextWindow = new SimOptionProfileDegreeWindow(profile_.jsonResult, hunterData_)
			};
		}
		
		//----------------------------------------------------------------
		private void OnPressFace( int buttonNo )
		{
			buttonSelect = ButtonSelect.Face;
			inputResult_ = new SimWindowInputResult{
				changeType = SimWindowChangeType.Next,
				nextWindow = new SimFaceSelectWindow()
			};
		}
		
		//----------------------------------------------------------------
		private void OnPressFacebookLogin( int buttonNo )
		{
			//リクエストを発行
			cmdRequest_ = SelfCommandParallel( cmdFacebookLogin );
		}
		
		/// <summary>
		/// Removes every character that NGUI measures as zero printed width, replacing all
		/// occurrences of each one. For example, if the middle character of a three-character name
		/// measures 0, two characters remain. An empty string is returned unchanged; the argument
		/// must not be null.
		/// </summary>
		private string TextJustFit(string beforeText){
			List<string> removeStrings = new List<string>();
			string afterText = beforeText;
			if (beforeText.Length > 0){
				for(int i = 0; i < beforeText.Length;i++){
					string tmp = beforeText.Substring(i,1);
					if(NGUIText.CalculatePrintedSize(tmp).x == 0f){
						removeStrings.Add(tmp);
					}
				}
				foreach(string str in removeStrings){
					afterText = afterText.Replace(str,string.Empty);
				}
			}

			return afterText;
		}
	}
}
