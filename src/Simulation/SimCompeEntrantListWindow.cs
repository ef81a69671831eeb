/*
 * A window that shows the entrant list for one quest and waits for its OK button. cmdCreate lets
 * the view build itself. cmdShow runs the base show and destroys the resources, ticker and menu
 * button UIs. It then switches to the background-fade composition and fades in only when args[0]
 * is 1. cmdInput hooks the OK button: a press records an Exit result and sets battleStart_, and
 * the quest id is then written to the cross-scene parameters before Done returns the result.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimCompeEntrantListWindow : SimWindowBase
	{
        SimCompeEntrantListView view_		    = null;
        SimWindowInputResult    inputResult_    = null;

        public SimCompeEntrantListWindow( int questId)
        {
            questId_        = questId;
        }
        int questId_;
        /// <summary>
        /// Set only by OnPressOk; when input ends through SimUIManager.inputResult instead, the
        /// quest parameters are left untouched.
        /// </summary>
        bool battleStart_ = false;

        public override SimViewBase OnInitialize()
        {
            view_ = new SimCompeEntrantListView();
            return view_;
        }

		/**
		 *  @brief	作成処理：ビューの作成など.
		 */
		public override void cmdCreate()
		{
			switch( phase )
			{
			case	0:
                // With a null view, creation still advances and finishes on the next call without
                // waiting.
                if (view != null)
                {
                    WaitCommand(view, view.cmdCreate);
                }

				++phase;
				break;
			case	1:
				Done();
				break;
			}
		}

		public override void cmdShow()
		{
			switch( phase )
			{
			case 0:
				phase = 0;
				SelfCommand( base.cmdShow, args );
				WaitCommand( SimUIManager.resources,   SimUIManager.resources.cmdDestroy );
				WaitCommand( SimUIManager.ticker,      SimUIManager.ticker.cmdDestroy );
				WaitCommand( SimUIManager.menuButtons, SimUIManager.menuButtons.cmdDestroy );
				++phase;
				break;
			case 1:
				// 演出設定（背景フェードタイプに変更）.
				SimUIManager.compositionType = SimWindowCompositionType.FadeBG;
			
				// args[0] is cast to int; any value other than 1 ends here without the 0.2 second
				// fade.
				if( (int)args[0] != 1 ){ Done(); return; } // 遷移時のみフェードイン.
				WaitSequence( new SysSeqFadeClear( 0.2f ) );
				++phase;
				break;
			case 2:
				Done();
				break;
			}
		}

		/**
		 *  @brief	入力処理.
		 */
		public override void cmdInput()
		{
			switch( phase )
			{
			case	0:
				phase        = 0;
				inputResult_ = null;
				addCallback_();
				SimUIManager.BeginAcceptButtonPress();
				++phase;
				break;

			case 1:
				// A press sets inputResult_ directly, so the manager's result is polled only while
				// no button has been pressed.
				if( inputResult_ == null )
				{
					inputResult_ = SimUIManager.inputResult;
					// No result yet: return with phase still 1 and poll again on the next call.
					if( inputResult_ == null ){ return; }
				}

				removeCallback_();
				SimUIManager.EndAcceptButtonPress();
                // Results from the manager end input here; only the OK path goes on to phase 2.
                if(!battleStart_)
                {
                    Done(inputResult_); return;
                }
				++phase;
				break;

			case 2:
				// Stores questId_ for the next scene together with isNewQuest set to false.
				SimParamManager.callOtherScene.questId = questId_;
				SimParamManager.callOtherScene.isNewQuest = false;
				Done(inputResult_); return;
			}
		}

		// コールバック設定.
		private void addCallback_()
		{
			view_.hunterList.okButton.onPressOn += OnPressOk;
		}

		// コールバック除去.
		private void removeCallback_()
		{
			view_.hunterList.okButton.onPressOn -= OnPressOk;
		}

		private void OnPressOk( int buttonNo )
		{
			inputResult_ = new SimWindowInputResult();
			inputResult_.changeType = SimWindowChangeType.Exit;

            battleStart_ = true;
		}
	}
}
