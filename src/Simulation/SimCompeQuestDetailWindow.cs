/*
 * Shows a competition quest's detail window and waits for the player to pick solo, multi, friend
 * multi or the rules. The view is built from the quest and the base data found by its questId.
 * Button handlers store the chosen next window in inputResult_. The three battle buttons also set
 * battleStart_, so their result first passes a competition consume check and is then returned. The
 * rule button returns its result directly.
 */
using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// 大会クエスト詳細
	/// </summary>
	public class SimCompeQuestDetailWindow :
		SimWindowBase
	{
		SimJsonQuestData questData_;
		SimJsonQuestBaseData questBaseData_;

		SimCompeQuestDetailView view_ = null;

		SimWindowInputResult inputResult_ = null;

		/// <summary>
		/// Set only by the three battle handlers and cleared on every exit from phase 2.
		/// </summary>
		private bool battleStart_ = false;
		//=========================================================================
		public SimCompeQuestDetailWindow(SimJsonQuestData questData)
		{
			questData_ = questData;
			questBaseData_ = SimBaseDataUtil.GetCompeQuestBaseData(questData_.questId);
		}

		public override SimViewBase OnInitialize()
		{
			menuTitle = SysTextData.GetText("title_quest_detail");
			view_ = new SimCompeQuestDetailView(questData_, questBaseData_);
			return view_;
		}

		public override void cmdInput()
		{
			switch (phase)
			{
				case 0:
					// Cleared before the buttons are hooked, so a result left from an earlier pass
					// cannot end this one.
					inputResult_ = null;
					addCallback_();
					SimUIManager.BeginAcceptButtonPress();
					phase++;
					break;
				case 1:
					// A handler may already have filled inputResult_; otherwise the manager's
					// result is polled, and the step repeats while both are null.
					if (inputResult_ == null)
					{
						inputResult_ = SimUIManager.inputResult;

						if(inputResult_ == null)
							return;
					}
					// Handlers are unhooked before the check runs, so later presses cannot replace
					// the chosen result.
					removeCallback_();
					SimUIManager.EndAcceptButtonPress();

					if (!battleStart_)
					{
						Done(inputResult_);
					}
					else
					{
						// Runs the consume check for the quest's license; phase 2 reads its
						// outcome from lastRequest.
						WaitSequence(new SimSeqConsumeCheck(SimConsumeType.Competition, questData_.license));
						phase++;
						break;
					}
					break;
				case 2:
					// The check returns either a SimWindowInputResult, which is used in place of
					// the chosen window, or a bool.
					if (lastRequest.result is SimWindowInputResult)
					{
						battleStart_ = false;

						Done(lastRequest.result as SimWindowInputResult);
						return;
					}
					// False goes back to phase 0, which re-hooks the buttons and waits for a new
					// press.
					if (!(bool)lastRequest.result)
					{
						battleStart_ = false;
						phase = 0;
						return;
					}
					battleStart_ = false;
					// True finishes with the window the pressed button chose, e.g. solo opens the
					// helper list for this quest.
					Done(inputResult_);
					break;
			}
		}
		//=========================================================================
		private void addCallback_()
		{
			view_.questDetail.buttonSolo.onPressOn += OnPressSolo;
			view_.questDetail.buttonMulti.onPressOn += OnPressMulti;
			view_.questDetail.buttonMultiFriend.onPressOn += OnPressMultiFriend;
			view_.ruleButton.onPressOn += OnPressRule;
		}

		private void removeCallback_()
		{
			view_.questDetail.buttonSolo.onPressOn -= OnPressSolo;
			view_.questDetail.buttonMulti.onPressOn -= OnPressMulti;
			view_.questDetail.buttonMultiFriend.onPressOn -= OnPressMultiFriend;
			view_.ruleButton.onPressOn -= OnPressRule;
		}

		private void OnPressSolo(int buttonNo)
		{
			battleStart_ = true;
			inputResult_ = new SimWindowInputResult() { changeType = SimWindowChangeType.Next, nextWindow = new SimCompeHelperListWindow(questData_.questId) };
		}

		private void OnPressMulti(int buttonNo)
		{
			battleStart_ = true;
			// Same target window as OnPressMultiFriend; the two differ only in the second
			// argument, false here.
			inputResult_ = new SimWindowInputResult() { changeType = SimWindowChangeType.Next, nextWindow = new SimCompeDeckSelectMultiWindow(questData_.questId, false) };
		}

		private void OnPressMultiFriend(int buttonNo)
		{
			battleStart_ = true;
			inputResult_ = new SimWindowInputResult() { changeType = SimWindowChangeType.Next, nextWindow = new SimCompeDeckSelectMultiWindow(questData_.questId, true) };
		}

		private void OnPressRule(int buttonNo)
		{
			// Opens rather than moves to the rule window, and leaves battleStart_ unset, so phase
			// 1 finishes without the consume check.
			inputResult_ = new SimWindowInputResult() { changeType = SimWindowChangeType.Open, nextWindow = new SimCompeRuleWindow() };
		}
	}
}
