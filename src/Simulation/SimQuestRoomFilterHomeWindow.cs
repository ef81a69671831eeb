/*
 * Runs the quest room filter screen as a phase machine that cmdInput advances one step per call.
 * INIT restores the filter, either from a quest ID returned by the window closed last or from
 * SimQuestRoomFilterMemorize, then hooks the dialog's buttons and builds genre and quest lists
 * that start with an unspecified entry. INPUT_WAIT ends on a search press or on an input result. A
 * plain search hands a room list request to the search window, while quick join waits for the
 * reply and joins the first room or shows a not-found dialog.
 */
using DRAROTEC;
using System.Collections.Generic;
using System;

namespace Simulation
{
	public class SimQuestRoomFilterHomeWindow : SimWindowBase
	{
		/// <summary>
		/// Stored in the base class's int phase; the order matters because cmdInput advances with
		/// ++phase.
		/// </summary>
		enum CommandInputPhase
		{
			INIT,
			INPUT_WAIT,
			ROOM_SEARCH_REQUEST,
			ROOM_INSTANTLY_WAIT,
			NOT_FOUND_ROOM,
		}

		private SimQuestRoomFilterView			mFilterView			 	= null;

		private SimWindowInputResult			mInputResult		 	= null;

		private SimJsonFilterQuestList			mJsonFilterQuestList	= null;

		private List<SimJsonQuestGenreList>		mQuestGenreList		 	= new List<SimJsonQuestGenreList>();
		
		private List<FilterQuestInfo>			mFilterQuestInfoList	= new List<FilterQuestInfo>();

		/// <summary>
		/// Set by the search and quick join handlers; lets INPUT_WAIT finish without a UI input
		/// result.
		/// </summary>
		private bool							mIsSearchStart		 	= false;

		/// <summary>
		/// Chooses between opening the search list and joining the first room found.
		/// </summary>
		private bool							mIsInstantly		 	= false;

		private int								mDeckID					= 0;

		/// <summary>
		/// Sent as questId; 0 is the unspecified entry.
		/// </summary>
		private int								mSelectQuestID			= 0;

		private SimSeqHttpRequestQuestRoomList	mRequestRoomList 		= null;

		public SimQuestRoomFilterHomeWindow(SimQuestRoomFilterView.WindowType type,int deckID,SimJsonFilterQuestList filterQuestList)
		{
			this.mFilterView = new SimQuestRoomFilterView(type);
			this.mDeckID = deckID;
			this.mJsonFilterQuestList = filterQuestList;
			this.mIsInstantly = false;
			this.mSelectQuestID = 0;
		}
		
		public override SimViewBase OnInitialize()
		{
			this.menuTitle = SysTextData.GetText("quest_filter_set_title_text");
			return this.mFilterView;
		}
		
