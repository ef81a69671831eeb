/*
 * Drives the top-left menu title bar. It loads the bar's prefab asynchronously, slides and fades
 * it in on show, reverses that on hide, and turns back-button presses into a Close or Back input
 * result. The cmd methods step through `phase` and return early while a load or tween is still
 * running, and each is re-entered until it calls Done(). cmdShow reads its title and flags from
 * args; it runs cmdHide first when the bar is already shown, and cmdCreate when no bar exists yet.
 * BeginAcceptButtonPress and EndAcceptButtonPress bracket when presses and the Escape key are
 * handled. Escape without a usable back button opens a quit confirmation dialog.
 */
using UnityEngine;


using DRAROTEC;


namespace Simulation {
        public class SimCtrlMenuTitle : SysCommandExecuter
        {


                /// <summary>
                /// Distance the bar travels on show and hide. It rests at x = 0 and slides between
                /// -60 and 0 over each 0.12 s tween.
                /// </summary>
                public const float		MovePosition	= 60.0f;
		/// <summary>
		/// Holds the async prefab load, so the first phase of cmdCreate can poll it and release_
		/// can unload the asset.
		/// </summary>
		private SysResourceRequest	resRequest_;
		private GameObject		goMenuTitle_;
		private SimUIMenuTitle		menuTitle_;
		/// <summary>
		/// Set at the start of a show and cleared at the start of a hide. A repeated cmdShow
		/// therefore hides first, and cmdHide on a hidden bar completes at once.
		/// </summary>
		private bool			isShow_;

		private SimWindowInputResult	inputResult_;
		/// <summary>
		/// Records that OnPressBack is subscribed, so repeated Begin calls never add the handler
		/// twice.
		/// </summary>
		private bool			isAcceptTap_;
		private TweenPosition		tweenPosition_;
		private TweenAlphaRecursive	tweenAlphaRecursive_;

		private string			titleText_;
		private GameObject		goTitle_;
		private bool			enableClose_;
		private bool			enableBack_;

		private int			updatePhase_;
		private SysCommandRequest	cmdRequest_;
		/// <summary>
		/// isEscape_ marks a quit dialog in progress, and updatePhase_ steps through it.
		/// isAcceptBack_ gates all Escape handling in Update.
		/// </summary>
		private bool			isEscape_;
		private bool			isAcceptBack_;

		//! テキスト
		public string	text
		{
			// Forwards to the UI component, so menuTitle_ must already exist from cmdCreate.
			get
			{
				return	menuTitle_.text;
			}
			set
			{
				menuTitle_.text	= value;
			}
		}
		//! ボタン
		public SimUIButton buttonBack
		{
			get
			{
				return	menuTitle_.buttonBack;
			}
		}


		//! ボタン押し始め受付開始
		public void	BeginAcceptButtonPress()
		{
			//--------
			isAcceptBack_	= true;
			// isAcceptBack_ is set before this check, so Escape works even before the bar exists.
			// The press handler is attached only once a bar exists, and a later call attaches it
			// because isAcceptTap_ is still false.
			if	( menuTitle_ == null )
			{
				return;
			}

			//--------
			if	( isAcceptTap_ )
			{
				return;
			}

			// inputResult_ is cleared after subscribing, so a result left from an earlier press is
			// not read as new.
			buttonBack.onPressOn	+= OnPressBack;

			//--------
			inputResult_	= null;
			isAcceptTap_	= true;
		}
		//! ボタン押し始め受付終了
		public void	EndAcceptButtonPress()
		{
			//--------
			isAcceptBack_	= false;
			// isAcceptTap_ is cleared before the null check, so a later Begin can subscribe again
			// even if the bar was released meanwhile.
			if	( !isAcceptTap_ )
			{
				return;
			}
			isAcceptTap_	= false;

			if	( menuTitle_ == null )
			{
				return;
			}

			buttonBack.onPressOn	-= OnPressBack;
		}


		//! 入力結果
		public SimWindowInputResult	inputResult
		{
			get { return inputResult_; }
		}


