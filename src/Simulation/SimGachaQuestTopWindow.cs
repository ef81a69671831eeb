/*
 * Runs the gacha quest window. It fetches the gacha lineup and the gacha quest list over HTTP, and
 * the quest list as well when no copy is cached. It stores the results in SimParamManager and then
 * has the view build and sort itself. During input, the button handlers only set fields
 * (sortDialog_, cmdRequest_ or inputResult_). The polled cmdInput state machine turns those fields
 * into a sort dialog, a parallel monster-detail command or a window change. The sort choice is
 * restored and saved through SimSortMemorize.
 */
using System;
using DRAROTEC;

namespace Simulation
{
	public class SimGachaQuestTopWindow : SimWindowBase 
	{
		private SimGachaQuestTopView view_ = null;
		private SimWindowInputResult inputResult_ = null;
		private SimSeqSortDialog sortDialog_ = null;
		private SysCommandRequest cmdRequest_ = null;
		private SimSeqHttpRequestGachaLineup gachaLineup_ = null;
		private SimSeqHttpRequestGachaQuestList gachaQuestList_ = null;
		private SimSeqHttpRequestQuestList questList_ = null;

		private SimSortRule sortRule_ = SimSortRule.Numerical;
		private SimSortAttribute sortAttributes_ = SimSortAttribute.All;
		
		public override SimViewBase OnInitialize() 
		{
			// Restores the last saved rule and attributes before the view exists, so that
			// cmdCreate phase 2 applies them.
			SimSortMemorize.Load(SimSortOccasion.GachaQuest, ref sortRule_, ref sortAttributes_);
			menuTitle = SysTextData.GetText("title_gacha_quest");

			gachaLineup_ = new SimSeqHttpRequestGachaLineup();
			gachaQuestList_ = new SimSeqHttpRequestGachaQuestList();
			// The quest list request is created only when there is no cached list; cmdCreate
			// repeats the same null test, so questList_ is read only when it was created.
			if (SimParamManager.jsonQuestList == null) {
				questList_ = new SimSeqHttpRequestQuestList();
				questList_.potato = SysAccount.accountId;
			}
			view_ = new SimGachaQuestTopView();
			return view_;
		}

		public override void cmdCreate() 
		{
			switch (phase) {
			case 0:
				// Each call polls the lineup, then the gacha quest list, then the quest list, in
				// that order. A failed request is replaced by a fresh one and polled again on
				// later calls, with no retry limit.
				if (!gachaLineup_.request.isDone) {
					break;
				}
				if(gachaLineup_.isFail)
				{
					//エラー
					gachaLineup_ = new SimSeqHttpRequestGachaLineup();
				}
				else
				{
					if (!gachaQuestList_.request.isDone) {
						break;
					}
					if(gachaQuestList_.isFail)
					{
						//エラー
						gachaQuestList_ = new SimSeqHttpRequestGachaQuestList();
					}
					else
					{
						if(SimParamManager.jsonQuestList == null)
						{
							if(!questList_.request.isDone)
							{
								break;
							}
							if(questList_.isFail)
							{
								//エラー
								questList_ = new SimSeqHttpRequestQuestList();
								questList_.potato = SysAccount.accountId;
								break;
							}
							else
							{
								SimParamManager.jsonQuestList = questList_.jsonResult;
							}
						}
						

						// The results are stored only after every request has succeeded, and the
						// request fields are then dropped.
						SimParamManager.jsonGachaLineup = gachaLineup_.jsonResult;
						gachaLineup_ = null;
						SimParamManager.jsonGachaQuestList = gachaQuestList_.jsonResult;
						gachaQuestList_ = null;
			
						++phase;
					}
				}
				break;
			case 1:
				// Phase 1 waits for the view's own cmdCreate; phase 2 applies the restored sort
				// once the icons exist.
				WaitCommand(view_, view_.cmdCreate);
				++phase;
				break;
			case 2:
				view_.Sort(sortRule_, sortAttributes_);
				Done();
				break;
			}
		}

