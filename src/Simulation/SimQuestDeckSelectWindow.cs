/*
 * Solo deck-select window. It first loads deck data and builds its view, then shows the deck
 * currently chosen on the home screen and waits for a button press. OK starts a battle-parameter
 * request, using the ranking or the normal variant. When the request succeeds, the window fills
 * the shared battle state, deducts stamina and leaves with the Exit result that OK stored. The
 * equip button may first open a tutorial-skip dialog, handled in phases 100 and 101, before it
 * leads to the equip window. During the quest tutorial, phase 4 holds input back until the
 * narration closes.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// Solo deck-select window: on OK it fetches battle parameters, then sets up shared battle
	/// state and leaves with Exit.
	/// </summary>
	public class SimQuestDeckSelectWindow : SimWindowBase
	{
		SimQuestDeckSelectView view_ = null;
		SimWindowInputResult inputResult_ = null;
		SysCommandRequest cmdRequest_ = null;

		SimJsonPlayerData helper_ = null;
		SimJsonQuestData questData_ = null;
		SimJsonQuestBaseData	questBaseData_ = null;
		/// <summary>
		/// Set only by OnPressOK and cleared when the parameter request fails; it makes phase 2
		/// send the request instead of finishing with the stored result.
		/// </summary>
		bool battleStart_ = false;

		// チュートリアルスクリプト.
		SimSeqScenario tutorialScenario_ = null;

		/// <summary>
		/// Cleared once its deck data is copied, so cmdCreate phase 0 waits on it only the first
		/// time.
		/// </summary>
		SimSeqHttpRequestGetDeckData deckDataRequest_ = null; 

		public SimQuestDeckSelectWindow (SimJsonQuestData questData, SimJsonPlayerData helper)
		{
			questData_ = questData;
			// May be null; phase 3 then uses an empty quest name.
			questBaseData_ = SimBaseDataUtil.GetBaseData(questData);
			helper_ = helper;
		}

		public override SimViewBase OnInitialize ()
		{
			menuTitle = SysTextData.GetText ("title_quest_deck_select");

			view_ = new SimQuestDeckSelectView (helper_);
			// デッキデータリクエスト.
			deckDataRequest_ = new SimSeqHttpRequestGetDeckData ();

			return view_;
		}

		//---
		public override void cmdCreate()
		{
			switch (phase)
			{
			case 0:
				// Breaking with phase still 0 makes the next pass poll the request again.
				if (deckDataRequest_ != null)
				{
					if (!deckDataRequest_.request.isDone) break;

					// デッキデータ更新.
					SimParamManager.jsonDeckDatas = deckDataRequest_.jsonResult.deckData;
					deckDataRequest_ = null;
				}

				// The view must finish creating first, because SetupQuestLimitation in phase 1
				// uses the deck list the view builds.
				WaitCommand(view_, view_.cmdCreate);
				phase++; break;

            case 1:
                // Unlike the multi window, questData_ is not null-checked here.
                view_.SetupQuestLimitation(questData_.QuestQualifyData);
                Done(null);
                break;
		}
	}

		//---
		public override void cmdShow()
		{
			// カードの所在（ホーム or クエスト）を更新
			if (view_.questDeckSelect != null)
			{	view_.questDeckSelect.changeDeckDisplay_(SimParamManager.jsonDeckDatas[SimParamManager.jsonHome.userParam.deckNo - 1]);	}

			// Unlike the multi window, this passes only the first argument to the base show
			// command.
			SelfCommand (base.cmdShow, args[0]);
			// cmdShow has no phases and finishes in a single pass.
			Done (null);
		}

		//---
		public override void cmdInput()
		{
			switch (phase)
			{
			case 0:
				// During the quest tutorial, an arrow and four highlight areas around the first
				// deck cell are set up, and the equip button is disabled.
				if (SimParamManager.jsonLoginData.nextTutorialId == TutorialDef.START_QUEST_BOSS)
				{
					Vector3 localPosition = view_.questButtonOK.gameObject.transform.localPosition;
					// Places the arrow 300 units below the OK button.
					Vector2 position = new Vector2(localPosition.x, localPosition.y - 300);

					WaitCommand(SimUIManager.tutorialArrow, SimUIManager.tutorialArrow.cmdCreate, SysUIAnchorType.CenterScale, position, false);

					// Every highlight area is 150 by 250 and hangs off the first deck cell; area 0
					// is centred on it and areas 1 to 3 are offset from it.
					Vector2 center = Vector2.zero;
					//--- 
					SimUIManager.tutorialArea.setSave(0, view_.questDeckSelect.cellDecks[0].transform, 150, 250, center);
					SimUIManager.tutorialArea.setSave(1, view_.questDeckSelect.cellDecks[0].transform, 150, 250, new Vector2(-158.0f, 68.0f));
					SimUIManager.tutorialArea.setSave(2, view_.questDeckSelect.cellDecks[0].transform, 150, 250, new Vector2(158.0f, 68.0f));
					SimUIManager.tutorialArea.setSave(3, view_.questDeckSelect.cellDecks[0].transform, 150, 250, new Vector2(314.0f, 0.0f));
					// Nothing in this class turns the equip button back on.
					view_.questButtonChangeEquip.isEnable = false;

					// ナレーションを開く.
					tutorialScenario_ = new SimSeqScenario(10014);
					// Phase 4 waits for the narration to close before input is accepted.
					phase = 4;
				}
				else
				{
					// Outside the tutorial, the window goes straight to accepting input.
					phase++;
					break;
				}
				break;

			case 1:
				// Input restarts here after a failed request or after the narration, so this reset
				// drops any stale result; cmdRequest_ is not reset.
				inputResult_ = null;
				addCallback_ ();
				SimUIManager.BeginAcceptButtonPress ();

				phase++; break;

			// A pending dialog request from the equip button switches to phase 100, which runs on
			// the next pass.
			case 2:
				if (cmdRequest_ != null)
				{	phase = 100; break;	}
				// A button callback may already have set inputResult_; if not, the value is polled
				// from SimUIManager, and the method returns until one arrives.
				if (inputResult_ == null)
				{	inputResult_ = SimUIManager.inputResult;
					if (inputResult_ == null) return;
				}

				// The callbacks are removed before leaving or requesting, so further presses
				// cannot change inputResult_.
				removeCallback_ ();
				SimUIManager.EndAcceptButtonPress ();
				if (!battleStart_)
				{	Done (inputResult_);	}
				else
				{
					// クエストバトル情報要求
					if (!SimParamManager.isRankingQuest)
					{
						// Ranking quests use a separate request and result type; phase 3 casts
						// lastRequest.result to match isRankingQuest.
						WaitSequence(new SimSeqHttpRequestQuestSoloBattleParameter()
							{
								questId = questData_.questId, helperUserId = helper_.userId, deckNo = view_.deckId	
							});
					}
					else 
					{
						WaitSequence(new SimSeqHttpRequestRankingSoloBattleParameter () 
							{
								questId = questData_.questId, helperUserId = helper_.userId, deckNo = view_.deckId
							});
					}
					// Phase 3 runs after WaitSequence completes and reads its outcome from
					// lastRequest.
					phase++;
				}
				break;

			case 3:
				if (SimHttpUtil.IsFail(lastRequest))
				{
					//---
					battleStart_ = false;
					// On any failure the window goes back to accepting input; only an invalid
					// quest id leaves for Bookmark and flags the event quest list for reload.
					phase = 1;

					// Phase is already 1 here, so a result code other than QUEST_FINISH returns
					// the window to input with no message.
					int resCode = SimHttpUtil.GetResCode(lastRequest);
					if (resCode == ResCode.QUEST_FINISH)
					{
						//---
						inputResult_ = new SimWindowInputResult() {	changeType = SimWindowChangeType.Bookmark	};
						SimParamManager.needReLoadEventQuestList = true;
						Done(inputResult_);
					}

					break;
				}

				if (!SimParamManager.isRankingQuest)
				{
					// The cast matches the request type chosen in phase 2 under the same
					// isRankingQuest test.
					SimJsonQuestSoloBattleParameter jsonResult = (SimJsonQuestSoloBattleParameter)lastRequest.result;
					//---
					SimParamManager.battleParameter = new SimBattleParameter()
					{
						battleData = jsonResult.battleParameter,
                        difficulty = 1,
						cp = jsonResult.cp,
						questName = (questBaseData_ != null) ? SimQuestUtil.GetQuestTitleTwoLine(questBaseData_) : string.Empty
					};
				}
				else 
				{
					SimJsonRankingSoloBattleParameter jsonResult = (SimJsonRankingSoloBattleParameter)lastRequest.result;
					//---
					SimParamManager.battleParameter = new SimBattleParameter()
					{
						battleData = jsonResult.battleParameter,
                        difficulty = 1,
						cp = jsonResult.cp,
						questName = (questBaseData_ != null) ? SimQuestUtil.GetQuestTitleTwoLine(questBaseData_) : string.Empty,
						isRanking = true
					};
				}

				// The quest id and the new-quest flag are handed to the battle scene through
				// callOtherScene.
				SimParamManager.callOtherScene.questId = questData_.questId;

				if (SimParamManager.jsonQuestList != null)
				{
					// A quest counts as new only when it is the list's new quest and has never
					// been cleared.
					SimParamManager.callOtherScene.isNewQuest = (SimParamManager.jsonQuestList.newQuestId == questData_.questId
						&& questData_.numClear == 0);
				}

				// Stamina is deducted on the client when the battle starts, and the UI is
				// refreshed from it.
				SimParamManager.jsonHome.userParam.stamina -= questData_.stamina;
				// Called after the deduction so the displayed stamina matches the new value.
				SimUserParamUtil.ApplyToUI();

				//---
				SimParamManager.repeatQuestData = questData_;

				// クエストログ
				GAUtil.LogEvent(GAUtil.EventType.QUEST_ENTER, string.Empty, questData_.questId.ToString(), questData_.stamina);
				// The tutorial step is logged only on the quest tutorial's first boss run.
				if (SimParamManager.jsonLoginData.nextTutorialId == TutorialDef.START_QUEST_BOSS)
				{
					GAUtil.LogTutorial(GAUtil.TutorialType.QUEST);
				}
				// inputResult_ is the Exit result set by OnPressOK.
				Done (inputResult_);
				break;

			// The arrow check keeps phase 4 waiting unless an arrow exists to be shown again.
			case 4:
				// ナレーションを閉じたことを確認する
				if (tutorialScenario_ != null && SimUIManager.tutorialArrow != null && tutorialScenario_.isDestroyed)
				{
					// 次のステップに移行する前に矢印を表示状態にしておく
					SimUIManager.tutorialArrow.isDisplay = true;
					phase = 1;
				}

				break;

				//---
			case 100:
				phase = 100;

				removeCallback_ ();
				SimUIManager.EndAcceptButtonPress ();

				// Phase 101 runs only after the dialog request completes.
				WaitRequest (cmdRequest_);
				phase++; break;

			case 101:
				// The dialog result is compared as an int against SimDialogResult.Skip.
				int result = (int)cmdRequest_.result;
				if (result == SimDialogResult.Skip)
				{
					WaitSequence(new SimSeqHttpRequestEndTutorial()
					{
						tutorialId = TutorialDef.OPTION_EQUIP_CHANGE
					});

					SimTutorialUtil.DeleteOptionTutorial(TutorialDef.OPTION_EQUIP_CHANGE);
				}

				// Clearing the request stops phase 2 from jumping back to 100; phase 2 then finds
				// inputResult_ set and ends with Next to the equip window, whether or not the
				// dialog skipped the tutorial.
				cmdRequest_ = null;
				inputResult_ = new SimWindowInputResult() {
					changeType = SimWindowChangeType.Next, nextWindow = new SimEquipGearWindow ()
				}; phase = 2; break;

			}
		}

		//---
		void addCallback_ ()
		{
			// Must mirror removeCallback_ exactly, since input restarts at phase 1 and would
			// otherwise add each handler twice.
			view_.questButtonOK.onPressOn += OnPressOK;
            view_.questButtonChangeEquip.onPressOn += OnPressChangeEquip;
			view_.questDeckSelect.buttonLeft.onPressOn += OnPressLeft;
			view_.questDeckSelect.buttonRight.onPressOn += OnPressRight;
			view_.questDeckSelect.scrollView.enabled = true;
		}

		//---
		void removeCallback_ ()
		{
			view_.questButtonOK.onPressOn -= OnPressOK;
			view_.questButtonChangeEquip.onPressOn -= OnPressChangeEquip;
			view_.questDeckSelect.buttonLeft.onPressOn -= OnPressLeft;
			view_.questDeckSelect.buttonRight.onPressOn -= OnPressRight;
			view_.questDeckSelect.scrollView.enabled = false;
		}

		//---
		void OnPressOK (int buttonNo)
		{
			// Removes the tutorial arrow as soon as OK is pressed.
			if (SimUIManager.tutorialArrow != null)
			{	WaitCommand (SimUIManager.tutorialArrow, SimUIManager.tutorialArrow.cmdDestroy);	}

			// The Exit result is kept through the request and returned only if it succeeds.
			inputResult_ = new SimWindowInputResult () {changeType = SimWindowChangeType.Exit};
			battleStart_ = true;
		}

		/// <summary>
		/// While the equip option tutorial is active, a skip dialog is opened and handled through
		/// phase 100; otherwise the equip window is the result at once.
		/// </summary>
		void OnPressChangeEquip (int buttonNo)
		{
			//---
			if (SimTutorialUtil.IsOptionTutorial(TutorialDef.OPTION_EQUIP_CHANGE))
			{
				cmdRequest_ = SimSeqMessageDialog.CreateTutorialSkip(SysTextData.GetText("tutorial_skip_first_equip_message")
					, SysUIPanelId.Dialog).request;
			}
			else
			{
				inputResult_ = new SimWindowInputResult()
				{
					changeType = SimWindowChangeType.Next, nextWindow = new SimEquipGearWindow()
				};
			}
		}

		/// <summary>
		/// Scrolls the deck list back by one; OnPressRight scrolls it forward by one.
		/// </summary>
		void OnPressLeft (int buttonNo)
		{
			view_.questDeckSelect.Scroll (-1);
		}

		void OnPressRight (int buttonNo)
		{
			view_.questDeckSelect.Scroll (1);
		}
	}
}
