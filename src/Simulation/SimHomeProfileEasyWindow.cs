/*
 * Shows a short profile card for one ranked character on the home screen and routes the home
 * screen's button presses while it is open. The constructor finds the player data through the
 * character's ranking index. cmdShow fills the card; with argument 6 it also stops the ranking
 * scroll, centres and opens the chosen character and slides the others 180 units outward. cmdHide
 * with argument 7 plays the reverse and turns scrolling back on. cmdInput hooks the home, banner,
 * card and character buttons and finishes with the first result that a handler, the UI manager or
 * the scroll banner provides.
 */
using DRAROTEC;
using UnityEngine;

namespace Simulation
{
	public class SimHomeProfileEasyWindow : SimWindowBase
	{
		SimHomeView						view_;
		int								index_;
		/// <summary>
		/// ranking_ is the chosen character's ranking index; it picks the friend-list entry and,
		/// plus one, is the rank shown on the card.
		/// </summary>
		int								ranking_;
		SimWindowInputResult			inputResult_ = null;
		SimJsonPlayerData				jsonPlayerData_;

		public SimHomeProfileEasyWindow( SimHomeView view, int index )
		{
			view_	= view;
			index_	= index;
			ranking_ = view.charas[index_].rankingIndex;
			// The friend list is indexed by ranking position, so ranking_ must be within its
			// bounds.
			jsonPlayerData_ = SimParamManager.jsonHome.friendList[ranking_];
		}

		public override void cmdShow()
		{
			switch( phase ) {
			case 0:
			{
				SimUICharaProfileEasy charaProfileEasy = view_.profileEasy;

				// The shown rank is one-based: rankingIndex 0 displays as 1.
				charaProfileEasy.Setup( jsonPlayerData_, ranking_ + 1 );

				charaProfileEasy.gameObject.SetActive( true );

				// 引数が6なら詳細を開く処理なので、habitatの共通動作ではない
				if( (int)args[0] != 6 ) {
					Done();
					break;
				}

				// Scrolling and wrapping stay off while the card is open; cmdHide's last phase
				// turns both back on.
				view_.homeRanking.scrollView.enabled = false;
				view_.homeRanking.wrapContent.enabled = false;

				// Centres the ranking list on the chosen character before its open animation
				// plays.
				view_.homeRanking.centerOnChild.CenterOn( view_.charas[index_].transform );

				view_.charas[index_].showNamePlate = false;
				view_.charas[index_].showRanking = false;
				view_.rankingButtons.button.isDisplay = false;

				SysUIUtil.PlayForward( charaProfileEasy.animeShow, "profile_detail_easy_name" );

				SysUIUtil.PlayForward( view_.charas[index_].animeOpen );

				phase++;
				break;
			}
				// 左右のキャラクターを移動する
			case 1:
			{
				// Other characters move relative to the chosen one's x: those left of it go 180
				// further left and those right of it 180 further right, and the chosen one (equal
				// x) is skipped. E.g. with posX 0, a character at -180 tweens to -360 and one at
				// 180 to 360, over 1/12 s.
				float posX = view_.charas[index_].transform.localPosition.x;

				foreach( SimUIHomeCharaCenter charaCenter in view_.charas ) {

					Vector3 v = charaCenter.transform.localPosition;

					// 誤差があると２回動いた時に大変なことになるので誤差パターン脱落
					if( v.x < posX ) {v.x -= 180;} else if( v.x > posX ) {v.x += 180;} else{continue;}

					TweenPosition.Begin( charaCenter.gameObject, 1f / 12f, v );
				}

				// Waits 0.1 s, a little longer than the 1/12 s (about 0.083 s) tween, before the
				// last phase finishes.
				WaitSequence(new SimSeqWaitForSeconds(0.1f));
				phase++;
				break;
			}

			case 2:
				Done();
				break;
			}
		}

