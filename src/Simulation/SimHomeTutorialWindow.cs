/*
 * Runs the home-screen tutorial step chosen by the login data's next tutorial id.
 * SimHomeTutorialView is an empty panel that finishes creation at once. For the first two steps,
 * cmdCreate places the tutorial arrow on the daily mission or quest button; for the final home
 * step it sends the end-tutorial request and waits for it. cmdInput then plays the matching
 * scenario, hooks the quest and mission buttons, offers a skip on the first step and finishes with
 * a window result. cmdRelease destroys the tutorial arrow.
 */
using DRAROTEC;
using UnityEngine;

namespace Simulation
{
	/// <summary>
	/// A panel with nothing to load: creation finishes in its first phase and release does nothing.
	/// </summary>
	public class SimHomeTutorialView : SimPanelView
	{
		SysResourceRequest[]	requests_ = null;

		public SimHomeTutorialView()
		{
		}
		public override void cmdCreate()
		{
			switch( phase ) {
				// gui lib　切り分けプラグラムなら、同期処理なのでいらない
			case 0:
				Done();
				break;
			}
		}

		public override void cmdRelease()
		{
			release_();
			Done();
		}

		protected override void OnDestroy()
		{
			release_();
			
			base.OnDestroy();
		}
		
		protected void release_()
		{
		}
	}

	public class SimHomeTutorialWindow : SimWindowBase
	{
		SimHomeView					baseView_;
		SimWindowInputResult		inputResult_ = null;
		SysCommandRequest			cmdRequest_ = null;

		SimSeqHttpRequestEndTutorial	tutorialEnd_;
		SimSeqScenario seqScenario_;

		public SimHomeTutorialWindow(SimHomeView view)
		{
			baseView_ = view;
		}

		public override void cmdCreate()
		{
			switch (phase)
			{
				case 0:
					//最初次
					if ( SimParamManager.jsonLoginData.nextTutorialId == TutorialDef.START_HOME_1 )
					{						
						// First home step: log it and attach the tutorial arrow to the lead daily
						// mission button, offset by (0, 50).
						GAUtil.LogTutorial(GAUtil.TutorialType.FIRST_HOME);
                        Vector2 offset = new Vector2(0, 50);

                        WaitCommand(SimUIManager.tutorialArrow, SimUIManager.tutorialArrow.cmdCreateAsChild,
							baseView_.leadButtons.buttonDailyMission.transform, false, offset);
					}

					//2枚目
					if ( SimParamManager.jsonLoginData.nextTutorialId == TutorialDef.START_QUEST_BOSS )
					{												
                        Vector2 offset = new Vector2(0, 50);

                        WaitCommand(SimUIManager.tutorialArrow, SimUIManager.tutorialArrow.cmdCreateAsChild,
							baseView_.leadButtons.buttonQuest.transform, false, offset);
					}

					if ( SimParamManager.jsonLoginData.nextTutorialId == TutorialDef.START_HOME_2 )
						
					{
                        // Final step: the end request is kept so cmdCreate phase 2 can wait on it
                        // and cmdInput can read the next id from its result.
                        tutorialEnd_ = new SimSeqHttpRequestEndTutorial
                        {
                            tutorialId = SimParamManager.jsonLoginData.nextTutorialId
                        };

                        GAUtil.LogTutorial(GAUtil.TutorialType.GACHA_TO_HOME);
                        AppsFlyer.trackEvent("af_tutorial_completion", new System.Collections.Generic.Dictionary<string, string> {{ "af_content_id", "TUTORIAL_10000" }}.ToString());
                        // Goes to the wait step instead of advancing to phase 1.
                        goto case 2;
					}

					phase++;
				break;

				case 1:
					Done();
					break;

				case 2:
					// Set because this case is first entered by goto from phase 0; later calls
					// poll here until the request is done, then phase 1 finishes.
					phase = 2;
					if (tutorialEnd_ != null)
					{
						if (!tutorialEnd_.request.isDone)
						{
							break;
						}
						else
						{
							phase = 1;
						}
					}	
				    break;  
			}
		}

		public override void cmdShow()
		{
			switch( phase ) {
			case 0:
				// The first call only advances; the second finishes.
				phase ++;
				break;

			case 1:
				Done();
				break;
			}
		}