		public override void cmdInput()
		{
			switch((CommandInputPhase)this.phase)
			{
			case CommandInputPhase.INIT:
				// A non-null result from the window closed last is taken as the chosen quest ID,
				// and it also unlocks the quest filter button.
				if(SimWindowManager.lastInputResult != null && SimWindowManager.lastInputResult.result != null)
				{
					this.mSelectQuestID = (int)SimWindowManager.lastInputResult.result;
					SimQuestRoomFilterMemorize.TempFilterConfigured = true;
				}
				else
				{
					SimQuestRoomFilterMemorize.Load();
				}
				// Cleared so INPUT_WAIT starts fresh; the genre and quest press handlers may fill
				// it before UI input is polled.
				this.mInputResult = null;
				this.AddCallback();
				SimUIManager.BeginAcceptButtonPress();
				this.SetFilterQuestGenreList();
				this.SetFilterQuestList();
				++this.phase;
				break;

			case CommandInputPhase.INPUT_WAIT:
				// A result built by a handler is kept as is; otherwise the UI result is polled,
				// and the phase waits while that is null.
				if(!this.mIsSearchStart)
				{
					if(this.mInputResult == null)
					{
						this.mInputResult = SimUIManager.inputResult;
						if(this.mInputResult == null)
						{
							return;
						}
					}
				}
				this.RemoveCallback();
				SimUIManager.EndAcceptButtonPress();
				if(SimUIManager.tutorialArrow != null)
				{
					this.WaitCommand(SimUIManager.tutorialArrow, SimUIManager.tutorialArrow.cmdDestroy);
				}
				// Without a search, the result is passed on unchanged, such as the next window
				// opened by a genre or quest press.
				if(!this.mIsSearchStart)
				{
					this.Done(this.mInputResult);
				}
				else
				{
					this.mIsSearchStart = false;
					++this.phase;
				}
				break;

			case CommandInputPhase.ROOM_SEARCH_REQUEST:
				// The player's own friend-list entry supplies guest level and power; without it,
				// both are sent as 0.
				var player = Array.Find(SimParamManager.jsonHome.friendList,
				                        c => c.userId == SimParamManager.jsonPlayerData.userId);
				this.mRequestRoomList = new SimSeqHttpRequestQuestRoomList()
				{
					pos_x = 0f,
					pos_y = 0f,
					playStyle = RequestQuestRoomListInfo.mRequestInfo.mPlayStyle,
					minTotalPower = RequestQuestRoomListInfo.mRequestInfo.mMinTotalPower,
					minLevel  = RequestQuestRoomListInfo.mRequestInfo.mMinLevel, 
					questGenre = SimQuestUtil.GetFilterQuestGenreID(this.mQuestGenreList,this.mFilterView.FilterDialog.QuestGenreFilterValue),
					questId = this.mSelectQuestID,
					roomPassword = RequestQuestRoomListInfo.mRequestInfo.mRoomPassword,
					instantlyFlag = this.mIsInstantly ? 1 : 0,
					guestTotalPower = player != null ? player.hunter.totalPower : 0,
					guestLevel = player != null ? player.level : 0,
				};

				// Quick join waits for the reply in the next phase; a plain search leaves the
				// request to the search window.
				if(this.mIsInstantly)
				{
					++this.phase;
				}
				else
				{
					this.mInputResult = new SimWindowInputResult()
					{
						changeType = SimWindowChangeType.Next,
						nextWindow = new SimQuestRoomSearchWindow(this.mRequestRoomList,this.mDeckID),
					};
					this.Done(this.mInputResult);
				}
				break;

			case CommandInputPhase.ROOM_INSTANTLY_WAIT:
				// Polls once per call until the HTTP request finishes; a failure goes back to the
				// previous window.
				if(!this.mRequestRoomList.request.isDone)
				{
					return;
				} 
				if(this.mRequestRoomList.isFail)
				{
					this.Done(SimWindowInputResult.Back);
					return;
				}
				// An empty room array shows the not-found dialog; otherwise the first room is
				// joined.
				if(this.mRequestRoomList.jsonResult.room.Length == 0)
				{
					SimQuestRoomNotFoundDialog.CreateDialog();
					++this.phase;
				}
				else
                {
					this.bookmark = true;
                    var roomData = this.mRequestRoomList.jsonResult.room[0];
                    var deckNo = this.mDeckID;
			        int roomPassword = 0;
			        // A password that is empty or not an integer is sent as 0.
			        int.TryParse(RequestQuestRoomListInfo.mRequestInfo.mRoomPassword, out roomPassword);

					this.mInputResult = new SimWindowInputResult()
					{
						changeType = SimWindowChangeType.Next,
						nextWindow = new SimQuestRoomGuestWindow(roomData,deckNo,roomPassword,false),
					};
					this.Done(this.mInputResult);
				}
				break;

			case CommandInputPhase.NOT_FOUND_ROOM:
				if(!SimQuestRoomNotFoundDialog.Dialog.request.isDone)
				{
					return;
				}
				// Exit restarts from INIT, which re-registers callbacks and rebuilds the lists;
				// Reload resends the same filters. The dialog is destroyed after its result is
				// read.
				int result = (int)SimQuestRoomNotFoundDialog.Dialog.request.result;
				if(result == (int)SimQuestRoomNotFoundDialog.NotFoundDialogResults.Exit)
				{
					this.phase = (int)CommandInputPhase.INIT;
				}
				else if(result == (int)SimQuestRoomNotFoundDialog.NotFoundDialogResults.Reload)
				{
					this.phase = (int)CommandInputPhase.ROOM_SEARCH_REQUEST;
				}
				SimQuestRoomNotFoundDialog.DestroyDialog();
				break;
			}
		}

		private void SetFilterQuestGenreList()
		{
			// Rebuilt on each INIT so entries don't pile up; index 0 is genre 0, named with the
			// unspecified text so the dialog's unspecified label can match it.
			this.mQuestGenreList.Clear();
			var unspecified = new SimJsonQuestGenreList();
			unspecified.genreId = 0;
			unspecified.genreName = SysTextData.GetText("quest_filter_unspecified");
			this.mQuestGenreList.Add(unspecified);
			foreach(var data in this.mJsonFilterQuestList.questGenreList)
			{
				this.mQuestGenreList.Add(data);
			}
		}

