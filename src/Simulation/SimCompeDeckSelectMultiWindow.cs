/*
 * Lets the player pick a deck and a room key for a multiplayer competition quest, then opens the
 * room window. OnInitialize loads the stored lock flag and keyword and creates the location
 * sequence. cmdShow applies any keyword result handed back by the keyword input window. cmdInput
 * gets the location and posts a battle-start request with the coordinates, repeating the request
 * until it succeeds. It then wires the buttons and waits for a press. OK carries the server host
 * and port from that response into the room window; the room-key button opens the keyword window.
 */
namespace Simulation
{
	/// <summary>
	/// マルチ用デッキ選択ウィンドウ.
	/// </summary>
	public class SimCompeDeckSelectMultiWindow : SimWindowBase
	{
		SimQuestDeckSelectMultiView view_;
		SimWindowInputResult inputResult_;

		bool isLocked_;
		/// <summary>
		/// Holds -1 until OnInitialize loads the stored value; it is passed to the keyword window
		/// and to the room info.
		/// </summary>
		int keyword_ = -1;
		int questId_;
		bool friendOnly_;

		/// <summary>
		/// OnPressOK reads jsonResult from this request, so it is only meaningful after phase 2 has
		/// seen it finish without failure.
		/// </summary>
		SimSeqHttpRequestCompeMultiBattleStart httpRequest_;
		SimSeqGetLocation location_;
		SimLocationResult locationResult_;
		
		public SimCompeDeckSelectMultiWindow(int questId, bool friendOnly)
		{
			questId_ = questId;
			friendOnly_ = friendOnly;
		}
		
		public override SimViewBase OnInitialize()
		{
			menuTitle = DRAROTEC.SysTextData.GetText("title_quest_deck_select");
			
			// Fills both fields through out parameters, replacing the defaults above.
			SimUIQuestMenuRoomKey.Load(out isLocked_, out keyword_);
			
			// Created here but only run in cmdInput phase 0.
			location_ = new SimSeqGetLocation(false);
			
			view_ = new SimQuestDeckSelectMultiView(true);
			return view_;
		}
		
		public override void cmdShow()
		{
			switch(phase)
			{
				case 0:
					// Only a SimQuestKeywordInputResult changes the room key; any other last
					// result casts to null and the stored values stay.
					var inputResult = SimWindowManager.lastInputResult.result as SimQuestKeywordInputResult;
					if(inputResult != null)
					{
						isLocked_ = inputResult.isLocked;
						keyword_ = inputResult.keyword;
					}
					view_.roomKey.Setup(isLocked_, keyword_);
					
					SelfCommand(base.cmdShow, args);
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
					// Phase 1 reads the location result from this same sequence object.
					WaitSequence(location_);
					++phase;
					break;
				case 1:
					locationResult_ = (SimLocationResult)location_.request.result;
					// Without a location the window ends with Back instead of posting the
					// battle-start request.
					if(!locationResult_.succeed)
					{
						Done(
							new SimWindowInputResult()
							{
								changeType = SimWindowChangeType.Back
							});
						break;
					}
					
					// Latitude goes into pos_x and longitude into pos_y; phase 2 polls this
					// object's request.
					httpRequest_ = new SimSeqHttpRequestCompeMultiBattleStart()
					{
						questId = questId_,
						pos_x = locationResult_.latitude,
						pos_y = locationResult_.longitude
					};
					
					++phase;
					break;
				case 2:
					if(!httpRequest_.request.isDone)
					{
						break;
					}
					
					// On failure a new request with the same parameters replaces the old one and
					// phase 2 keeps polling, with no limit on attempts.
					if(httpRequest_.isFail)
					{
						httpRequest_ = new SimSeqHttpRequestCompeMultiBattleStart()
						{
							questId = questId_,
							pos_x = locationResult_.latitude,
							pos_y = locationResult_.longitude
						};
					}
					else
					{
					
					// Cleared before wiring the handlers, so only a press made from now on can end
					// the window.
					inputResult_ = null;
					addCallback_();
					SimUIManager.BeginAcceptButtonPress();
					++phase;

					}
					break;
				case 3:
					// A result set by this window's own handlers takes precedence over
					// SimUIManager.inputResult.
					if(inputResult_ == null)
					{
						inputResult_ = SimUIManager.inputResult;
						if(inputResult_ == null)
						{
							break;
						}
					}
					
					// Handlers are unhooked before Done so a late press cannot replace the result
					// being returned.
					removeCallback_();
					SimUIManager.EndAcceptButtonPress();
					
					Done(inputResult_);
					break;
			}
		}
		
		void addCallback_()
		{
			view_.buttonOK.onPressOn                     += OnPressOK;
			view_.roomKey.button.onPressOn               += OnPressRoomKey;
			view_.questDeckSelect.buttonLeft.onPressOn   += OnPressLeft;
			view_.questDeckSelect.buttonRight.onPressOn  += OnPressRight;
		}
		
		void removeCallback_()
		{
			view_.buttonOK.onPressOn                     -= OnPressOK;
			view_.roomKey.button.onPressOn               -= OnPressRoomKey;
			view_.questDeckSelect.buttonLeft.onPressOn   -= OnPressLeft;
			view_.questDeckSelect.buttonRight.onPressOn  -= OnPressRight;
		}
		
		/// <summary>
		/// Only wired after phase 2 succeeded, so jsonResult holds the host and port here.
		/// </summary>
		void OnPressOK(int buttonNo)
		{
			var jsonCompeMultiBattleStart = httpRequest_.jsonResult;
			
			inputResult_ = new SimWindowInputResult()
			{
				changeType = SimWindowChangeType.Next,
				nextWindow = new SimCompeRoomWindow(new SimQuestRoomInfo()
				{
					questId     = questId_,
					deckId      = view_.deckId,
					isLocked    = isLocked_,
					keyword     = keyword_,
					friendOnly  = friendOnly_,
					msHost      = jsonCompeMultiBattleStart.msHost,
					msPort      = jsonCompeMultiBattleStart.msPort,
				})
			};
		}
		
		/// <summary>
		/// cmdShow later reads this window's result back from SimWindowManager.lastInputResult.
		/// </summary>
		void OnPressRoomKey(int buttonNo)
		{
			inputResult_ = new SimWindowInputResult()
			{
				changeType = SimWindowChangeType.Open,
				nextWindow = new SimQuestKeywordInputWindow(isLocked_, keyword_)
			};
		}
		
		void OnPressLeft(int buttonNo)
		{
			// -1 moves the deck selection one step left; OnPressRight uses +1.
			view_.questDeckSelect.Scroll(-1);
		}
		
		void OnPressRight(int buttonNo)
		{
			view_.questDeckSelect.Scroll(1);
		}
	}
}
