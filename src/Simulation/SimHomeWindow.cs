/*
 * Runs the home screen window through phase-driven commands: each command switches on `phase`, may
 * wait on sequences, requests or view commands, and calls `Done` when finished. `OnInitialize` may
 * request fresh home data, and `cmdCreate` waits for it before building the view, because
 * `GetSelfRanking` reads the friend list from that data. `cmdInput` first walks a chain of pending
 * notices (login bonuses, rental bonus, tutorial, rewards, degrees, ranking results, news and
 * mission scenarios). It opens one window per pass and keeps counters in fields, so a later pass
 * continues with the next item. It then registers button handlers and polls for the input result
 * they store.
 */
using UnityEngine;

using DRAROTEC;

namespace Simulation
{
	public class SimHomeWindow : SimWindowBase
	{
		/// <summary>
		/// `isUpdateJson` decides whether `OnInitialize` requests new home data even when home data
		/// is already held.
		/// </summary>
		public SimHomeWindow(bool isUpdateJson = true)
		{
			isUpdateJson_ = isUpdateJson;
		}
		
		public override SimViewBase OnInitialize()
		{
			// サウンド再生
			SysAudioPlayer.PlayBGM("bgm_sim_common");
			// Home data is fetched on request or when none is held; `cmdCreate` phase 0 holds
			// until this request is done, since the view is built around the player's index in
			// that data.
			if (isUpdateJson_ || SimParamManager.jsonHome == null)
			{
				updateHome_ = new SimSeqUpdateHome().request;
			}
			bgType = SimBGType.Bg;
			// Reset on every initialize, so `MultiTutorialDelete` clears the room tutorial flag
			// unless room search is pressed during this visit.
			isMultiTutorial_ = false;
			eventScenario = null;

			view_ = new SimHomeView();

			return view_;
		}
		
		public override void cmdCreate()
		{
			switch (phase)
			{
			case 0:
				// With no update requested, `updateHome_` stays null and phase 0 proceeds at once;
				// otherwise returning keeps phase at 0, so the next call checks the request again.
				if (updateHome_ != null)
				{
					if (!updateHome_.isDone) return;
					updateHome_ = null;
				}
				WaitSequence(new SimSeqUpdateBadgeData());
				SimUIHomeCharaCenter.StepNextGear();
				// The view is created at the player's own friend-list index, which needs the home
				// data loaded above.
				WaitCommand(view_, view_.cmdCreate, GetSelfRanking());
				++phase;
				break;
			case 1:
				// Tutorial dimming and the room tutorial arrow are applied after the view command
				// completes, because they touch buttons of the created view.
				TutorialLayout(SimParamManager.jsonLoginData.nextTutorialId);
				MultiTutorialLayout();
				Done();
				break;
			}
		}

		public override void cmdShow()
		{
			switch (phase)
			{
			case 0:
				// The base show runs first as a self command; phase 1 continues after it.
				SelfCommand(base.cmdShow, args[0]);
				++phase;
				break;
			case 1:
				phase = 1;
				// Ticker texts are refreshed from home data on every show.
				SimUIManager.ticker.texts = SimParamManager.jsonHome.tickers;
				SimWindowChangeType changeType = (SimWindowChangeType)args[0];
				// Only a `Top` change scrolls the ranking back to the player's own entry, and the
				// next call falls through phases 2 to 4 to `Done`; other change types fall through
				// in this same call.
				if (changeType == SimWindowChangeType.Top)
				{
					WaitCommand(view_, view_.cmdScrollRanking, GetSelfRanking());
					++phase;
				}
				else
				{
					++phase;
					goto case 2;
				}
				break;
			case 2:
				phase = 2;
				goto case 3;
			case 3:
				phase = 3;
				goto case 4;
			case 4:
				Done();
				break;
			}
		}
		