		private void SetFilterQuestList()
		{
			this.mFilterQuestInfoList.Clear();
			// Entry 0 is quest 0 in genre 0, named with the unspecified text; server quests follow
			// with their one-line titles.
			var unspecified = new SimJsonFilterQuestData();
			unspecified.questId = 0;
			unspecified.questGenre = 0;
			this.mFilterQuestInfoList.Add(new FilterQuestInfo(unspecified,
			                                                  SysTextData.GetText("quest_filter_unspecified")));
			foreach(var data in this.mJsonFilterQuestList.filterQuest)
			{
				this.mFilterQuestInfoList.Add(new FilterQuestInfo(data,
				                                                  SimQuestUtil.GetQuestTitleOneLine(data.questId)));
			}

			// Re-reads the quest label to set mSelectQuestID from the rebuilt list.
			this.OnChangeQuest();
		}
	
		/// <summary>
		/// Must mirror RemoveCallback; INIT adds these and INPUT_WAIT removes them, so a return to
		/// INIT adds them again.
		/// </summary>
		private void AddCallback()
		{
			this.mFilterView.FilterDialog.OKButton.onPressOn += this.OnPressOK;
			this.mFilterView.FilterDialog.CancelButton.onPressOn += this.OnPressReset;
			this.mFilterView.FilterDialog.SearchRoomButton.onPressOn += this.OnPressSearchRoom;
			this.mFilterView.FilterDialog.QuickInRoomButton.onPressOn += this.OnPressQuickInRoom;
			this.mFilterView.FilterDialog.QuestGenreFilterButton.onPressOn += this.OnQuestGenreFilterPress;
			this.mFilterView.FilterDialog.QuestFilterButton.onPressOn += this.OnQuestFilterPress;
		}

		private void RemoveCallback()
		{
			this.mFilterView.FilterDialog.OKButton.onPressOn -= this.OnPressOK;
			this.mFilterView.FilterDialog.CancelButton.onPressOn -= this.OnPressReset;
			this.mFilterView.FilterDialog.SearchRoomButton.onPressOn -= this.OnPressSearchRoom;
			this.mFilterView.FilterDialog.QuickInRoomButton.onPressOn -= this.OnPressQuickInRoom;
			this.mFilterView.FilterDialog.QuestGenreFilterButton.onPressOn -= this.OnQuestGenreFilterPress;
			this.mFilterView.FilterDialog.QuestFilterButton.onPressOn -= this.OnQuestFilterPress;
		}
		
		private void OnPressOK(int buttonNo)
		{
			// Saves the dialog state for later visits.
			SimQuestRoomFilterMemorize.Save(this.mFilterView.FilterDialog);
		}
		
		private void OnPressReset(int buttonNo)
		{
			// Cancel is wired here to reset the view's filters.
			this.mFilterView.ResetFilterInfo();
		}
		
		private void OnPressSearchRoom(int buttonNo)
		{
			this.mIsSearchStart = true;
			this.mIsInstantly = false;
		}
		
		private void OnPressQuickInRoom(int buttonNo)
		{
			this.mIsSearchStart = true;
			this.mIsInstantly = true;
		}
		
		private void OnChangeQuest()
		{
			this.mSelectQuestID = SimQuestUtil.GetFilterQuestID(this.mFilterQuestInfoList,
			                                                    this.mFilterView.FilterDialog.QuestFilterValue);
		}
		
		private void OnQuestGenreFilterPress(int buttonNo)
		{
			this.bookmark = true;
			// Setting mInputResult makes INPUT_WAIT finish and move to the genre selection window.
			this.mInputResult = new SimWindowInputResult()
			{
				changeType = SimWindowChangeType.Next,
				nextWindow = new SimQuestGenreListSelectWindow(this.mQuestGenreList,
				                                               this.mFilterQuestInfoList,
				                                               this.mFilterView.FilterDialog),
			};
		}
		
		private void OnQuestFilterPress(int buttonNo)
		{
			// Ignored until SimQuestRoomFilterMemorize.TempFilterConfigured is set, which INIT
			// does when the window closed last returned a result.
			if(!SimQuestRoomFilterMemorize.TempFilterConfigured)
			{
				return;
			}
			this.bookmark = true;
			var questGenreName = this.mFilterView.FilterDialog.QuestGenreFilterValue;
			// Offers only the quests of the genre currently shown in the dialog.
			var questList = SimQuestUtil.GetFilterQuestGenreList(this.mFilterQuestInfoList,
			                                                     SimQuestUtil.GetFilterQuestGenreID(this.mQuestGenreList,questGenreName));
			this.mInputResult = new SimWindowInputResult()
			{
				changeType = SimWindowChangeType.Next,
				nextWindow = new SimQuestListSelectWindow(questGenreName,
				                                          questList,
				                                          this.mFilterView.FilterDialog),
			};
		}
	}
}