		public override void cmdInput()
		{
			// Results are taken from a button handler first, then the UI manager, then the scroll
			// banner if present. If all three are null, phase 1 polls again on the next call.
			switch( phase ) {
			case 0:
				inputResult_ = null;
				addCallback_();
				SimUIManager.BeginAcceptButtonPress();
				phase ++;
				break;

			case 1:
				// 処理はここ
				if( inputResult_ == null ) {
					inputResult_ = SimUIManager.inputResult;
					if( inputResult_ == null ) {

						if( view_.scrollBanner != null ) {
							inputResult_ = view_.scrollBanner.inputResult;
						}

						if( inputResult_ == null ) {
							break;
						}
					}
				}

				// Handlers are removed before finishing so none can overwrite inputResult_ after
				// it is returned.
				removeCallback_();
				SimUIManager.EndAcceptButtonPress();
				Done( inputResult_ );
				break;
			}
		}

		public override void cmdHide()
		{
			switch( phase ) {
			case 0:

				// 引数が7なら詳細を閉じる処理なので、habitatの共通動作ではない
				if( (int)args[0] != 7 ) {
					Done();
					break;
				}

				SimUICharaProfileEasy charaProfileEasy = view_.profileEasy;

				// Restores the name plate, ranking and ranking buttons hidden by cmdShow, then
				// reverses the open animation.
				view_.charas[index_].showNamePlate = true;
				view_.charas[index_].showRanking = true;
				view_.rankingButtons.button.isDisplay = true;

				SysUIUtil.PlayForward( charaProfileEasy.animeShow, "profile_detail_easy_name_out" );

				SysUIUtil.PlayReverse( view_.charas[index_].animeOpen );

				phase++;
				break;

			case 1:
				// Undoes the slide from cmdShow: characters on the left move 180 right and those
				// on the right 180 left. E.g. with posX 0, -360 returns to -180 and 360 to 180.
				// The exact float comparison leaves only the chosen character in place.
				float posX = view_.charas[index_].transform.localPosition.x;

				foreach( SimUIHomeCharaCenter charaCenter in view_.charas ) {
					
					Vector3 v = charaCenter.transform.localPosition;

					// 誤差があると２回動いた時に大変なことになるので誤差パターン脱落
					if( v.x < posX ) {v.x += 180;} else if( v.x > posX ) {v.x -= 180;} else{continue;}
					
					TweenPosition.Begin( charaCenter.gameObject, 1f / 12f, v );
				}

				WaitSequence(new SimSeqWaitForSeconds(0.1f));
				phase++;
				break;
			
			case 2:
				view_.homeRanking.scrollView.enabled = true;
				view_.homeRanking.wrapContent.enabled = true;

				view_.homeRanking.wrapContent.WrapContent();

				// The card is hidden only after the reverse animations and slide have had their
				// wait.
				view_.profileEasy.gameObject.SetActive( false );
				Done();
				break;
			}
		}

		/// <summary>
		/// Each optional button is hooked only if the view has it; removeCallback_ mirrors this
		/// list and must stay in step with it so no handler is left attached.
		/// </summary>
		void addCallback_()
		{
			if( view_.leadButtons.buttonQuest != null ) {
				view_.leadButtons.buttonQuest.onPressOn += OnPressQuest;
			}

			if( view_.leadButtons.buttonContest != null ) {
				view_.leadButtons.buttonContest.onPressOn += OnPressContest;
			}

			if( view_.leadButtons.buttonSearch != null ) {
				view_.leadButtons.buttonSearch.onPressOn += OnPressRoomSearch;
			}

			if( view_.leadButtons.buttonDailyMission != null ) {
				// The lead and top daily mission buttons share one handler.
				view_.leadButtons.buttonDailyMission.onPressOn += OnPressDailyMission; 
			}

			if( view_.topButtons.buttonPresent != null ) {
				view_.topButtons.buttonPresent.onPressOn += OnPressPresentBox;
			}

			if( view_.topButtons.buttonMiniMenu != null ) {
				view_.topButtons.buttonMiniMenu.onPressOn += OnPressMiniMenu;
			}

			if( view_.topButtons.buttonDailyMission != null ) {
				view_.topButtons.buttonDailyMission.onPressOn += OnPressDailyMission;
			} 

			if( view_.mainBanner != null) {
				view_.mainBanner.button.onPressOn += OnPressBanner;
			}

			if( view_.scrollBanner != null) {
				// The scroll banner is not given a handler; it collects its own result, which
				// cmdInput reads.
				view_.scrollBanner.BeginAcceptButtonPress();
			}

			view_.profileEasy.button.onPressOn	+= OnPressDetail;

			int i = 0;
			// Every button of every character is routed to OnPressChara.
			foreach( SimUIHomeCharaCenter charaCenter in view_.charas ) {
				foreach( SimUIButton button in charaCenter.buttons ) {
					button.onPressOn += OnPressChara;
				}
				i++;
			}
		}

