/*
 * Runs the ranking result screen. After the view is built, every score field and reward group is
 * blanked. The show step then counts the total up from the points before the event to the points
 * after, reveals the earned and next reward groups, and waits for a touch. Earned rewards are
 * copied at construction into getReward_, and each input pass opens an item dialog for the first
 * reward left and removes it, ending with an Open result. Once no rewards remain, an optional
 * gear-overflow message is queued and the pass ends with a Close result.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// ランキング結果ウィンドウ
	/// </summary>
	public class SimResultRankingWindow : SimWindowBase
	{
		/// <summary>
		/// Running total shown during the count-up. It starts at beforeEventPoint and rises by one
		/// on each touch-begin call until it reaches eventPoint.
		/// </summary>
		private int _countPoint = 0;

		private SimResultRankingView view_ = null;
		private SimWindowInputResult inputResult_ = null;
		private SimWindowInputResult dialogResult_ = null;

		private SimJsonRankingResultData _rankingResult = null;
		private float _gainFrame = 0.0f;

		/// <summary>
		/// Rewards still waiting for an item dialog. cmdInput removes one per pass, so its count is
		/// the number of dialog passes left before the window can close.
		/// </summary>
		private List<SimJsonRewardData> getReward_ = new List<SimJsonRewardData>();

		/// <summary>
		/// Set in cmdShow and cleared once cmdInput queues the confirm message, so that message is
		/// queued only once.
		/// </summary>
		private bool totalGearOver_ = false;
		public SimResultRankingWindow( SimJsonRankingResultData rankingResult )
		{
			_rankingResult = rankingResult;
			foreach( var pointReward in _rankingResult.pointRewards )
			{
				getReward_.Add( pointReward.pointReward );
			}
		}

		public override SimViewBase OnInitialize()
		{
			view_ = new SimResultRankingView();
			return view_;
		}

		public override void cmdCreate()
		{
			switch (phase)
			{
				case 0:
					// Hands the result data to the view's own create step and waits for it to
					// finish before setupScreen_ touches the view's fields.
					WaitCommand(view_, view_.cmdCreate, new object[] { _rankingResult });
					phase++;
					break;
				case 1:
					setupScreen_();
					Done(null);

					break;
			}
		}

		public override void cmdShow()
		{
			switch (phase)
			{
			case 0:
				SelfCommand( base.cmdShow, args );
				phase++;
				break;

			case 1:
				SelfCommand( cmdRanking );

				// gearPresentNum above zero marks gear that did not fit; the message in cmdInput
				// shows this number.
				totalGearOver_ = _rankingResult.gearPresentNum > 0 ;
				Done(null);
				break;
			}
		}

		private void cmdRanking()
		{
			switch( phase )
			{
				case 0:
					_gainFrame = 0.0f;
					_countPoint = _rankingResult.beforeEventPoint;
					// The addend list is searched by type code: 1 fills the hunt field, 2 the time
					// field and 3 the guard field. A missing type shows 0, and only the first
					// entry of each type is used.
					var Hunt = _rankingResult.addendPointList.FirstOrDefault( n => n.type == 1 );
					view_.ranking.SetHuntPoint( Hunt != null ? Hunt.point : 0 );
					var Time = _rankingResult.addendPointList.FirstOrDefault( n => n.type == 2 );
					view_.ranking.SetTimePoint( Time != null ? Time.point : 0 );
					var Guard = _rankingResult.addendPointList.FirstOrDefault( n => n.type == 3 );
					view_.ranking.SetGuardPoint( Guard != null ? Guard.point : 0 );
					// Gained points are the difference of the two totals, e.g. 1500 after and 1200
					// before shows 300.
					view_.ranking.SetGetPoint( _rankingResult.eventPoint - _rankingResult.beforeEventPoint );


					view_.ranking.SetTotalPoint( _countPoint );
					view_.ranking.SetGetReward( _rankingResult.pointRewards.Select( n => n.pointReward ).ToArray() );
					// A next reward is set only when its threshold is non-zero; otherwise the slot
					// keeps the null that setupScreen_ gave it.
					if (_rankingResult.nextPointReward.point != 0)
					{
						view_.ranking.SetNextReward( _rankingResult.nextPointReward.pointReward );
					}
					view_.ranking.SetNextPoint( _rankingResult.eventPointNextReward);

					view_.ranking.animNum.Play();

					phase++;
					break;
				case 1:
					// Returns on each call without advancing until the number animation stops.
					if(view_.ranking.animNum.isPlaying)
						break;
					phase++;
					break;
				case 2:

					// The first call without a touch-begin moves on, and each call with one adds a
					// single point. From 1200 toward 1203, three touch-begin calls show 1201, 1202
					// and 1203, and the next call advances.
					if(!SimTouch.isTouchBegin)
					{
						phase++;
						break;
					}
					if( _countPoint < _rankingResult.eventPoint )
					{
						_countPoint++;
						view_.ranking.SetTotalPoint( _countPoint );
					}
					else
					{
						phase++;
					}
					break;

				case 3:
					// Snaps the total to the final value whether the count-up finished or was cut
					// short.
					view_.ranking.SetTotalPoint( _rankingResult.eventPoint );
					if(getReward_.Count > 0)
					{
						phase++;
					}
					else
					{
						phase = 4;
					}

					break;
					
				case 4:
					view_.ranking.GrpGetReward.SetActive( true );
					phase++;
					break;
				case 5:
					view_.ranking.GrpNextReward.SetActive( true );
					view_.ranking.GrpNextPoint.SetActive( true );
					phase++;
					break;
				
				case 6:
					// Short pause before the screen accepts the closing touch.
					WaitSequence( new SimSeqWaitForSeconds( 0.15f ) );
					phase++;
					break;

				case 7:
			        // Finishes only on a touch-begin, so the screen stays up until the player
			        // taps.
			        if(!SimTouch.isTouchBegin)
			            break;
					Done(null);
					break;
			}
		}

		public override void cmdInput()
		{

			switch( phase )
			{
			case 0:
				phase = 0;
				inputResult_ = null;
				dialogResult_ = null;
				addCallback_();
				SimUIManager.BeginAcceptButtonPress();



				// Each pass handles only the first remaining reward. It is wrapped in an Open
				// result for an item dialog, removed from the list, and control jumps to case 100,
				// so the loop never reaches a second index.
				for( int i = 0; i < getReward_.Count; i++ )
				{
					
					dialogResult_ = new SimWindowInputResult()
					{
						changeType = SimWindowChangeType.Open,
						nextWindow = new SimItemGetDialogWindow( getReward_[i] ),
					};
					// Gives the dialog layer raycast priority so the opened dialog receives
					// touches.
					SysUIPanelManager.PushRaycastPriority( SysUILayerId.Dialog );

					getReward_.Remove( getReward_[i] );

					if( dialogResult_ != null )
						goto case 100;
				}

				// Reached only when no rewards are left, so the gear-overflow message follows
				// every reward dialog.
				if( totalGearOver_ )
				{
					WaitSequence( SimSeqMessageDialog.CreateConfirm( SysTextData.GetText( "gacha_draw_over_multi", new string[ ] { _rankingResult.gearPresentNum.ToString( ) } ), SysUIPanelId.Dialog ) );
					totalGearOver_ = false;
				}


				phase++;
				break;

			case 1:
				// Builds a Close result directly, so the window closes without waiting for a
				// button press.
				inputResult_ = new SimWindowInputResult( )
				{
					changeType = SimWindowChangeType.Close,
				};

				if( inputResult_ == null )
				{
					if( ( inputResult_ = SimUIManager.inputResult ) == null )
						break;
				}

				removeCallback_();
				SimUIManager.EndAcceptButtonPress();
				Done( inputResult_ );

				break;
			case 100:
				phase = 100;

				// Coming from case 0, dialogResult_ is already set, so the input manager is polled
				// only when it is null.
				if( dialogResult_ == null )
				{
					if( ( dialogResult_ = SimUIManager.inputResult ) == null )
						break;
				}

				removeCallback_();
				SimUIManager.EndAcceptButtonPress();
				phase++;

				break;

			case 101:
				// With a dialog result, the pass ends by opening that dialog; case 0 runs again
				// only when none was set.
				if(dialogResult_ != null)
				{
					Done( dialogResult_ );
					break;
				}

				goto case 0;
			}
		}

		private void addCallback_()
		{
		}

		private void removeCallback_()
		{
		}

		private void setupScreen_()
		{
			// Hides the reward groups and zeroes every field so nothing shows before cmdRanking
			// fills them and reveals the groups in phases 4 and 5.
			view_.ranking.GrpGetReward.SetActive( false );
			view_.ranking.GrpNextReward.SetActive( false );
			view_.ranking.GrpNextPoint.SetActive( false );
			view_.ranking.SetHuntPoint( 0 );
			view_.ranking.SetTimePoint( 0 );
			view_.ranking.SetGuardPoint( 0 );
			view_.ranking.SetGetPoint( 0 );

			view_.ranking.SetTotalPoint( 0 );

			view_.ranking.SetGetReward( null );
			view_.ranking.SetNextReward( null );
			view_.ranking.SetNextPoint( 0 );


		}
	}
}
