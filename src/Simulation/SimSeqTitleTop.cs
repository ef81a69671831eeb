/*
 * Runs the title screen as a phase-driven state machine: each call of cmdEntry handles the current
 * phase, and a step either breaks to resume on the next call or chains into another phase with
 * goto case in the same call. It loads the title prefabs asynchronously, shows the title and
 * version, and waits for the logo animation before placing the buttons. Their press callbacks only
 * record a ButtonType, which phase 101 polls. The chosen button then drives the policy check, an
 * optional Facebook login, account registration, server login, transfer, Google sign-in or
 * sign-out, or a cache clear. Child sequences start with WaitSequence, and the next phase reads
 * their result from lastRequest.
 */
using UnityEngine;
using System;
using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// タイトルトップシーケンス
	/// </summary>
	public class SimSeqTitleTop : SysSequenceBase
	{
		//************************************************************
		// 定義
		//------------------------------------------------------------

		//************************************************************
		// メンバ変数
		//------------------------------------------------------------

		private enum ButtonType
		{
			None,
			GameStart,
			Transfer,
			GoogleSignIn,
			GoogleSignOut,
			CacheClear,
		}

		/// <summary>
		/// Members serve both as indices into requests_ and, through their names, as prefab file
		/// names, so each name must match a prefab in the Title folder and Num must stay last as
		/// the count.
		/// </summary>
		private enum ResourceType
		{
			// 順番変更禁止
			Title,				//!< [000]タイトル
			TitleVersion,			//!< [001]バージョン
			TitleTransferButton,	//!< [002]引き継ぎボタン
			CriLogo,				//!< [003]CRIロゴ
			GoogleSignIn,			//!< [004]Googleボタン
			Num,				//!< 要素数
		}

		/// <summary>
		/// Holds one load request per ResourceType, indexed by its value; it is filled in phase 0
		/// and unloaded in OnDestroy.
		/// </summary>
		private SysResourceRequest		[] requests_;		//!< リクエスト
		private SimUITitle				title_;				//!< タイトル
		private SimUITitleVersion		version_;			//!< バージョン
		private SimUITitleTransferButton	button_;			//!< 引き継ぎボタン
		private SimUIGoogleButton	google_;			//!< google
		private GameObject				goCRI_;				//!< CRIロゴ
		/// <summary>
		/// Set by the button callbacks and polled in phase 101; reset to None each time phase 100
		/// re-registers the callbacks.
		/// </summary>
		private ButtonType				buttonType_;		//!< ボタン
		/// <summary>
		/// Login response kept from phase 501 until phase 502 stores it into SimParamManager.
		/// </summary>
		private SimJsonLogin 			jsonLogin_;			//!< リトライ用ログイン

		/// <summary>
		/// Checkbox states of the terms dialog are passed into SimSeqTermsOfUseDialog and written
		/// back, so a reopened dialog keeps the earlier ticks.
		/// </summary>
		private bool mIsCheckLicence;
		private bool mIsCheckPrivacy;

		/// <summary>
		/// Becomes true only after the server accepts the Facebook user id in phase 3000; it
		/// chooses which analytics login event phase 502 logs.
		/// </summary>
		private bool mIsFacebookLogin = false;

		//************************************************************
		// 実装
		//------------------------------------------------------------

		public SimSeqTitleTop()
		{
			mIsCheckLicence	= false;
			mIsCheckPrivacy	= false;
		}

		/// <summary>
		/// Destroys each instantiated UI object and unloads every asset request; the null checks
		/// cover a sequence destroyed before those phases ran.
		/// </summary>
		protected override void OnDestroy()
		{
			if (title_ != null)
			{
				UnityEngine.Object.Destroy(title_.gameObject);
				title_	= null;
			}
			if (version_ != null)
			{
				UnityEngine.Object.Destroy(version_.gameObject);
				version_	= null;
			}
			if (button_ != null)
			{
				UnityEngine.Object.Destroy(button_.gameObject);
				button_	= null;
			}
			if (google_ != null)
			{
				UnityEngine.Object.Destroy(google_.gameObject);
				google_	= null;
			}
			if (goCRI_ != null)
			{
				UnityEngine.Object.Destroy(goCRI_);
				goCRI_	= null;
			}
			if (requests_ != null)
			{
				for (int i = 0; i < (int)ResourceType.Num; ++i)
				{
					requests_[i].UnloadAsset();
				}
				requests_	= null;
			}
		}

		protected override void cmdEntry()
		{
			switch (phase)
			{
				// リソースロード[Async]
			case 0:
				phase = 0;

				// The screen is blacked out at once, so the title appears only through the fade-in
				// of phase 1.
				WaitSequence(new SysSeqFadeBlackImmediate());

				SysAudioPlayer.PlayBGM("bgm_title");
				
				requests_	= new SysResourceRequest[(int)ResourceType.Num];
				for (int i = 0; i < (int)ResourceType.Num; ++i)
				{
					// The path is built from the enum name, e.g. ResourceType.TitleVersion loads
					// .../Title/TitleVersion.prefab.
					requests_[i] = SysResourceLoader.Load("Assets/Common Assets/Interfaces/Prefabs/Title/" + ((ResourceType)i) + ".prefab", SysResourceLoadType.Async);
				}
				++phase;
				break;
				// ロード完了
			case 1:
			{
				// Returns and retries on the next call until every request reports isDone, so the
				// panels are created only once all prefabs are ready.
				for (int i = 0; i < (int)ResourceType.Num; ++i)
				{
					if (!requests_[i].isDone)	{ return; }
				}

				// タイトル,バージョン
				title_ = SysUIPanelManager.Instantiate2d(SysUIPanelId.Main, SysUIAnchorType.Center, requests_[(int)ResourceType.Title].prefab).GetComponent<SimUITitle>();
				version_ = SysUIPanelManager.Instantiate2d(SysUIPanelId.Main, SysUIAnchorType.Top, requests_[(int)ResourceType.TitleVersion].prefab).GetComponent<SimUITitleVersion>();
				version_.Setup();
				// フェードイン
                WaitSequence(new SysSeqFadeClear(0.2f));
                                ++phase;
				break;
			}
			case 2:
			{
				// タッチでスキップ
				if (SimTouch.isTouchBegin)
				{
					// A touch jumps the logo animation to its end, so the isPlaying check below
					// lets the buttons appear at once.
					title_.anime["title_logo"].time    = title_.anime["title_logo"].length;
				}
				if (title_.anime.isPlaying)	{ return; }
				
				// ボタン,CRI
				button_ = SysUIPanelManager.Instantiate2d(SysUIPanelId.Main, SysUIAnchorType.Bottom, requests_[(int)ResourceType.TitleTransferButton].prefab).GetComponent<SimUITitleTransferButton>();
				button_.Setup();
				
				google_ = SysUIPanelManager.Instantiate2d(SysUIPanelId.Main, SysUIAnchorType.Bottom, requests_[(int)ResourceType.GoogleSignIn].prefab).GetComponent<SimUIGoogleButton>();
				goCRI_ = SysUIPanelManager.Instantiate2d(SysUIPanelId.Main, SysUIAnchorType.Bottom, requests_[(int)ResourceType.CriLogo].prefab);
				
				// Falls into the title menu; phases 100 onward are re-entered each time a sub-flow
				// returns to the menu.
				goto case 100;
			}
			// タイトル画面
			case 100:
			{
				// phase is set explicitly because many paths reach this case by goto from other
				// phases.
				phase = 100;

				// Clearing the previous choice before re-registering the callbacks keeps an old
				// button press from being acted on again.
				buttonType_ = ButtonType.None;

				// コールバック登録
				addCallback_();
				++phase;
				break;
			}
			case 101:
			{
				// Escape opens the quit confirmation at phase 900, which removes the callbacks
				// itself.
				if (Input.GetKeyDown(KeyCode.Escape))	{ goto case 900; }
				// No button has been pressed yet, so the sequence stays in this phase and polls
				// again on the next call.
				if (buttonType_ == ButtonType.None)		{ break; }

				// コールバック解除
				removeCallback_();

				// 次の処理を決める
				++phase;
				break;
			}

				// デバイスの初回チェック
			case 102: {
			    // A stored nonzero AcceptPolicy means the terms were accepted earlier, so the
			    // dialog is skipped; the key reads 0 when nothing has been saved.
			    if (SysGlobalSaveData.GetInt("AcceptPolicy", 0) != 0) {
			        goto case 2000;
			    }
			    phase++;
			    break;
			}

				// 承認ダイアログを表示する
			case 103: {
				// The callback keeps the checkbox states, so after a cancel the reopened dialog
				// shows them again.
				WaitSequence(new SimSeqTermsOfUseDialog(mIsCheckLicence, mIsCheckPrivacy, delegate(bool licence, bool privacy) {
					mIsCheckLicence = licence;
					mIsCheckPrivacy = privacy;
				}));

				++phase;
				break;
			}

			case 104: {
				SimSeqResultID result = (SimSeqResultID)lastRequest.result;

				// 承認されていない
				if (result == SimSeqResultID.Cancel)
				{
				    // A cancel returns to the menu without saving acceptance, so the next button
				    // press shows the dialog again.
				    phase = 100;
				    break;
				}

				// This saved flag makes phase 102 skip the dialog on later runs.
				SysGlobalSaveData.SetInt("AcceptPolicy", 1);

				goto case 2000;
			}

			// 初回警告表示
            case 2000:
			{
				phase = 2000;

                var account = SysAccount.accountId;
				// The guest-or-Facebook choice appears only when no account id is stored and Game
				// Start was pressed; every other case goes straight to phase 300.
				if (account.IsNullOrEmpty() && buttonType_ == ButtonType.GameStart)
				{
					string url = "http://game.example/webview/game/fb_info/fbinfo_{0}.html";
					
					// French and Spanish get their own page, and every other language uses "en" in
					// the {0} placeholder.
					if (SysLanguageSetting.language == SysLanguage.French) {
						url = string.Format(url, "fr");
					} else if (SysLanguageSetting.language == SysLanguage.Spanish) {
						url = string.Format(url, "es");
					} else {
						url = string.Format(url, "en");
					}

					// ダイアログ
					WaitSequence(new SimSeqWebViewDialog(SysTextData.GetText("facebook_login"), url, WebViewSize.Dialog, new SimDialogButtonInfo[] {
						new SimDialogButtonInfo {text = SysTextData.GetText("facebook_login_guest"), color = SimDialogButtonColor.Yellow},
						new SimDialogButtonInfo {text = SysTextData.GetText("facebook_login_facebook"), color = SimDialogButtonColor.Blue},
					}));

					++phase;
					break;
				}

				goto case 300;
			}
			case 2001:
			{
				SimSeqResultID result = (SimSeqResultID)lastRequest.result;
				// Only a Custom2 result starts the Facebook login; any other result continues as a
				// guest through phase 300.
				if (result != SimSeqResultID.Custom2)
				{
					mIsFacebookLogin = false;
					goto case 300;
				}

				// Login completes asynchronously, and its callback overwrites phase while phase
				// 2002 idles. On success it starts the user-id check and jumps to 3000. On error
				// or None it shows an error dialog, and on error, None or cancel it returns to the
				// menu at 100.
				SysSingletonBase<FacebookManager>.instance.Login((resultID, resultStruct) =>
				{
					SysDebug.Log ("FacebookLogin resultID : " + resultID + " : " + resultStruct);
					switch (resultID)
					{
					case FacebookManager.LoginResult.Success:
						// FbユーザーID確認を取る
						WaitSequence(new SimSeqHttpRequestCheckFbUserId {
							fbUserId = SysSingletonBase<FacebookManager>.instance.UserIdHashed
						});
						phase = 3000;
						break;

					case FacebookManager.LoginResult.Error:
					case FacebookManager.LoginResult.None:
						WaitSequence(SimSeqMessageDialog.CreateError(SysTextData.GetText("facebook_error_login"), SysUIPanelId.Dialog));
						phase = 100;
						break;

					case FacebookManager.LoginResult.Cancelled:
						phase = 100;
						break;
					}
				});
				
				++phase;
				break;
			}
			case 2002:
			{
				break;
			}

				// ボタン毎の処理
			case 300:
			{
				// Dispatches on the button recorded in phase 101.
				phase = 300;
				if (buttonType_ == ButtonType.GameStart)		{ goto case 200; }
				if (buttonType_ == ButtonType.Transfer)			{ goto case 600; }
				if (buttonType_ == ButtonType.GoogleSignIn)		{ goto case 700; }
				if (buttonType_ == ButtonType.GoogleSignOut)	{ goto case 800; }
				if (buttonType_ == ButtonType.CacheClear)		{ goto case 1000; }
				break;
			}

				// FbユーザーID確認を取る
			case 3000:
				{
					// This phase is entered from the login callback rather than right after a
					// WaitSequence step, so it polls here until the request finishes.
					if (lastRequest == null || lastRequest.isDone == false)
						break;

					var json = (SimJsonCheckFbUserId) lastRequest.result;
					if (json.res == CommonResCode.SUCCESS) {

						mIsFacebookLogin = true;

						// A Facebook user the server already knows, with both account and uuid, is
						// restored through phase 3001; otherwise a new account is registered at
						// 400.
						if (! json.account.IsNullOrEmpty() && ! json.uuid.IsNullOrEmpty()) {
							WaitSequence(new SimSeqHttpRequestRestore() {
								fbUserId = SysSingletonBase<FacebookManager>.instance.UserIdHashed,
							});
							phase = 3001;
							break;
						}
						else
						{
							goto case 400;
						}
					} else {
						// A failed check returns to the menu, where phase 100 re-registers the
						// button callbacks.
						phase = 100;
					}
				}
				break;

			// FbユーザーIDからアカウントIDを復元する
			case 3001:
				{
					if (lastRequest == null || lastRequest.isDone == false)
						break;

					var json = (SimJsonRestore) lastRequest.result;

					if(json.res == CommonResCode.SUCCESS) {
						if( ! json.account.IsNullOrEmpty() && ! json.uuid.IsNullOrEmpty()) {

							// The restored credentials are written to SysAccount, added to the
							// account list for the current server and saved before login at 200.
							SysAccount.accountId = json.account;
							SysAccount.uuid = json.uuid;
							SysAccount.AddAccountList(SysBuildSetting.simServer, new SysAccountData{accountId = SysAccount.accountId, uuid = SysAccount.uuid});
							SysGlobalSaveData.Save();

							goto case 200;
						}
						else
						{
							goto case 400;
						}
					} else {
						phase = 100;
					}
				}
				break;

				// アカウンチェック
			case 200:
			{
				phase = 200;
                // An existing account id goes straight to login; an empty one must be registered
                // first.
                if (SysAccount.accountId.IsNullOrEmpty()) {
                    goto case 400;
                }
				goto case 500;
			}

				// セットアップ
            case 400:
			{
				phase = 400;

				// アカウント登録
				WaitSequence(new SimSeqHttpRequestRegistAccount {
					platform = getPlatform_(),
				    fbUserId = SysSingletonBase<FacebookManager>.instance.UserIdHashed,
                    lang = SysLanguageUtil.GetLanguageToGameDef(),
				});
				++phase;
				break;
				}
			case 401: {
				// A failed registration jumps back to the menu and leaves the saved account as it
				// was.
				if (SimHttpUtil.IsFail(lastRequest))	{ goto case 100; }

				var res = (SimJsonRegistAccount)lastRequest.result;

				// The new id and uuid replace the current account and are saved before login, so
				// they persist even if login then fails.
				SysAccount.accountId	= res.account;
				SysAccount.uuid			= res.uuid;
				SysAccount.AddAccountList(SysBuildSetting.simServer, new SysAccountData{accountId = SysAccount.accountId, uuid = SysAccount.uuid});
				SysGlobalSaveData.Save();

				// ログイン
				goto case 500;
				}

				// ログイン
			case 500:
			{
				phase = 500;

				WaitSequence(new SimSeqHttpRequestLogin {
					account = SysAccount.accountId,
					fbUserId = SysSingletonBase<FacebookManager>.instance.UserIdHashed,
					uuid = SysAccount.uuid,
					platform = SimSeqUpdateVersionCheck.GetPlatform(),
					device = SystemInfo.deviceModel,
					check_code = SimParamManager.jsonVersionCheck.checkCode,
					lang = SysLanguageUtil.GetLanguageToGameDef(),
				});
				++phase;
				break;
			}
			case 501:
			{
				// When Facebook is logged in and the login response code is 218, the Facebook
				// session is logged out and phase 500 sends the login again.
				if (SysSingletonBase<FacebookManager>.instance.IsLoggedIn && SimHttpUtil.GetResCode(lastRequest) == 218)
				{
					SysSingletonBase<FacebookManager>.instance.Logout();
					phase = 500;
					break;
				}

				if (SimHttpUtil.IsFail(lastRequest))	{ goto case 100; }

				jsonLogin_ = (SimJsonLogin)lastRequest.result;

				// If the server returns a different account id, the local id is replaced and saved
				// while the uuid is kept.
				if (SysAccount.accountId != jsonLogin_.account)
				{
					SysAccount.accountId = jsonLogin_.account;
					SysAccount.AddAccountList(SysBuildSetting.simServer, new SysAccountData{accountId = SysAccount.accountId, uuid = SysAccount.uuid});
					SysGlobalSaveData.Save();
				}

				// GameBaseUpdate
				WaitSequence(new SimSeqUpdateGameBaseData());

				++phase;
				break;
			}
			case 502:
			{
				// セットアップJsonを保持する
				SimParamManager.jsonLoginData	= jsonLogin_;
				// ゲーム開始準備データを保持する
                GAUtil.EventType gaType = mIsFacebookLogin ? GAUtil.EventType.LOGIN_FACEBOOK : GAUtil.EventType.LOGIN_GUEST;
                GAUtil.LogEvent(gaType);
                
				// フェードアウト
				WaitSequence(new SysSeqFadeBlack(0.2f));
				
				++phase;
				break;
			}
			case 503:
			{
				// Clears the stored quest room list request info before Done ends this sequence.
				RequestQuestRoomListInfo.ClearRequestInfo();
				// 関数終了
				Done(null);
				break;
			}

				// 引き継ぎ
			case 600:
			{
				phase = 600;
				// Phase 601 reads the transfer result as a bool: true means an account was
				// restored and login follows at 200, while false returns to the menu.
				WaitSequence(new SimSeqTitleTransfer());
				++phase;
				break;
			}
			case 601:
			{
				if ((bool)lastRequest.result)	{ goto case 200; }
				goto case 100;
			}

				// google_signin
			case 700:
			{
				phase = 700;
				// Auth is started with no wait on its result; phase 701 returns to the menu, and
				// updateGoogleButton_ shows the new state once IsAuthenticated changes.
				SysSingletonBase<SocialPlatformManager>.instance.Auth();
				++phase;
				break;
			}
			case 701:
			{
				goto case 100;
			}

				// google_signout
			case 800:
			{
				phase = 800;
				SysSingletonBase<SocialPlatformManager>.instance.SignOut();
				++phase;
				break;
			}
			case 801:
			{
				goto case 100;
			}

				// 終了確認
			case 900:
				{
					phase = 900;
					// Callbacks are removed here because this path bypasses the removal in phase
					// 101, and phase 100 re-adds them if the player declines.
					removeCallback_();

					// 確認する
					WaitSequence(SimSeqMessageDialog.CreateYesNo(SysTextData.GetText("top_escape_dialog"), SysUIPanelId.Dialog));

					++phase;
					break;
				}
			case 901:
				{
					var result = lastRequest.result;
					if((SimSeqResultID)result == SimSeqResultID.Yes)
					{
						Application.Quit();
						Done(null);
					}
					goto case 100;
				}
				// キャッシュクリア
			case 1000:
				{
					phase = 1000;
					removeCallback_();

					// 確認する
					WaitSequence(SimSeqMessageDialog.CreateYesNo(SysTextData.GetText("title_cacheclear_confirm"), SysUIPanelId.Dialog));

					++phase;
					break;
				}
			case 1001:
				{
					// Any answer other than Yes cancels and returns to the menu.
					if ((SimSeqResultID)lastRequest.result != SimSeqResultID.Yes)	{ goto case 100; }

					// フェードアウト
					WaitSequence(new SysSeqFadeBlack(0.2f));

					++phase;
					break;
				}
			case 1002:
				// Sets the bootstrap's cacheClear flag, then loads the scene at build index 0 to
				// start over from the first scene.
				Rpg.RpgBootstrap.cacheClear = true;
				Application.LoadLevel(0);
				Done(null);
				// return rather than break, so updateGoogleButton_ does not run on this last call.
				return;
			}

			// Runs after every phase that breaks instead of returning, so the Google buttons track
			// the current sign-in state on each such call.
			updateGoogleButton_();
		}

		private void addCallback_()
		{
			// Shows the start button and subscribes each handler; it must be paired with
			// removeCallback_ so handlers are not added twice when the menu is re-entered.
			title_.buttonGameStart.isDisplay = true;
			title_.buttonGameStart.onPressOn += OnPressGameStart;
			button_.buttonTransfer.onPressOn += OnPressTransfer;
			button_.buttonCacheClear.onPressOn += OnPressCacheClear;
			google_.buttonSignIn.onPressOn += OnPressGoogleSignIn;
			google_.buttonSignOut.onPressOn += OnPressGoogleSignOut;
		}
		private void removeCallback_()
		{
			title_.buttonGameStart.isDisplay = false;
			title_.buttonGameStart.onPressOn -= OnPressGameStart;
			button_.buttonTransfer.onPressOn -= OnPressTransfer;
			button_.buttonCacheClear.onPressOn -= OnPressCacheClear;
			google_.buttonSignIn.onPressOn -= OnPressGoogleSignIn;
			google_.buttonSignOut.onPressOn -= OnPressGoogleSignOut;
		}
		private void OnPressGameStart(int buttonNo)
		{
			buttonType_	= ButtonType.GameStart;
		}
		private void OnPressTransfer(int buttonNo)
		{
			buttonType_	= ButtonType.Transfer;
		}
		private void OnPressGoogleSignIn(int buttonNo)
		{
			buttonType_	= ButtonType.GoogleSignIn;
		}
		private void OnPressGoogleSignOut(int buttonNo)
		{
			buttonType_	= ButtonType.GoogleSignOut;
		}
		private void OnPressCacheClear(int buttonNo)
		{
			buttonType_	= ButtonType.CacheClear;
		}

		private void updateGoogleButton_()
		{
			if (google_ == null)	{ return; }

			// Exactly one of the sign-in and sign-out buttons is shown, depending on
			// IsAuthenticated.
			google_.buttonSignIn.isDisplay = !SysSingletonBase<SocialPlatformManager>.instance.IsAuthenticated;
			google_.buttonSignOut.isDisplay = SysSingletonBase<SocialPlatformManager>.instance.IsAuthenticated;
		}

		/// <summary>
		/// Platform value sent with account registration; login sends
		/// SimSeqUpdateVersionCheck.GetPlatform instead.
		/// </summary>
		private int getPlatform_()
		{
		    return 2;
		}
	}
}
