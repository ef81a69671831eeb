/*
 * Runs a Facebook flow as a phase-numbered state machine in cmdEntry, where each pass handles the
 * current phase and sets the next. Without a Facebook login it confirms, logs in, and asks the
 * server whether the hashed Facebook id has game data. It then either registers the id, or lets
 * the player pick that linked data or the current data and restores or registers to match. With a
 * login it opens a friend app request and sends the picked ids to the server. Callbacks set phase
 * while phases 601 and 2100 idle, and phase 10000 ends the sequence.
 */
using System.Collections.Generic;

using DRAROTEC;
using UnityEngine;

namespace Simulation
{
	/// <summary>
	/// Facebook招待シークエンス.
	/// </summary>
	public class SimSeqFacebookInvite : SysSequenceBase
	{
		/// <summary>
		/// Request of the yes/no dialog created at phase 300; phase 400 waits on it and phase 500
		/// reads its result.
		/// </summary>
		private SysCommandRequest cmdConfirmDialogRequest_;
		/// <summary>
		/// Set inside the app request callback of phase 2000 when friends were picked; phase 3000
		/// reads the server's invited id list from its result.
		/// </summary>
		private SysCommandRequest cmdFbInviteRequest_;

		private int mPlayerLevel;		///< プレイヤーレベル.
		/// <summary>
		/// Choice from the first data dialog at phase 801, kept so phases 900 and 901 know whether
		/// the linked or the current data is being confirmed.
		/// </summary>
		private int facebookResult;		///< Facebookダイアログの選択結果.
		private string mPlayerName = string.Empty;		///< プレイヤー名.
		private string mPlayerLastTime = string.Empty;	///< プレイヤーログイン日時.
		
		public SimSeqFacebookInvite() : base()
		{
		}
		
