/*
 * Adds a tutorial step on top of an existing quest detail view, and the solo button is the only
 * one this window listens to. When the next tutorial is the boss quest start, an arrow is placed
 * 50 units above that button. cmdInput waits for a UI result or a solo press; a solo press removes
 * the arrow and moves on to the helper list for the quest. A pending dialog request is awaited in
 * phases 100-101. A window result from that dialog finishes the window, and any other result
 * restarts input at phase 0.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimQuestDetailTutorialWindow : SimWindowBase
	{
		SimQuestDetailView 		baseView_		= null;
		SimWindowInputResult 	inputResult_ 	= null;
		SysCommandRequest 		cmdRequest_		= null;

		SimJsonQuestData questData_ = null;

		public SimQuestDetailTutorialWindow(SimQuestDetailView view, SimJsonQuestData questData)
		{
			baseView_	= view;
			questData_	= questData;
		}

		public override void cmdCreate ()
		{
			switch (phase)
			{
			case 0:
				// チュートリアル
				if (SimParamManager.jsonLoginData.nextTutorialId == TutorialDef.START_QUEST_BOSS)
				{
					Vector2 position = new Vector2(
						baseView_.questDetail.buttonSolo.gameObject.transform.localPosition.x,
						baseView_.questDetail.buttonSolo.gameObject.transform.localPosition.y + 50.0f);

					WaitCommand(SimUIManager.tutorialArrow, SimUIManager.tutorialArrow.cmdCreate, SysUIAnchorType.CenterScale, position);
				}
	
				phase++; break;

			case 1:
				Done (null);
				break;
			}
		}

		//---
		public override void cmdShow()
		{
			switch (phase)
			{
			case 0:
				phase++; break;

			case 1:
				Done (null);
				break;
			}
		}

		//---
		public override void cmdInput()
		{
			switch (phase)
			{
			case 0:
				phase = 0;

				inputResult_ = null;
				cmdRequest_ = null;
				addCallback_ ();

				SimUIManager.BeginAcceptButtonPress ();

				// Turns off the menu buttons while this tutorial step waits for input.
				SimUIManager.menuButtons.isEnable = false;

				if (SimUIManager.tutorialArrow != null)
				{	SimUIManager.tutorialArrow.isDisplay = true;	}
				//---
				phase++; break;

			case 1:
				if (cmdRequest_ != null)
				{
					goto case 100;
				}
				// A solo press sets inputResult_ directly; otherwise the UI manager is polled each
				// tick and the method returns until a result arrives.
				if (inputResult_ == null)
				{
					inputResult_ = SimUIManager.inputResult;
					if (inputResult_ == null) return;
				}
				removeCallback_ ();
				SimUIManager.EndAcceptButtonPress ();

				Done(inputResult_);
				break;

			//---
			case 100:
				phase = 100;

				removeCallback_ ();
				SimUIManager.EndAcceptButtonPress ();

				WaitRequest (cmdRequest_);
				phase++; break;

			case 101:
				inputResult_ = cmdRequest_.result as SimWindowInputResult;
				if (inputResult_ != null)
				{
					Done(inputResult_);
				}
				else
				{
					// A dialog result that is not a window result re-registers the callback and
					// waits for input again.
					goto case 0;
				}
				break;
			}
		}

		//---
		void addCallback_ ()
		{
			baseView_.questDetail.buttonSolo.onPressOn += OnPressSolo;
		}

		//---
		void removeCallback_ ()
		{
			baseView_.questDetail.buttonSolo.onPressOn -= OnPressSolo;
		}

		//---
		void OnPressSolo (int buttonNo)
		{
			if ( SimUIManager.tutorialArrow != null )
			{	WaitCommand (SimUIManager.tutorialArrow, SimUIManager.tutorialArrow.cmdDestroy);	}

			//---
			inputResult_ = new SimWindowInputResult () {
				changeType = SimWindowChangeType.Next,
				nextWindow = new SimQuestHelperListWindow (questData_)
			};
		}
	}
}
