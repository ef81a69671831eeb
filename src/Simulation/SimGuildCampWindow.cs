/*
 * Runs the guild camp screen as a window of three views: the main log and chat view, the
 * background with facility icons, and a dimming overlay. cmdCreate first fetches the guild data
 * and stores it in the guild manager, then builds the views, because the main view reads that
 * data. cmdShow starts a parallel chat fetch and shows the views; cmdInput opens an input round
 * that hooks the icon and chat callbacks, waits for a click result, and unhooks them before
 * finishing. Chat sending and refreshing are separate phased commands that retry failed requests
 * and then rebuild or refresh the log cells.
 */
using DRAROTEC;

namespace Simulation
{
	public class SimGuildCampWindow : SimWindowBase
	{
		private SimGuildCampView mView;
		private	SimGuildCampBGView	mViewBG;
		private SimGuildCampDarkView mViewDark;

		private SimWindowInputResult inputResult_;
		private SysSequenceBase subSequence_;
		
		/// <summary>
		/// Only the main view is created here and returned as this window's view; the background
		/// and overlay views are created in cmdCreate once the guild data has arrived.
		/// </summary>
		public override SimViewBase OnInitialize()
		{
			mView = new SimGuildCampView();
			return mView;
		}
		
		public override void cmdCreate()
		{
			switch( phase )
			{
			case (int)SimWindowCommandPhase.Initialize:
				WaitSequence( new SimSeqHttpRequestGetGuildData{
							userId = SimParamManager.jsonHome.userParam.userId
				});
				++phase;
				break;
			case 1:
				// A failed request sends the command back to its first phase, so the guild data
				// request is sent again.
				if( SimHttpUtil.IsFail( lastRequest ) )
				{
					phase = (int)SimWindowCommandPhase.Initialize;
				}
				else
				{
					var data = lastRequest.result as SimJsonGetGuildData;
					// Stored before any view is created, since SimGuildCampView.cmdCreate reads
					// the guild name from this data.
					SimParamManager.guildManager.SetRecvGuildData( data );
					
					mViewBG = new SimGuildCampBGView();
					mViewDark = new SimGuildCampDarkView();
					
					WaitSequence( new SimSeqUpdateBadgeData() );
					++phase;
				}
				break;

			case 2:
				// Builds the background, main view and overlay, in that order; dark is set to
				// false right away, which the overlay applies whether or not its object exists
				// yet.
				WaitCommand( mViewBG, mViewBG.cmdCreate );
				WaitCommand( mView, mView.cmdCreate );
				WaitCommand( mViewDark, mViewDark.cmdCreate );
				mViewDark.dark = false;
				++phase;
				break;
			case 3:
				Done();
				break;
			}
		}
		
		public override void cmdShow()
		{
			switch( phase )
			{
			case (int)SimWindowCommandPhase.Initialize:
				// The chat list is fetched in parallel, so showing the views does not wait for it.
				SelfCommandParallel( cmdUpdateChat );
				++phase;
				break;
			case 1:
				SimUIManager.ticker.Setup( 10022 );
				
				// On Back or Close the views are not shown again; any other change type shows all
				// three and sets the fade-alpha composition.
				switch( (SimWindowChangeType)args[0] )
				{
				case SimWindowChangeType.Back:
				case SimWindowChangeType.Close:
					break;
				default:
					WaitCommand( mViewDark, mViewDark.cmdShow, args[0] );
					WaitCommand( mView, mView.cmdShow, args[0] );
					WaitCommand( mViewBG, mViewBG.cmdShow, args[0] );
					
					SimUIManager.compositionType = SimWindowCompositionType.FadeAlpha;
					break;
				}
				++phase;
				break;
			case 2:
				Done();
				break;
			}
		}
		
		public override void cmdHide()
		{
			switch( phase )
			{
			case (int)SimWindowCommandPhase.Initialize:
				// On Next or Open the views stay as they are, so this screen remains under the
				// next window; other change types hide all three and set the fade-background
				// composition.
				switch( (SimWindowChangeType)args[0] )
				{
				case SimWindowChangeType.Next:
				case SimWindowChangeType.Open:
					break;
				default:
					WaitCommand( mViewDark, mViewDark.cmdHide, args[0] );
					WaitCommand( mView, mView.cmdHide, args[0] );
					WaitCommand( mViewBG, mViewBG.cmdHide, args[0] );
					
					SimUIManager.compositionType = SimWindowCompositionType.FadeBG;
					break;
				}
				++phase;
				break;
			case 1:
				Done();
				break;
			}
		}
		