		public override void cmdInput()
		{
			switch(phase)
			{
			case 0:
				// Resets phase when reached by goto from phase 101.
				phase = 0;
				inputResult_ = null;
				cmdRequest_  = null;

				// Drops any handlers left from an earlier pass before the step is decided;
				// removing a handler that is not attached changes nothing.
				removeCallback_();

				if( SimParamManager.jsonLoginData.nextTutorialId == TutorialDef.START_HOME_1 ) {
					
					// Menu buttons are disabled for this step, and the scenario request is then
					// waited on in phase 200.
					SimUIManager.menuButtons.isEnable = false;

					// シナリオを表示
					SimSeqScenario scenario = new SimSeqScenario( 10005 );
					cmdRequest_ = scenario.request;
					goto case 200;
				}
				else if( SimParamManager.jsonLoginData.nextTutorialId == TutorialDef.START_QUEST_BOSS ) {

					SimUIManager.menuButtons.isEnable = false;

					// シナリオを表示
					SimSeqScenario scenario = new SimSeqScenario( 10012 );
					cmdRequest_ = scenario.request;
					goto case 200;
				}
				else if( SimParamManager.jsonLoginData.nextTutorialId == TutorialDef.START_HOME_2 ) {
                    // The final step waits on no request here; phase 1 polls until the scenario is
                    // destroyed. If the end request is already done, the next tutorial id is taken
                    // from its result.
                    seqScenario_ = new SimSeqScenario(10019);
					if (tutorialEnd_.request.isDone)
					{
						SimParamManager.jsonLoginData.nextTutorialId = tutorialEnd_.jsonResult.nextTutorialId;
						tutorialEnd_ = null;
					}
				}
				
				phase++;
				break;

			case 1:
				// Only the final step sets seqScenario_; once that scenario is destroyed the
				// window returns to home at top level.
				if (seqScenario_ != null)
				{
					if (seqScenario_.isDestroyed)
					{
						inputResult_ = new SimWindowInputResult()
						{
							changeType = SimWindowChangeType.Top,
							nextWindow = new SimHomeWindow(true),
							select = SimMenuButtonSelect.Home,
						};
	                    Done(inputResult_);
					}
				}
                break;

            case 2:
				phase = 2;
				// A pending request moves to phase 100 before any result is read.
				if( cmdRequest_ != null ) {
					goto case 100;
				}

				if( inputResult_ == null ) {
					inputResult_ = SimUIManager.inputResult;
					if( inputResult_ == null ) {
						break;
					}
				}
				removeCallback_();
				SimUIManager.EndAcceptButtonPress();
				Done( inputResult_ );
				break;

			case 100:
				phase = 100;
				removeCallback_();
				SimUIManager.EndAcceptButtonPress();
				WaitRequest( cmdRequest_ );
				phase++;
				break;

			case 101:
				// A result that is not a window-input result restarts at phase 0, which checks the
				// tutorial id again.
				inputResult_ = cmdRequest_.result as SimWindowInputResult;

				if( inputResult_ != null ) {
					Done( inputResult_ );
					break;

				} else {
					goto case 0;
				}
			
			case 200:
				phase = 200;
				WaitRequest( cmdRequest_ );
				phase++;
				break;

			case 201:
				// After the scenario the arrow is shown and the quest and mission buttons are
				// hooked; the first step then offers a skip, and the others wait for a press in
				// phase 2.
				SimUIManager.tutorialArrow.isDisplay = true;
				cmdRequest_ = null;

				addCallback_();
				
				SimUIManager.BeginAcceptButtonPress();

				if( SimParamManager.jsonLoginData.nextTutorialId == TutorialDef.START_HOME_1 ) {
					goto case 1000;
				} else {
					goto case 2;
				}

			case 1000:	// スキップ確認ダイアルグ
				phase = 1000;

				WaitSequence(SimSeqMessageDialog.CreateTutorialSkip(SysTextData.GetText("tutorial_skip_first_weapon_mission_message"), DRAROTEC.SysUIPanelId.Dialog));
				phase ++;
				break;

			case 1001:	// スキップ確認ダイアログ終了待ち	
				// The dialog result is read as an int; Yes sends the skip request, whose response
				// phase 1002 reads.
				int result = (int)lastRequest.result;
				if (result == SimDialogResult.Yes)
				{
					WaitSequence(new SimSeqHttpRequestSkipTutorial());
				}
				else
				{
					// Declining the skip goes on to wait for a button press; the dialog is not
					// opened again.
					goto case 2;
				}
				phase ++;
				break;

			case 1002:
				phase = 1002;
				// The next tutorial id comes from the skip response, and the window returns to
				// home at top level.
				SimParamManager.jsonLoginData.nextTutorialId = ((SimJsonSkipTutorial)lastRequest.result).nextTutorialId;

				inputResult_ = new SimWindowInputResult()
				{
					changeType = SimWindowChangeType.Top,
					nextWindow = new SimHomeWindow(true),
					select = SimMenuButtonSelect.Home,
				};
				Done( inputResult_ );
				break;
			}
		}

		public override void cmdRelease()
		{
			// The arrow is destroyed only if the UI manager still has one.
			if( SimUIManager.tutorialArrow != null ) {
				WaitCommand(SimUIManager.tutorialArrow, SimUIManager.tutorialArrow.cmdDestroy);
			}
			Done();      
		}

		void addCallback_()
		{		
			// Both lead buttons are hooked without null checks, so both must exist on the view
			// during the tutorial.
			baseView_.leadButtons.buttonQuest.onPressOn += OnPressQuest;
			baseView_.leadButtons.buttonDailyMission.onPressOn += OnPressMission;
		}

		void removeCallback_()
		{
			baseView_.leadButtons.buttonQuest.onPressOn -= OnPressQuest;
			baseView_.leadButtons.buttonDailyMission.onPressOn -= OnPressMission;
		}

		void OnPressQuest( int buttonNo )
		{
			inputResult_ = new SimWindowInputResult()
			{
				changeType			= SimWindowChangeType.Top,
				nextWindow			= new SimQuestMapWindow( SimQuestMapStartType.Normal, -1 ),
				select				= SimMenuButtonSelect.Quest
			};
		}

		void OnPressMission( int buttonNo )
		{
			inputResult_ = new SimWindowInputResult()
			{
				changeType			= SimWindowChangeType.Top,
				nextWindow			= new SimDailyMissionWindow(MissionType.Normal),
				select				= SimMenuButtonSelect.Compe
			};
		}
	}
}
