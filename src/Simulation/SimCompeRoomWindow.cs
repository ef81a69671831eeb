/*
 * Room window for the host of a competition room. Creation refreshes badge data and builds the
 * view, keeping start and cancel disabled and reload hidden. cmdInput connects with the room info
 * and waits for a result from start, cancel or an error. Member updates enable start once more
 * than one slot changes. A successful start requests the multi-battle parameters and stores the
 * battle parameter, entry players and calling scene before returning the entrant-list result.
 */
namespace Simulation
{
	using Rpg;
	
	/// <summary>
	/// ルーム（対人上陸作戦用）ウィンドウ.
	/// </summary>
	public class SimCompeRoomWindow : SimWindowBase
	{
		SimQuestRoomView view_;
		SimWindowInputResult inputResult_;
		
		/// <summary>
		/// Passed to Connect; its questId is used for base data, the entrant list and the calling
		/// scene.
		/// </summary>
		SimQuestRoomInfo roomInfo_;
		
		/// <summary>
		/// Also tells OnBattleError whether start has already taken the handlers off.
		/// </summary>
		bool setCallback_;
		bool battleStart_;
		
		public SimCompeRoomWindow(SimQuestRoomInfo roomInfo)
		{
			roomInfo_ = roomInfo;
		}
		
		public override SimViewBase OnInitialize()
		{
			menuTitle = DRAROTEC.SysTextData.GetText("title_quest_room");
			hideBack = true;
			view_ = new SimQuestRoomView();
			return view_;
		}
		
		public override void cmdCreate()
		{
			switch(phase)
			{
				case 0:
					// The badge sequence and the base create are both queued before phase 1
					// adjusts the buttons.
					WaitSequence(new SimSeqUpdateBadgeData());
					SelfCommand(base.cmdCreate);
					++phase;
					break;
				case 1:
					// Start stays disabled until OnUpdateQuestRoom reports more than one changed
					// member.
					view_.buttonStart.isEnable = false;
					view_.buttonReload.isDisplay = false;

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
					RpgNegotiator.instance.Connect(roomInfo_,
					                               OnUpdateQuestRoom,
					                               OnBattleError);
					++phase;
					break;
				case 1:
					// Checked on every phase-1 call; once enabled, cancel is not disabled again
					// here.
					if(RpgNegotiator.instance.IsEnableCancel)
					{
						view_.buttonCancel.isEnable = true;
					}
					
					// Set by the Close success callback, OnPressCancel, or OnBattleError after
					// start.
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
					// On failure phase 0 clears the result, rewires the handlers and connects
					// again.
					if(SimHttpUtil.IsFail(lastRequest))
					{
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
					SimParamManager.jsonCompeEntryPlayerData = jsonData.entryPlayer;
					SimParamManager.callOtherScene = new SimCallOtherScene()
					{
						callFrom = SimCallFrom.Competition,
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
			// Taking the handlers off first prevents a second start or a cancel while Close is
			// pending, and marks setCallback_ false for OnBattleError.
			removeCallback_();
			RpgNegotiator.instance.Close(
				() =>
				{
					// The result is set in the Close success callback, or by OnBattleError on a
					// failure. Until then phase 1 keeps waiting.
					SimUIManager.compositionType = SimWindowCompositionType.FadeBlack;
					inputResult_ = new SimWindowInputResult()
					{
						changeType = SimWindowChangeType.Next,
						nextWindow = new SimCompeEntrantListWindow(roomInfo_.questId)
					};
					battleStart_ = true;
			    },
				OnBattleError);
		}
		
		void OnPressCancel(int buttonNo)
		{
			RpgNegotiator.instance.Disconnect();
			inputResult_ = new SimWindowInputResult()
			{
				changeType = SimWindowChangeType.Back
			};
			battleStart_ = false;
		}
		
		void OnBattleError(int errCode, int resCode, uint gsResCode)
		{
			// A failed connect leaves the buttons wired and the negotiator enables cancel; a failed
			// close after start has taken them off, so the room is left as a cancel leaves it.
			if(setCallback_){ return; }
			// Reuses the cancel path with a placeholder button number: disconnect, Back result,
			// battleStart_ false.
			OnPressCancel(0);
		}

		void OnUpdateQuestRoom(RpgNegotiator.PacketUserProperty[] userPropList)
		{
			var changeCount = 0;
			// Only slots present in both arrays are compared.
			var loopCount = UnityEngine.Mathf.Min(userPropList.Length, view_.questRoom.members.Length);
			for(int ii = 0; ii < loopCount; ++ii)
			{
				if(RpgNegotiator.UpdateMemberInfo(userPropList[ii], view_.questRoom.members[ii]))
				{
					++changeCount;
				}
			}
			
			// Recomputed on each update, so start can turn off again; with one entry in
			// userPropList changeCount is at most 1 and start stays disabled.
			view_.buttonStart.isEnable = (changeCount > 1);
		}
	}
}
