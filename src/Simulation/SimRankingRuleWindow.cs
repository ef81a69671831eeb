/*
 * Shows the ranking rule pages one at a time. Each press of the rule button advances the page, and
 * once the view's SetPage rejects the next page, input finishes with a Back result. Creation
 * builds the view and starts at page 0.
 */
using UnityEngine;

namespace Simulation
{
	public class SimRankingRuleWindow : SimWindowBase
	{
		private SimJsonEventQuestData                               _eventMainData;

		private SimRankingRuleView  view_;
		private SimWindowInputResult inputResult_;
		private SimCallFrom callFrom_ = SimCallFrom.EventQuest;

        private int _page = 0;

		public SimRankingRuleWindow()
		{
		}

		public override SimViewBase OnInitialize()
		{
			menuTitle = DRAROTEC.SysTextData.GetText("ranking_window_title_rule");

			view_ = new SimRankingRuleView();

			return view_;
		}

		public override void cmdCreate()
		{
			switch(phase)
			{
			case 0:
				WaitCommand(view_, view_.cmdCreate);
				phase += 1;
				break;
			case 1:
                _page = 0;
                view_.rankingRule.SetPage(_page);
                Done();
				break;
			}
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
				// Input ends when the button handler sets Back or SimUIManager supplies a result.
				if(inputResult_ == null)
				{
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
            view_.rankingRule.buttonRule.onPressOn += OnPressRule;
		}
		private void removeCallback_()
		{
            view_.rankingRule.buttonRule.onPressOn -= OnPressRule;
		}

        private void OnPressRule(int buttonNo)
        {
            _page += 1;

            // E.g. if the view accepts pages 0 to 2, the third press asks for page 3, gets false
            // and returns Back.
            bool setpe_result = view_.rankingRule.SetPage(_page);
            if(!setpe_result)
            {
                inputResult_ = new SimWindowInputResult() { changeType = SimWindowChangeType.Back };
            }
        }
    }
}
