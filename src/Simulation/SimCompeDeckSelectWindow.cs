/*
 * Lets the player pick a deck for a solo competition quest with an already chosen helper. cmdInput
 * wires the buttons and waits for a result. If OK was pressed, it requests the solo battle
 * parameters for the quest, helper and deck. It then stores the battle parameter, entry players
 * and calling scene in SimParamManager before returning the entrant-list result. Any other result
 * ends the window at once.
 */
namespace Simulation
{
	using DRAROTEC;
	
	/// <summary>
	/// デッキ選択ウィンドウ.
	/// </summary>
	public class SimCompeDeckSelectWindow : SimWindowBase
	{
		SimQuestDeckSelectView view_;
		SimWindowInputResult inputResult_;
		/// <summary>
		/// Set only by OnPressOK; decides whether phase 1 asks for battle parameters or finishes
		/// directly.
		/// </summary>
		bool battleStart_;

		SimJsonPlayerData helper_;
		int questId_;
		
		public SimCompeDeckSelectWindow(int questId, SimJsonPlayerData helper)
		{
			questId_ = questId;
			helper_ = helper;
		}
		
		public override SimViewBase OnInitialize()
		{
			menuTitle = SysTextData.GetText("title_quest_deck_select");
			view_ = new SimQuestDeckSelectView(helper_);
			return view_;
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
					// Results that came from SimUIManager rather than OK finish here with no
					// request.
					if(!battleStart_)
					{
						Done(inputResult_);
						break;
					}
					
					// helper_.userId is read, so the helper passed to the constructor must be
					// non-null.
					WaitSequence(new SimSeqHttpRequestCompeSoloBattleParameter()
					{
						questId = questId_,
						helperUserId = helper_.userId,
						deckNo = view_.deckId
					});
					++phase;
					break;
				case 2:
					//クエストの戦闘パラメーターをセットしてバトルに遷移する
					var jsonData       = (SimJsonCompeSoloBattleParameter)lastRequest.result;
					var jsonQuestBase  = SimBaseDataUtil.GetCompeQuestBaseData(questId_);
					
					SimParamManager.battleParameter = new SimBattleParameter()
					{
						battleData      = jsonData.battleParameter
						, difficulty    = 1
						, cp            = jsonData.cp
						, questName     = (jsonQuestBase != null) ? SimQuestUtil.GetQuestTitleTwoLine(jsonQuestBase) : string.Empty
						, isCompe       = true
					};
					SimParamManager.jsonCompeEntryPlayerData = jsonData.entryPlayer;
					SimParamManager.callOtherScene = new SimCallOtherScene()
					{
						callFrom = SimCallFrom.Competition,
						questId = questId_
					};
					// inputResult_ is still the entrant-list result built in OnPressOK.
					Done(inputResult_);
					break;
			}
		}
		
		void addCallback_()
		{
			view_.questButtonOK.onPressOn                += OnPressOK;
			view_.questDeckSelect.buttonLeft.onPressOn   += OnPressLeft;
			view_.questDeckSelect.buttonRight.onPressOn  += OnPressRight;
		}
		
		void removeCallback_()
		{
			view_.questButtonOK.onPressOn                -= OnPressOK;
			view_.questDeckSelect.buttonLeft.onPressOn   -= OnPressLeft;
			view_.questDeckSelect.buttonRight.onPressOn  -= OnPressRight;
		}
		
		
		void OnPressOK(int buttonNo)
		{
			// The fade-to-black transition is chosen before the next window is set.
			SimUIManager.compositionType = SimWindowCompositionType.FadeBlack;
			inputResult_ = new SimWindowInputResult()
			{
				changeType = SimWindowChangeType.Next,
				nextWindow = new SimCompeEntrantListWindow(questId_)
			};
			battleStart_ = true;
		}
		
		void OnPressLeft(int buttonNo)
		{
			view_.questDeckSelect.Scroll(-1);
		}
		
		void OnPressRight(int buttonNo)
		{
			view_.questDeckSelect.Scroll(1);
		}
	}
}