		void removeCallback_()
		{
			if( view_.leadButtons.buttonQuest != null ) {
				view_.leadButtons.buttonQuest.onPressOn -= OnPressQuest;
			}
			
			if( view_.leadButtons.buttonContest != null ) {
				view_.leadButtons.buttonContest.onPressOn -= OnPressContest;
			}

			if( view_.leadButtons.buttonSearch != null ) {
				view_.leadButtons.buttonSearch.onPressOn -= OnPressRoomSearch;
			}

			if( view_.leadButtons.buttonDailyMission != null ) {
				view_.leadButtons.buttonDailyMission.onPressOn -= OnPressDailyMission; 
			}

			if( view_.topButtons.buttonPresent != null ) {
				view_.topButtons.buttonPresent.onPressOn -= OnPressPresentBox;
			}
			
			if( view_.topButtons.buttonMiniMenu != null ) {
				view_.topButtons.buttonMiniMenu.onPressOn -= OnPressMiniMenu;
			}

			if( view_.topButtons.buttonDailyMission != null ) {
				view_.topButtons.buttonDailyMission.onPressOn -= OnPressDailyMission;
			}

			if( view_.mainBanner != null) {
				view_.mainBanner.button.onPressOn -= OnPressBanner;
			}

			if( view_.scrollBanner != null) {
				view_.scrollBanner.EndAcceptButtonPress();
			}

			view_.profileEasy.button.onPressOn	-= OnPressDetail;	

			foreach( SimUIHomeCharaCenter charaCenter in view_.charas ) {
				foreach( SimUIButton button in charaCenter.buttons ) {
					button.onPressOn -= OnPressChara;
				}
			}
		}

		/// <summary>
		/// Top changes also choose the selected menu button; the Next changes below push a window
		/// without one.
		/// </summary>
		void OnPressQuest( int buttonNo )
		{
			inputResult_ = new SimWindowInputResult()
			{
				changeType			= SimWindowChangeType.Top,
				nextWindow			= new SimQuestMapWindow( SimQuestMapStartType.Normal, -1 ),
				select				= SimMenuButtonSelect.Quest
			};
		}

		void OnPressContest( int buttonNo )
		{
			inputResult_ = new SimWindowInputResult()
			{
				changeType			= SimWindowChangeType.Top,
				nextWindow			= new SimCompeTopWindow(),
				select				= SimMenuButtonSelect.Compe
			};
		}

		void OnPressRoomSearch( int buttonNo )
		{
			inputResult_ = new SimWindowInputResult()
			{
				changeType			= SimWindowChangeType.Next,
				nextWindow			= new SimQuestDeckSelectMultiWindow( null, false, false, true )
			};
		}

		/// <summary>
		/// Opens the full detail view for the same player data the card shows.
		/// </summary>
		void OnPressDetail( int buttonNo )
		{
			inputResult_ = new SimWindowInputResult()
			{
				changeType			= SimWindowChangeType.Next,
				nextWindow			= new SimHunterDetailWindow( jsonPlayerData_ )
			};
		}

		void OnPressChara( int buttonNo )
		{
			// Any character press closes this window without naming a next window.
			inputResult_ = new SimWindowInputResult()
			{
				changeType			= SimWindowChangeType.Close,
			};
		}

		void OnPressPresentBox( int buttonNo )
		{
			inputResult_ = new SimWindowInputResult()
			{
				changeType			= SimWindowChangeType.Next,
				nextWindow			= new SimPresentWindow()
			};
		}

		void OnPressMiniMenu( int buttonNo )
		{
			inputResult_ = new SimWindowInputResult()
			{
				changeType			= SimWindowChangeType.Next,
				nextWindow			= new SimHomeOptionListWindow()
			};
		}

		void OnPressDailyMission( int buttonNo )
		{
			inputResult_ = new SimWindowInputResult()
			{
				changeType			= SimWindowChangeType.Next,
				nextWindow			= new SimDailyMissionWindow(MissionType.Normal),
			};
		}

		void OnPressBanner( int index)
		{
		}
	}
}