		protected override void OnDestroy()
		{
		}
		protected override void cmdEntry()
		{
			switch (phase)
			{
			case 0:
				// Clears both requests so later phases only read requests made in this run.
				cmdConfirmDialogRequest_ = null;
				cmdFbInviteRequest_ = null;
				
				// Paired with BeginAcceptButtonPress at phase 10000.
				SimUIManager.EndAcceptButtonPress();
				
				phase = 100;
				break;

			case 100:
				// Logged-in players go straight to the friend invite at 2000; others must link
				// Facebook first.
				bool isFBLogin = SysSingletonBase<FacebookManager>.instance.IsLoggedIn;
				if(isFBLogin)
				{
					phase = 2000;
				}
				else
				{
					phase = 300;
				}
				break;

			case 300:
				//連携確認ダイアログ表示
				string confirm = SysTextData.GetText("common_confirm");
				string confirmContent = SysTextData.GetText("facebook_invite_login_confirm_message");
				cmdConfirmDialogRequest_ = SimSeqMessageDialog.CreateYesNo (confirm, confirmContent, SysUIPanelId.Dialog).request;

				phase = 400;
				break;
			
			case 400:
				WaitRequest(cmdConfirmDialogRequest_);
				phase = 500;
				break;

			case 500:
				//YESの場合はFacebookログイン
				int confirmResult = (int)cmdConfirmDialogRequest_.result;
				// Any result other than Yes or No leaves phase 500 unchanged, so it is read again
				// on the next pass.
				if (confirmResult == SimDialogResult.Yes) 
				{
					phase = 600;
				} 
				//NOの場合は終了
				else if (confirmResult == SimDialogResult.No) 
				{
					phase = 10000;
				}
				break;

			case 600:
				// The callback moves phase from the idle 601 to 700 after a successful login, with
				// a server check of the hashed user id queued. After an error it shows an error
				// dialog and goes to 10000, and after a cancel it goes straight to 10000.
				SysSingletonBase<FacebookManager>.instance.Login(delegate(FacebookManager.LoginResult resultID, FBResult resultStruct)
				{
					switch (resultID)
					{
					case FacebookManager.LoginResult.Error:
					case FacebookManager.LoginResult.None:
						WaitSequence(SimSeqMessageDialog.CreateError(SysTextData.GetText("facebook_error_login"), SysUIPanelId.Dialog));
						phase = 10000;
						break;
					case FacebookManager.LoginResult.Cancelled:
						phase = 10000;
						break;
					case FacebookManager.LoginResult.Success:
						WaitSequence(new SimSeqHttpRequestCheckFbUserIdInGame()
						{
							fbUserId = SysSingletonBase<FacebookManager>.instance.UserIdHashed
						});
						phase = 700;
						break;
					}
				});
				phase = 601;
				break;
			
			case 601:
				//ログイン完了まで待機.
				break;

			case 700:
				// Waits until the check request queued in the login callback is done; a
				// non-success res ends the flow.
				if((lastRequest != null) && lastRequest.isDone)
				{
					SimJsonCheckFbUserIdInGame jsonCheckFbUserIdInGame = (SimJsonCheckFbUserIdInGame)lastRequest.result;
					if(jsonCheckFbUserIdInGame.res == CommonResCode.SUCCESS)
					{
						// Empty account or uuid means the Facebook id has no game data yet, so the
						// current data is registered under it. Ids matching the running account
						// end with a notice. Any other data goes to the choice at 800.
						if (jsonCheckFbUserIdInGame.account.IsNullOrEmpty() || jsonCheckFbUserIdInGame.uuid.IsNullOrEmpty())
						{
							// account/uuidが設定されていない場合は、データ登録処理へ移行する.
							WaitSequence(new SimSeqHttpRequestRegistFbUserId()
							{
								fbUserId = SysSingletonBase<FacebookManager>.instance.UserIdHashed
							});
							phase = 1000;
						}
						else
						{
							// すでに利用しているデータの場合は、データ引き継ぎを行う.
							// ログイン時のaccountId、uuidと比較.
							if(jsonCheckFbUserIdInGame.account.Equals(SysAccount.accountId) &&
							   jsonCheckFbUserIdInGame.uuid.Equals(SysAccount.uuid))
							{
								//現在のデータと重複した.
								WaitSequence(SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("facebook_same_data_login")
								                                               , SysUIPanelId.Dialog));
								phase = 10000;
								break;
							}
							
							//情報取得.
							mPlayerName = jsonCheckFbUserIdInGame.name;
							// Together with the name above, kept for the button labels of phases
							// 800 and 900; the last login time is converted by UnixTime2Day before
							// display.
							mPlayerLevel = jsonCheckFbUserIdInGame.level;
							mPlayerLastTime = SysUIUtil.UnixTime2Day(jsonCheckFbUserIdInGame.lastLoginTime);

							// ダイアログで選択.
							phase = 800;
						}
					}
					else
					{
						phase = 10000;
					}
				}
				break;

			case 1000:
				// Phase 1200 handles a register result the same way; success shows the new-link
				// message and logs the login event, failure just ends.
				if((lastRequest != null) && lastRequest.isDone)
				{
					SimJsonRegistFbUserId jsonRegistFbUserId = (SimJsonRegistFbUserId)lastRequest.result;
					if(jsonRegistFbUserId.res == CommonResCode.SUCCESS)
					{
						WaitSequence(SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("facebook_new_data_login")
						                                               , SysUIPanelId.Dialog));
						GAUtil.LogEvent(GAUtil.EventType.LOGIN_FACEBOOK);
						phase = 10000;
					}
					else
					{
						phase = 10000;
					}
				}
				break;
				
			case 800:
				// Reset because phase 901 can return here when the player presses No.
				facebookResult = 0;
				WaitSequence(new SimSeqFacebookDialog(SysTextData.GetText("facebook_dialog_title_01"),
				                                      SysTextData.GetText("facebook_dialog_message_01"),
				             new SimDialogButtonInfo[]{
								new SimDialogButtonInfo{
									text = SysTextData.GetText ("facebook_dialog_button"),
									color = SimDialogButtonColor.Red
								}},
				             new SimFacebookDialogButtonInfo[]{
								new SimFacebookDialogButtonInfo{
									// The first button summarises the linked data (last login,
									// name, level) and the second the current player data; the
									// dialog result picks between them at 801.
									text = SysTextData.GetText ("facebook_dialog_old_data", new string[] {mPlayerLastTime, mPlayerName, mPlayerLevel.ToString()}),
									color = SimFacebookDialogButtonColor.Blue
								},
								new SimFacebookDialogButtonInfo{
									text = SysTextData.GetText ("facebook_dialog_now_data", new string[] {SimParamManager.jsonPlayerData.name, SimParamManager.jsonPlayerData.level.ToString()}),
									color = SimFacebookDialogButtonColor.Blue
								}
							}
				             			 ));	
				phase++;
				break;
				