		//! 生成
                public void	cmdCreate()
                {
			//--------
                        switch	( phase )
                        {
                        	case	0:
                        		{
						// Already created: the command completes at once.
						if	( menuTitle_ != null )
						{
							Done();
							return;
						}

						// Phase 1 polls this request on each entry. It instantiates only after
						// isDone.
						resRequest_	= SysResourceLoader.Load( "Assets/Sim Assets/Interfaces/Prefabs/Top/SimMenuTitle.prefab", SysResourceLoadType.Async );
						++phase;
					}
					break;
                        	case	1:
                        		{
						if	( !resRequest_.isDone )
						{
							return;
						}

						// Placed on the Main panel at the top-left anchor and kept inactive. Phase
						// 2 of cmdShow activates it.
						goMenuTitle_	= SysUIPanelManager.Instantiate2d( SysUIPanelId.Main, SysUIAnchorType.TopLeft, resRequest_.prefab );
						goMenuTitle_.SetActive( false );
						isShow_	= false;

						menuTitle_	= goMenuTitle_.GetComponent<SimUIMenuTitle>();

						Done();
					}
					break;
			}
		}
		//! 表示
                public void	cmdShow()
                {
			switch	( phase )
			{
				default:
					break;

				case	0:
					{
						//--------
						if	( isShow_ )
						{
							// The current bar is hidden first. Phase becomes 1, so the next entry
							// applies the new arguments to the hidden bar.
							SelfCommand( cmdHide );
							++phase;
							break;
						}
					}
					goto case 1;
				case	1:
					{
						//--------
						isShow_		= true;
						// args[0] may be a GameObject or a string, and the cast that does not
						// match gives null. args[1] is close, args[2] is back, and an optional
						// args[3] replaces the text. Example: ("Shop", false, true) shows "Shop"
						// with the back button and no title object.
						goTitle_	= args[0] as GameObject;
						titleText_	= args[0] as string;
						enableClose_	= (bool)args[1];
						enableBack_	= (bool)args[2];
						if ( args.Length >= 4 )
						{
							titleText_	= args[3] as string;
						}
						// The title object stays hidden until the slide-in has finished in phase
						// 3.
						if	( goTitle_ != null )
						{
							goTitle_.SetActive( false );
						}


						//--------
						if	( menuTitle_ != null )
						{
							// An existing bar is set up in this same call. Otherwise cmdCreate
							// runs, and phase 2 follows on a later entry.
							goto case 2;
						}
						SelfCommand( cmdCreate );
						++phase;
					}
					break;
				// phase is assigned here because case 1 can jump in while phase is still 0 or 1.
				case	2:
					{
						//--------
						phase	= 2;

						//--------
						goMenuTitle_.SetActive( true );
						menuTitle_.text			= ( titleText_ == null ) ? string.Empty : titleText_;
						// Either flag shows the button. OnPressBack decides between Close and
						// Back.
						menuTitle_.buttonBack.isDisplay	= enableClose_ || enableBack_;
						menuTitle_.buttonBack.isEnable	= true;
						menuTitle_.buttonBack.isDim	= false;
						// The prefab animation is stopped, and the bar starts 60 units left. The
						// tweens then move it to (0,0,0) and alpha from 0 to 1 in 0.12 s.
						menuTitle_.animation.Stop();
						menuTitle_.transform.SetLocalPosition( -MovePosition, 0.0f, 0.0f );

						//--------
						tweenPosition_			= TweenPosition.Begin(
										  menuTitle_.gameObject
										, 0.12f
										, Vector3.zero
										);

						tweenAlphaRecursive_		= TweenAlphaRecursive.Begin(
										  menuTitle_.gameObject
										, 0.12f
										, 0.0f
										, 1.0f
										);
						++phase;
					}
					break;
				// While a tutorial is pending (nextTutorialId > 0), the back button is re-dimmed
				// on every entry. Completion waits until both tweens have disabled themselves.
				case	3:
					{
						//--------
						if	( SimParamManager.jsonLoginData.nextTutorialId > 0 )
						{
							cmdDim();
						}
						if	( tweenPosition_.enabled )
						{
							return;
						}
						if	( tweenAlphaRecursive_.enabled )
						{
							return;
						}

						//--------
						if	( goTitle_ != null )
						{
							// The title object moves under the bar and is reset by Initialize
							// before it is shown.
							goTitle_.transform.parent	= goMenuTitle_.transform;

							goTitle_.transform.Initialize();
							goTitle_.SetActive( true );
						}

						Done();
					}
					break;
			}
		}
		//! 非表示
                public void	cmdHide()
                {
			switch	( phase )
			{
				// A hidden bar completes immediately. Otherwise the bar is snapped to rest and
				// tweened to x = -60 with alpha going from 1 to 0.
				case	0:
					{
						//--------
						if	( !isShow_ )
						{
							Done();
							break;
						}
						isShow_	= false;

						//--------
						menuTitle_.transform.SetLocalPosition( 0.0f, 0.0f, 0.0f );

						//--------
						tweenPosition_			= TweenPosition.Begin(
										  menuTitle_.gameObject
										, 0.12f
										, new Vector3( -MovePosition, 0.0f, 0.0f )
										);

						tweenAlphaRecursive_		= TweenAlphaRecursive.Begin(
										  menuTitle_.gameObject
										, 0.12f
										, 1.0f
										, 0.0f
										);
						++phase;
					}
					break;
				// After both tweens end, the bar is deactivated and the title object is released.
				// The close and back flags are also cleared, so the next cmdShow must supply them
				// again.
				case	1:
					{
						//--------
						if	( tweenPosition_.enabled )
						{
							return;
						}
						if	( tweenAlphaRecursive_.enabled )
						{
							return;
						}

						//--------
						goMenuTitle_.SetActive( false );
						if	( goTitle_ != null )
						{
							goTitle_.SetActive( false );
							goTitle_	= null;
						}
						enableClose_	= false;
						enableBack_	= false;

						Done();
					}
					break;
			}
		}

