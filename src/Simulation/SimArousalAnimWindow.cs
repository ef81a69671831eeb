/*
 * Plays the awakening-enhancement result for one gear as a phase-numbered state machine over the
 * view's panels. cmdCreate builds the view, waits for it to create itself, and then places the
 * gear model using the player's hunter weapon and gender. cmdInput hides the menu title,
 * subscribes the handlers, and plays the add, base and success animations in turn. It then shows
 * the ability panel and waits for the OK button or a result from SimUIManager. The skip handlers
 * set flags that the phases read: the base panel's skip event jumps to the success animation, and
 * the skip button skips the whole sequence.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// 覚醒強化強化演出
	/// </summary>
	public class SimArousalAnimWindow : SimWindowBase
	{

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="originGearData">覚醒強化元ギアデータ</param>
		public SimArousalAnimWindow( SimJsonGearData originGearData )
		{
			originGearData_ = originGearData;
		}

		#region implementation

		const int EXP_UPDATE = 110;
		const int EXP_LEVEL_UP = 120;
		const int TickerArousalFinish = 10041;

		private SimArousalAnimView view_;
		private SimWindowInputResult inputResult_;
		private SysCommandRequest cmdRequest_;
		private SimJsonGearData originGearData_;

		/// <summary>
		/// skipFlg_ makes phases 10 and 11 jump to 12 and is cleared there. isAllSkip_ also
		/// bypasses the wait on the success animation and is not cleared in cmdInput.
		/// </summary>
		bool skipFlg_;
		bool isAllSkip_;
		/// <summary>
		/// Only the latest sound effect id is kept. Phase 12 overwrites the id from phase 0, and
		/// phase 14 stops whichever one is stored.
		/// </summary>
		int seId_;

		#endregion

		#region SimWindowBase overrides

		public override SimViewBase OnInitialize()
		{
			menuTitle = SysTextData.GetText( "equip_arousal_result" );
			view_ = new SimArousalAnimView( originGearData_ );
			return view_;
		}

		public override void cmdCreate()
		{
			// Phase 0 only advances, so the view's creation starts on the next call. Phase 2 runs
			// once WaitCommand has finished the view's cmdCreate.
			switch( phase ) {
			case 0: {
				++phase;
				break;
			}
			case 1: {
				WaitCommand( view_, view_.cmdCreate );
				++phase;
				break;
			}
			case 2: {
				// This must come after view creation, because Setup needs the base composition
				// panel.
				view_.Setup( originGearData_, SimParamManager.jsonPlayerData.hunter.weapon.id, SimParamManager.jsonPlayerData.hunter.gender );
				Done();
				break;
			}						
			}
		}

		public override void cmdInput()
		{
			switch( phase ) {
			case 0: {
				// Phase 0 resets the per-run state, starts the add animation with its sound, and
				// moves to 10. Button acceptance stays off until phase 14.
				phase = 0;
				inputResult_ = null;
				cmdRequest_ = null;
				skipFlg_ = false;

				WaitCommand( SimUIManager.menuTitle, SimUIManager.menuTitle.cmdHide );
				addCallback_();
				SimUIManager.EndAcceptButtonPress();
				
				view_.compositionAdd.gameObject.SetActive( true );
				view_.compositionAdd.addAnimation.Play();
				seId_ = SysAudioPlayer.PlaySE( "se_synthesis_effect01" );
				phase = 10;
				break;
			}

			// Phases 10 and 11 return while their animation is playing and are polled again on the
			// next call.
			case 10: {
				phase = 10;
				if( skipFlg_ ) {
					goto case 12;
				}else {
					if( view_.compositionAdd.addAnimation.isPlaying ) { return; }
					view_.compositionBase.baseAnimation.Play();
					++phase;
				}
				break;
			}

			case 11: {
				phase = 11;
				if( skipFlg_ ) {
					goto case 12;
				}
				else {
					if( view_.compositionBase.baseAnimation.isPlaying ) { return; }
					++phase;
				}
				break;
			}

			case 12: {
				phase = 12;
				string massageName = "composition_base_02";
				view_.compositionAdd.gameObject.SetActive( false );				
				// Setting the clip's time to its length puts it at its final frame, so a skipped
				// base animation still ends on its last pose.
				view_.compositionBase.baseAnimation[massageName].time = view_.compositionBase.baseAnimation[massageName].length;
				skipFlg_ = false;

				view_.compositionArousal.gameObject.SetActive( true );
				view_.compositionArousal.successAnimation.Play();
				seId_ = SysAudioPlayer.PlaySE( "se_gear_awakening" );

				// With an all-skip, the success animation starts but phase 14 hides it in the same
				// call.
				if( isAllSkip_ ) {
					goto case 14;
				}
				else {
					++phase;
				}
				break;
			}

			case 13: {
				phase = 13;
				if( isAllSkip_ ) {
					goto case 14;
				}
				else {
					if( view_.compositionArousal.successAnimation.isPlaying ) { return; }
					++phase;
				}
				break;
			}

			// Phase 14 hides every animation panel, shows the ability panel, stops the sound,
			// restores the title and re-enables button acceptance before waiting in phase 20.
			case 14: {
				view_.compositionAdd.gameObject.SetActive( false );						
				view_.compositionArousal.gameObject.SetActive( false );
				view_.compositionBg.SetActive( false );
				view_.compositionBase.gameObject.SetActive( false );
				view_.arousalAbility.gameObject.SetActive( true );
				view_.skipButton.gameObject.SetActive( false );

				SysAudioPlayer.StopSEId( seId_ );

				WaitCommand( SimUIManager.menuTitle, SimUIManager.menuTitle.cmdShow, menuTitle, false ,true );
				SimUIManager.BeginAcceptButtonPress();
				phase = 20;
				break;
			}

			case 20: {
				phase = 20;
				// A pending command request takes priority over input and is handled through phase
				// 100.
				if( cmdRequest_ != null ) {
					goto case 100;
				}
				else {
					// inputResult_ may already be set by OkButtonOnClick. Otherwise it is polled
					// from SimUIManager, returning until a result arrives.
					if( inputResult_ == null ) {
						inputResult_ = SimUIManager.inputResult;
						
						if( inputResult_ == null ) {
							return ;
						}
					}

					removeCallback_();
					SimUIManager.EndAcceptButtonPress();

					// Back is turned into Bookmark, the same change type that the OK button
					// produces.
					if( inputResult_.changeType == SimWindowChangeType.Back ) {
						inputResult_.changeType = SimWindowChangeType.Bookmark;
					}

					Done( inputResult_ );
				}
				break;
				}

			case 100: {
				phase = 100;
				removeCallback_();
				SimUIManager.EndAcceptButtonPress();
				WaitRequest( cmdRequest_ );
				++phase;
				break;
			}

			case 101: {
				// If the request's result is not a SimWindowInputResult, Done is not called and
				// phase 101 runs again on the next call.
				inputResult_ = cmdRequest_.result as SimWindowInputResult;
				if( inputResult_ != null ) {
					Done( inputResult_ );
				}
				break;
			}						

			}
		}

		public override void cmdShow()
		{
			// The ticker is set up before the base show runs, with the first argument passed
			// through.
			SimUIManager.ticker.Setup( TickerArousalFinish );
			SelfCommand( base.cmdShow, args[0] );
			Done();
		}

		/// <summary>
		/// addCallback_ and removeCallback_ must stay paired. The removal runs in phases 20 and
		/// 100, before Done.
		/// </summary>
		private void addCallback_()
		{
			view_.skipButton.onPressOn += SkipAnimOnPress;
			
			view_.arousalAbility.okButton.onClick += OkButtonOnClick;
			view_.compositionBase.skipEvent.onPress += OnPressSkipEvent;
		}

		private void removeCallback_()
		{
			view_.skipButton.onPressOn -= SkipAnimOnPress;

			view_.arousalAbility.okButton.onClick -= OkButtonOnClick;
			view_.compositionBase.skipEvent.onPress -= OnPressSkipEvent;
		}
		
		private void OkButtonOnClick( int buttonNo )
		{
			inputResult_ = new SimWindowInputResult {
				changeType = SimWindowChangeType.Bookmark
			};
		}
				
		/// <summary>
		/// Both flags are set, and the button is disabled and hidden, so it acts only once.
		/// </summary>
		private void SkipAnimOnPress( int buttonNo )
		{
			isAllSkip_ = true;
			skipFlg_ = true;
			view_.skipButton.isEnable = false;
			view_.skipButton.gameObject.SetActive( false );
		}	
		/// <summary>
		/// Only the press edge counts. Disabling the event ignores further presses. This sets only
		/// skipFlg_, so the success animation still plays to its end.
		/// </summary>
		public void OnPressSkipEvent( GameObject go, bool isPress )
		{
			if ( isPress ) {
				skipFlg_ = true;
				view_.compositionBase.skipEvent.enabled = false;
			}
		}
		#endregion

	}

}