			case 801:
				if((lastRequest != null) && lastRequest.isDone)
				{
					facebookResult = (int)lastRequest.result;
					// Any other result leaves phase 801 unchanged and it is checked again on the
					// next pass.
					if(facebookResult == SimFacebookDialogResult.No)
					{
						//戻る
						phase = 10000;	
					}
					else if(facebookResult == SimFacebookDialogResult.OldData || facebookResult == SimFacebookDialogResult.NowData)
					{
						//確認画面へ
						phase = 900;
					}
				}
				break;
			
			case 900:
				string nowData = string.Empty;
				string title = string.Empty;
				string message = string.Empty;
				// Choice 3 restores the linked data and 4 keeps the current game data; the
				// confirmation shows the summary of the data that the choice overwrites.
				if(facebookResult == SimFacebookDialogResult.OldData)
				{
					nowData = SysTextData.GetText ("facebook_dialog_now_data", new string[] {SimParamManager.jsonPlayerData.name, SimParamManager.jsonPlayerData.level.ToString()});
					title = SysTextData.GetText("facebook_dialog_title_03");
					message = SysTextData.GetText ("facebook_dialog_message_03");
				}
				else if(facebookResult == SimFacebookDialogResult.NowData)
				{
					nowData = SysTextData.GetText ("facebook_dialog_old_data", new string[] {mPlayerLastTime, mPlayerName, mPlayerLevel.ToString()});
					title = SysTextData.GetText("facebook_dialog_title_02");
					message = SysTextData.GetText ("facebook_dialog_message_02");
				}
				WaitSequence(new SimSeqFacebookDialog(title, message,
				                                      new SimDialogButtonInfo[]{
								SimDialogButtonInfo.No,
								SimDialogButtonInfo.Yes
							},
				             new SimFacebookDialogButtonInfo[]{
								new SimFacebookDialogButtonInfo{
									text = nowData,
									color = SimFacebookDialogButtonColor.Blue,
									isDisableCollider = true
								}
							}
				             			 ));
				phase++;
				break;
			
			case 901:
				if((lastRequest != null) && lastRequest.isDone)
				{
					int buttonResult = (int)lastRequest.result;
					// No returns to the data choice at 800 rather than ending; Yes sends the
					// request matching the earlier choice.
					if(buttonResult == SimFacebookDialogResult.No)
					{
						//戻る
						phase = 800;	
					}
					else if(buttonResult == SimFacebookDialogResult.Yes)
					{
						if(facebookResult == SimFacebookDialogResult.OldData)
						{
							//Fbデータで上書き
							WaitSequence(new SimSeqHttpRequestRestoreInGame()
							{
								fbUserId = SysSingletonBase<FacebookManager>.instance.UserIdHashed
							});
							phase = 1100;
						}
						else if(facebookResult == SimFacebookDialogResult.NowData)
						{
							//ゲーム内のデータで上書き
							WaitSequence(new SimSeqHttpRequestRegistFbUserId()
							{
								fbUserId = SysSingletonBase<FacebookManager>.instance.UserIdHashed
							});
							phase = 1200;
						}
					}
				}
				break;
				
			case 2000:
				SysSingletonBase<FacebookManager>.instance.OpenAppRequest(SimParamManager.jsonHome.invitedFbId, delegate(FBResult result)
				{
					// Builds a comma-separated list with a trailing comma, so ids a and b give
					// a,b, with the final comma kept. An empty list ends the flow as if cancelled.
					string[] friendIds = JsonToFriendIDList(result.Text);
					if (friendIds != null && friendIds.Length > 0)
					{
						string targetFbIds = string.Empty;
						for (int i = 0; i < friendIds.Length; i++)
						{
							targetFbIds = targetFbIds + friendIds[i] + ",";
						}
						cmdFbInviteRequest_ = WaitSequence(new SimSeqHttpRequestFbInvite()
						{
							user_id = SimParamManager.jsonPlayerData.userId,
							user_fb_id = SysSingletonBase<FacebookManager>.instance.UserId,
							target_fb_id = targetFbIds
						});
						phase = 3000;
					}
					else
					{
						phase = 10000;
					}
				});
				// Idles at 2100 until the callback sets 3000 or 10000.
				phase = 2100;
				break;
			
