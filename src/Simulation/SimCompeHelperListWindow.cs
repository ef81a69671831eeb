/*
 * Shows the helper list for a competition quest. cmdCreate waits for the helper request and stores
 * its result in SimParamManager.jsonCompeHelper before running the view's create. cmdInput wires
 * each helper cell and waits for a result. A tap opens the deck selection with that helper. A long
 * tap opens the helper's hunter detail.
 */
namespace Simulation
{
	using DRAROTEC;
	
	/// <summary>
	/// ヘルパー選択ウィンドウ.
	/// </summary>
	public class SimCompeHelperListWindow : SimWindowBase
	{
		SimQuestHelperListView view_;
		SimWindowInputResult inputResult_;
		SimSeqHttpRequestCompeHelper questHelper_;

		int questId_;
		
		public SimCompeHelperListWindow(int questId)
		{
			questId_ = questId;
		}
		
		public override SimViewBase OnInitialize()
		{
			menuTitle = SysTextData.GetText("title_quest_deck_select");
			
			// Created at initialization; cmdCreate phase 0 polls it until done.
			questHelper_ = new SimSeqHttpRequestCompeHelper();
			
			view_ = new SimQuestHelperListView(true);
			return view_;
		}

		public override void cmdCreate()
		{
			switch(phase)
			{
				case 0:
					if(!questHelper_.request.isDone){ break; }
					
					// Stored globally because both press handlers index into this helper array.
					SimParamManager.jsonCompeHelper = questHelper_.jsonResult;
					
					// If there is no view, only the phase advances.
					if(view != null){ WaitCommand(view, view.cmdCreate); }
					++phase;
					break;
				case 1:
					Done(null);
					break;
			}
		}
		
		public override void cmdInput()
		{
			switch(phase)
			{
				case 0:
					inputResult_ = null;
					addCallback_();
					SimUIManager.BeginAcceptButtonPress();
					++phase;
					break;
				case 1:
					if(inputResult_ == null)
					{
						inputResult_ = SimUIManager.inputResult;
						if(inputResult_ == null)
						{
							break;
						}
					}
					
					removeCallback_();
					SimUIManager.EndAcceptButtonPress();
					
					Done(inputResult_);
					break;
			}
		}

		void addCallback_()
		{
			// Each cell's button number is its position in cellFriends, e.g. the third cell gets
			// 2, which the handlers use to find the cell again.
			int buttonNo = 0;
			foreach(var cell in view_.cellFriends)
			{
				cell.button.buttonNo   = buttonNo;
				cell.button.onClick   += OnPressFriend;
				cell.button.onLongTap += OnLongTapFriend;
				buttonNo++;
			}
		}
		
		void removeCallback_()
		{
			foreach(var cell in view_.cellFriends)
			{
				cell.button.onClick   -= OnPressFriend;
				cell.button.onLongTap -= OnLongTapFriend;
			}
		}
		
		void OnPressFriend(int buttonNo)
		{
			// The cell's listIndex, not the button number, selects the entry in the helper array.
			var listIndex = view_.cellFriends[buttonNo].listIndex;
			inputResult_ = new SimWindowInputResult()
			{
				changeType = SimWindowChangeType.Next,
				nextWindow = new SimCompeDeckSelectWindow(questId_, SimParamManager.jsonCompeHelper.helper[listIndex])
			};
		}
		
		void OnLongTapFriend(int buttonNo)
		{
			var listIndex = view_.cellFriends[buttonNo].listIndex;
			inputResult_ = new SimWindowInputResult()
			{
				changeType = SimWindowChangeType.Next,
				nextWindow = new SimHunterDetailWindow(SimParamManager.jsonCompeHelper.helper[listIndex])
			};
		}
	}
}