		public override void cmdInput()
		{
			switch (phase)
			{
			case 0:
				phase = 0;
				goto case 100;
			case 100:
				// ログインボーナスの表示
				phase = 100;
				if (SimParamManager.loginBonus == null) goto case 200;
				// The comeback bonus is checked first; opening its window ends this call of the
				// chain.
				if (SimParamManager.loginBonus.comeback != null && SimParamManager.loginBonus.comeback.todayRewards.Length > 0)
				{
					Done(new SimWindowInputResult(){
						changeType = SimWindowChangeType.Open,
						nextWindow = new SimLoginBonusComebackWindow()
					});
					break;
				}
				goto case 101;
			case 101:
				phase = 101;
				// `eventLoginBonusNum_` walks the event bonus array across passes. With two events
				// holding rewards, one pass opens event 0, the next opens event 1, and the one
				// after moves on to the rookie bonus.
				if (SimParamManager.loginBonus.events != null && SimParamManager.loginBonus.events.Length > eventLoginBonusNum_
					&& SimParamManager.loginBonus.events[eventLoginBonusNum_] != null && SimParamManager.loginBonus.events[eventLoginBonusNum_].rewards.Length > 0)
				{
					Done(new SimWindowInputResult() {
						changeType = SimWindowChangeType.Open,
						nextWindow = new SimLoginBonusEventWindow(eventLoginBonusNum_)
					});
					++eventLoginBonusNum_;
					return;
				}
				goto case 102;
			case 102:
				phase = 102;
				if (SimParamManager.loginBonus.rookie != null && SimParamManager.loginBonus.rookie.rewards.Length > 0)
				{
					Done(new SimWindowInputResult(){
						changeType = SimWindowChangeType.Open,
						nextWindow = new SimLoginBonusRookieWindow()
					});
					break;
				}
				goto case 103;
			case 103:
				phase = 103;
				if (SimParamManager.loginBonus.normal != null && SimParamManager.loginBonus.normal.rewards.Length > 0)
				{
					Done(new SimWindowInputResult(){
						changeType = SimWindowChangeType.Open,
						nextWindow = new SimLoginBonusWindow()
				    });
					break;
				}
				goto case 104;
			case 104:
				phase = 104;
				// Clearing the login bonus makes phase 100 skip the whole login-bonus block on
				// later passes.
				SimParamManager.loginBonus = null;
				goto case 200;
			case 200:
				phase = 200;
				if (SimParamManager.rentalBonus != null)
				{
					// Shows rental count and reward count in a confirm dialog; the bonus is nulled
					// at once so it appears a single time, and phase 300 resumes after the dialog.
					WaitSequence(SimSeqMessageDialog.CreateConfirm(
						SysTextData.GetText("login_hunter_rental",
						new string[]{ SimParamManager.rentalBonus.rentalNum.ToString(), SimParamManager.rentalBonus.rewardNum.ToString() }),
						SysUIPanelId.Dialog));
					SimParamManager.rentalBonus = null;
					phase = 300;
					break;
				}
				goto case 300;
			case 300:
				phase = 300;
				// For these three tutorial ids the home tutorial window takes over, after the room
				// tutorial flag is handled.
				if (SimParamManager.jsonLoginData.nextTutorialId == TutorialDef.START_HOME_1
					|| SimParamManager.jsonLoginData.nextTutorialId == TutorialDef.START_QUEST_BOSS
					|| SimParamManager.jsonLoginData.nextTutorialId == TutorialDef.START_HOME_2)
				{
					MultiTutorialDelete();
					Done(new SimWindowInputResult(){
						changeType = SimWindowChangeType.Open,
						nextWindow = new SimHomeTutorialWindow(view_)
					});
					break;
				}
				goto case 400;
			case 400:
				phase = 400;
				// Monpedia rewards open one dialog per pass. With three entries the counter
				// becomes 1, 2, then 3, and at 3 the array is nulled, so the chain moves past 400.
				if(SimParamManager.monpediaReward != null) {
					Done(new SimWindowInputResult(){
						changeType = SimWindowChangeType.Open,
						nextWindow = new SimItemGetDialogWindow(
							SimParamManager.monpediaReward[monpediaRewardCounter_].reward,
							SimParamManager.monpediaReward[monpediaRewardCounter_].msg)
					});
					monpediaRewardCounter_++;
					if(SimParamManager.monpediaReward.Length == monpediaRewardCounter_) {
						SimParamManager.monpediaReward = null;
					}

					break;
				}
				goto case 500;
			case 500:
				phase = 500;
				// The info flag is one-shot: it is cleared before the web view opens, and phase
				// 501 forwards any input result the web view returns.
				if(!SimParamManager.info) {
					goto case 800;
				}
				SimParamManager.info = false;
				SimJsonWebBaseData baseData = SimBaseDataUtil.GetWebBaseData(GameDef.WEB_URL_INFO);
				WaitSequence(new SimSeqWebViewDialog(
					SysTextData.GetText("webview_info"),
					baseData.url,
					WebViewSize.Dialog,
					null));
				++phase;
				break;
			case 501:
				phase = 501;
				inputResult_ = lastRequest.result as SimWindowInputResult;
				if (inputResult_ != null)
				{
					Done(inputResult_);
					break;
				}
				goto case 800;
			case 800:
				phase = 800;
				// 階級報酬の表示
				if (SimParamManager.newDegrees != null)
				{
					// The raycast priority pushed here is popped by the reward's dialog window when
					// it closes, or in phase 802 after the degree dialog.
					SysUIPanelManager.PushRaycastPriority(SysUILayerId.Dialog);
					
					// A degree's reward dialog comes before its degree dialog. With two degrees:
					// pass 1 (counters 0,0) opens reward 0; pass 2 (1,0) shows degree 0, loops
					// back from 802 with (1,1) and opens reward 1; pass 3 (2,1) shows degree 1,
					// nulls the array and moves on.
					if (degreeRewardCounter_ == degreeCounter_)
					{
						SimJsonRewardData reward = SimParamManager.newDegrees[degreeRewardCounter_].reward;
						string getRewardStr = SysTextData.GetText("degree_get_reward", new string[]{SimItemUtil.GetItemName(reward.itemId).ToString(), SimItemUtil.GetItemNum(reward.itemId, reward.num)});
						Done(new SimWindowInputResult(){
							changeType = SimWindowChangeType.Open,
							nextWindow = new SimItemGetDialogWindow(reward, getRewardStr)
					    });
						++degreeRewardCounter_;
						break;
					}
					else
					{
						++phase;
						break;
					}
				}
				goto case 900;
			case 801:
				// Nulling the array after the last degree makes phase 802 go on to ranking rewards
				// instead of back to 800.
				WaitSequence(new SimSeqDegreeDialog(SimParamManager.newDegrees[degreeCounter_]));
				++degreeCounter_;
				if (SimParamManager.newDegrees.Length == degreeCounter_)
				{
					SimParamManager.newDegrees = null;
				}
				++phase;
				break;
			case 802:
				phase = 802;
				inputResult_ = lastRequest.result as SimWindowInputResult;
				// Pops the priority pushed in phase 800 for this degree before any transition or
				// loop.
				SysUIPanelManager.PopRaycastPriority(SysUILayerId.Dialog);
				if (inputResult_ != null)
				{
					Done(inputResult_);
					break;
				}
				if (SimParamManager.newDegrees != null)
				{
					goto case 800;
				}
				goto case 900;
			case 900:
				phase = 900;
				// 戦闘ランキング報酬の表示
				if (SimParamManager.rankingReward != null)
				{
					// Ranking rewards open one dialog per pass; `_rankingRewardCounter` indexes
					// `rankReward`, and the reward data is nulled after the last entry.
					Done(new SimWindowInputResult() {
						changeType = SimWindowChangeType.Open,
						nextWindow = new SimItemGetDialogWindow(SimParamManager.rankingReward.rankReward[_rankingRewardCounter])
					});
					++_rankingRewardCounter;
					if (SimParamManager.rankingReward.rankReward.Length == _rankingRewardCounter)
					{
						SimParamManager.rankingReward = null;
					}
					break;
				}
				goto case 950;
			case 950:
				phase = 950;
				// The ranking event result prompt is one-shot: the flag is cleared before the
				// yes/no dialog whose answer phase 951 reads.
				if (SimParamManager.isRankingEventResultInfo)
				{
					SimParamManager.isRankingEventResultInfo = false;

					WaitSequence(SimSeqMessageDialog.CreateYesNo(SysTextData.GetText("ranking_info_result"), SysUIPanelId.Dialog));
					++phase;
				}
				else
				{
					goto case 600;
				}
				break;
			case 951:
				phase = 951;
				if ((int)lastRequest.result == SimDialogResult.Yes)
				{
					// Topが不要になったため、Left画面遷移ではなくNextを使う
					Done(new SimWindowInputResult(){
						changeType = SimWindowChangeType.Next,
						nextWindow = new SimRankingListWindow()
					});
				}
				else
				{
					goto case 600;
				}
				break;
			case 600:
				// ニュースシナリオの再生
				phase = 600;
				// News scenarios are taken from the front. Phase 601 turns each result into a
				// quest id and leaves if that maps to an input result; otherwise it plays the next
				// scenario until the list is empty.
				if (SimParamManager.eventNewsScenario.Count == 0)
				{
					goto case 700;
				}
				else
				{
					eventScenario = new SimSeqScenario(SimParamManager.eventNewsScenario[0]);
					SimParamManager.eventNewsScenario.RemoveAt(0);
					WaitSequence(eventScenario);
					++phase;
				}
				break;
			case 601:
				phase = 601;
				int questId = (int)eventScenario.request.result;
				inputResult_ = SimSeqScenario.ToInputResult(questId);
				if (inputResult_ != null)
				{
					Done(inputResult_);
					break;
				}
				goto case 600;
			case 700:
				// Missionクリア演出
				phase = 700;
				// Without a cut-in, input handling starts directly.
				if (view_.missionCutIn == null)
				{
					goto case 1000;
				}
				
				view_.missionCutIn.gameObject.SetActive(true);
				view_.missionCutIn.cutInAnimation.Play();
				++phase;
				break;
			case 701:
				// Polled until the cut-in animation stops; then the first mission-open scenario
				// plays and is removed, and phase 702 moves to the event mission window.
				if (view_.missionCutIn.cutInAnimation.isPlaying)
				{
					break;
				}
				WaitSequence(new SimSeqScenario(SimParamManager.eventMissionOpenScenario[0]));
				SimParamManager.eventMissionOpenScenario.RemoveAt(0);
				++phase;
				break;
			case 702:
				phase = 702;
				inputResult_ = new SimWindowInputResult(){
					changeType = SimWindowChangeType.Top,
					nextWindow = new SimDailyMissionWindow(MissionType.Event)
				};
				Done(inputResult_);
				break;
			case 1000:
				// 入力処理
				phase = 1000;
				inputResult_ = null;
				cmdRequest_ = null;
				// コールバック登録
				addCallback_();
				// Handlers are added every time phase 1000 runs. Every exit from 1001 removes them
				// first, so they are never attached twice across loops through 1100.
				SimUIManager.BeginAcceptButtonPress();
				// ここからはUI操作待ちなので
				goto case 1001;
			case 1001:
				phase = 1001;
				// Polled on every pass while waiting, so the ranking button follows whichever
				// chara is currently centred.
				updateRankingButton_();
				// A result stored by a handler wins, then the UI manager's result, then the scroll
				// banner's; with none, the call ends and the next call polls again.
				if (cmdRequest_ == null)
				{
					if (inputResult_ == null)
					{
						inputResult_ = SimUIManager.inputResult;
						if (inputResult_ == null)
						{
							if (view_.scrollBanner != null)
							{
								inputResult_ = view_.scrollBanner.inputResult;
							}
							if (inputResult_ == null)
							{
								break;
							}
						}
					}
					// ここで良ければ遷移する
					MultiTutorialDelete();
					removeCallback_();
					SimUIManager.EndAcceptButtonPress();
					Done(inputResult_);
					break;
				}
				// `OnPressTopRanking` made a scroll request. Handlers stay removed while it runs,
				// and phase 1100 goes back to 1000 to add them again unless the request returns an
				// input result.
				removeCallback_();
				SimUIManager.EndAcceptButtonPress();
				WaitRequest(cmdRequest_);
				phase = 1100;
				break;
			case 1100:
				phase = 1100;
				inputResult_ = cmdRequest_.result as SimWindowInputResult;
				if (inputResult_ != null)
				{
					Done(inputResult_);
					break;
				}
				goto case 1000;
			}
		}
		
