/*
 * Runs the deck-selection screen for a multiplayer quest. It ends in one of four ways: a new room,
 * a room search, the equipment screen or a filter window. cmdCreate waits for the deck data
 * requested in OnInitialize, then fetches the filter quest list to find this quest's genre.
 * cmdShow displays the user's current deck. cmdInput attaches button handlers and polls until a
 * handler or the UI manager supplies a result, then branches on it. The handlers only set
 * inputResult_, battleStart_ or cmdRequest_, which cmdInput reads on its next tick.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimQuestDeckSelectMultiWindow : SimWindowBase
	{
		SimQuestDeckSelectMultiView view_ = null;
		SimWindowInputResult inputResult_ = null;
		SysCommandRequest cmdRequest_ = null;

		SimJsonQuestData questData_ = null;
		bool friendOnly_ = false;
		bool isLocked_ = false;
		/// <summary>
		/// Holds -1 until SetKeywordInfo first runs in cmdCreate phase 3; after that it holds the
		/// parsed memorized keyword.
		/// </summary>
		int keyword_ = -1;

		SimSeqHttpRequestQuestMultiBattleStart httpRequest_ = null;
		/// <summary>
		/// Set by OnPressOK outside home search; cmdInput phase 1 consumes and clears it to choose
		/// between creating a room and searching.
		/// </summary>
		bool battleStart_ = false;

		SimSeqHttpRequestGetDeckData deckDataRequest_ = null;
		/// <summary>
		/// ติดตั้งใหม่
		/// </summary>
		bool mIsCreateRoom;
		/// <summary>
		/// When true, OK opens the home filter window instead of starting a battle, and the room
		/// filter button is hidden.
		/// </summary>
		bool mIsHomeSearch;
		//---
		SimSeqHttpRequestFilterQuestList mHttpFilterQuestListRequest;

		/// <summary>
		/// Genre of this quest from the filter quest list, left at 0 when no entry matches; it is
		/// sent as questGenreId when a room is created.
		/// </summary>
		int mQuestGenreID = 0;

		public SimQuestDeckSelectMultiWindow (SimJsonQuestData questData, bool friendOnly, bool isCreateRoom, bool isHomeSearch = false)
		{
			questData_ = questData;
			friendOnly_ = friendOnly;

			mIsCreateRoom = isCreateRoom;

			mIsHomeSearch = isHomeSearch;

			// The room list filter info is a shared static instance, created here if missing so
			// the request builders in cmdInput can read its play style, level, power and password.
			if (RequestQuestRoomListInfo.mRequestInfo == null)
			{
				RequestQuestRoomListInfo.mRequestInfo = new RequestQuestRoomListInfo();
			}
			mQuestGenreID = 0;
		}

		public override SimViewBase OnInitialize ()
		{
			menuTitle = SysTextData.GetText ("title_quest_deck_select");

			view_ = new SimQuestDeckSelectMultiView (false);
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
				// The request from OnInitialize is polled every tick until done; the field is then
				// nulled so later passes skip straight to the base create.
				if (deckDataRequest_ != null)
				{
					if (!deckDataRequest_.request.isDone) break;

					// デッキデータ更新.
					SimParamManager.jsonDeckDatas = deckDataRequest_.jsonResult.deckData;
					deckDataRequest_ = null;
				}

				SelfCommand(base.cmdCreate, args);
				phase++; break;

			case 1:
				mHttpFilterQuestListRequest = new SimSeqHttpRequestFilterQuestList();
				WaitSequence(mHttpFilterQuestListRequest);
				phase++; break;

			case 2:
				if (!mHttpFilterQuestListRequest.request.isDone) break;

				// On failure a fresh request object replaces the old one and phase stays 2, so
				// later ticks poll the new request instead of advancing.
				if (mHttpFilterQuestListRequest.isFail)
				{
					mHttpFilterQuestListRequest = new SimSeqHttpRequestFilterQuestList();
				}
				else
				{
					SimJsonFilterQuestData[] jsonFilterQuests = mHttpFilterQuestListRequest.jsonResult.filterQuest;
					//---
					if (questData_ != null)
					{
						// Matches this quest by id in the filter list; without a match
						// mQuestGenreID keeps its 0.
						SimJsonFilterQuestData thisQuestInfo = SysArrayExtension.Find(jsonFilterQuests, delegate(SimJsonFilterQuestData obj) { return obj.questId == questData_.questId;});
						// set quest genreID
						if (thisQuestInfo != null)
						{
							mQuestGenreID = thisQuestInfo.questGenre;
						}
					}
					//---
					phase++; break;
				}
				break;
			case 3:
				SetKeywordInfo();
				view_.ButtonRoomFilter.gameObject.SetActive(!mIsHomeSearch);
				TutorialLayout();

				if (questData_ != null)
				{	view_.SetupQuestLimitation(questData_.QuestQualifyData);	}

				Done(null);

				break;
			}
		}

		//---
		public override void cmdShow()
		{
			switch (phase)
			{
			case 0:
				SimUIManager.ticker.Setup(TickerDef.QUEST_DECK);
				if (view_.questDeckSelect != null)
				{	view_.questDeckSelect.changeDeckDisplay_(SimParamManager.jsonDeckDatas[SimParamManager.jsonHome.userParam.deckNo - 1]);	}

				if (view_.buttonOK.buttonAnimation != null)
				{
					string clipName = view_.buttonOK.buttonAnimation.clip.name;
					view_.buttonOK.buttonAnimation[clipName].time = 0.1f;
				}

				SelfCommand(base.cmdShow, args);
				phase++; break;

			case 1:
				Done(null);
				break;
			}
		}

		//---
		public override void cmdInput()
		{
			SimQuestKeywordInputResult keywordInputResult;

			switch (phase)
			{
			case 0:
				keywordInputResult = SimWindowManager.lastInputResult.result as SimQuestKeywordInputResult;

				// Re-reads the memorized filter each time input starts, since the filter window
				// opened by OnPressFilter may have changed it.
				SetKeywordInfo();

				inputResult_ = null;
				cmdRequest_ = null;
				// Handlers are added here and removed on every exit from phase 1 and in phase 100,
				// so they are not left attached twice when input restarts.
				addCallback_();
				SimUIManager.BeginAcceptButtonPress ();
				phase++; break;

			case 1:
				if (cmdRequest_ != null)
				{
					// A pending dialog request from OnPressChangeEquip takes priority over any
					// other input.
					goto case 100;
				}
				else if (inputResult_ == null && !battleStart_)
				{
					// While battleStart_ is set no UI result is needed; otherwise the UI manager
					// is polled and the method returns until something arrives.
					inputResult_ = SimUIManager.inputResult;
					if (inputResult_ == null) return;
				}
				MultiTutorialBack();

				removeCallback_ ();
				SimUIManager.EndAcceptButtonPress ();

				if (SimUIManager.tutorialArrow != null)
				{	WaitCommand (SimUIManager.tutorialArrow, SimUIManager.tutorialArrow.cmdDestroy); }

				// A handler or UI result ends the window directly, while a battle start moves to
				// phase 2 to create a room or to phase 10 to search, as mIsCreateRoom decides.
				if (!battleStart_)
				{
					Done (inputResult_);
				}
				else
				{
					battleStart_ = false;
					phase = mIsCreateRoom ? 2 : 10;
				}

				break;

			case 2:
				httpRequest_ = new SimSeqHttpRequestQuestMultiBattleStart();
				httpRequest_.questId = questData_.questId;
				httpRequest_.pos_x = 0.0f;
				httpRequest_.pos_y = 0.0f;
				httpRequest_.rec = SimLobiSetting.isRecordReservation ? 1 : 0;

				phase++; break;

			case 3:
				if (!httpRequest_.request.isDone)
					break;

				// A failed start request ends the window with Back instead of entering a room.
				if (httpRequest_.isFail)
				{
					Done (SimWindowInputResult.Back);
					break;
				}

				// The room window gets host and port from the response plus the deck, keyword,
				// lock and filter settings; maxPlayer is the first entry of the quest's multi
				// limits, or 0 when that array is empty.
				SimJsonQuestMultiBattleStart jsonResult = httpRequest_.jsonResult;
				inputResult_ = new SimWindowInputResult() {
					changeType = SimWindowChangeType.Next,
					nextWindow = new SimQuestRoomWindow (questData_,
						new SimQuestRoomInfo() { 
						questId = questData_.questId,
						deckId = view_.deckId,
						isLocked = isLocked_,
						keyword = keyword_, 
						friendOnly = friendOnly_,
						msHost = jsonResult.msHost,
						msPort = jsonResult.msPort,
						maxPlayer = questData_.QuestQualifyData.multi.Length > 0 ? questData_.QuestQualifyData.multi[0] : 0,
						playStyle = RequestQuestRoomListInfo.mRequestInfo.mPlayStyle,
						minLevel = RequestQuestRoomListInfo.mRequestInfo.mMinLevel,
						minTotal = RequestQuestRoomListInfo.mRequestInfo.mMinTotalPower,
						questGenreId = mQuestGenreID,
						keywordStr = RequestQuestRoomListInfo.mRequestInfo.mRoomPassword
					}, false)
					};
				Done (inputResult_);
				break;

			//---
			// サーチ（マルチ一括取得要求）
			case 10:
				// フレンドの条件を確認する為にフレンドリストに条件があったら条件情報
				SimJsonPlayerData friendSearchInfo = SysArrayExtension.Find(SimParamManager.jsonHome.friendList, delegate(SimJsonPlayerData obj) { return obj.userId == SimParamManager.jsonPlayerData.userId;});

				// The search request is only built here and handed, with the chosen deck, to
				// SimQuestRoomSearchWindow.
				SimSeqHttpRequestQuestRoomList httpRequestQuest = new SimSeqHttpRequestQuestRoomList()
				{
					pos_x = 0.0f,
					pos_y = 0.0f,
					playStyle = RequestQuestRoomListInfo.mRequestInfo.mPlayStyle,
					minTotalPower = RequestQuestRoomListInfo.mRequestInfo.mMinTotalPower,
					minLevel = RequestQuestRoomListInfo.mRequestInfo.mMinLevel,
					questGenre = 0,
					questId = questData_.questId,
					roomPassword = RequestQuestRoomListInfo.mRequestInfo.mRoomPassword,
					instantlyFlag = 0,
					guestTotalPower = (friendSearchInfo != null) ? friendSearchInfo.hunter.totalPower : 0,
					guestLevel = (friendSearchInfo != null) ?  friendSearchInfo.level : 0
				};

				inputResult_ = new SimWindowInputResult() {
					changeType = SimWindowChangeType.Next, nextWindow = new SimQuestRoomSearchWindow (httpRequestQuest, view_.deckId)
				};
				Done (inputResult_);
				break;

			//---
			case 100:
				// Entered by goto from phase 1, so phase is set explicitly before the callbacks
				// are dropped and the dialog is awaited.
				phase = 100;

				removeCallback_ ();
				SimUIManager.EndAcceptButtonPress ();

				WaitRequest (cmdRequest_);
				phase++; break;

			case 101:
				int result = (int)cmdRequest_.result;
				// Choosing skip ends the equip tutorial on the server and deletes it locally;
				// either answer then leads to the equipment window.
				if (result == SimDialogResult.Skip)
				{
					WaitSequence(new SimSeqHttpRequestEndTutorial()
					{
						tutorialId = TutorialDef.OPTION_EQUIP_CHANGE
					});

					SimTutorialUtil.DeleteOptionTutorial(TutorialDef.OPTION_EQUIP_CHANGE);
				}

				cmdRequest_ = null;
				// Back in phase 1, with cmdRequest_ cleared and inputResult_ set, the window
				// finishes with this result on the next tick.
				inputResult_ = new SimWindowInputResult() {
					changeType = SimWindowChangeType.Next, nextWindow = new SimEquipGearWindow ()
				}; phase = 1; break;
			}
		}

		//---
		void addCallback_ ()
		{
			view_.buttonOK.onPressOn += OnPressOK;
			view_.buttonChangeEquip.onPressOn += OnPressChangeEquip;
			view_.questDeckSelect.buttonLeft.onPressOn += OnPressLeft;
			view_.questDeckSelect.buttonRight.onPressOn += OnPressRight;
			view_.ButtonRoomFilter.onPressOn += OnPressFilter;
			view_.questDeckSelect.scrollView.enabled = true;
		}

		//---
		void removeCallback_ ()
		{
			view_.buttonOK.onPressOn -= OnPressOK;
			view_.buttonChangeEquip.onPressOn -= OnPressChangeEquip;
			view_.questDeckSelect.buttonLeft.onPressOn -= OnPressLeft;
			view_.questDeckSelect.buttonRight.onPressOn -= OnPressRight;
			view_.ButtonRoomFilter.onPressOn -= OnPressFilter;
			view_.questDeckSelect.scrollView.enabled = false;
		}

		//---
		void OnPressOK (int buttonNo)
		{
			//---
			if (mIsHomeSearch)
			{	inputResult_ = new SimWindowInputResult()
				{
					changeType = SimWindowChangeType.Next,
					nextWindow = new SimQuestRoomFilterHomeWindow( SimQuestRoomFilterView.WindowType.SimQuestRoomFilterWindowFull, view_.deckId, mHttpFilterQuestListRequest.jsonResult)
				};
				// Records whether a filter is configured at the moment the home filter window
				// opens.
				SimQuestRoomFilterMemorize.TempFilterConfigured = SimQuestRoomFilterMemorize.IsSetFilterConfigured();
			}
			else
			{	battleStart_ = true;
			}
		}

		/// <summary>
		/// Builds a room-create window result in which the invite option is the inverse of the
		/// version check's hideInvite flag.
		/// </summary>
		void OnPressInvite (int buttonNo)
		{
			inputResult_ = new SimWindowInputResult () {
				changeType = SimWindowChangeType.Next, nextWindow = new SimURLMultiRoomCreateWindow(questData_.questId, view_.deckId, SimLobiSetting.isRecordReservation, !SimParamManager.jsonVersionCheck.hideInvite, isLocked_, keyword_)
			};
		}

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

		void OnPressLeft (int buttonNo)
		{
			view_.questDeckSelect.Scroll (-1);
		}

		void OnPressRight (int buttonNo)
		{
			view_.questDeckSelect.Scroll (1);
		}

		//---
		void OnPressFilter(int buttonNo)
		{
			SimQuestRoomFilterView.WindowType windowType = SimQuestRoomFilterView.WindowType.SimQuestRoomFilterWindow;
			inputResult_ = new SimWindowInputResult()
			{
				changeType = SimWindowChangeType.Open, nextWindow = new SimQuestRoomFilterWindow(windowType)
			};
		}

		//---
		void TutorialLayout()
		{
			// Attaches the arrow to the OK button only while the multi mission flag is set and
			// this quest's id equals the mission's multi-host transition parameter.
			if (SimParamManager.isSelectMultiMission != null && SimParamManager.isSelectMultiMission[0]
				&& questData_.questId == SimMissionUtil.GetTransitionParam(GameDef.MISSION_EVENT_ID_MULTI_HOST))
			{
				WaitCommand(SimUIManager.tutorialArrow, SimUIManager.tutorialArrow.cmdCreateAsChild, view_.buttonOK.buttonRoot, true);
			}
		}

		//---
		void MultiTutorialBack()
		{
			if (inputResult_ == null) return;
			// Leaving with anything but a Next change clears the multi mission flag, so
			// TutorialLayout no longer places the arrow.
			if (inputResult_.changeType != SimWindowChangeType.Next && SimParamManager.isSelectMultiMission != null)
			{
				SimParamManager.isSelectMultiMission[0] = false;
			}
		}

		//---
		void SetKeywordInfo()
		{
			SimQuestRoomFilterInfo filterInfo = SimQuestRoomFilterMemorize.Load();
			// Only a keyword of exactly 4 characters counts as locked; TryParse turns "0042" into
			// 42 and leaves 0 in keyword_ when the text is not a number.
			isLocked_ = filterInfo.mKeyword.Length == 4;
			int.TryParse(filterInfo.mKeyword, out keyword_);
		}
	}
}