		public override void cmdRelease()
		{
			// Each view's cmdRelease destroys its own objects.
			SimUIManager.compositionType = SimWindowCompositionType.FadeBG;
			WaitCommand( mViewDark, mViewDark.cmdRelease );
			WaitCommand( mViewBG, mViewBG.cmdRelease );
			WaitCommand( mView, mView.cmdRelease );
			Done();
		}
		
		public override void cmdInput()
		{
			// 入力操作時の流れを作る.
			switch( phase )
			{
			// Each input round starts by clearing the overlay and then moves on through case 500.
			case (int)SimWindowCommandPhase.Initialize:
				phase = 0;
				
				mViewDark.dark = false;
				
				goto case 500;
				
			// Phase is set explicitly because this case is also reached by goto from the first
			// case, where phase still holds 0.
			case 500:
				phase = 500;
				++phase;
				break;
			case 501:
				// Both results are cleared and the callbacks hooked each round; the same handlers
				// are unhooked before this round ends, so they do not pile up.
				inputResult_ = null;
				subSequence_ = null;
				addCallback_();
				SimUIManager.BeginAcceptButtonPress();
				++phase;
				break;
				
				// ここがユーザーの入力を待っている状態です.
			case 502:
				// A pending subsequence takes precedence. Otherwise a result set by a click
				// handler is used as it is, and only if there is none is SimUIManager.inputResult
				// polled; with still no result the method returns and waits in this phase.
				if( subSequence_ != null )
				{
					goto case 600;
				}
				else if( inputResult_ == null )
				{
					inputResult_ = SimUIManager.inputResult;
					if( inputResult_ == null )
					{
						return;
					}
				}
				removeCallback_();
				SimUIManager.EndAcceptButtonPress();
				Done( inputResult_ );
				break;
				
			// Callbacks are unhooked and button presses stopped before the subsequence runs.
			case 600:
				phase = 600;
				removeCallback_();
				SimUIManager.EndAcceptButtonPress();
				WaitSequence( subSequence_ );
				
				++phase;
				break;
			case 601:
				// サブシーケンスの終了を待つ.
				inputResult_ = lastRequest.result as SimWindowInputResult;
				if( inputResult_ != null )
				{
					Done( inputResult_ );
					break;
				}
				goto case (int)SimWindowCommandPhase.Initialize;
			}
		}

		/// <summary>
		/// Fetches the chat list for the stored guild id, retrying from the first phase when the
		/// request fails. isGuildChatUpdate is false while the request runs and true once the new
		/// list is stored; the log is then fully rebuilt.
		/// </summary>
		public void cmdUpdateChat()
		{
			switch( phase )
			{
			case (int)SimWindowCommandPhase.Initialize:
				SimParamManager.guildManager.isGuildChatUpdate = false;
				WaitSequence( new SimSeqHttpRequestGuildChatGet{
							guildId = SimParamManager.guildManager.guildData.guildId
				});
				++phase;
				break;
			case 1:
				if( SimHttpUtil.IsFail( lastRequest ) )
				{
					phase = (int)SimWindowCommandPhase.Initialize;
				}
				else
				{
					SimParamManager.guildManager.SetRecvGuildChatList( ( (SimJsonGuildChatGet)lastRequest.result ).guildChatList );
					SimParamManager.guildManager.isGuildChatUpdate = true;
					mView.SetChat();
					Done();
				}
				break;
			}
		}
		
		/// <summary>
		/// Posts the typed message, then fetches the chat list again. A failed post sends the
		/// message again from the first phase; a failed fetch repeats only the fetch from phase 2.
		/// The log is refreshed with SetChat(true), which reuses the existing cells when there are
		/// enough of them.
		/// </summary>
		public void cmdSendChat()
		{
			switch( phase )
			{
			case (int)SimWindowCommandPhase.Initialize:
				SimParamManager.guildManager.isGuildChatUpdate = false;
				WaitSequence( new SimSeqHttpRequestGuildChatPut{
							guildId = SimParamManager.guildManager.guildData.guildId,
							message = mView.chatInput.chatValue
				});
				++phase;
				break;
			case 1:
				if( SimHttpUtil.IsFail( lastRequest ) )
				{
					phase = (int)SimWindowCommandPhase.Initialize;
				}
				else
				{
					++phase;
				}
				break;
			case 2:
				SimParamManager.guildManager.isGuildChatUpdate = false;
				WaitSequence( new SimSeqHttpRequestGuildChatGet{
							guildId = SimParamManager.guildManager.guildData.guildId
				});
				++phase;
				break;
			case 3:
				if( SimHttpUtil.IsFail( lastRequest ) )
				{
					phase = 2;
				}
				else
				{
					SimParamManager.guildManager.SetRecvGuildChatList( ( (SimJsonGuildChatGet)lastRequest.result ).guildChatList );
					SimParamManager.guildManager.isGuildChatUpdate = true;
					mView.SetChat( true );
					Done();
				}
				break;
			}
		}