		public override void cmdHide()
		{
			// Removes the arrow that `MultiTutorialLayout` may have created before the base hide
			// runs.
			if (SimUIManager.tutorialArrow != null)
			{
				WaitCommand(SimUIManager.tutorialArrow, SimUIManager.tutorialArrow.cmdDestroy);
			}
			SelfCommand(base.cmdHide, args);
			Done();
		}
		
		private void cmdDownload()
		{
			switch (phase)
			{
			case 0:
				WaitSequence(SimSeqMessageDialog.CreateYesNo(SysTextData.GetText("option_download_confirm"), SysUIPanelId.Dialog));
				++phase;
				break;
			case 1:
				if ((int)lastRequest.result == SimDialogResult.Yes)
				{
					Done(new SimWindowInputResult(){
						changeType = SimWindowChangeType.Next,
						nextWindow = new SimOptionDownloadWindow()
					});
				}
				else
				{
					Done();
				}
				// Runs after either answer, once `Done` has been called for Yes or No.
				SimOptionDownloadUtil.Complete();
				break;
			}

		}

		//
		// リトライ期限
		//
		private void cmdRetryQuest()
		{
			switch(phase)
			{
			case 0:
				// イベントクエストリストを取得
				eventQuestList_ = new SimSeqHttpRequestEventQuestList();
				// The list request gets the account id in its `potato` field; phase 1 polls until
				// it is done and stores the result for `getEventQuest`.
				eventQuestList_.potato = SysAccount.accountId;
				++phase;
				break;
			case 1:
				if (!eventQuestList_.request.isDone) break;
				SimParamManager.jsonEventQuestList = eventQuestList_.jsonResult;
				eventQuestList_ = null;
				++phase;
				break;
			case 2:
				// データが無い、期限切れなどをチェック
				string messageString = string.Empty;

				// Missing repeat data, or a locked event quest, ends with a notice. A locked quest
				// also clears the saved repeat data and refreshes the button, so the quest is not
				// offered again.
				if (SimParamManager.repeatQuestData == null)
				{
					messageString = "データがありません";
				}
				else
				{
					// クエストが期限切れチェック
					SimJsonEventQuestData eventQuest = getEventQuest(SimParamManager.repeatQuestData.questId);
					if (eventQuest != null && eventQuest.isLock)
					{
						messageString = "このクエストのプレイ期限は終了しました。";

						// データからもこのクエストを削除しておく
						SimParamManager.repeatQuestData = null;

						// ボタン表示更新
						view_.updateRepeatQuestButton();
					}
				}
				// データに応じてアラートを出して終了するか、続行確認を出してクエスト詳細へ遷移するか
				if (messageString != string.Empty)
				{
					WaitSequence(SimSeqMessageDialog.CreateConfirm("お知らせ", messageString, SysUIPanelId.Dialog));
					Done();
				}
				else
				{
					WaitSequence(SimSeqMessageDialog.CreateYesNo("もう一回クエスト", "先ほどのクエストももう一度行きますか？", SysUIPanelId.Dialog));
					++phase;
				}
				break;
			case 3:
				// Yes stores the quest detail transition in `inputResult_` rather than passing it
				// to `Done`; the phase 1001 poll in `cmdInput` picks it up. No leaves
				// `inputResult_` as it was.
				if((int)lastRequest.result == SimDialogResult.Yes)
				{
					inputResult_ = new SimWindowInputResult()
					{
						changeType = SimWindowChangeType.Next,
						nextWindow = new SimQuestDetailWindow(SimParamManager.repeatQuestData, Simulation.SimCallFrom.Home),
					};
				}
				Done();
				break;
			}
		}
		
