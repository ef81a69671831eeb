/*
 * Drives the quest result screen as phase-driven commands: each cmd method is called repeatedly
 * with the base class's phase counter, moves on with ++phase or a goto, and ends with Done.
 * cmdCreate builds the view and fills fixed fields through setupScreen_. cmdShow then chains
 * cmdGainNum, which counts up time, gold and exp with the number animation, cmdGainExp, which
 * fills the level gauge, and cmdReward, which shows the bonus panels and pages the drop icons,
 * while setDisplay_ switches which panels are visible. cmdInput then opens queued windows one per
 * pass: the ranking window first, then each pending reward dialog, before leaving through an exit
 * or the friend screen. For ranking quests cmdShow stops after its first step, and a later
 * cmdInput pass re-runs it so the count-up plays then.
 */
using System;
using System.Text;
using System.Collections.Generic;
using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// Holds the state for one result screen; the quest data given to the constructor is read
	/// throughout, and the counters below are scratch values reused across the count-up phases.
	/// </summary>
	public class SimResultWindow : SimWindowBase
	{
		/// <summary>
		/// Picks the panels setDisplay_ shows; Bonus shows only the first bonus panel and Bonus2
		/// shows both.
		/// </summary>
		private enum DisplayType
		{
			None,
			Frame,
			LevelUp,
			BossClear,
			Reward,
			Bonus,
			Bonus2,
		}

		private SimResultView view_;
		/// <summary>
		/// Result passed to Done when cmdInput leaves the screen, either as an exit or to the
		/// friend window.
		/// </summary>
		private SimWindowInputResult inputResult_;
		/// <summary>
		/// Result passed to Done when cmdInput opens the ranking window or a reward dialog instead
		/// of leaving.
		/// </summary>
		private SimWindowInputResult dialogResult_;
		private SimJsonQuestResultData questResult_;
		private SimJsonQuestBaseData questBaseData_;
		private SimJsonRankingResultData _rankingResult;
		/// <summary>
		/// Rewards still waiting for a get-item dialog; filled by the constructor and shortened by
		/// one entry each time cmdInput queues a dialog.
		/// </summary>
		private List<SimJsonRewardData> getReward_ = new List<SimJsonRewardData>();

		/// <summary>
		/// Highest level already announced by cmdGainExp; setupScreen_ seeds it with the level for
		/// beforeExp, so only higher levels trigger the level-up panel.
		/// </summary>
		private int dispLevel_;

		/// <summary>
		/// Seconds elapsed in the exp gauge fill, kept between 0 and countTime_.
		/// </summary>
		private float counter_;
		private int index_;
		/// <summary>
		/// Playback time in seconds of the number animation, read in cmdGainNum and compared
		/// against its fixed thresholds.
		/// </summary>
		private float gainFrame_;
		/// <summary>
		/// Values shown part-way through the count-up; clearCount_ and bestCount_ step by 1000 and
		/// the others by 1 per call, and goldCount_ is reused by cmdReward.
		/// </summary>
		private int clearCount_;
		private int bestCount_;
		private int goldCount_;
		private int expCount_;

		/// <summary>
		/// Length in seconds of the exp gauge fill; a touch jumps counter_ straight to it.
		/// </summary>
		private float countTime_ = 1.0f;

		/// <summary>
		/// Set at the end of cmdShow when gears went to presents, and cleared by cmdInput after it
		/// shows the confirm message once.
		/// </summary>
		private bool totalGearOver_;

		/// <summary>
		/// Index of the first drop item not yet shown, used to page dropItems across the fixed
		/// reward slots.
		/// </summary>
		private int indexBonus_;

		/// <summary>
		/// True while the ranking window still has to be opened; it makes cmdShow stop early and
		/// cmdInput open that window first.
		/// </summary>
		private bool _isRankingRoot;
		/// <summary>
		/// Keeps cmdShow's first-time setup from running again when cmdShow is re-run.
		/// </summary>
		private bool _isShowInit;
		/// <summary>
		/// Set when cmdInput opens the ranking window, so its next phase 0 pass re-runs cmdShow to
		/// play the deferred count-up.
		/// </summary>
		private bool _isReactiveShow;

		public SimResultWindow( SimJsonQuestResultData questResult, SimJsonQuestBaseData questBaseData, SimJsonRankingResultData rankingResult )
		{
			questResult_ = questResult;
			questBaseData_ = questBaseData;
			_rankingResult = rankingResult;

			// A zero item ID marks an empty reward, so only real completion and daily rewards are
			// queued for dialogs.
			if( questResult_.compReward.itemId != 0 )
			{
				getReward_.Add( questResult_.compReward );
			}
			if( questResult_.dayReward.itemId != 0 )
			{
				getReward_.Add( questResult_.dayReward );
			}
		}

		public override SimViewBase OnInitialize()
		{
			view_ = new SimResultView();

			// Read once here; cmdInput clears the flag after it has queued the ranking window.
			if( SimParamManager.isRankingQuest ) { _isRankingRoot = true; }

			return view_;
		}

		/// <summary>
		/// Builds the view from the quest result, fills it through setupScreen_, then waits until
		/// the background texture named there has loaded.
		/// </summary>
		public override void cmdCreate()
		{
			switch( phase )
			{
				case 0:
					// Phase 0 hands over to the view's own cmdCreate and waits for it;
					// setupScreen_ runs on the next step, after that wait.
					WaitCommand( view_, view_.cmdCreate, questResult_ );
					++phase;
					break;
				case 1:
					setupScreen_();
					++phase;
					break;
				case 2:
					// texLoader's filename is set in setupScreen_, so this holds the command open
					// until that load finishes.
					if( view_.texLoader.isBusy ) { break; }
					Done();
					break;
			}
		}

		/// <summary>
		/// If capture recording is active, it is stopped and the post screen is presented before
		/// the base release runs.
		/// </summary>
		public override void cmdRelease()
		{
			switch( phase )
			{
				case 0:
					if( SimLobiSetting.isRecording )
					{
						SimLobiSetting.StopCapturing();
						SimLobiSetting.PresentLobiPost();
					}
					SelfCommand( base.cmdRelease, args );
					++phase;
					break;
				case 1:
					Done();
					break;
			}
		}

		/// <summary>
		/// Plays the result sequence: counts up the numbers, fills exp, shows rewards, then runs
		/// the home update sequence; ranking quests stop after the first step.
		/// </summary>
		public override void cmdShow()
		{
			switch( phase )
			{
				case 0:
					// Runs only once, so a re-run from cmdInput does not reset the display or
					// repeat the base show.
					if( !_isShowInit )
					{
						setDisplay_( DisplayType.Frame );
						// top is hidden here and shown at phase 1, so the numbers appear only when
						// counting starts.
						view_.resultRoot.top.gameObject.SetActive( false );
						SelfCommand( base.cmdShow, args );
						_isShowInit = true;
					}

					// For ranking quests the count-up is deferred: cmdInput opens the ranking
					// window first and then re-runs cmdShow, which continues to phase 1 because
					// _isRankingRoot has been cleared by then.
					if( _isRankingRoot ) { Done(); }
					else { ++phase; }
					break;
				case 1:
					view_.resultRoot.top.gameObject.SetActive( true );
					SelfCommand( cmdGainNum );
					++phase;
					break;
				// Phase 2 only advances, leaving one call between the count-up and the exp fill.
				case 2:
					++phase;
					break;
				case 3:
					SelfCommand( cmdGainExp );
					++phase;
					break;
				case 4:
					SelfCommand( cmdReward );
					++phase;
					break;
				case 5:
					WaitSequence( new SimSeqUpdateHome() );
					++phase;
					break;
				case 6:
					// Recorded here and acted on in cmdInput, which shows the over-limit message.
					totalGearOver_ = questResult_.gearPresentNum > 0;
					Done();
					break;
			}
		}

		/// <summary>
		/// Fills the exp gauge from beforeExp to beforeExp + exp over countTime_ seconds and
		/// announces each level reached on the way.
		/// </summary>
		private void cmdGainExp()
		{
			switch( phase )
			{
				case 0:
					// Switches back to the Frame display when a level-up is due, before the gauge
					// runs.
					if( questResult_.beforeLevel != questResult_.afterLevel )
					{
						setDisplay_( DisplayType.Frame );
					}
					WaitSequence( new SysSeqFadeClear( 0.2f ) );
					counter_ = 0.0f;
					SysAudioPlayer.PlaySE( "se_gage_up01" );  // SE：レベルゲージを進めてます
					++phase;
					break;
				case 1:
					// The clamp keeps counter_ / countTime_ at most 1, so the exp below never
					// passes beforeExp + exp; a touch ends the fill at once.
					counter_ = UnityEngine.Mathf.Clamp( counter_ + UnityEngine.Time.deltaTime, 0.0f, countTime_ );
					if( SimTouch.isTouchBegin )
					{
						counter_ = countTime_;
					}

					// Example: beforeExp 100, exp 50 and counter_ 0.5 of countTime_ 1.0 give 100 +
					// 25 = 125 total exp for this call.
					int exp = questResult_.beforeExp + (int)( questResult_.exp * ( counter_ / countTime_ ));
					int level = setPlayerLevel_( exp ).level;
					// Comparing with dispLevel_ fires each new level once; if one call passes
					// several levels, dispLevel_ jumps straight to the highest.
					if( dispLevel_ < level )
					{
						dispLevel_ = level;
						//レベルアップした時の再生演出
						setDisplay_( DisplayType.LevelUp );
						view_.resultRoot.levelUp.SetLevelup( questResult_.beforeLevel, dispLevel_ );
						//レベルアップのアニメーション再生
						view_.resultRoot.levelUp.animationLevelUp.Play();
						view_.resultRoot.levelUp.levelUpDetail = getLevelupDatailText_( questResult_ );
						SysAudioPlayer.PlaySE( "se_player_levelup" );  // SE：レベルアップ
					}
					// Returns here on every call until the fill is complete.
					if( counter_ < countTime_ ) { break; }
					SysAudioPlayer.StopSE( "se_gage_up01" );  // SE：レベルゲージを進めてます：停止

					// With no level change the command ends without waiting for a touch; with one,
					// it waits 0.15 seconds, runs the achievement sequence for afterLevel, and
					// waits for a touch in phase 2.
					if( questResult_.beforeLevel == questResult_.afterLevel )
					{
						Done();
					}
					else
					{
						WaitSequence( new SimSeqWaitForSeconds( 0.15f ) );
						WaitSequence( new SimSeqSocialAchievement( questResult_.afterLevel ) );
						++phase;
					}
					break;
				case 2:
					if( !SimTouch.isTouchBegin ) { break; }
					Done();
					break;
			}
		}

		/// <summary>
		/// Shows the boss clear panel and its animation, then waits for a touch; it ends at once
		/// when bossReward has a zero item ID.
		/// </summary>
		private void cmdBossClear()
		{
			switch( phase )
			{
				case 0:
					if( questResult_.bossReward.itemId == 0 ) { Done(); return; }
					setDisplay_( DisplayType.BossClear );
					WaitSequence( new SysSeqFadeClear( 0.2f ) );
					++phase;
					break;
				case 1:
					view_.resultRoot.bossClear.animationClear.Play();
					++phase;
					break;
				case 2:
					// The return leaves phase at 2, so the check repeats until the animation
					// stops.
					if( view_.resultRoot.bossClear.animationClear.isPlaying ) { return; }
					WaitSequence( new SimSeqWaitForSeconds( 0.15f ) );
					++phase;
					break;
				case 3:
					if( !SimTouch.isTouchBegin ) { break; }
					Done();
					break;
			}
		}

		/// <summary>
		/// Shows the bonus panels and then pages the drop items: phases 100-102 handle one bonus,
		/// 200-202 both bonuses, 300-301 the drop pages and 500-501 the final touch wait.
		/// </summary>
		private void cmdReward()
		{
			switch( phase )
			{
				case 0:
					// Each goto target sets phase to its own number because goto does not change
					// phase; the ++phase that follows then leads to the matching wait step on the
					// next call.
					phase = 0;
					indexBonus_ = 0;

					// Both bonuses use both panels, exactly one uses bonus1 only, and neither goes
					// straight to the drop items.
					if( questResult_.isNoContinueBonus && questResult_.isTimeBonus )
					{
						setDisplay_( DisplayType.Bonus2 );
						goto case 200;
					}
					else if( questResult_.isNoContinueBonus || questResult_.isTimeBonus )
					{
						setDisplay_( DisplayType.Bonus );
					}
					else
					{
						setDisplay_( DisplayType.Reward );
						goto case 300;
					}
					goto case 100;
				case 100:
					phase = 100;
					// Reached only with exactly one bonus, so bonus1 shows either the no-continue
					// rewards or the time rewards.
					if( questResult_.isNoContinueBonus )
					{
						view_.resultRoot.bonus1.dispTimeBonus = false;
						if( questResult_.noContinueReward.Length == 0 )
						{
							view_.resultRoot.bonus1.labelEmpty.enabled = true;
							// With no rewards the label gives the reason: a continued run gets
							// result_continue, otherwise result_nothing.
							view_.resultRoot.bonus1.labelEmpty.text = questResult_.isContinue ? SysTextData.GetText( "result_continue" ) : SysTextData.GetText( "result_nothing" );
						}
						else
						{
							// Rewards beyond the panel's slot count get no icon; for example, 5
							// rewards and 3 slots create 3 icons.
							var count = Math.Min( questResult_.noContinueReward.Length, view_.resultRoot.bonus1.trsReward.Length );
							var trsParent = view_.resultRoot.bonus1.trsReward;
							view_.resultRoot.bonus1.labelEmpty.enabled = false;
							for( int ii = 0; ii < count; ++ii )
							{
								var comp = SysGameObjectExtension
									   .InstantiateAsChild( SimResourceManager.GetPrefab( "Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUICommonIcon.prefab" ), trsParent[ii] )
									   .GetComponent<SimUICommonIcon>();
								comp.Setup( questResult_.noContinueReward[ii].itemId, questResult_.noContinueReward[ii].itemParameter );

								view_.bonusIcons.Add( comp );
							}
						}
					}
					else if( questResult_.isTimeBonus )
					{
						view_.resultRoot.bonus1.dispTimeBonus = true;
						if( questResult_.isClearTimeBonus )
						{
							view_.resultRoot.bonus1.bonusTime.SetActive( true );
							// The two-digit format builds the sprite name, e.g. timeColor 3 gives
							// spr_time_bonus_03.
							view_.resultRoot.bonus1.sprTimeIcon.spriteName = "spr_time_bonus_" + questResult_.timeColor.ToString( "00" );
							view_.resultRoot.bonus1.targetTime( questResult_.timeGrade );
						}

						if( questResult_.timeBonusReward.Length == 0 )
						{
							view_.resultRoot.bonus1.labelEmpty.enabled = true;
							// An empty list after the time target was cleared reads
							// result_nothing; otherwise it reads result_timeover.
							view_.resultRoot.bonus1.labelEmpty.text = questResult_.isClearTimeBonus ?
								SysTextData.GetText( "result_nothing" ) : SysTextData.GetText( "result_timeover" );
						}
						else
						{
							var count = Math.Min( questResult_.timeBonusReward.Length, view_.resultRoot.bonus1.trsReward.Length );
							var trsParent = view_.resultRoot.bonus1.trsReward;
							view_.resultRoot.bonus1.labelEmpty.enabled = false;
							for( int ii = 0; ii < count; ++ii )
							{
								var comp = SysGameObjectExtension
									   .InstantiateAsChild( SimResourceManager.GetPrefab( "Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUICommonIcon.prefab" ), trsParent[ii] )
									   .GetComponent<SimUICommonIcon>();
								comp.Setup( questResult_.timeBonusReward[ii].itemId, questResult_.timeBonusReward[ii].itemParameter );

								view_.bonusIcons.Add( comp );
							}
						}
					}
					// Starts the gold animation with the shown count at zero; phase 101 counts up
					// while it plays.
					view_.resultRoot.bonus1.animGold.Play();
					view_.resultRoot.bonus1.numGold = 0;
					goldCount_ = 0;
					++phase;
					break;
				case 101:
					// While the animation runs, goldCount_ rises by one per call up to the gold of
					// whichever bonus is shown; when it stops, the exact value is written and
					// phase moves on.
					if( view_.resultRoot.bonus1.animGold.isPlaying )
					{
						if( questResult_.isNoContinueBonus && questResult_.noContinueGold > goldCount_ )
						{
							++goldCount_;
						}
						else if( questResult_.isTimeBonus && questResult_.timeBonusGold > goldCount_ )
						{
							++goldCount_;
						}
						view_.resultRoot.bonus1.numGold = goldCount_;
					}
					else
					{
						if( questResult_.isNoContinueBonus )
						{
							view_.resultRoot.bonus1.numGold = questResult_.noContinueGold;
						}
						else if( questResult_.isTimeBonus )
						{
							view_.resultRoot.bonus1.numGold = questResult_.timeBonusGold;
						}
						++phase;
					}
					break;
				case 102:
					// Waits for a touch, then switches to the reward panel and shows the first
					// drop page.
					if( !SimTouch.isTouchBegin ) { break; }
					setDisplay_( DisplayType.Reward );
					goto case 300;
				case 200:
					phase = 200;
					// With both bonuses, bonus1 shows the no-continue rewards and bonus2 the time
					// rewards, using the same empty-label and slot rules as phase 100.
					view_.resultRoot.bonus1.dispTimeBonus = false;
					if( questResult_.noContinueReward.Length == 0 )
					{
						view_.resultRoot.bonus1.labelEmpty.enabled = true;
						view_.resultRoot.bonus1.labelEmpty.text = questResult_.isContinue ? SysTextData.GetText( "result_continue" ) : SysTextData.GetText( "result_nothing" );
					}
					else
					{
						var count = Math.Min( questResult_.noContinueReward.Length, view_.resultRoot.bonus1.trsReward.Length );
						var trsParent = view_.resultRoot.bonus1.trsReward;
						view_.resultRoot.bonus1.labelEmpty.enabled = false;
						for( int ii = 0; ii < count; ++ii )
						{
							var comp = SysGameObjectExtension
									   .InstantiateAsChild( SimResourceManager.GetPrefab( "Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUICommonIcon.prefab" ), trsParent[ii] )
									   .GetComponent<SimUICommonIcon>();
							comp.Setup( questResult_.noContinueReward[ii].itemId, questResult_.noContinueReward[ii].itemParameter );

							view_.bonusIcons.Add( comp );
						}
					}

					view_.resultRoot.bonus2.dispTimeBonus = true;
					if( questResult_.isClearTimeBonus )
					{
						view_.resultRoot.bonus2.bonusTime.SetActive( true );
						view_.resultRoot.bonus2.sprTimeIcon.spriteName = "spr_time_bonus_" + questResult_.timeColor.ToString( "00" );
						view_.resultRoot.bonus2.targetTime( questResult_.timeGrade );
					}

					if( questResult_.timeBonusReward.Length == 0 )
					{
						view_.resultRoot.bonus2.labelEmpty.enabled = true;
						view_.resultRoot.bonus2.labelEmpty.text = questResult_.isClearTimeBonus ?
							SysTextData.GetText( "result_nothing" ) : SysTextData.GetText( "result_timeover" );
					}
					else
					{
						var count = Math.Min( questResult_.timeBonusReward.Length, view_.resultRoot.bonus2.trsReward.Length );
						var trsParent = view_.resultRoot.bonus2.trsReward;
						view_.resultRoot.bonus2.labelEmpty.enabled = false;
						for( int ii = 0; ii < count; ++ii )
						{
							var comp = SysGameObjectExtension
									   .InstantiateAsChild( SimResourceManager.GetPrefab( "Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUICommonIcon.prefab" ), trsParent[ii] )
									   .GetComponent<SimUICommonIcon>();
							comp.Setup( questResult_.timeBonusReward[ii].itemId, questResult_.timeBonusReward[ii].itemParameter );

							view_.bonusIcons.Add( comp );
						}
					}

					view_.resultRoot.bonus1.animGold.Play();
					view_.resultRoot.bonus1.numGold = 0;
					view_.resultRoot.bonus2.animGold.Play();
					view_.resultRoot.bonus2.numGold = 0;
					goldCount_ = 0;
					++phase;
					break;
				case 201:
					// While either gold animation plays, goldCount_ steps up each call; once both
					// stop, each panel gets its exact gold and phase moves on.
					if( view_.resultRoot.bonus1.animGold.isPlaying || view_.resultRoot.bonus2.animGold.isPlaying )
					{
						++goldCount_;
						if( questResult_.noContinueGold <= goldCount_ ) { view_.resultRoot.bonus1.numGold = goldCount_; }
						if( questResult_.timeBonusGold <= goldCount_ ) { view_.resultRoot.bonus2.numGold = goldCount_; }
					}
					else
					{
						view_.resultRoot.bonus1.numGold = questResult_.noContinueGold;
						view_.resultRoot.bonus2.numGold = questResult_.timeBonusGold;
						++phase;
					}
					break;
				case 202:
					if( !SimTouch.isTouchBegin ) { break; }
					setDisplay_( DisplayType.Reward );
					goto case 300;
				case 300:
					phase = 300;
					// With no drops the empty label is shown and the flow goes straight to the
					// final wait.
					if( questResult_.dropItems.Length == 0 )
					{
						view_.resultRoot.reward.labelEmpty.enabled = true;
					}
					else
					{
						// The multiplayer gear marker follows the battle's isMulti flag.
						view_.resultRoot.mulchBonusGear.SetActive( SimParamManager.battleParameter.isMulti );

						// Shows one page: the remaining items capped at the slot count. Example: 7
						// drops and 5 slots show items 0-4, leave indexBonus_ at 5 and wait in
						// 301; the touch then shows items 5-6, indexBonus_ reaches 7 and the flow
						// jumps to 500.
						var count = Math.Min( questResult_.dropItems.Length - indexBonus_, view_.resultRoot.reward.trsReward.Length );
						var trsParent = view_.resultRoot.reward.trsReward;
						view_.resultRoot.reward.labelEmpty.enabled = false;
						for( int ii = 0; ii < count; ++ii )
						{
							var comp = SysGameObjectExtension
									   .InstantiateAsChild( SimResourceManager.GetPrefab( "Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUICommonIcon.prefab" ), trsParent[ii] )
									   .GetComponent<SimUICommonIcon>();
							comp.Setup( questResult_.dropItems[indexBonus_ + ii].itemId, questResult_.dropItems[indexBonus_ + ii].itemParameter );

							view_.gearIcons.Add( comp );
						}
						indexBonus_ += count;

						if( indexBonus_ >= questResult_.dropItems.Length ) { goto case 500; }

						++phase;
						break;
					}
					goto case 500;
				case 301:
					if( !SimTouch.isTouchBegin ) { break; }
					// Empties the icon list before the next page is built into the same slots.
					view_.gearIcons.Clear();
					goto case 300;
				case 500:
					phase = 500;
					// A short pause before accepting the touch that ends the reward sequence.
					WaitSequence( new SimSeqWaitForSeconds( 0.15f ) );
					++phase;
					break;
				case 501:
					if( !SimTouch.isTouchBegin ) { break; }
					Done();
					break;
			}
		}

		/// <summary>
		/// Counts up clear time, best time, gold and exp in step with the animNum animation, then
		/// writes the exact values once it stops.
		/// </summary>
		private void cmdGainNum()
		{
			switch( phase )
			{
				case 0:
					view_.resultRoot.animNum.Play();

					// Resets the shared counters; cmdReward later resets goldCount_ again before
					// reusing it.
					gainFrame_ = 0;
					expCount_  = goldCount_ = bestCount_ = clearCount_ = 0;
					++phase;
					break;
				case 1:
					// Each value counts up inside its own time window and snaps to the final value
					// at the window's end: clear time until 0.22, best time 0.1-0.32, gold
					// 0.2-0.42, exp 0.3-0.52 seconds.
					if( view_.resultRoot.animNum.isPlaying )
					{
						// 数値のタイムラインを取得
						foreach( UnityEngine.AnimationState animState in view_.resultRoot.animNum )
						{
							// The loop leaves gainFrame_ at the time of the last state enumerated.
							gainFrame_ = animState.time;
						}

						// クリアタイム
						if( gainFrame_ >= 0.22f ) { view_.resultRoot.clearTime = questResult_.clearTime; }
						else
						{
							// Rises in steps of 1000 per call while below clearTime; e.g. a
							// clearTime of 3000 shows 1000, 2000 and 3000 on successive calls.
							if( questResult_.clearTime > clearCount_ )
							{
								clearCount_ += 1000;
							}
							view_.resultRoot.clearTime = clearCount_;
						}

						// 自己ベスト
						if( ( gainFrame_ >= 0.32f ) || ( questResult_.bestTime < 0 ) )
						{
							// A negative bestTime is written as is, with no counting.
							view_.resultRoot.bestTime = questResult_.bestTime;
						}
						else if( gainFrame_ >= 0.1f )
						{
							if( questResult_.bestTime > bestCount_ )
							{
								bestCount_ += 1000;
							}
							view_.resultRoot.bestTime = bestCount_;
						}

						// ゴールド
						if( gainFrame_ >= 0.42f ) { view_.resultRoot.top.gold = questResult_.gold; }
						else if( gainFrame_ >= 0.2f )
						{
							if( questResult_.gold > goldCount_ )
							{
								++goldCount_;
							}
							view_.resultRoot.top.gold = goldCount_;
							// The multiplayer gold marker appears only in multiplayer and only
							// when gold was earned.
							view_.resultRoot.mulchBonusGold.SetActive( SimParamManager.battleParameter.isMulti && questResult_.gold > 0 );
						}

						// 経験値
						if( gainFrame_ >= 0.52f ) { view_.resultRoot.top.exp = questResult_.exp; }
						else if( gainFrame_ >= 0.3f )
						{
							if( questResult_.exp > expCount_ )
							{
								++expCount_;
							}
							view_.resultRoot.top.exp = expCount_;
						}
						// Stays in phase 1 while the animation plays.
						break;
					}
					++phase;
					break;
				case 2:
					// After the animation, all four values are set exactly and the new-record mark
					// follows isNewRecord.
					view_.resultRoot.newRecord.enabled = questResult_.isNewRecord;

					view_.resultRoot.clearTime = questResult_.clearTime;
					view_.resultRoot.bestTime  = questResult_.bestTime;
					view_.resultRoot.top.gold  = questResult_.gold;
					view_.resultRoot.top.exp   = questResult_.exp;
					++phase;
					break;

				// Ends one call after the final values are written.
				case 3:
					Done();
					break;
			}
		}

		/// <summary>
		/// Decides what follows the result screen, one window per pass: the ranking window, then a
		/// dialog for each queued reward, then the exit or friend screen.
		/// </summary>
		public override void cmdInput()
		{
			switch( phase )
			{
				case 0:
					phase = 0;
					// Re-runs cmdShow after the ranking window was opened; phase stays 0, so the
					// next call takes the else branch.
					if( _isReactiveShow )
					{
						SelfCommand( cmdShow );
						_isReactiveShow = false;
					}
					else
					{
						inputResult_ = null;
						dialogResult_ = null;
						addCallback_();
						SimUIManager.BeginAcceptButtonPress();
						// The ranking window comes first; the flags flip so it opens once and the
						// deferred cmdShow runs on the next pass.
						if( _isRankingRoot )
						{
							dialogResult_ = new SimWindowInputResult()
							{
								changeType = SimWindowChangeType.Open,
								nextWindow = new SimResultRankingWindow( _rankingResult ),
							};
							_isRankingRoot = false;
							_isReactiveShow = true;
							goto case 100;
						}
						// The jump leaves after the first entry, so each pass queues only
						// getReward_[0]; removing it lets a later phase 0 pass move on to the next
						// reward.
						for( int ii = 0; ii < getReward_.Count; ii++ )
						{
							// This item ID gets a dialog built from the quest title and amount;
							// every other reward passes its reward data directly.
							if( getReward_[ii].itemId == 10000002 )
							{
								dialogResult_ = new SimWindowInputResult()
								{
									changeType = SimWindowChangeType.Open,
									nextWindow = new SimItemGetDialogWindow( questBaseData_.title, getReward_[ii].num ),
								};
							}
							else
							{
								dialogResult_ = new SimWindowInputResult()
								{
									changeType = SimWindowChangeType.Open,
									nextWindow = new SimItemGetDialogWindow( getReward_[ii] ),
								};
							}
							// ステータス画面の後にダイアログ出すので優先度をあげる
							SysUIPanelManager.PushRaycastPriority( SysUILayerId.Dialog );
							getReward_.Remove( getReward_[ii] );
							if( dialogResult_ != null )
							{
								goto case 100;
							}
						}
						// The gear overflow message is shown once before leaving, and the flag is
						// cleared so it does not repeat.
						if( totalGearOver_ )
						{
							WaitSequence( SimSeqMessageDialog.CreateConfirm( SysTextData.GetText( "gacha_draw_over_multi", new string[] { questResult_.gearPresentNum.ToString() } ), SysUIPanelId.Dialog ) );
							totalGearOver_ = false;
						}
						++phase;
					}
					break;
				case 1:
					// With an empty stranger list the screen exits; otherwise it moves to the
					// friend window built from the same result.
					if( questResult_.stranger.Length == 0 )
					{
						inputResult_ = new SimWindowInputResult()
						{
							changeType = SimWindowChangeType.Exit,
						};
					}
					else
					{
						inputResult_ = new SimWindowInputResult()
						{
							changeType = SimWindowChangeType.Top,
							nextWindow = new SimResultFriendWindow( questResult_ ),
						};
					}

					if( inputResult_ == null )
					{
						inputResult_ = SimUIManager.inputResult;
						if( inputResult_ == null ) { return; }
					}

					removeCallback_();
					SimUIManager.EndAcceptButtonPress();
					Done( inputResult_ );
					break;
				case 100:
					phase = 100;
					// When nothing was queued, SimUIManager.inputResult is used instead, and a
					// null there keeps the command in this phase.
					if( dialogResult_ == null )
					{
						dialogResult_ = SimUIManager.inputResult;
						if( dialogResult_ == null ) { return; }
					}
					// Button acceptance ends before the open result is handed back.
					removeCallback_();
					SimUIManager.EndAcceptButtonPress();
					++phase;
					break;
				case 101:
					// Done with the dialog result hands over the new window; with none, the
					// command starts over at phase 0.
					if( dialogResult_ != null )
					{
						Done( dialogResult_ );
						return;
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

		/// <summary>
		/// title, top and frame show for every type except None; levelUp, bossClear and reward show
		/// only for their own type, and the bonus panels follow Bonus and Bonus2.
		/// </summary>
		private void setDisplay_( DisplayType type )
		{
			view_.resultRoot.title.gameObject.SetActive       ( type != DisplayType.None );
			view_.resultRoot.top.gameObject.SetActive         ( type != DisplayType.None );
			view_.resultRoot.levelUp.gameObject.SetActive     ( type == DisplayType.LevelUp );
			view_.resultRoot.bossClear.gameObject.SetActive   ( type == DisplayType.BossClear );
			view_.resultRoot.reward.gameObject.SetActive      ( type == DisplayType.Reward );

			view_.resultRoot.frame.gameObject.SetActive       ( type != DisplayType.None );

			if( type == DisplayType.Bonus )
			{
				view_.resultRoot.bonus1.gameObject.SetActive( true );
				view_.resultRoot.bonus2.gameObject.SetActive( false );
			}
			else if( type == DisplayType.Bonus2 )
			{
				view_.resultRoot.bonus1.gameObject.SetActive( true );
				view_.resultRoot.bonus2.gameObject.SetActive( true );
			}
			else
			{
				view_.resultRoot.bonus1.gameObject.SetActive( false );
				view_.resultRoot.bonus2.gameObject.SetActive( false );
			}
		}

		/// <summary>
		/// Converts total exp to level data, writes the level, remaining exp and gauge rate to the
		/// top bar, and returns the data so callers can read the level.
		/// </summary>
		private SimPlayerLevelData setPlayerLevel_( int exp )
		{
			var data = SimPlayerLevelUtil.GetLevelData( exp );
			view_.resultRoot.top.level   = data.level;
			view_.resultRoot.top.expLeft = data.expLeft;
			view_.resultRoot.top.expRate = data.expRate;

			return data;
		}

		/// <summary>
		/// One line per positive increase in the stamina, friend and cost caps, each ending in a
		/// newline, then always the stamina cure line; e.g. staminaMaxUp 2 alone gives the stamina
		/// line and then the cure line.
		/// </summary>
		private string getLevelupDatailText_( SimJsonQuestResultData questResult )
		{
			StringBuilder strBuilder = new StringBuilder();

			if( questResult.staminaMaxUp > 0 )
            {
				strBuilder.Append( SysTextData.GetText("result_stamina_up",questResult.staminaMaxUp.ToString() ) + "\n");
			}
			if( questResult.friendMaxUp > 0 )
            {
				strBuilder.Append( SysTextData.GetText("result_friend_up",questResult.friendMaxUp.ToString() ) + "\n");
			}
			if(questResult.costMaxUp > 0 )
            {
				strBuilder.Append( SysTextData.GetText("result_cost_up",questResult.costMaxUp.ToString() ) + "\n");
			}
			strBuilder.Append( SysTextData.GetText("result_stamina_cure") );

			return strBuilder.ToString();
		}

		/// <summary>
		/// A header line, then the boss reward's item name and amount on a second line.
		/// </summary>
		private string getBossClearText_( SimJsonQuestResultData questResult )
		{
			StringBuilder strBuilder = new StringBuilder();
			strBuilder.Append( SysTextData.GetText( "result_boss_clear" ) );
			SimJsonRewardData data = questResult.bossReward;

			strBuilder.AppendFormat( "\n{0} ｘ {1}", SimItemUtil.GetItemName( data.itemId ), data.num.ToString() );

			return strBuilder.ToString();
		}

		/// <summary>
		/// Fills the parts set once per screen and zeroes the counted values, so cmdGainNum starts
		/// from zero.
		/// </summary>
		private void setupScreen_()
		{
			// The background path comes from the battle's bgTexture; cmdCreate waits for this load
			// to finish.
			view_.texLoader.filename = string.Format( "Assets/DLC/2DTextures/BackGroundsResult/{0}.psd", SimParamManager.battleParameter.battleData.bgTexture );

			view_.resultRoot.title.questName = questBaseData_.title;
			view_.resultRoot.title.difficulty = SimQuestUtil.GetQuestClass( questBaseData_.questClass );

			view_.resultRoot.animNum.Stop();
			view_.resultRoot.clearTime = 0;
			view_.resultRoot.bestTime  = 0;
			view_.resultRoot.newRecord.enabled = false;
			view_.resultRoot.top.gold  = 0;
			view_.resultRoot.top.exp   = 0;

			// Seeds dispLevel_ with the starting level, so cmdGainExp announces only the levels
			// gained.
			dispLevel_ = setPlayerLevel_( questResult_.beforeExp ).level;

			view_.resultRoot.bossClear.clearDetail = getBossClearText_( questResult_ );
			// Markers and the reward and bonus panels start hidden; later phases and setDisplay_
			// turn them on.
			view_.resultRoot.mulchBonusGold.SetActive( false );
			view_.resultRoot.mulchBonusGear.SetActive( false );
			view_.resultRoot.mulchBonusSoul.SetActive( false );
			view_.resultRoot.reward.gameObject.SetActive( false );
			view_.resultRoot.bonus1.gameObject.SetActive( false );
			view_.resultRoot.bonus2.gameObject.SetActive( false );
		}
	}
}