		/// <summary>
		/// Shown but disabled. Update's Escape check needs isEnable, so Escape opens the quit
		/// dialog instead of going back.
		/// </summary>
		public void	cmdDim()
		{
			if	( menuTitle_ != null )
			{
				menuTitle_.buttonBack.isEnable	= false;
				menuTitle_.buttonBack.isDisplay	= true;
				menuTitle_.buttonBack.isDim	= true;
			}
		}
		/// <summary>
		/// Restores the button to shown and enabled, the state cmdShow sets when either flag is on.
		/// </summary>
		public void cmdDimOff()
		{
			if	( menuTitle_ != null )
			{
				menuTitle_.buttonBack.isEnable	= true;
				menuTitle_.buttonBack.isDisplay	= true;
				menuTitle_.buttonBack.isDim	= false;
			}
		}
		/// <summary>
		/// Enabled but hidden. Escape needs isDisplay too, so this also routes Escape to the quit
		/// dialog.
		/// </summary>
		public void ButtonEnable()
		{
			if( menuTitle_ != null )
			{
				menuTitle_.buttonBack.isEnable	= true;
				menuTitle_.buttonBack.isDisplay	= false;
				menuTitle_.buttonBack.isDim	= false;
			}
		}

		//! 破棄
                public void	cmdDestroy()
                {
			//--------
			release_();

			Done();
                }

		//! 戻るボタン(予約)
                public void	cmdPressBackButton()
                {
			// Applies the back press whether or not presses are accepted, and completes in one
			// step.
			OnPressBack( 0 );

			Done();
                }


		//! 更新
		public override void	Update()
                {
			//--------
			if	( !isAcceptBack_ )
			{
				// While presses are not accepted, a quit dialog already open is not polled. Its
				// handling resumes only when acceptance returns.
				return;
			}

			//--------
			if	( Input.GetKeyDown( KeyCode.Escape ) )
			{
				// Escape acts as a back press only when the bar is shown and its button is enabled
				// and displayed. Otherwise it starts a quit dialog unless one is already running.
				if	( isShow_ && ( menuTitle_ != null ) && menuTitle_.buttonBack.isEnable && menuTitle_.buttonBack.isDisplay )
				{
					OnPressBack( 0 );
				}
				else	if	( !isEscape_ )
				{
					isEscape_	= true;
					updatePhase_	= 0;
				}
			}

			//--------
			if	( isEscape_ )
			{
				switch	( updatePhase_ )
				{
					// Raises the System raycast priority so the dialog receives input. The
					// priority is popped once the dialog is done.
					case	0:
						//--------
						SysUIPanelManager.PushRaycastPriority( SysUILayerId.System );

						//--------
						cmdRequest_	= SimSeqMessageDialog.CreateYesNo( SysTextData.GetText( "top_escape_dialog" ), SysUIPanelId.System ).request;
						++updatePhase_;
						break;

					// Waits for the dialog. Yes quits the application, and either answer restores
					// the raycast priority and allows a new dialog.
					case	1:
						//--------
						if	( !cmdRequest_.isDone )
						{
							return;
						}

						//--------
						if	( (int)cmdRequest_.result == SimDialogResult.Yes )
						{
							Application.Quit();
						}

						//--------
						SysUIPanelManager.PopRaycastPriority( SysUILayerId.System );

						//--------
						isEscape_	= false;

						return;
				}
			}
                }


		//! 破棄時処理
		protected override void	OnDestroy()
		{
			//--------
			release_();

			//--------
			base.OnDestroy();
		}


		//! 破棄
                private void	release_()
                {
			//--------
			if	( goMenuTitle_ != null )
			{
				GameObject.Destroy( goMenuTitle_ );
				goMenuTitle_	= null;
			}
			menuTitle_	= null;

			//--------
			if	( resRequest_ != null )
			{
				resRequest_.UnloadAsset();
				resRequest_	= null;
			}
			isShow_	= false;
                }


		//! 戻るボタンコールバック
		private void	OnPressBack( int buttonNo )
		{
			// Close wins when both flags are set. With neither flag set, no result is written and
			// the previous inputResult_ stays.
			if	( enableClose_ )
			{
				inputResult_	= new SimWindowInputResult()
						{
							  changeType	= SimWindowChangeType.Close
						};
			}
			else	if	( enableBack_ )
			{
				inputResult_	= new SimWindowInputResult()
						{
							  changeType	= SimWindowChangeType.Back
						};
			}
		}
	}
}