		private void updateRankingButton_()
		{
			SimUIHomeCharaCenter center = view_.centerChara;
			// When the centred chara is the player's own entry, the button becomes `Top3` and a
			// press scrolls with argument 1; otherwise a press scrolls back to the player's own
			// entry.
			if (center.rankingIndex == GetSelfRanking())
			{
				view_.rankingButtons.buttonType = RankingButtonType.Top3;
			}
			else
			{
				view_.rankingButtons.buttonType = RankingButtonType.Self;
			}
		}
	
		private void addCallback_() {
			
			// Optional buttons are null-checked, but the ranking button and each chara's buttons
			// must exist. One daily mission handler serves both the lead and the top daily mission
			// buttons.
			if(view_.leadButtons.buttonQuest != null) {
				view_.leadButtons.buttonQuest.onPressOn += this.OnPressQuest;
			}
			if(view_.leadButtons.buttonContest != null) {
				view_.leadButtons.buttonContest.onPressOn += this.OnPressContest;
			}
			if(view_.leadButtons.buttonSearch != null) {
				view_.leadButtons.buttonSearch.onPressOn += this.OnPressRoomSearch;
			}
			if(view_.leadButtons.buttonDailyMission != null) {
				view_.leadButtons.buttonDailyMission.onPressOn += this.OnPressDailyMission;
			}
			if(view_.topButtons.buttonRepeatQuest != null) {
				view_.topButtons.buttonRepeatQuest.onPressOn += this.OnPressRepeatQuest;
			}
			if(view_.topButtons.buttonPresent != null) {
				view_.topButtons.buttonPresent.onPressOn += this.OnPressPresentBox;	
			}
			if(view_.topButtons.buttonMiniMenu != null) {
				view_.topButtons.buttonMiniMenu.onPressOn += this.OnPressMiniMenu;
			}
			if(view_.topButtons.buttonDailyMission != null) {
				view_.topButtons.buttonDailyMission.onPressOn += this.OnPressDailyMission;
			}
			if(view_.scrollBanner != null) {
				view_.scrollBanner.BeginAcceptButtonPress();
			}
			view_.rankingButtons.button.onPressOn += OnPressTopRanking;
			int chara_index = 0;
			foreach (SimUIHomeCharaCenter chara in view_.charas)
			{
				chara.buttonSuguFriend.onClick += OnClickSuguFriend;
				chara.buttonFriend.onClick += OnClickFriend;
				chara.buttonRanking.onClick += OnClickRanking;
				foreach (SimUIButton button in chara.buttons)
				{
					// Each of a chara's buttons is tagged with that chara's position in
					// `view_.charas`; `OnClickChara` indexes `view_.charas` with its argument.
					button.buttonNo = chara_index;
					button.onClick += OnClickChara;
				}
				++chara_index;
			}
		}
		
