/*
 * Drives the option menu window. OnInitialize sets the title and background and creates the list
 * view, and cmdInput hooks every cell's click to OnClickCell and polls for a result. A click
 * either stores a window transition in inputResult_ or, for web-view dialogs, stores a command
 * request that cmdInput then waits on. A Back result from either path becomes a jump to the home
 * window. Cell callbacks and button acceptance are started together in phase 0 and stopped
 * together before finishing or waiting.
 */
using DRAROTEC;
using UnityEngine;

namespace Simulation
{
	public class SimHomeOptionListWindow : SimWindowBase
	{
		SimHomeOptionListView view_ = null;
		SimWindowInputResult inputResult_ = null;
		SysCommandRequest cmdRequest_ = null;

		public SimHomeOptionListWindow()
		{
		}

		public override SimViewBase OnInitialize()
		{
			menuTitle = SysTextData.GetText( "title_option_top" );
			bgType = SimBGType.Bg;
			view_ = new SimHomeOptionListView();
			return view_;
		}

		/// <summary>
		/// Phases 0–1 collect a result from a click or the UI manager; phases 100–101 wait on a
		/// dialog request and either finish with its result or start over at phase 0.
		/// </summary>
		public override void cmdInput()
		{
			switch( phase ) {
			case 0:
				// Needed when reached by goto from phase 101, where phase still holds 101; phase++
				// then lands on 1.
				phase = 0;
				inputResult_ = null;
				cmdRequest_ = null;
				addCallback_();
				SimUIManager.BeginAcceptButtonPress();
				phase++;
				break;

			case 1:
				// A pending dialog request takes priority over any stored result.
				if( cmdRequest_ != null ) {
					goto case 100;
				} else {
					// A result set by OnClickCell is used as is; otherwise the UI manager's result
					// is polled, and null from both waits for the next call.
					if( inputResult_ == null ) {
						inputResult_ = SimUIManager.inputResult;
						if( inputResult_ == null ) {
							break;
						}
					}
					removeCallback_();
					SimUIManager.EndAcceptButtonPress();

					// Back from this menu goes to the home window at top level with the home menu
					// button selected, instead of returning to the previous window.
					if( inputResult_.changeType == SimWindowChangeType.Back ) {

						inputResult_ = new SimWindowInputResult()
						{
							changeType	= SimWindowChangeType.Top,
							nextWindow	= new SimHomeWindow( true ),
							select		= SimMenuButtonSelect.Home,
						};
					}

					Done( inputResult_ );
				}
				break;

			case 100:
				// Set explicitly because this case is also entered by goto from phase 1; phase++
				// then moves to 101.
				phase = 100;
				removeCallback_();
				SimUIManager.EndAcceptButtonPress();
				WaitRequest( cmdRequest_ );
				phase++;
				break;

			case 101:
				// A request result that is not a SimWindowInputResult, null included, makes the
				// as-cast give null and restarts input at phase 0, which re-adds the callbacks.
				inputResult_ = cmdRequest_.result as SimWindowInputResult;
				if( inputResult_ != null ) {
					if( inputResult_.changeType == SimWindowChangeType.Back ) {
						inputResult_ = new SimWindowInputResult()
						{
							changeType	= SimWindowChangeType.Top,
								nextWindow	= new SimHomeWindow( true ),
								select		= SimMenuButtonSelect.Home,
						};
					}
					Done( inputResult_ );
					break;
				} else {
					goto case 0;
				}
			}
		}

		public override void cmdShow()
		{
			// Sets the ticker for the option screen and refreshes user values in the UI before the
			// base show runs with the first argument.
			SimUIManager.ticker.Setup( SimTickerType.Option );
			SimUserParamUtil.ApplyToUI();
			SelfCommand( base.cmdShow, args[0] );
			Done();
		}

		private void cmdLicense()
		{
			switch( phase ) {
			case 0:		// ライセンス表示
				WaitSequence( new SimSeqLicenseDialog() );
				phase ++;
				break;

			case 1:		// End
				Done();
				break;
			}
		}

		private void cmdInvite()
		{
			switch( phase ) {
			case 0:		// 招待urlを取得しに行く
				WaitSequence(new SimSeqHttpRequestAtomInvite()
				{
					campaign_id = "monstergear_invite",
					platform =	1
				});
				phase ++;
				break;

			case 1:		// アプリを開く
				// The cast expects the last request to be the invite sequence from phase 0; the
				// browser opens only for a non-empty URL that ExternalBrowser reports it can open.
				var result = (SimJsonAtomInvite)lastRequest.result;
				if (result.invite_url.IsNullOrEmpty() == false &&
				    ExternalBrowser.CanOpenURL(result.invite_url))
				{
					ExternalBrowser.OpenURL(result.invite_url);
				}
				Done();
				break;
			}
		}

