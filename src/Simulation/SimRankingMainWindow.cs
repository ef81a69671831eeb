/*
 * Drives the ranking top window. During creation it waits for the ranking event info request
 * started in OnInitialize and stores a successful result in SimParamManager.jsonRankingEventInfo
 * before building the view; on failure it ends creation with a Back result. cmdShow passes that
 * stored info to the view's Setup. cmdInput hooks the rule, ranking and reward buttons, and each
 * one opens its own window as the next window. Input ends once a button handler or SimUIManager
 * supplies a result, and the callbacks are removed before Done so later presses cannot overwrite
 * it.
 */
using UnityEngine;

namespace Simulation
{
	/**
	 * ランキングトップウィンドウ
	 */
	public class SimRankingMainWindow : SimWindowBase
	{
        private SimSeqHttpRequestRankingEventInfo _requestRankingEventInfo;

		private SimRankingMainView  view_;
		private SimWindowInputResult inputResult_;
		private SimCallFrom callFrom_ = SimCallFrom.EventQuest;

		public SimRankingMainWindow()
		{
		}

		public override SimViewBase OnInitialize()
		{
			menuTitle = DRAROTEC.SysTextData.GetText("ranking_window_title_main");

			view_ = new SimRankingMainView();

            _requestRankingEventInfo = new SimSeqHttpRequestRankingEventInfo();

			return view_;
		}

		public override void cmdCreate()
		{
			switch(phase)
			{
			case 0:
				{
                    if (_requestRankingEventInfo != null)
                    {
                        // Returns without advancing phase until the HTTP request finishes, so the
                        // view is never built from missing data.
                        if (!_requestRankingEventInfo.request.isDone) return;

                        if (_requestRankingEventInfo.isSuccess)
                        {
                            SimParamManager.jsonRankingEventInfo = _requestRankingEventInfo.jsonResult;
                        }
                        else
                        {
                            inputResult_ = new SimWindowInputResult() { changeType = SimWindowChangeType.Back };

                            // The title is cleared along with the Back result, and creation ends
                            // here without building the view.
                            menuTitle = string.Empty;
                            Done(inputResult_);
                            return;
                        }
                        _requestRankingEventInfo = null;
                    }
                    
                    phase += 1;
				}
				break;
			case 1:
				WaitCommand(view_, view_.cmdCreate);
				phase += 1;
				break;
			case 2:
                Done();
				break;
			}
		}

		/*
		 * 解放
		 */
		public override void cmdRelease()
		{
			// Only a request that still exists and is not already being destroyed is destroyed
			// here; a successful create has already set the field to null.
			if( _requestRankingEventInfo != null && !_requestRankingEventInfo.isDestroying)
			{
				_requestRankingEventInfo.Destroy();
				_requestRankingEventInfo = null;
			}
			Done();
		}

        public override void cmdShow()
        {
            view_.rankingMain.Setup(SimParamManager.jsonRankingEventInfo);
            SelfCommand(base.cmdShow, args[0]);
            Done();
        }

        public override void cmdInput()
		{
			switch(phase)
			{
			case 0:
				inputResult_ = null;
				addCallback_ ();

				SimUIManager.BeginAcceptButtonPress();

				phase += 1;
				break;
			case 1:
				if(inputResult_ == null)
				{
					// A button callback may already have set inputResult_; otherwise the result is
					// read from SimUIManager, and the step waits while both are null.
					inputResult_ = SimUIManager.inputResult;
					if(inputResult_ == null)
						return;
				}
				removeCallback_ ();
				SimUIManager.EndAcceptButtonPress();

				Done(inputResult_);
				break;
			}
		}

		private void addCallback_()
		{
            view_.rankingMain.buttonRule.onPressOn += OnPressRule;
            view_.rankingMain.buttonRanking.onPressOn += OnPressRanking;
            view_.rankingMain.buttonReward.onPressOn += OnPressReward;
		}
		private void removeCallback_()
		{
            view_.rankingMain.buttonRule.onPressOn -= OnPressRule;
            view_.rankingMain.buttonRanking.onPressOn -= OnPressRanking;
            view_.rankingMain.buttonReward.onPressOn -= OnPressReward;
		}

        private void OnPressRule(int buttonNo)
        {
            inputResult_ = new SimWindowInputResult() { nextWindow = new SimRankingRuleWindow(), changeType = SimWindowChangeType.Next };
        }

		private void OnPressRanking(int buttonNo)
		{
            inputResult_ = new SimWindowInputResult() { nextWindow = new SimRankingListWindow(), changeType = SimWindowChangeType.Next };
		}

        private void OnPressReward(int buttonNo)
        {
            inputResult_ = new SimWindowInputResult() { nextWindow = new SimRankingRewardListWindow(), changeType = SimWindowChangeType.Next };
        }
    }
}