		private void removeCallback_() {
			
			// Mirrors `addCallback_` handler for handler; anything added there and not removed
			// here would be attached again at the next phase 1000.
			if(view_.leadButtons.buttonQuest != null) {
				view_.leadButtons.buttonQuest.onPressOn -= this.OnPressQuest;
			}
			if(view_.leadButtons.buttonContest != null) {
				view_.leadButtons.buttonContest.onPressOn -= this.OnPressContest;
			}
			if(view_.leadButtons.buttonSearch != null) {
				view_.leadButtons.buttonSearch.onPressOn -= this.OnPressRoomSearch;
			}
			if(view_.leadButtons.buttonDailyMission != null) {
				view_.leadButtons.buttonDailyMission.onPressOn -= this.OnPressDailyMission;
			}
			if(view_.topButtons.buttonRepeatQuest != null) {
				view_.topButtons.buttonRepeatQuest.onPressOn -= this.OnPressRepeatQuest;
			}
			if(view_.topButtons.buttonPresent != null) {
				view_.topButtons.buttonPresent.onPressOn -= this.OnPressPresentBox;	
			}
			if(view_.topButtons.buttonMiniMenu != null) {
				view_.topButtons.buttonMiniMenu.onPressOn -= this.OnPressMiniMenu;	
			}
			if(view_.topButtons.buttonDailyMission != null) {
				view_.topButtons.buttonDailyMission.onPressOn -= this.OnPressDailyMission;	
			}
			if(view_.scrollBanner != null) {
				view_.scrollBanner.EndAcceptButtonPress();
			}
			view_.rankingButtons.button.onPressOn -= OnPressTopRanking;
			foreach (SimUIHomeCharaCenter chara in view_.charas)
			{
				chara.buttonSuguFriend.onClick -= OnClickSuguFriend;
				chara.buttonFriend.onClick -= OnClickFriend;
				chara.buttonRanking.onClick -= OnClickRanking;
				foreach (SimUIButton button in chara.buttons)
				{
					button.onClick -= OnClickChara;
				}
			}
		}