		public override void cmdInput() 
		{
			switch (phase)
			{
			// Resets pending actions and subscribes the handlers. During the gear quest option
			// tutorial, a preset Open result makes phase 1 finish immediately and open the
			// tutorial dialog.
			case 0:
				phase = 0;
				inputResult_ = null;
				sortDialog_ = null;
				cmdRequest_ = null;
				
				addCallback_();
				SimUIManager.BeginAcceptButtonPress();

				if(SimTutorialUtil.IsOptionTutorial(TutorialDef.OPTION_GEAR_QUEST))
				{
					inputResult_ = new SimWindowInputResult();
					inputResult_.changeType = SimWindowChangeType.Open;
					inputResult_.nextWindow = new SimTutorialDialogWindow(TutorialDef.OPTION_GEAR_QUEST);
				}

				++phase;
				break;
			case 1:
				// Pending actions are checked in order of priority: the sort dialog first, then
				// the parallel command, then a window result from a handler or from SimUIManager.
				if (sortDialog_ != null) {
					goto case 100;
				}
				else if (cmdRequest_ != null) {
					goto case 200;
				}
				else {
					if (inputResult_ == null) {
						inputResult_ = SimUIManager.inputResult;
						if (inputResult_ == null) {
							break;
						}
					}
					removeCallback_();
					SimUIManager.EndAcceptButtonPress();
					Done(inputResult_);
				}
				break;
			// The handlers are unsubscribed while the dialog runs. Case 101 detaches OnSortChange
			// and jumps to case 0, which subscribes them again.
			case 100:
				phase = 100;
				removeCallback_();
				SimUIManager.EndAcceptButtonPress();
				WaitSequence(sortDialog_);
				++phase;
				break;
			case 101:
				phase = 0;
				sortDialog_.onSortChange -= OnSortChange;
				sortDialog_ = null;
				goto case 0;
			case 200:
				phase = 200;
				removeCallback_();
				SimUIManager.EndAcceptButtonPress();
				WaitRequest(cmdRequest_);
				++phase;
				break;
			case 201:
				// A long-press command that yields a SimWindowInputResult ends the window; any
				// other result restarts input at phase 0.
				inputResult_ = cmdRequest_.result as SimWindowInputResult;
				if (inputResult_ != null) {
					Done(inputResult_);
				}
				else {
					goto case 0;
				}
				break;
			}
		}

		public override void cmdShow()
		{
			SimUIManager.ticker.Setup(TickerDef.QUEST_GEAR);
			SelfCommand(base.cmdShow, args[0]);
			Done();
		}

		/// <summary>
		/// args[0] is the monster id. Phase 0 fetches its detail and phase 1 moves to the profile
		/// window using the fetched monster.
		/// </summary>
		public void cmdMonsterPedia()
		{
			switch(phase)
			{
			case 0:
				WaitSequence(new SimSeqHttpRequestMonsterDetail(){ monsterId = (int)args[0] });
                ++phase;
				break;
			case 1:
				Done(new SimWindowInputResult(){ changeType = SimWindowChangeType.Next, nextWindow = new SimMonsterDetailProfileWindow(((SimJsonMonsterDetail)lastRequest.result).monster)});
				break;
			}
		}

		
		private void addCallback_()
		{
			view_.buttonSort.button.onPressOn += OnPressSortButton;
			foreach (SimUICommonIcon icon in view_.iconGallery.icons)
			{
				icon.button.onClick += OnPressMonster;
				icon.button.onLongTap += OnLongPressMonster;
			}
		}
		
		private void removeCallback_()
		{
			view_.buttonSort.button.onPressOn -= OnPressSortButton;
			foreach (SimUICommonIcon icon in view_.iconGallery.icons)
			{
				icon.button.onClick -= OnPressMonster;
				icon.button.onLongTap -= OnLongPressMonster;
			}
		}
		
		private void OnPressSortButton(int buttonNo)
		{
			sortDialog_ = new SimSeqSortDialog(sortRule_, sortAttributes_, SimSortDialogType.GearQuest);
			sortDialog_.onSortChange += OnSortChange;
		}
		
		private void OnSortChange (SimSortRule sortRule, SimSortAttribute sortAttributes)
		{
			// Re-sorts and saves only when the rule or attributes actually changed.
			if(sortRule_ != sortRule || sortAttributes_ != sortAttributes)
			{
				sortRule_ = sortRule;
				sortAttributes_ = sortAttributes;
				view_.Sort (sortRule_, sortAttributes_);
				SimSortMemorize.Save(SimSortOccasion.GachaQuest, sortRule_, sortAttributes_, 0);
			}

		}
		private void OnPressMonster(int buttonNo)
		{
			inputResult_ = new SimWindowInputResult();
			// buttonNo is the list index assigned by the view, so it selects the entry that
			// belongs to the tapped icon.
			inputResult_.nextWindow = new SimQuestDifficultyWindow(SimParamManager.jsonGachaQuestList.questData[buttonNo]);
			inputResult_.changeType = SimWindowChangeType.Open;
		}
		private void OnLongPressMonster(int buttonNo)
		{
			cmdRequest_ = SelfCommandParallel(cmdMonsterPedia, SimParamManager.jsonGachaQuestList.questData [buttonNo].monsterId);
		}
	}
}