		/// <summary>
		/// Hooks the six facility icons, the log close button and the chat send button, and turns
		/// on log scrolling; removeCallback_ undoes exactly these steps.
		/// </summary>
		private void addCallback_()
		{
			mViewBG.lodgeIcon.onClick += this.OnClickDormitoryIcon;
			mViewBG.eventIcon.onClick += this.OnClickEventIcon;
			mViewBG.hallIcon.onClick += this.OnClickHallIcon;
			mViewBG.officeIcon.onClick += this.OnClickInformationOfficeIcon;
			mViewBG.questIcon.onClick += this.OnClickQuestIcon;
			mViewBG.shopIcon.onClick += this.OnClickShopIcon;
			mView.guildLog.closeButton.onClick += this.OnClickLogWindowClose;
			mView.chatInput.sendButton.onClick += this.OnClickChatSend;
			mView.guildLog.scrollView.scrollView.enabled = true;
		}

		private void removeCallback_()
		{
			mViewBG.lodgeIcon.onClick -= this.OnClickDormitoryIcon;	
			mViewBG.eventIcon.onClick -= this.OnClickEventIcon;
			mViewBG.hallIcon.onClick -= this.OnClickHallIcon;
			mViewBG.officeIcon.onClick -= this.OnClickInformationOfficeIcon;
			mViewBG.questIcon.onClick -= this.OnClickQuestIcon;
			mViewBG.shopIcon.onClick -= this.OnClickShopIcon;
			mView.guildLog.closeButton.onClick -= this.OnClickLogWindowClose;
			mView.chatInput.sendButton.onClick -= this.OnClickChatSend;
			mView.guildLog.scrollView.scrollView.enabled = false;
		}

		/// <summary>
		/// Every icon handler ignores clicks once a result is set, so only the first click in an
		/// input round counts. It dims the screen and sets a result that opens the next window.
		/// </summary>
		private void OnClickQuestIcon( int buttonNo )
		{
			if( inputResult_ != null )
			{
				return;
			}
			mViewDark.dark = true;
			inputResult_ = new SimWindowInputResult{
				changeType = SimWindowChangeType.Open,
				nextWindow = new SimEventQuestWindow()};
		}

		private void OnClickEventIcon( int buttonNo )
		{
			if( inputResult_ != null )
			{
				return;
			}
			mViewDark.dark = true;
			inputResult_ = new SimWindowInputResult{
				changeType = SimWindowChangeType.Open,
				nextWindow = new SimEventQuestWindow()};
		}

		private void OnClickDormitoryIcon( int buttonNo )
		{
			if( inputResult_ != null )
			{
				return;
			}
			mViewDark.dark = true;
			inputResult_ = new SimWindowInputResult{
				changeType = SimWindowChangeType.Open,
				nextWindow = new SimGuildLodgeWindow()};
		}

		private void OnClickHallIcon( int buttonNo )
		{
			if( inputResult_ != null )
			{
				return;
			}
			mViewDark.dark = true;
			// The hall is the only facility that uses Next rather than Open.
			inputResult_ = new SimWindowInputResult{
				changeType = SimWindowChangeType.Next,
				nextWindow = new SimGuildHallWindow()};
		}

		private void OnClickInformationOfficeIcon( int buttonNo )
		{
			if( inputResult_ != null )
			{
				return;
			}
			mViewDark.dark = true;
			inputResult_ = new SimWindowInputResult{
				changeType = SimWindowChangeType.Open,
				nextWindow = new SimGuildOfficeTopWindow()};
		}

		private void OnClickShopIcon( int buttonNo )
		{
			if( inputResult_ != null )
			{
				return;
			}
			mViewDark.dark = true;
			inputResult_ = new SimWindowInputResult{
				changeType = SimWindowChangeType.Open,
				nextWindow = new SimGuildShopWindow()};
		}

		private void OnClickLogWindowClose( int buttonNo )
		{
			mView.CloseLogWindow();
		}

		private void OnClickLogWindowOpen( int buttonNo )
		{
		}

		/// <summary>
		/// Empty or null chat text is ignored; otherwise sending runs as a command of this window.
		/// </summary>
		private void OnClickChatSend( int buttonNo )
		{
			if( mView.chatInput.chatValue.IsNullOrEmpty() )
			{
				return;
			}
			
			SelfCommand( cmdSendChat );
		}
	}
}