		private void OnPressQuest(int buttonNo)
		{
			inputResult_ = new SimWindowInputResult() {
				changeType = SimWindowChangeType.Top,
				nextWindow = new SimQuestMapWindow(SimQuestMapStartType.Normal, -1),
				select = SimMenuButtonSelect.Quest
			};
		}

		private void OnPressContest(int buttonNo)
		{
			inputResult_ = new SimWindowInputResult() {
				changeType = SimWindowChangeType.Top,
				nextWindow = new SimCompeTopWindow(),
				select = SimMenuButtonSelect.Compe
			};
		}
		
		// マルチクエ遷移を行う
		private void OnPressRoomSearch(int buttonNo)
		{
			// Marks that room search was chosen, so `MultiTutorialDelete` leaves the room tutorial
			// flag set.
			isMultiTutorial_ = true;
			inputResult_ = new SimWindowInputResult() {
				changeType = SimWindowChangeType.Next,
				nextWindow = new SimQuestDeckSelectMultiWindow(null, false, false, true)
			};
		}

		private void OnPressRepeatQuest(int buttonNo)
        {
			// Runs `cmdRetryQuest` as a self command; its transition reaches `cmdInput` through
			// `inputResult_`.
			SelfCommand(cmdRetryQuest);
        }

		private void OnPressPresentBox(int buttonNo)
		{
			inputResult_ = new SimWindowInputResult() {
				changeType = SimWindowChangeType.Next,
				nextWindow = new SimPresentWindow()
			};
		}
		
