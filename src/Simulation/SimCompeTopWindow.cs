/*
 * Shows the competition top screen by fetching competition data, building the view and talk
 * balloon, and then waiting for a button choice that names the next window. cmdCreate polls the
 * request started in OnInitialize and stores its JSON in SimParamManager.jsonCompeTop. Its later
 * phases read that stored data to place the rank arrow and friend names, or, in event mode, to
 * scroll the reward list. The button handlers and cmdInput share inputResult_: handlers write it,
 * and cmdInput polls it, detaches the handlers and finishes with it.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimCompeTopWindow : SimWindowBase
	{
		private SimCompeTopView view_ = null;

		/// <summary>
		/// Written by the press handlers or taken from SimUIManager.inputResult; once it is
		/// non-null, cmdInput phase 1 ends with it.
		/// </summary>
		private SimWindowInputResult inputResult_ = null;

		/// <summary>
		/// When non-null during input phase 1, input switches to the request path: phase 100, then
		/// phase 101 reads its result.
		/// </summary>
		private SysCommandRequest cmdRequest_ = null;

		private SimSeqHttpRequestCompeTop topCompeData_ = null;
		
		private SimCtrlTalk talk_ = null; 
		
		public SimCompeTopWindow()
		{
		}
		
		public override SimViewBase OnInitialize()
		{
			SysAudioPlayer.PlayBGM("bgm_sim_contest");
			
			menuTitle = SysTextData.GetText("title_contest_top");
			
			// Created here so cmdCreate phase 0 has a request to poll; a null request would hold
			// phase 0 forever.
			topCompeData_ = new SimSeqHttpRequestCompeTop();
			
			bgType = SimBGType.CompeBg;
			
			view_ = new SimCompeTopView();
			talk_ = new SimCtrlTalk(SysUIAnchorType.CenterScale);
			
			return view_;
		}
		
		public override void cmdCreate()
		{
			switch( phase )
			{
			// Phase 0 polls the request each frame and only advances once it is done; on a nonzero
			// resCode a fresh request replaces it, and this phase waits on that one.
			case 0:
			{
				if( topCompeData_ != null )
				{
					if( topCompeData_.request.isDone == false )
					{
						break;
					}
					
					if( topCompeData_.resCode != 0 )
					{
						topCompeData_ = new SimSeqHttpRequestCompeTop();
						break;
					}
					// Later phases and OnPressChallenge read competition data from this global
					// rather than from the request, which is dropped on the next line.
					SimParamManager.jsonCompeTop = topCompeData_.jsonResult;
					topCompeData_ = null;
				}
				else
				{
					// Without a request there is nothing to wait for, so this phase never
					// advances.
					break;
				}
				
				phase++;
			}
			break;
			case 1:
			{
				WaitCommand(view_, view_.cmdCreate);
				WaitCommand(talk_, talk_.cmdCreate);
				
				// The shared resource bar, ticker and menu buttons are created only when the
				// resource bar is hidden, so they are not rebuilt if a previous window already
				// shows them.
				if (SimUIManager.resources.isDisplay == false)
				{	
					SimUIManager.resources.isDisplay = true;
					WaitCommand(SimUIManager.resources, SimUIManager.resources.cmdCreate);
					SimUIManager.ticker.isDisplay = true;
					WaitCommand(SimUIManager.ticker, SimUIManager.ticker.cmdCreate);
					SimUIManager.menuButtons.isDisplay = true;
					WaitCommand(SimUIManager.menuButtons, SimUIManager.menuButtons.cmdCreate);
				}
				
				SimUIManager.compositionType = SimWindowCompositionType.FadeBG;
				
				phase++;
			}
			break;
			
			case 2 :
			{
				// The normal mode shows the talk balloon, the player's arrow and friend ranks.
				// Event mode hides the balloon and only scrolls the reward list.
				if( view_.isEvent != true)
				{
					talk_.balloon.gameObject.SetActive(true);
					talk_.transform.localPosition = new Vector3(0.0f,-80.0f,0);
					talk_.balloon.balloonType = SimTalkBalloonType.Normal;
						talk_.balloon.message = "競技会で他のハンターと腕を競うブヒ！\n" +
						"ランクを上げて豪華賞品GETだブヒッ！";
					talk_.puppet.isDisplay = true;
				
					// The row count runs from the top of the rank table. For example, with 10
					// ranks and a player rank of 3, it passes 10 - 3 + 1 = 8.
					view_.rewardList.ScrollAdjust(SimParamManager.jsonGameBaseData.hunterRank.Length - SimParamManager.jsonPlayerData.rank + 1);
					view_.rewardList.CreateArrow(SimParamManager.jsonGameBaseData.hunterRank.Length - SimParamManager.jsonPlayerData.rank + 1, SimParamManager.jsonCompeTop.hunterRankInfo.hunterPoint);
				
					// CreateFriendRank must come before SetupRankPos, because SetupRankPos moves
					// the most recently added name.
					foreach(SimJsonCompeFriendInfo data in SimParamManager.jsonCompeTop.hunterRankInfo.friend)
					{
						view_.rewardList.CreateFriendRank(SimHunterUtil.GetHunterRankFromPoint(data.point), data.name);
						view_.rewardList.SetupRankPos(SimHunterUtil.GetHunterRankFromPoint(data.point), data.point);
					}
					
					// Runs after every name is placed, because it compares all name positions
					// against each other.
					view_.rewardList.FriendPositionHide();
				}
				else
				{
					talk_.balloon.gameObject.SetActive(false);
					view_.rewardList.ScrollAdjust(SimParamManager.jsonCompeTop.eventInfo.totalPointReward.Length);
				}
				
				Done();	
				}
				break;
			}
		}
		
		public override void cmdInput()
		{
			switch(phase)
			{
			case 0:
				phase = 0;
				
				inputResult_ = null;
				cmdRequest_ = null;
				
				// While the competition tutorial applies, input ends at once by opening the
				// tutorial dialog; no handlers are attached.
				if( SimTutorialUtil.IsOptionTutorial( TutorialDef.OPTION_COMPE ) == true )
				{
					inputResult_ = new SimWindowInputResult();
					inputResult_.changeType = SimWindowChangeType.Open;
					inputResult_.nextWindow = new SimTutorialDialogWindow( TutorialDef.OPTION_COMPE );
					Done( inputResult_ );
					return;
				}
				
				addCallback_();
				
				SimUIManager.BeginAcceptButtonPress();
				
				// Lifts the ruler and reward scroll panels one above the view's panel;
				// OnPressChallenge sets them back to the view's depth before opening the quest
				// detail.
				view_.hunterRank.rulerPanel.depth = SysUIPanelManager.GetPanel(view_.panelId).panel.depth + 1;
				view_.rewardList.simScrollView.scrollView.panel.depth = SysUIPanelManager.GetPanel(view_.panelId).panel.depth + 1;
				
				if(view_.isEvent != true)
				{
					talk_.balloon.gameObject.SetActive(true);
				}
				
				phase++;
				break;
			case 1:
				// A pending request takes precedence over any input result.
				if( cmdRequest_ != null )
				{
					beginRequest_();
					break;
				}
				
				// A result set by this window's handlers wins; otherwise the UI manager's result
				// is used.
				if( inputResult_ == null )
				{
					inputResult_ = SimUIManager.inputResult;
					
					if( inputResult_ == null )
					{
						break;
					}
				}
				
				if(view_.isEvent != true)
				{
					talk_.balloon.gameObject.SetActive(false);
				}
				
				// Handlers are detached before finishing, so a later press cannot overwrite the
				// result that was returned.
				removeCallback_();
				
				SimUIManager.EndAcceptButtonPress();
				
				Done( inputResult_ );
				break;
			case 100:
				beginRequest_();
				break;
			case 101:
				{
					// Stays in this phase every frame until the request yields a
					// SimWindowInputResult; any other result type is ignored.
					inputResult_ = cmdRequest_.result as SimWindowInputResult;
					
					if( inputResult_ != null )
					{
						Done( inputResult_ );
					}
				}
				break;
			default:
				break;
			}
		}
		
		public override void cmdShow()
		{
			SimUIManager.ticker.Setup(TickerDef.COMPE_TOP);
			// Passes the window's first argument through to the base show command.
			SelfCommand(base.cmdShow, this.args[ 0 ]);
			
			Done();
		}
		
		public override void cmdRelease()
		{
			WaitCommand(talk_, talk_.cmdRelease);
			
			Done();
		}
		
		/// <summary>
		/// Moves input into the request path: it stops button input, waits on cmdRequest_ and
		/// leaves phase at 101, where cmdInput reads the request's result.
		/// </summary>
		private void beginRequest_()
		{
			phase = 100;
			
			removeCallback_();
			
			SimUIManager.EndAcceptButtonPress();
			
			WaitRequest(cmdRequest_);
			
			phase++;
		}
		
		private void addCallback_()
		{
			view_.hunterRank.pointButton.onPressOn += OnPressPoint;
			view_.hunterRank.tournamentButton.onPressOn += OnPressTournament;
			view_.hunterRank.challengeButton.onPressOn += OnPressChallenge;
			view_.buttonKOs.onPressOn += OnPressKOs;
		}
		
		private void removeCallback_()
		{
			view_.hunterRank.pointButton.onPressOn -= OnPressPoint;
			view_.hunterRank.tournamentButton.onPressOn -= OnPressTournament;
			view_.hunterRank.challengeButton.onPressOn -= OnPressChallenge;
			view_.buttonKOs.onPressOn -= OnPressKOs;
		}

		private void OnPressPoint(int buttonNo)
		{
			inputResult_ = new SimWindowInputResult();
			inputResult_.changeType = SimWindowChangeType.Next;
			inputResult_.nextWindow = new SimCompeRankingWindow();
		}
		
		/// <summary>
		/// Goes to the same ranking window as OnPressPoint.
		/// </summary>
		private void OnPressTournament(int buttonNo)
		{
			inputResult_ = new SimWindowInputResult();
			inputResult_.changeType = SimWindowChangeType.Next;
			inputResult_.nextWindow = new SimCompeRankingWindow();
		}
		
		private void OnPressChallenge(int buttonNo)
		{
			// Restores the depths raised in cmdInput so the panels do not draw above the quest
			// detail window.
			view_.hunterRank.rulerPanel.depth = SysUIPanelManager.GetPanel(view_.panelId).panel.depth;
			view_.rewardList.simScrollView.scrollView.panel.depth = SysUIPanelManager.GetPanel(view_.panelId).panel.depth;
			
			inputResult_ = new SimWindowInputResult();
			inputResult_.changeType = SimWindowChangeType.Open;
			inputResult_.nextWindow = new SimCompeQuestDetailWindow(SimParamManager.jsonCompeTop.questData);
		}
		
		private void OnPressKOs(int buttonNo)
		{
			inputResult_ = new SimWindowInputResult();
			inputResult_.changeType = SimWindowChangeType.Next;
			inputResult_.nextWindow = new SimCompeRecrodWindow();
		}

	}
}