			case 2100:
				//コールバック待ち
				break;
				
			case 1200:
				if((lastRequest != null) && lastRequest.isDone)
				{
					SimJsonRegistFbUserId jsonRegistFbUserId = (SimJsonRegistFbUserId)lastRequest.result;
					if(jsonRegistFbUserId.res == CommonResCode.SUCCESS)
					{
						WaitSequence(SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("facebook_new_data_login")
						                                               , SysUIPanelId.Dialog));
						GAUtil.LogEvent(GAUtil.EventType.LOGIN_FACEBOOK);
						phase = 10000;
					}
					else
					{
						phase = 10000;
					}
				}
				break;

			case 1100:
				if((lastRequest != null) && lastRequest.isDone)
				{
					SimJsonRestoreInGame jsonRestoreInGame = (SimJsonRestoreInGame)lastRequest.result;
					if(jsonRestoreInGame.res == CommonResCode.SUCCESS)
					{
						//取得したサーバー情報を保持.
						SysAccount.accountId = jsonRestoreInGame.account;
						SysAccount.uuid = jsonRestoreInGame.uuid;
						// The restored account, already copied into SysAccount, is added to the
						// account list for simServer and saved before the restart dialog is shown.
						SysAccount.AddAccountList(SysBuildSetting.simServer, new SysAccountData(){accountId=SysAccount.accountId, uuid=SysAccount.uuid});
						SysGlobalSaveData.Save();

						//取得した情報で再立ち上げさせる.
						WaitSequence(SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("facebook_restart_message")
						                                               , SysUIPanelId.Dialog));
						GAUtil.LogEvent(GAUtil.EventType.LOGIN_FACEBOOK);
						phase++;
					}
					else
					{
						phase = 10000;
					}
				}
				break;

			case 1101:
				// Waits for the restart dialog to finish, then loads scene 0 so the game starts
				// again with the restored account.
				if((lastRequest != null) && lastRequest.isDone)
				{
					// フレームを開放するタイミングでのアプリ立ち上げ.
					Application.LoadLevel(0);
				}
				break;

			case 3000:
				// The new invite count is the growth of the invited id list: 5 stored ids replaced
				// by 7 from the server gives 2, which is logged and shown; 0 or less shows the
				// zero message.
				int oldInviteCount = SimParamManager.jsonHome.invitedFbId.Length;
				SimParamManager.jsonHome.invitedFbId = ((SimJsonFbInvite)cmdFbInviteRequest_.result).invitedFbId;
				int newInviteCount = SimParamManager.jsonHome.invitedFbId.Length - oldInviteCount;
				string invite_result = string.Empty;
				if(newInviteCount > 0)
				{
					GAUtil.LogEvent(GAUtil.EventType.INVITE_FACEBOOK, string.Empty, string.Empty, newInviteCount);
					invite_result = SysTextData.GetText ("facebook_invite_result", new string[] {newInviteCount.ToString()});
				}
				else
				{
					invite_result = SysTextData.GetText ("facebook_invite_result_zero");
				}
				WaitSequence(SimSeqMessageDialog.CreateDone(invite_result
				                                            , SysUIPanelId.Dialog));
				phase = 10000;
				break;
				
			case 10000:
				SimUIManager.BeginAcceptButtonPress();
				Done();
				break;
			}
		}

		private void onPress_(GameObject go, bool isPress)
		{		
		}
		
		#region FacebookCallback

		private void AppRequestCallback(FBResult result)
		{
		}

		#endregion

		#region FacebookUtility

		/// <summary>
		/// Parses the app request result and collects each string in its "to" array; text that does
		/// not parse yields an empty array, never null.
		/// </summary>
		private string[] JsonToFriendIDList(string text)
		{
			List<string> ids = new List<string>();
			var dict = SysJsonParser.MakeJsonData(text);
			if (dict != null) {
				for (int i = 0; i < dict["to"].Length; i++) {
					string toString = dict["to"][i].stringValue;
					ids.Add(toString);
				}
			}
			return ids.ToArray();
		}	
		
		#endregion
	}
}
