/*
 * Room window for a guest joining a competition room. The start and reload buttons are hidden and
 * cancel stays disabled until the negotiator allows it. cmdInput connects with the room data, deck
 * and keyword, then polls the negotiator on each call. When closing becomes possible it calls
 * Close, whose success sets an Exit result. It then requests the multi-battle parameters, falling
 * back to phase 0 and reconnecting if the request fails. Cancel disconnects and returns Back.
 */
namespace Simulation
{
	using Rpg;
	
	/// <summary>
	/// ルーム（対人上陸作戦用）ウィンドウ.
	/// </summary>
	public class SimCompeRoomGuestWindow : SimWindowBase
	{
		SimQuestRoomView view_;
		SimWindowInputResult inputResult_;
		
		/// <summary>
		/// Passed to Connect; its questId names the quest for base data and the calling scene.
		/// </summary>
		SimJsonQuestRoomData roomInfo_;
		int deckId_;
		int keyword_ = -1;
		
		/// <summary>
		/// Keeps the handlers from being added or removed twice, since both OnBattleStart and phase
		/// 1 call removeCallback_.
		/// </summary>
		bool setCallback_;
		bool battleStart_;
		
		public SimCompeRoomGuestWindow(SimJsonQuestRoomData roomInfo, int deckId, int keyword)
		{
			roomInfo_ = roomInfo;
			deckId_ = deckId;
			keyword_ = keyword;
		}
		
		public override SimViewBase OnInitialize()
		{
			menuTitle = DRAROTEC.SysTextData.GetText("title_quest_room");
			// The back control is hidden, so the guest leaves through cancel.
			hideBack = true;
			view_ = new SimQuestRoomView();
			return view_;
		}
		
		public override void cmdCreate()
		{
			switch(phase)
			{
				case 0:
					// The base create runs first; phase 1 then adjusts buttons the view has built.
					SelfCommand(base.cmdCreate);
					++phase;
					break;
				case 1:
					// A guest neither starts nor reloads the room, so both buttons are hidden.
					view_.buttonStart.isDisplay = false;
					view_.buttonReload.isDisplay = false;

					// Enabled only once the negotiator reports IsEnableCancel in phase 1.
					view_.buttonCancel.isEnable = false;
					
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
					// OnUpdateQuestRoom refreshes member slots and OnBattleCancel ends the window
					// with Back.
					RpgNegotiator.instance.Connect(roomInfo_, deckId_, keyword_,
					                               OnUpdateQuestRoom,
					                               OnBattleCancel,
					                               OnBattleError);
					++phase;
					break;
				case 1:
					if(RpgNegotiator.instance.IsEnableCancel)
					{
						view_.buttonCancel.isEnable = true;
					}
					
					// Checked on every phase-1 call; Close success runs OnBattleStart, which sets
					// the result that ends the wait.
					if(RpgNegotiator.instance.IsEnableClose)
					{
						RpgNegotiator.instance.Close(
						() =>
						{
							OnBattleStart();
						},
						OnBattleError);
					}

					if(inputResult_ == null){ break; }
					
					removeCallback_();
					if(!battleStart_)
					{
						Done(inputResult_);
						break;
					}
					
					WaitSequence(new SimSeqHttpRequestCompeMultiBattleParameter());
					++phase;
					break;
				case 2:
					// On failure battleStart_ is cleared and phase 0 clears the result, rewires
					// the handlers and connects again.
					if(SimHttpUtil.IsFail(lastRequest))
					{
						battleStart_ = false;
						phase = 0;
						break;
					}
					
                    SimJsonCompeMultiBattleParameter jsonData = (SimJsonCompeMultiBattleParameter)lastRequest.result;
					var jsonQuestBase  = SimBaseDataUtil.GetQuestBaseData(roomInfo_.questId);
					
					SimParamManager.battleParameter = new SimBattleParameter()
					{
						battleData      = jsonData.battleParameter
						, difficulty    = 1
						, cp            = jsonData.cp
						, questName     = SimQuestUtil.GetQuestTitleTwoLine(jsonQuestBase)
						, isMulti       = true
						, isCompe       = true
					};
					SimParamManager.callOtherScene = new SimCallOtherScene()
					{
						callFrom = SimCallFrom.Home,
						questId = roomInfo_.questId
					};
					Done(inputResult_);
					break;
			}
		}
		
		void addCallback_()
		{
			if(setCallback_){ return; }
			setCallback_ = true;
			view_.buttonReload.onPressOn += OnPressReload;
			view_.buttonStart.onPressOn += OnPressStart;
			view_.buttonCancel.onPressOn += OnPressCancel;
		}
		
		void removeCallback_()
		{
			if(!setCallback_){ return; }
			setCallback_ = false;
			view_.buttonReload.onPressOn -= OnPressReload;
			view_.buttonStart.onPressOn -= OnPressStart;
			view_.buttonCancel.onPressOn -= OnPressCancel;
		}
		
		void OnPressReload(int buttonNo)
		{
		}
		
		void OnPressStart(int buttonNo)
		{
		}
		
		void OnBattleStart()
		{
			// Handlers are removed first so a cancel press cannot replace the Exit result.
			removeCallback_();
			inputResult_ = new SimWindowInputResult()
			{
				changeType     = SimWindowChangeType.Exit,
			};
			battleStart_ = true;
		}
		
		void OnBattleCancel()
		{
			// The negotiator is disconnected before the Back result is set.
			RpgNegotiator.instance.Disconnect();
			inputResult_ = new SimWindowInputResult()
			{
				changeType = SimWindowChangeType.Back
			};
			battleStart_ = false;
		}
		
		void OnBattleError(int errCode, int resCode, uint gsResCode)
		{
		}
		
		void OnPressCancel(int buttonNo)
		{
			OnBattleCancel();
		}
		

		void OnUpdateQuestRoom(RpgNegotiator.PacketUserProperty[] userPropList)
		{
			var changeCount = 0;
			// Only slots present in both arrays are updated, e.g. five properties and four members
			// update four.
			var loopCount = UnityEngine.Mathf.Min(userPropList.Length, view_.questRoom.members.Length);
			for(int ii = 0; ii < loopCount; ++ii)
			{
				if(RpgNegotiator.UpdateMemberInfo(userPropList[ii], view_.questRoom.members[ii]))
				{
					++changeCount;
				}
			}
		}
	}
}