		private void OnPressMiniMenu(int buttonNo)
		{
			inputResult_ = new SimWindowInputResult(){
				changeType = SimWindowChangeType.Next,
				nextWindow = new SimHomeOptionListWindow()
			};
		}
		
		private void OnPressDailyMission(int buttonNo)
		{
			inputResult_ = new SimWindowInputResult(){
				changeType = SimWindowChangeType.Next,
				nextWindow = new SimDailyMissionWindow(MissionType.Normal)
			};
		}
		
		private void OnClickChara(int index)
		{
			// Charas whose ranking index is at or past the ranking length are ignored.
			if (view_.charas[index].rankingIndex >= view_.rankingLength) return;
			inputResult_ = new SimWindowInputResult(){
				changeType = SimWindowChangeType.Open,
				nextWindow = new SimHomeProfileEasyWindow(view_, index)
			};
		}
		
		// トップユーザーランキングページ
		private void OnPressTopRanking(int index)
		{
			if (view_.rankingButtons.buttonType == RankingButtonType.Top3)
			{
				// Setting `cmdRequest_` makes phase 1001 wait on the scroll instead of leaving the
				// window.
				cmdRequest_ = view_.Command(view_.cmdScrollRanking, 1);
			}
			else
			{
				cmdRequest_ = view_.Command(view_.cmdScrollRanking, GetSelfRanking());
			}
		}
		
		
		// 自分のランキング参照
		private int GetSelfRanking()
		{
			// Linear search for the player's user id. It returns 1 when the second entry matches,
			// and the list length (not a valid index) when the player is absent.
			int rank = 0;
			for (; rank < SimParamManager.jsonHome.friendList.Length; ++rank)
			{
				if (SimParamManager.jsonHome.friendList[rank].userId == SimParamManager.jsonPlayerData.userId)
				{
					break;
				}
			}
			return rank;
		}
		
		// すぐ遊ぶフレンド
		private void OnClickSuguFriend(int index)
		{
			inputResult_ = new SimWindowInputResult() {
				changeType = SimWindowChangeType.Next,
				nextWindow = new SimFriendSuguWindow()
			};
		}
		// フレンド
		private void OnClickFriend(int index)
		{
			inputResult_ = new SimWindowInputResult() {
				changeType = SimWindowChangeType.Next,
				nextWindow = new SimFriendSearchTopWindow()
			};
		}
		// ランキング
		private void OnClickRanking(int index)
		{
			inputResult_ = new SimWindowInputResult() {
				changeType = SimWindowChangeType.Next,
				nextWindow = new SimRankingMainWindow()
			};
		}
		