		void addCallback_()
		{
			// One handler serves every cell; the cell's buttonNo tells which option was pressed.
			foreach( var cell in view_.cells ) {
				cell.button.onClick += OnClickCell;
			}
		}

		void removeCallback_()
		{
			foreach( var cell in view_.cells ) {
				cell.button.onClick -= OnClickCell;
			}
		}

		/// <summary>
		/// Called from a cell button while cmdInput is in phase 1. Most cases only record what to
		/// do, and cmdInput acts on it on its next call. Invite starts its sequence here; Policy
		/// and Privacy open a page at once. Those three set nothing, so input keeps waiting.
		/// </summary>
		void OnClickCell( int buttonNo )
		{
			switch( (SimHomeOptionCellType)buttonNo ) {
			case SimHomeOptionCellType.Information:
				{
					var jsonWebBaseData = SimBaseDataUtil.GetWebBaseData (GameDef.WEB_URL_INFO);
					var cmd = new SimSeqWebViewDialog (SysTextData.GetText ("webview_info"), jsonWebBaseData.url, WebViewSize.Dialog);
					// Only the dialog's request is kept; cmdInput phase 1 sees it and moves to
					// phase 100 to wait for its result.
					cmdRequest_ = cmd.request;
				}
				break;

			case SimHomeOptionCellType.Tutorial:
				inputResult_ = new SimWindowInputResult()
				{
					changeType	= SimWindowChangeType.Next,
					nextWindow	= new SimOptionWeaponTutorialWindow()
				};
				break;

			case SimHomeOptionCellType.SystemTutorial:
				inputResult_ = new SimWindowInputResult()
				{
					changeType	= SimWindowChangeType.Next,
					nextWindow	= new SimOptionSystemTutorialWindow()
				};
				break;

			case SimHomeOptionCellType.Help:
				// Help gets a ready-made input result from the web-view window helper, not one
				// built here.
				inputResult_ = SimWebViewWindow.Create(2);
				break;

			case SimHomeOptionCellType.Profile:
				inputResult_ = new SimWindowInputResult()
				{
					changeType			= SimWindowChangeType.Next,
					nextWindow			= new SimOptionProfileWindow(SimParamManager.jsonPlayerData.hunter)
				};
				break;

			case SimHomeOptionCellType.Friend:
				inputResult_ = new SimWindowInputResult()
				{
					changeType = SimWindowChangeType.Next,
					nextWindow = new SimFriendTopWindow()
				};
				break;

			case SimHomeOptionCellType.ChangePlatform:
				inputResult_ = new SimWindowInputResult(){
					changeType	= SimWindowChangeType.Next,
					nextWindow	= new SimOptionKisyuhenWindow()
				};
				break;

			case SimHomeOptionCellType.Notice:
				inputResult_ = new SimWindowInputResult()
				{
					changeType			= SimWindowChangeType.Next,
					nextWindow			= new SimNoticeSetupWindow()
				};
				break;

			case SimHomeOptionCellType.Option:
				inputResult_ = new SimWindowInputResult()
				{
					changeType			= SimWindowChangeType.Next,
					nextWindow			= new SimOptionSoundWindow()
				};
				break;
			
			case SimHomeOptionCellType.Dictionary:
				inputResult_ = new SimWindowInputResult()
				{
					changeType			= SimWindowChangeType.Next,
					nextWindow			= new SimReferenceWindow()
				};
				break;

			case SimHomeOptionCellType.Invite:
			{
				WaitSequence (new SimSeqFacebookInvite());
				break;
			}

			case SimHomeOptionCellType.History:
				inputResult_ = new SimWindowInputResult()
				{
					changeType			= SimWindowChangeType.Next,
					nextWindow			= new SimOptionPurchaseInfoWindow( SimParamManager.jsonHome.userParam )
				};
				break;
			
			case SimHomeOptionCellType.License:
			{
				string licenseUrl = "license_android";

				// The license dialog passes a text key instead of a URL; its request is waited on
				// like the information dialog's.
				var cmd = new SimSeqWebViewDialog (SysTextData.GetText ("option_license"), licenseUrl, true, WebViewSize.Dialog);
				cmdRequest_ = cmd.request;
			}
				break;

			case SimHomeOptionCellType.Download:
				inputResult_ = new SimWindowInputResult()
				{
					changeType			= SimWindowChangeType.Next,
					nextWindow			= new SimOptionDownloadWindow()
				};
				break;

			case SimHomeOptionCellType.Policy:
				Application.OpenURL("http://www.dorbetor.com/terms");
				break;

			case SimHomeOptionCellType.Privacy:
				Application.OpenURL("http://www.dorbetor.com/mprivacy");
				break;

			case SimHomeOptionCellType.Support:
				inputResult_ = new SimWindowInputResult()
				{
					changeType	= SimWindowChangeType.Next,
					nextWindow	= new SimOptionSupportWindow()
				};
				break;

			// Button numbers outside the handled types change nothing.
			default:
				break;
			}
		}
	}
}
