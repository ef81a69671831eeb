/*
 * A window for the competition ranking screen. cmdCreate waits for the view to build. cmdInput
 * attaches handlers to the ranking, reward and KOs buttons, then polls until a handler or
 * SimUIManager supplies a result. Daily and total ranking open the same ranking record window with
 * true or false, and KOs opens a record window. When cmdRequest_ is set, input moves to phases 100
 * and 101, waits on that request and ends with its result.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimCompeRankingWindow : SimWindowBase
	{
		private	const	int				DEPTH_BACK				= -100;

		private	SimCompeRankingView		view_					= null;
		private	SysCommandRequest		cmdRequest_				= null;
		private	SimWindowInputResult	inputResult_			= null;
		private	SimSeqHttpRequestGetEquipData	equipData_		= null;

		/**
		 *  @brief	ビューの初期化.
		 */
		public override SimViewBase OnInitialize()
		{
			menuTitle = SysTextData.GetText("compe_event");
			view_ = new SimCompeRankingView();
			return view_;
		}

		/**
		 *  @brief	作成処理：ビューの作成など.
		 */
		public override void cmdCreate()
		{
			switch( phase )
			{
			case	0:
				WaitCommand( view_, view_.cmdCreate );
				++phase;
				break;
			case	1:
				Done();
				break;
			}
		}

		/**
		 *  @brief	入力処理.
		 */
		public override void cmdInput()
		{
			switch( phase )
			{
			case	0:
				phase        = 0;
				inputResult_ = null;
				cmdRequest_  = null;
				addCallback_();
				SimUIManager.BeginAcceptButtonPress();
				++phase;
				break;

			case	1:
				// A pending request takes priority over button results and hands control to
				// waitRequest_.
				if( cmdRequest_ != null )
				{
					waitRequest_();
					break;
				}

				// UI側からの終了結果を取得.
				if( inputResult_ == null )
				{
					inputResult_ = SimUIManager.inputResult;
					// No result yet: return with phase still 1 and poll again on the next call.
					if( inputResult_ == null ){ return; }
				}

				// Handlers are detached before Done, so later presses cannot overwrite the result
				// being returned.
				removeCallback_();
				SimUIManager.EndAcceptButtonPress();
				Done( inputResult_ ); return;

			case	100:
				waitRequest_();
				break;

			case	101:
				inputResult_ = cmdRequest_.result as SimWindowInputResult; // 終了要求があるならここで確定し終了.
				// A result of another type leaves inputResult_ null and phase at 101, so the next
				// call reads the request result again.
				if( inputResult_ != null )
				{
					Done( inputResult_ ); return;
				}
				break;
			}
		}

		// リクエスト待ち.
		private void waitRequest_()
		{
			// phase goes to 100, then ++ gives 101, so once WaitRequest finishes, cmdInput resumes
			// at case 101.
			phase = 100;
			removeCallback_();
			SimUIManager.EndAcceptButtonPress();
			WaitRequest( cmdRequest_ );
			++phase;
		}

		// コールバック設定.
		private void addCallback_()
		{
			// デイリーランキング.
			view_.compeRanking.dailyRankingButton.onPressOn += OnPressDailyRanking;
			// dailyRewardButton, totalRewardButton and rewardButton all share OnPressReward, whose
			// body is empty, so pressing them leaves inputResult_ unchanged.
			view_.compeRanking.dailyRewardButton.onPressOn  += OnPressReward;

			// トータルランキング.
			view_.compeRanking.totalRankingButton.onPressOn += OnPressTotalRanking;
			view_.compeRanking.totalRewardButton.onPressOn  += OnPressReward;

			// 報酬.
			view_.compeRanking.rewardButton.onPressOn += OnPressReward;

			// 討伐情報画面へ.
			view_.buttonKOs.onPressOn += OnPressKOs;
		}

		// コールバック除去.
		private void removeCallback_()
		{
			// デイリーランキング.
			view_.compeRanking.dailyRankingButton.onPressOn -= OnPressDailyRanking;
			view_.compeRanking.dailyRewardButton.onPressOn  -= OnPressReward;

			// トータルランキング.
			view_.compeRanking.totalRankingButton.onPressOn -= OnPressTotalRanking;
			view_.compeRanking.totalRewardButton.onPressOn  -= OnPressReward;

			// 報酬.
			view_.compeRanking.rewardButton.onPressOn -= OnPressReward;

			// Must mirror addCallback_ one for one, so no handler stays attached after input ends.
			view_.buttonKOs.onPressOn -= OnPressKOs;
		}

		// デイリーランキングが押された.
		private void OnPressDailyRanking( int buttonNo )
		{
			inputResult_ = new SimWindowInputResult();
			inputResult_.changeType = SimWindowChangeType.Next;
			// The daily handler passes true and the total handler passes false to the same window
			// type.
			inputResult_.nextWindow = new SimCompeRecrodRankingWindow( true );
		}
		
		// トータルランキングが押された.
		private void OnPressTotalRanking( int buttonNo )
		{
			inputResult_ = new SimWindowInputResult();
			inputResult_.changeType = SimWindowChangeType.Next;
			inputResult_.nextWindow = new SimCompeRecrodRankingWindow( false );
		}

		// 報酬ボタンが押された.
		private void OnPressReward( int buttonNo )
		{
		}

		// KOsボタンが押された.
		private void OnPressKOs( int buttonNo )
		{
			inputResult_ = new SimWindowInputResult();
			inputResult_.changeType = SimWindowChangeType.Next;
			inputResult_.nextWindow = new SimCompeRecrodWindow();
		}
	}
}