		private void TutorialLayout(int tutorialId)
		{
			// `START_HOME_1` and `START_QUEST_BOSS` dim every main button except quest and daily
			// mission.
			if (tutorialId == TutorialDef.START_HOME_1 || tutorialId == TutorialDef.START_QUEST_BOSS)
			{
				// メイン操作を無効にする
				if (view_.leadButtons.buttonContest != null)
				{
					view_.leadButtons.buttonContest.isDim = true;
				}
				if (view_.leadButtons.buttonSearch != null)
				{
					view_.leadButtons.buttonSearch.isDim = true;
				}
				if (view_.topButtons.buttonMiniMenu != null)
				{
					view_.topButtons.buttonMiniMenu.isDim = true;
				}
				if (view_.topButtons.buttonPresent != null)
				{
					view_.topButtons.buttonPresent.isDim = true;
				}
				view_.rankingButtons.button.isDim = true;
				foreach (SimUIHomeCharaCenter chara in view_.charas)
				{
					chara.buttonSuguFriend.isDim = true;
					chara.buttonFriend.isDim = true;
				}
			}
			if (tutorialId == TutorialDef.START_HOME_1 || tutorialId == TutorialDef.START_QUEST_BOSS || tutorialId == TutorialDef.START_HOME_2)
			{
				// All three tutorials highlight the daily mission button and disable quest;
				// `START_QUEST_BOSS` then swaps this, enabling quest and disabling daily mission.
				// The daily mission button is used here without a null check.
				SimUIManager.tutorialArea.setSave(0, view_.leadButtons.buttonDailyMission.transform,
					250, 150, Vector2.zero);
				if (view_.leadButtons.buttonQuest != null)
				{
					view_.leadButtons.buttonQuest.isEnable = false;
				}
				if (tutorialId == TutorialDef.START_QUEST_BOSS)
				{
					if (view_.leadButtons.buttonQuest != null)
					{
						view_.leadButtons.buttonQuest.isEnable = true;
					}
					if (view_.leadButtons.buttonDailyMission != null)
					{
						view_.leadButtons.buttonDailyMission.isEnable = false;
					}
				}
			}

			if (tutorialId == TutorialDef.START_HOME_2)
			{
				SimUIManager.menuButtons.isEnable = true;
			}
			
			
		}

		private void MultiTutorialLayout()
		{
			// The arrow is attached to the room search button only while the room multi-mission
			// flag is set.
			if (SimParamManager.isSelectMultiMission != null && SimParamManager.isSelectMultiMission[(int)MultiMissionType.Room])
			{
				WaitCommand(SimUIManager.tutorialArrow, SimUIManager.tutorialArrow.cmdCreateAsChild, view_.leadButtons.buttonSearch.transform, true);
			}			
		}

		private void MultiTutorialDelete()
		{
			// Clears the room multi-mission flag on leaving by any route other than room search.
			if (!isMultiTutorial_ && SimParamManager.isSelectMultiMission != null && SimParamManager.isSelectMultiMission[(int)MultiMissionType.Room])
			{
				SimParamManager.isSelectMultiMission[(int)MultiMissionType.Room] = false;
			}
		}

		SimJsonEventQuestData getEventQuest(int questId)
		{
			SimJsonEventQuestData result = null;
			
			if (SimParamManager.jsonEventQuestList != null)
			{
				SimJsonEventQuestData[] jsonEventQuests = SimParamManager.jsonEventQuestList.questData;
				
				for (int index = 0; index < jsonEventQuests.Length; ++index)
				{
					// Returns the first event whose quest list contains `questId`, or null when
					// the event list is absent or no event matches.
					int questIndex = System.Array.FindIndex(jsonEventQuests[index].questData, qd => qd.questId == questId);
					if (questIndex != -1)
					{
						result = jsonEventQuests[index];
						break;
					}
				}
			}
			
			return result;
		}
		
		private SimSeqHttpRequestFriendRoom friendRoom_;
		
		private SimHomeView view_;
		/// <summary>
		/// Set by the button handlers and by `cmdRetryQuest`, cleared in phase 1000, read by the
		/// phase 1001 poll.
		/// </summary>
		private SimWindowInputResult inputResult_;
		private SysCommandRequest cmdRequest_ = null;
		private SysCommandRequest updateHome_;
		private bool isUpdateJson_;
		private float updateCounter_;
		private int updatePhase_;

		private bool isMultiTutorial_;
		private int monpediaRewardCounter_;
		/// <summary>
		/// Index of the next event login bonus to open; advances once per opened window.
		/// </summary>
		private int eventLoginBonusNum_;
		private SimSeqScenario eventScenario;
		/// <summary>
		/// `degreeCounter_` counts degree dialogs shown and `degreeRewardCounter_` counts reward
		/// dialogs; phase 800 compares them.
		/// </summary>
		private int	degreeCounter_;
		private int	degreeRewardCounter_;
		private int _rankingRewardCounter = 0;

		SimSeqHttpRequestEventQuestList eventQuestList_;
	}
}
