/*
 * Window that fetches the helper list over HTTP, stores it in SimParamManager.jsonQuestHelper and
 * then has the view build from that data. cmdCreate retries the request until it succeeds. In
 * cmdInput, phase 0 wires the cell and reload callbacks and phase 1 waits for a press. A reload
 * request goes through phases 101 and 102, which refetch the list, rebuild the cells and return to
 * phase 0 so the callbacks are attached to the new cells. During the boss tutorial the input step
 * opens a tutorial window straight away.
 */
using DRAROTEC;

namespace Simulation
{
	public class SimQuestHelperListWindow : SimWindowBase
	{
		private SimQuestHelperListView			view_;
		private SimWindowInputResult			inputResult_;
		private SimSeqHttpRequestQuestHelper	questHelper_;
		private SimJsonQuestData				questData_;
		private bool							reload_;

		public SimQuestHelperListWindow(SimJsonQuestData questData)
		{
			questData_ = questData;
		}

		public override SimViewBase OnInitialize()
		{
			menuTitle = SysTextData.GetText("title_quest_friend_select");
			// The request starts here, and cmdCreate only polls it.
			questHelper_ = new SimSeqHttpRequestQuestHelper();

			view_ = new SimQuestHelperListView();
			return view_;
		}

		public override void cmdCreate()
		{
			switch (phase) {
			case 0:
				{
					// Breaking leaves phase at 0, so the next call polls the request again.
					if (!questHelper_.request.isDone) {
						break;
					}

					if(questHelper_.isFail) {
						// A failed request is replaced by a new one, and this repeats until one
						// succeeds.
						questHelper_ = new SimSeqHttpRequestQuestHelper();
						break;
					}	

					// The result must be stored before view.cmdCreate runs, because the view reads
					// its players from SimParamManager.jsonQuestHelper.
					SimParamManager.jsonQuestHelper = questHelper_.jsonResult;
					if (view != null) {
						WaitCommand(view, view.cmdCreate);
					}
					phase++;
				}
				break;

			case 1:
				tutorialLayout();

				Done(null);
				break;
			}
		}

		public override void cmdInput()
		{
			switch (phase) {
			case 0:
			// Phase 102 is reached after a reload rebuild (101 ends with phase++), and resetting
			// to 0 rebinds the callbacks to the new cells.
			case 102:
				{
					phase = 0;
					inputResult_ = null;
					addCallback_();

					SimUIManager.BeginAcceptButtonPress();

					if (SimParamManager.jsonLoginData.nextTutorialId == TutorialDef.START_QUEST_BOSS) {
						inputResult_ = new SimWindowInputResult() {
							changeType = SimWindowChangeType.Open,
							nextWindow = new SimQuestHelperListTutorialWindow(view_, questData_)
						};
						phase = 1;
						Done(inputResult_);
					}else{
						phase++;
					}
				}
				break;

			case 1:
				// When reload was pressed, no input result is waited for.
				if (!reload_) {
					if (inputResult_ == null) {
						inputResult_ = SimUIManager.inputResult;
						if (inputResult_ == null) {
							return;
						}
					}
				}
				removeCallback_();
				SimUIManager.EndAcceptButtonPress();

				if (!reload_) {
					Done(inputResult_);
				}else{
					// Setting 100 and then incrementing lands on 101, so case 100 is skipped on
					// this path and the new request is polled in 101.
					phase = 100;
					questHelper_ = new SimSeqHttpRequestQuestHelper();
					phase++;
				}
				break;

			case 100://reload
				questHelper_ = new SimSeqHttpRequestQuestHelper();
				phase++;
				break;

			case 101:
				if(!questHelper_.request.isDone) break;
				if(questHelper_.isFail) {
					questHelper_ = new SimSeqHttpRequestQuestHelper();
					break;
				}
				SimParamManager.jsonQuestHelper = questHelper_.jsonResult;
				WaitCommand(view_, view_.cmdCreateCell);
				phase++;
				break;
			}
		}

		public override void cmdShow ()
		{
			SimUIManager.ticker.Setup(TickerDef.QUEST_FRIEND);
			SelfCommand(base.cmdShow, args[0]);
			Done(null);
		}


		private void addCallback_()
		{
			int i = 0;
			foreach (SimUICellFriend cellFriend in view_.cellFriends) {
				// buttonNo follows list order, so the handlers can index cellFriends by it.
				cellFriend.button.buttonNo = i;
				cellFriend.button.onClick += OnPressFriend;
				cellFriend.button.onLongTap += OnLongTapFriend;

				i++;
			}

			view_.buttonReload.onPressOn += OnPressReload;

			reload_ = false;
		}

		private void removeCallback_()
		{
			foreach (SimUICellFriend cellFriend in view_.cellFriends) {
				cellFriend.button.onClick -= OnPressFriend;
				cellFriend.button.onLongTap -= OnLongTapFriend;
			}

			view_.buttonReload.onPressOn -= OnPressReload;
		}

		private void OnPressFriend(int buttonNo)
		{
			// The cell's listIndex, not its buttonNo, selects the entry in the helper array.
			int index = view_.cellFriends[buttonNo].listIndex;
			inputResult_ = new SimWindowInputResult() {
				changeType = SimWindowChangeType.Next,
				nextWindow = new SimQuestDeckSelectWindow(questData_, SimParamManager.jsonQuestHelper.helper[index])
			};
		}
		private void OnLongTapFriend(int buttonNo)
		{
			int index = view_.cellFriends[buttonNo].listIndex;
			inputResult_ = new SimWindowInputResult() {
				changeType = SimWindowChangeType.Next,
				nextWindow = new SimHunterDetailWindow(SimParamManager.jsonQuestHelper.helper[index])
			};
		}
		private void OnPressReload(int buttonNo)
		{
			// Only sets the flag, and cmdInput phase 1 acts on it on its next call.
			reload_ = true;
		}

		private void tutorialLayout()
		{
			if(SimParamManager.jsonLoginData.nextTutorialId == TutorialDef.START_QUEST_BOSS){
				// The reload button is disabled during the boss tutorial.
				view_.buttonReload.isEnable = false;
			}
		}

	}
}
