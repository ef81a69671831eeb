/*
 * Drives the quest map screen: it loads the quest list from the server, picks which world to show,
 * plays opening or clearing effects, then waits for the player to pick a quest, a top button, a
 * banner or another world. Each command method is a state machine over phase. A case that breaks
 * without changing phase runs again on a later call, and WaitCommand or WaitSequence hands control
 * to another object before the next phase. The window view and the shared SimUIManager.questMap
 * are handled as a pair, so create, show, hide and release act on both. The click and swipe
 * handlers record a choice in inputResult_ or subSequence_, and cmdInput phase 502 acts on it
 * after detaching them.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// Window for one quest map screen. startType selects which effect path cmdInput takes after
	/// loading. A questId of 0 or more chooses the world that holds that quest and centres the map
	/// on it.
	/// </summary>
	public class SimQuestMapWindow : SimWindowBase
	{
		
		public SimQuestMapWindow(SimQuestMapStartType startType = SimQuestMapStartType.Normal, int questId = -1)
		{
			SysAudioPlayer.PlayBGM("bgm_sim_quest");
			
			startType_ = startType;
			questId_ = questId;
			
			//報酬を獲得するなら、ここでループする
			var result = SimParamManager.jsonQuestResultData;
			// The boss reward from the last quest result moves into getReward_ and is replaced
			// with an empty reward, so reopening the map does not queue it again. An itemId of 0
			// counts as no reward.
			if (result != null && result.bossReward.itemId != 0)
			{
				getReward_.Add(result.bossReward);
				result.bossReward = new SimJsonRewardData();
			}
		}
		
		//--------------------------------------------------------------------------------
		/*!
		@breif	Window初期化コマンドイベント
		*/
		public override SimViewBase OnInitialize()
		{
			// The quest list request is created with the account id in potato, and cmdCreate phase
			// 0 polls it. The view is returned for the base class to manage.
			questList_ = new SimSeqHttpRequestQuestList() { potato = SysAccount.accountId, };
			
			view_ = new SimQuestMapView();
			return view_;
		}
		
		//--------------------------------------------------------------------------------
		/*!
		@breif	Window生成コマンドイベント
		*/
		public override void cmdCreate()
		{
			switch (phase)
			{
				case 0:
					// Phase 0 holds until the request finishes. A failed request is replaced by a
					// fresh one with the same account id, so this step repeats until a request
					// succeeds.
					if (!questList_.request.isDone)
						break;
					
					if (questList_.isFail)
						questList_ = new SimSeqHttpRequestQuestList() { potato = SysAccount.accountId, };
					else
					{
						// The list is stored globally because later phases, cmdInput and the click
						// handlers read worlds and quests from SimParamManager.jsonQuestList.
						SimParamManager.jsonQuestList = questList_.jsonResult;
						WaitSequence(new SimSeqUpdateBadgeData());
						WaitSequence(new SimSeqSocialAchievement(-1));
						
						phase++;
					}
					break;
				
				case 1:
					//worldIdが指定されたなら画面遷移の為に指定されたものを、
					//無ければもっとも末尾のworldIdを取得しておく
					if (questId_ < 0)
					{
						// With no quest given, the last remembered world is used, but the first
						// world flagged isNew overrides it. With a quest given, the first world
						// containing that quest id wins. If nothing matches, worldId_ keeps its
						// earlier value.
						worldId_ = SysSingletonBase<SimQuestMapMemorize>.instance.GetLastWorldId();
						//プレイヤーのクリア状態次第では、0初期化されているneWorldIdを超え、更新が必要なworldIdになれるパターンが有る
						foreach (var world in SimParamManager.jsonQuestList.world)
						{
							if (world.isNew)
							{
								worldId_ = world.worldId;
								break;
							}
						}
					}
					else
					{
						foreach (var world in SimParamManager.jsonQuestList.world)
						{
							if (world.quest.Find(p => p.questId == questId_) != null)
							{
								worldId_ = world.worldId;
								break;
							}
						}
					}
					
					// List.Find gives null when no world has this id, and cmdInput case 0 reads
					// worldData_.isNew on the normal path.
					worldData_ = SimParamManager.jsonQuestList.world.Find(p => p.worldId == worldId_);
					
					// Both the window view and the shared map are built for the chosen world, and
					// startType_ is also passed to the map's create command.
					WaitCommand(view_, view_.cmdCreate, worldId_);
					WaitCommand(SimUIManager.questMap, SimUIManager.questMap.cmdCreate, worldId_, startType_);
					
					phase++;
					break;
				
				case 2:
					SimUIManager.questMap.dark = false;
					
					// Tutorial locks come first, then each menu listed in menuLimit disables the
					// event or gear button. Both steps only disable, so their order does not
					// change the result.
					TutorialLayout();
					
					SimJsonHome homeData = SimParamManager.jsonHome;
					
					foreach( var data in homeData.menuLimit){
						if(data.menuId == GameDef.RELEASE_MENU_EVENT_QUEST) view_.questTop.buttonEvent.isEnable = false;
						if(data.menuId == GameDef.RELEASE_MENU_GEAR_QUEST) view_.questTop.buttonGear.isEnable = false;
					}
					
					Done(null);
					break;
			}
		}
		
		//--------------------------------------------------------------------------------
		/*!
		@breif	Window表示コマンドイベント
		表示する際のアクションを起こす
		*/
		public override void cmdShow()
		{
			switch (phase)
			{
				case 0:
					SysAudioPlayer.PlayBGM("bgm_sim_quest");
					
					// Without a quest, the map returns to the pan and zoom saved for this world by
					// cmdHide or a world change. If nothing is saved, the map keeps its current
					// transform.
					if (questId_ < 0)
					{
						var mapTransform = SysSingletonBase<SimQuestMapMemorize>.instance.GetTransform(worldId_);
						if (mapTransform != null)
							applyMapTransform_(mapTransform.position, mapTransform.scale);
					}
					else
					{
						// フィールド全体はそのまま、scaleが1
						Vector3 normalPos = Vector3.zero;
						
						// クエストクリア演出ありの場合 ---------- 
						if (SimUIManager.questMap.questMap.questClearRoad != null)
						{
							// (-)クエスト開放演出では 指定クエ位置にRoadが来るので、クエストクリア中心へ
							normalPos = SimUIManager.questMap.questMap.clearRoadCenter;
						}
						// --------------------------------------------------
						else
						{
							// 指定クエ位置
							var targetIcon = SimUIManager.questMap.questMap.normalIcons.Find(p => p.questId == questId_);
							if (targetIcon != null)
								normalPos = targetIcon.transform.localPosition;
						}

						// The map is shown at scale 1 and shifted vertically from the target
						// point. The target is the clear road centre when a road effect exists,
						// else the icon of questId_, else the origin. Example: target y 300 and
						// view height 800 give pos.y = -300 - 400 = -700, which TrimPosition may
						// still adjust; x stays 0.
						Vector3 pos = Vector3.zero;
						pos.y = -normalPos.y - (SimUIManager.questMap.questMap.pinchView.viewRect.height / 2);

						applyMapTransform_(pos, Vector3.one);
					}
					
					phase++;
					break;
				
				case 1:
					SimUIManager.ticker.Setup(TickerDef.QUEST_MAP);
					
					WaitCommand(view_, view_.cmdShow, args[0]);
					SimUIManager.questMap.ShowPotato(true);
					
					// For Back and Close, the shared map is shown again only when callGacha_ is
					// set, and the flag is cleared. Otherwise the map was never hidden for the
					// window opened on top (see cmdHide). Every other change type always shows the
					// map with an alpha fade.
					switch ((SimWindowChangeType)(int)args[0])
					{
						case SimWindowChangeType.Back:
						case SimWindowChangeType.Close:
							if (callGacha_)
								callGacha_ = false;
							else
								break;
							
							SimUIManager.compositionType = SimWindowCompositionType.FadeAlpha;
							
							WaitCommand(SimUIManager.questMap, SimUIManager.questMap.cmdShow, args[0]);
							break;
						
						default:
							SimUIManager.compositionType = SimWindowCompositionType.FadeAlpha;
							
							WaitCommand(SimUIManager.questMap, SimUIManager.questMap.cmdShow, args[0]);
							break;
					}
					phase++;
					break;
				
				case 2:
					Done(null);
					break;
			}
		}
		
		//--------------------------------------------------------------------------------
		/*!
		@breif	Window非表示コマンドイベント
		非表示にしていく際のアクションを起こす
		*/
		public override void cmdHide()
		{
			switch (phase)
			{
				case 0:
					// The current pan and zoom are saved for worldId_ before hiding, so cmdShow
					// and ChangeMap can restore them.
					SysSingletonBase<SimQuestMapMemorize>.instance.SetTransform(worldId_, SimUIManager.questMap.questMap.pinchView.currentPosition, SimUIManager.questMap.questMap.pinchView.currentScale);
					WaitCommand(view_, view_.cmdHide, args[0]);
					
					// For Open and Next, the shared map stays up unless the gacha icon started the
					// change, so a window opened over the map keeps it behind. Every other change
					// type hides the map with a background fade.
					switch ((SimWindowChangeType)(int)args[0])
					{
						case SimWindowChangeType.Open:
						case SimWindowChangeType.Next:
							if (!callGacha_)
								break;
							
							SimUIManager.compositionType = SimWindowCompositionType.FadeBG;
							WaitCommand(SimUIManager.questMap, SimUIManager.questMap.cmdHide, args[0]);
							break;
						
						default:
							SimUIManager.compositionType = SimWindowCompositionType.FadeBG;
							WaitCommand(SimUIManager.questMap, SimUIManager.questMap.cmdHide, args[0]);
							break;
					}
					
					phase++;
					break;
				
				case 1:
					SimUIManager.questMap.ShowPotato(false);
					Done(null);
					break;
			}
		}
		
		//--------------------------------------------------------------------------------
		/*!
		@breif	Window解放コマンドイベント
		主に画像や3Dオブジェクトの解放を行う
		*/
		public override void cmdRelease()
		{
			// Release has no phases: both release commands and Done are issued in a single call.
			SimUIManager.compositionType = SimWindowCompositionType.FadeBG;
						
			WaitCommand(view_, view_.cmdRelease);
			WaitCommand(SimUIManager.questMap, SimUIManager.questMap.cmdRelease);
			Done(null);
		}
		
		//--------------------------------------------------------------------------------
		/*!
		@breif	Window入力コマンドイベント
		ボタンが押された場合など、入力された際のアクションを記述する
		*/
		public override void cmdInput()
		{
			switch (phase)
			{
				case 0:
				    phase = 0;
					// Pending rewards come first. Each pass opens a dialog for the first reward
					// and removes it. The top buttons, world selector and banner stay hidden while
					// the dialog is open.
					if (getReward_.Count > 0) {
						var w1 = new SimItemGetDialogWindow(getReward_[0]);
						Done(new SimWindowInputResult { changeType = SimWindowChangeType.Open, nextWindow = w1 });
						getReward_.Remove(getReward_[0]);
						SimUIManager.questMap.dark = false;
						view_.questTop.buttonGear.isDisplay = false;
						view_.questTop.buttonEvent.isDisplay = false;
						view_.questTop.buttonEventInvasion.isDisplay = false;
						view_.questMapNameSelect.isDisplay = false;
						
						if (view_.scrollBanner != null)
						{
							view_.scrollBanner.gameObject.SetActive(false);
						}
						
					} else if (SimParamManager.needReLoadEventQuestList) {
						// クリアして、ポイント数が変わってかつ報酬も取っていない
						var w1 = new SimEventQuestWindow();
						// When the event quest list must be reloaded, the map darkens and the
						// event quest window opens next. The flag is cleared so the next pass
						// through case 0 takes the normal branch.
						inputResult_ = new SimWindowInputResult { changeType = SimWindowChangeType.Next, nextWindow = w1 };
						SimUIManager.questMap.dark = true;
						SimParamManager.needReLoadEventQuestList = false;
						Done(inputResult_);
					
					}	else	{
						// Otherwise the map controls are shown again and startType_ picks the
						// effect path: 200 opens a new world, 100 plays a pending scenario, 300
						// plays a quest clear and 400 a world clear.
						reportAchievments_();

						SimUIManager.questMap.dark = false;
						view_.questTop.buttonGear.isDisplay = true;
						view_.questTop.buttonEvent.isDisplay = true;
						view_.questTop.buttonEventInvasion.isDisplay = true;
						view_.questMapNameSelect.isDisplay = true;

						if (view_.scrollBanner != null)
						{
							view_.scrollBanner.gameObject.SetActive(true);
						}

						switch (startType_)
						{
							case SimQuestMapStartType.Normal:
							default:
								// A normal start plays the open effect only for a world flagged
								// new whose id is not past newWorldId. Case 200 clears isNew, so
								// later returns take the scenario path at 100.
								if (worldId_ <= SimParamManager.jsonQuestList.newWorldId && worldData_.isNew)
									phase = 200;
								else
									phase = 100;
								break;

							case SimQuestMapStartType.QuestClear:
								phase = 300;
								break;

							case SimQuestMapStartType.WorldClear:
								phase = 400;
								break;
						}
					}
					break;
				
				//---------------------ここからはノーマル--------------------------
				case 200://新規オープン(クエスト単位のクリアも含む)
					// Each case reachable by goto case first writes its own number to phase. goto
					// does not change phase, and a later break must resume in this case.
					phase = 200;
					
					SimUIManager.questMap.ShowSelfPotato();
					
					// With no fogs on the map, the fog steps are skipped and the road effect
					// starts directly.
					if (SimUIManager.questMap.questMap.questClearFogs == null)
					{
						goto case 202;
					}
					
					// The server is told the world is open, and isNew is cleared locally before
					// the fog animations start.
					WaitSequence(new SimSeqHttpRequestWorldOpen() { worldId = worldId_ });
					worldData_.isNew = false;
					foreach (var fog in SimUIManager.questMap.questMap.questClearFogs)
					{
						if (fog.anime != null)
						{
							fog.anime.Play("quest_map_fog_open");
						}
					}
					
					phase++;
					break;
				
				case 201://霧開演出終了待ち
					// This step waits until no fog animation is playing; the return keeps phase at
					// 201 for the next call. The fogs are then hidden and the road timer starts
					// from 0.
					foreach (var fog in SimUIManager.questMap.questMap.questClearFogs)
					{
						if (fog.anime.isPlaying)
							return;
					}
					foreach (var fog in SimUIManager.questMap.questMap.questClearFogs)
					{
						fog.gameObject.SetActive(false);
					}
					counter_ = 0;
					
					SimUIManager.questMap.WalkPotato();
					goto case 202;
				
				case 202://マップ道魔法陣演出
					phase = 202;
					
					if (SimUIManager.questMap.questMap.questClearRoad != null)
					{
						// counter_ grows by frame time and is capped at COUNTER, so road fill and
						// MovePotato progress run from 0 to exactly 1. Example: at 60 frames per
						// second each call adds about 0.0167, so the 0.8 total takes about 48
						// calls.
						counter_ = Mathf.Min(counter_ + Time.deltaTime, COUNTER);
						SimUIManager.questMap.questMap.questClearRoad.value = counter_ / COUNTER;
						SimUIManager.questMap.MovePotato(counter_ / COUNTER);
						
						if (counter_ < COUNTER)
							break;
						
						SimUIManager.questMap.IdlePotato();
						SimUIManager.questMap.HideSelfPotato();
					}
					//道魔法陣演出終了後の「OPEN」テクスチャアニメーション
					if (SimUIManager.questMap.questMap.questClearIcon != null && SimUIManager.questMap.questMap.questClearIcon.animationUnlock != null)
					{
						// The OPEN animation plays only when the cleared icon has one, and case
						// 203 waits for it to end.
						SimUIManager.questMap.questMap.questClearIcon.animationUnlock.Play();
						SysAudioPlayer.PlaySE("se_open_quest");
					}
					phase++;
					break;
				
				case 203://「OPEN」テクスチャアニメーション終了まち
					// Once the OPEN animation has ended, the icon tweens and is marked open and
					// new. FinishiClearAction then runs once before the event checks at 500.
					if (SimUIManager.questMap.questMap.questClearIcon != null && SimUIManager.questMap.questMap.questClearIcon.animationUnlock != null)
					{
						if (SimUIManager.questMap.questMap.questClearIcon.animationUnlock.isPlaying)
							break;
						SimUIManager.questMap.questMap.questClearIcon.TweenAnimation();
					}
					
					if (SimUIManager.questMap.questMap.questClearIcon != null)
					{
						SimUIManager.questMap.questMap.questClearIcon.isOpen = true;
						SimUIManager.questMap.questMap.questClearIcon.isNew = true;
					}
					
					SimUIManager.questMap.questMap.FinishiClearAction();
					goto case 500;
				
				case 100://(ワールド＆クエスト)クリアのシナリオ演出
					phase = 100;
					
					// Without a pending scenario, the window goes straight to the event checks.
					if (SimParamManager.jsonQuestResultData == null || SimParamManager.jsonQuestResultData.scenario.IsNullOrEmpty())
					{
						goto case 500;
					}
					
					WaitSequence(new SimSeqScenario(SimParamManager.jsonQuestResultData.scenario));
					phase++;
					break;
				
				case 101://(ワールド＆クエスト)クリア演出の結果:フロウシーケンス分岐
					// The scenario text is cleared so the scenario does not play again. The result
					// of the scenario just awaited decides whether another window opens; a null
					// result continues at 500.
					SimParamManager.jsonQuestResultData.scenario = string.Empty;
					inputResult_ = SimSeqScenario.ToInputResult((int)lastRequest.result);
					if (inputResult_ != null)
					{
						Done(inputResult_);
						break;
					}
					
					goto case 500;
				//---------------------ここまでノーマル--------------------------
				//---------------------ここからはクリアポップアップ後--------------------------
				case 300://(クエスト)クリア演出
					phase = 300;
					
					SimUIManager.questMap.ShowSelfPotato();
					
					if (SimUIManager.questMap.questMap.questClearFogs == null)
					{
						goto case 303;
					}
					
					// The clear popup path runs the map's new-area command before case 301 starts
					// the fog animations.
					WaitCommand(SimUIManager.questMap, SimUIManager.questMap.cmdNewAreaOpen);
					
					phase++;
					break;
				
				case 301://霧開演出
					foreach (var fog in SimUIManager.questMap.questMap.questClearFogs)
					{
						if (fog.anime != null)
						{
							fog.anime.Play("quest_map_fog_open");
						}
					}
					phase++;
					break;
				
				case 302://霧開演出終了待ち
					foreach (var fog in SimUIManager.questMap.questMap.questClearFogs)
					{
						if (fog.anime.isPlaying)
							return;
					}
					foreach (var fog in SimUIManager.questMap.questMap.questClearFogs)
					{
						fog.gameObject.SetActive(false);
					}
					counter_ = 0;
					
					SimUIManager.questMap.WalkPotato();
					goto case 303;
				
				case 303://マップ道魔法陣演出
					phase = 303;
					
					if (SimUIManager.questMap.questMap.questClearRoad != null)
					{
						counter_ = Mathf.Min(counter_ + Time.deltaTime, COUNTER);
						SimUIManager.questMap.questMap.questClearRoad.value = counter_ / COUNTER;
						SimUIManager.questMap.MovePotato(counter_ / COUNTER);
						
						if (counter_ < COUNTER)
							break;
						
						SimUIManager.questMap.IdlePotato();
						SimUIManager.questMap.HideSelfPotato();
					}
					if (SimUIManager.questMap.questMap.questClearIcon != null && SimUIManager.questMap.questMap.questClearIcon.animationUnlock != null)
					{
						SimUIManager.questMap.questMap.questClearIcon.animationUnlock.Play();
						SysAudioPlayer.PlaySE("se_open_quest");
					}
					phase++;
					break;
				
				case 304:
					if (SimUIManager.questMap.questMap.questClearIcon != null && SimUIManager.questMap.questMap.questClearIcon.animationUnlock != null)
					{
						if (SimUIManager.questMap.questMap.questClearIcon.animationUnlock.isPlaying)
							break;
						SimUIManager.questMap.questMap.questClearIcon.TweenAnimation();
					}
					if (SimUIManager.questMap.questMap.questClearIcon != null)
					{
						SimUIManager.questMap.questMap.questClearIcon.isOpen = true;
						SimUIManager.questMap.questMap.questClearIcon.isNew = true;
					}

					// Unlike the normal path, FinishiClearAction runs here only when no scenario
					// follows. Otherwise case 305 runs it after the scenario.
					if (SimParamManager.jsonQuestResultData == null || SimParamManager.jsonQuestResultData.scenario.IsNullOrEmpty())
					{
						SimUIManager.questMap.questMap.FinishiClearAction();
						goto case 500;
					}
					
					WaitSequence(new SimSeqScenario(SimParamManager.jsonQuestResultData.scenario));
					
					phase++;
					break;
				
				case 305://(クエスト)クリア演出の結果:フロウシーケンス分岐
					SimParamManager.jsonQuestResultData.scenario = string.Empty;
					
					SimUIManager.questMap.questMap.FinishiClearAction();
					inputResult_ = SimSeqScenario.ToInputResult((int)lastRequest.result);
					if (inputResult_ != null)
					{
						Done(inputResult_);
						break;
					}
					
					goto case 500;
				//---------------------ここからはワールドクリア--------------------------
				case 400://(ワールド)クリア演出
					phase = 400;
					
					// A world clear runs its map commands in order, one per call: world clear,
					// gacha open, new gacha find, then an optional scenario.
					WaitCommand(SimUIManager.questMap, SimUIManager.questMap.cmdWorldClear);
					phase++;
					break;
				
				case 401://(ワールド)クリア演出
					WaitCommand(SimUIManager.questMap, SimUIManager.questMap.cmdGachaOpen);
					phase++;
					break;

				case 402://エフェクト表示演出
					WaitCommand(SimUIManager.questMap, SimUIManager.questMap.cmdNewGachaFind);
					phase++;
					break;

				case 403://シナリオ演出
					
					if (SimParamManager.jsonQuestResultData != null && !SimParamManager.jsonQuestResultData.scenario.IsNullOrEmpty())
					{
						WaitSequence(new SimSeqScenario(SimParamManager.jsonQuestResultData.scenario));
					}
					phase++;
					break;
				
				case 404:
					// The road timer and any earlier choice are reset before the road step.
					counter_ = 0;
					inputResult_ = null;
					
					phase++;
					break;
				case 405://道魔法陣演出
					// Case 405 runs once per frame, but the scenario text is cleared on the first
					// pass. The scenario result is therefore read once and kept in inputResult_
					// until the road finishes. Without a road, the step completes at once.
					if (SimParamManager.jsonQuestResultData != null && !SimParamManager.jsonQuestResultData.scenario.IsNullOrEmpty())
					{
						SimParamManager.jsonQuestResultData.scenario = string.Empty;
						inputResult_ = SimSeqScenario.ToInputResult((int)lastRequest.result);
					}
					if (SimUIManager.questMap.questMap.questClearRoad != null)
					{
						counter_ = Mathf.Min(counter_ + Time.deltaTime, COUNTER);
						SimUIManager.questMap.questMap.questClearRoad.value = counter_ / COUNTER;
						SimUIManager.questMap.MovePotato(counter_ / COUNTER);
						
						if (counter_ < COUNTER)
							break;
					}
					
					SimUIManager.questMap.questMap.FinishiClearAction();
					if (inputResult_ != null)
					{
						Done(inputResult_);
						break;
					}
					
					goto case 500;
				
				//---------------------ここからはイベント関連--------------------------
				case 500:
					phase = 500;
					//演出が含まれるために上にまとめられない
					
					//封印箇所のミッション達成CutIn出現●
					if (view_.missionCutIn != null)
					{
						// A pending mission cut-in is handled first at 700, which ends the input
						// with its own window change.
						goto case 700;
					}

					// startType_ is reset to Normal only when no cut-in is pending, so later
					// passes through case 0 take the normal path.
					startType_ = SimQuestMapStartType.Normal;

					//チュートリアル3
					if (SimParamManager.jsonLoginData.nextTutorialId == TutorialDef.START_QUEST_BOSS ||
						SimParamManager.jsonLoginData.nextTutorialId == TutorialDef.START_GACHA)	// ガチャチュートリアル
					{
						// During the boss or gacha tutorial, the tutorial window opens over the
						// map with this view and quest id.
						inputResult_ = new SimWindowInputResult { changeType = SimWindowChangeType.Open, nextWindow = new SimQuestMapTutorialWindow(view_, questId_) };
						Done(inputResult_);
						break;
					}
					phase++;
					break;
					
				case 501:
					//実行中シーケンスを初期化
					inputResult_ = null;
					// Choices from an earlier wait are discarded before the handlers are attached
					// and button presses are accepted again.
					subSequence_ = null;
					
					addCallback_();
					SimUIManager.BeginAcceptButtonPress();
					
					phase++;
					break;
				
				case 502:
					//入力待ち
					if (subSequence_ != null)
					{
						// A world change from OnClickLeft or OnClickRight takes precedence over
						// other input. Handlers are detached and the ChangeMap sequence is
						// awaited. Phase ends at 601 because of the increment after setting 600.
						phase = 600;
						removeCallback_();
						SimUIManager.EndAcceptButtonPress();
						
						WaitSequence(subSequence_);
						
						phase++;
						break;
					}
					
					// A handler's result is used first. Failing that, the UI manager's result is
					// used, and only when that is null the banner's. With no choice at all, this
					// case runs again on the next call.
					if (inputResult_ == null)
					{
						inputResult_ = SimUIManager.inputResult;
						inputResult_ = InputBanner(inputResult_);
						if (inputResult_ == null)
							break;
					}
					
					// Handlers are detached before Done, so no click can change inputResult_
					// during the transition.
					removeCallback_();
					SimUIManager.EndAcceptButtonPress();
					
					Done(inputResult_);
					break;
				
				case 600://入力待ち:2ターン目
					// Same as the sub sequence branch of case 502: detach input, then wait on
					// subSequence_.
					phase = 600;
					
					removeCallback_();
					SimUIManager.EndAcceptButtonPress();
					
					WaitSequence(subSequence_);
					
					phase++;
					break;
				
				case 601:
					// When the sub sequence returns no window result, cmdInput restarts at case 0.
					// That pass re-checks rewards and picks the effect path for the world now
					// shown.
					inputResult_ = lastRequest.result as SimWindowInputResult;
					if (inputResult_ != null)
					{
						Done(inputResult_);
						break;
					}
					
					goto case 0;
				
				//---------------------ここからはMissionCommit--------------------------
				case 700:
					phase = 700;
					
					// The mission cut-in object is activated and its animation started; case 701
					// waits for it.
					view_.missionCutIn.gameObject.SetActive(true);
					view_.missionCutIn.cutInAnimation.Play();
					
					phase++;
					break;
				
				case 701:
					if(!view_.missionCutIn.cutInAnimation.isPlaying)
					{
						// Each cut-in plays only the first queued mission scenario and removes it
						// from the list.
						WaitSequence(new SimSeqScenario(SimParamManager.eventMissionOpenScenario[0]));
						SimParamManager.eventMissionOpenScenario.RemoveAt(0);
						phase++;
					}
					break;
				
				case 702:
					// After the mission scenario, the screen goes to the event daily mission
					// window at the top level with Home selected.
					inputResult_ = new SimWindowInputResult { changeType = SimWindowChangeType.Top, nextWindow = new SimDailyMissionWindow(MissionType.Event), select = SimMenuButtonSelect.Home };
					Done(inputResult_);
					break;
			}
			return;
		}
		
		//--------------------------------------------------------------------------------
		/*!
		@breif
		*/
		void	reportAchievments_()
		{
		}
		
		//--------------------------------------------------------------------------------
		/*!
		@breif	コールバックイベントの追記
		*/
		void addCallback_()
		{
			// Pinch scrolling is enabled, and open quest icons and an open gacha icon get click
			// handlers; locked icons get none. removeCallback_ repeats the same isOpen checks, so
			// it must run while the icons have the same open states for each handler to be removed
			// once.
			SimUIManager.questMap.questMap.pinchView.touchable = true;
			foreach (var q in SimUIManager.questMap.questMap.normalIcons)
			{
				if (q.isOpen)
				{
					q.button.onClick += OnClickQuest;
				}
			}
			
			var gacha = SimUIManager.questMap.questMap.gachaIcon;
			if (gacha != null && gacha.isOpen)
			{
				gacha.button.onClick += OnClickGachaIcon;
			}
			
			view_.questTop.buttonGear.onPressOn += OnClickGear;
			view_.questTop.buttonEvent.onPressOn += OnClickEvent;
			view_.questTop.buttonEventInvasion.onPressOn += OnClickEvent;
			view_.questMapNameSelect.buttonLeft.onPressOn += OnClickLeft;
			view_.questMapNameSelect.buttonRight.onPressOn += OnClickRight;
			
			view_.questTop.buttonGear.onPressOnDisable += OnClickDisable;
			view_.questTop.buttonEvent.onPressOnDisable += OnClickDisable;
			
			if(view_.scrollBanner != null){
				view_.scrollBanner.BeginAcceptButtonPress();
			}
			
			// Swipes are also routed to OnSwipe while input is accepted.
			Gesture.onSwipeE += OnSwipe;
		}
		
		//--------------------------------------------------------------------------------
		/*!
		@breif	コールバックイベントの削除
		*/
		void removeCallback_()
		{
			// Mirrors addCallback_ step by step and disables pinch scrolling, so the map cannot be
			// moved while another window or sequence is active.
			SimUIManager.questMap.questMap.pinchView.touchable = false;
			foreach (var q in SimUIManager.questMap.questMap.normalIcons)
			{
				if (q.isOpen)
				{
					q.button.onClick -= OnClickQuest;
				}
			}
			
			var gacha = SimUIManager.questMap.questMap.gachaIcon;
			if (gacha != null && gacha.isOpen)
			{
				gacha.button.onClick -= OnClickGachaIcon;
			}
			
			view_.questTop.buttonGear.onPressOn -= OnClickGear;
			view_.questTop.buttonEvent.onPressOn -= OnClickEvent;
			view_.questTop.buttonEventInvasion.onPressOn -= OnClickEvent;
			view_.questMapNameSelect.buttonLeft.onPressOn -= OnClickLeft;
			view_.questMapNameSelect.buttonRight.onPressOn -= OnClickRight;
			
			view_.questTop.buttonGear.onPressOnDisable -= OnClickDisable;
			view_.questTop.buttonEvent.onPressOnDisable -= OnClickDisable;

			if(view_.scrollBanner != null){
				view_.scrollBanner.EndAcceptButtonPress();
			}			
			
			Gesture.onSwipeE -= OnSwipe;
		}
		
		//--------------------------------------------------------------------------------
		/*!
		@breif	クエストが押された時
		*/
		void	OnClickQuest(int buttonNo)
		{
			// Only the first choice per input wait counts: each handler returns early once
			// inputResult_ is set.
			if (inputResult_ != null)
				return;
			
			// The button number is used as the quest id. The first quest with that id across all
			// worlds opens in the detail window.
			var questId = buttonNo;
			var questData = SimParamManager.jsonQuestList.world
				.SelectMany((p) => p.quest, (p,q) => new {world = p, quest = q})
				.Where((a) => a.quest.questId == questId)
				.Select((a) => a.quest)
				.ToArray();
			
			SimParamManager.isRankingQuest = false;
			
			inputResult_ = new SimWindowInputResult { changeType = SimWindowChangeType.Open, nextWindow = new SimQuestDetailWindow(questData[0], SimCallFrom.QuestMap), };
			
			// The map darkens and its controls are hidden, the same way as for a reward dialog,
			// while the detail window is open.
			SimUIManager.questMap.dark = true;
			view_.questTop.buttonGear.isDisplay = false;
			view_.questTop.buttonEvent.isDisplay = false;
			view_.questTop.buttonEventInvasion.isDisplay = false;
			view_.questMapNameSelect.isDisplay = false;
			if (view_.scrollBanner != null)
			{
				view_.scrollBanner.gameObject.SetActive(false);
			}
			
			
		}
		
		//--------------------------------------------------------------------------------
		/*!
		@breif	ガチャアイコンが押された時
		*/
		void	OnClickGachaIcon(int buttonNo)
		{
			if (inputResult_ != null)
				return;
			
			// callGacha_ makes cmdHide hide the map for this Next change, and makes the later Back
			// or Close in cmdShow show it again.
			callGacha_ = true;
			inputResult_ = new SimWindowInputResult { changeType = SimWindowChangeType.Next, nextWindow = new SimGachaTopWindow(worldId_), };
		}
		
		//--------------------------------------------------------------------------------
		/*!
		@breif	ギアが押された時
		*/
		void	OnClickGear(int buttonNo)
		{
			if (inputResult_ != null)
				return;
			
			inputResult_ = new SimWindowInputResult { changeType = SimWindowChangeType.Next, nextWindow = new SimGachaQuestTopWindow(), };
			SimUIManager.questMap.dark = true;
		}
		
		//--------------------------------------------------------------------------------
		/*!
		@breif	イベントが押された時
		*/
		void	OnClickEvent(int buttonNo)
		{
			if (inputResult_ != null)
				return;
			
			inputResult_ = new SimWindowInputResult { changeType = SimWindowChangeType.Next, nextWindow = new SimEventQuestWindow(), };
			SimUIManager.questMap.dark = true;
		}
		
		//--------------------------------------------------------------------------------
		/*!
		@breif	アイコンが無効時
		*/
		void	OnClickDisable(int buttonNo)
		{
			// A press on a disabled gear or event button plays a fixed scenario instead of opening
			// a window.
			WaitSequence(new SimSeqScenario(10007));
		}
		
		
		
		//--------------------------------------------------------------------------------
		/*!
		@breif	左アイコンのボタンが押された時
		*/
		void	OnClickLeft(int buttonNo)
		{
			// Ignored while a choice or a world change is pending. The current world's pan and
			// zoom are saved before switching so that returning restores them. worldData_ follows
			// the new id for the checks in case 0.
			if (inputResult_ != null)
				return;
			
			if (subSequence_ != null)
				return;
			
			SysSingletonBase<SimQuestMapMemorize>.instance.SetTransform(worldId_, SimUIManager.questMap.questMap.pinchView.currentPosition, SimUIManager.questMap.questMap.pinchView.currentScale);
			worldId_ = view_.questMapNameSelect.leftWorldId;
			worldData_ = SimParamManager.jsonQuestList.world.Find(p => p.worldId == worldId_);
			
			// Moving left uses the Back direction; OnClickRight uses Next.
			subSequence_ = new ChangeMap(view_, worldId_, false);
		}

		//--------------------------------------------------------------------------------
		/*!
		@breif	右アイコンのボタンが押された時
		*/
		void	OnClickRight(int buttonNo)
		{
			if (inputResult_ != null)
				return;
			
			if (subSequence_ != null)
				return;
			
			SysSingletonBase<SimQuestMapMemorize>.instance.SetTransform(worldId_, SimUIManager.questMap.questMap.pinchView.currentPosition, SimUIManager.questMap.questMap.pinchView.currentScale);
			worldId_ = view_.questMapNameSelect.rightWorldId;
			worldData_ = SimParamManager.jsonQuestList.world.Find(p => p.worldId == worldId_);
			
			subSequence_ = new ChangeMap(view_, worldId_, true);
		}
		
		//--------------------------------------------------------------------------------
		/*!
		@breif	フリックされた時
		*/
		void	OnSwipe(SwipeInfo sw)
		{
			if (inputResult_ != null)
				return;
			
			// Swipes with a duration below 0.08 are ignored, as are swipes made while the map is
			// neither moving nor scrolling.
			SysDebug.Log("Duration {0}", sw.duration);
			if (sw.duration < 0.08f)
				return;
			
			if (!SimUIManager.questMap.questMap.pinchView.isMove && !SimUIManager.questMap.questMap.pinchView.isScrolling)
				return;
			
			// An angle from 165 up to 195 calls OnClickRight, and one of 345 or more or below 15
			// calls OnClickLeft, each only while that button is shown. The guards in those
			// handlers stop a second change from starting.
			if (sw.angle >= 165 && sw.angle < 195 && view_.questMapNameSelect.buttonRight.isDisplay)//右
				OnClickRight(0);
			
			if (sw.angle >= 345 || sw.angle < 15)//左
			{
				if (view_.questMapNameSelect.buttonLeft.isDisplay)
					OnClickLeft(0);
			}
		}
		
		//--------------------------------------------------------------------------------
		/*!
		@breif
		*/
		static void	applyMapTransform_(Vector3 pos, Vector3 scale)
		{
			// TrimPosition may adjust pos for the given scale before the position and scale are
			// applied. The method is static so ChangeMap can use it as well.
			SimUIManager.questMap.questMap.pinchView.TrimPosition(ref pos, scale);
			SimUIManager.questMap.questMap.pinchView.currentPosition = pos;
			SimUIManager.questMap.questMap.pinchView.currentScale = scale;
		}

		//--------------------------------------------------------------------------------
		/*!
		@brief  チュートリアルのためレイアウト変更
		*/
		void	TutorialLayout()
		{
			// Any pending tutorial disables the three top buttons. The gacha tutorial also
			// disables the first quest icon.
			if (SimParamManager.jsonLoginData.nextTutorialId > 0)
			{
				// "gotoQuest"で飛ぶチュートリアルのシナリオで必要ならば、ここの制限は解除を検討すること。
				view_.questTop.buttonGear.isEnable = false;
				view_.questTop.buttonEvent.isEnable = false;
				view_.questTop.buttonEventInvasion.isEnable = false;
			}
			
			if (SimParamManager.jsonLoginData.nextTutorialId == TutorialDef.START_GACHA)
			{
				SimUIManager.questMap.questMap.normalIcons[0].button.isEnable = false;
			}
		}
		
		
		//--------------------------------------------------------------------------------
		/*!
		@brief  バナーよるWindowChangeの切替
		*/
		SimWindowInputResult InputBanner(SimWindowInputResult inputResult) 
		{
			// A result already chosen is kept. Otherwise the banner's result is returned, and a
			// Next change from the banner darkens the map.
			if (inputResult != null) 
			{
				return inputResult;
			}
			
			if (view_.scrollBanner != null) 
			{
				if (view_.scrollBanner.inputResult != null)
				{
					if( view_.scrollBanner.inputResult.changeType == SimWindowChangeType.Next){
						SimUIManager.questMap.dark = true;
					}
					return view_.scrollBanner.inputResult;
				}
			}
			
			return inputResult;
		}

		
		//--------------------------------------------------------------------------------
		/*!
		@breif	Variable
		*/
		private const float COUNTER = 0.8f;
		
		/// <summary>
		/// Created in OnInitialize and shared with ChangeMap and the tutorial window.
		/// </summary>
		private SimQuestMapView view_ = null;
		
		/// <summary>
		/// The choice made during an input wait; set by handlers or cmdInput, cleared in cases 404
		/// and 501.
		/// </summary>
		private SimWindowInputResult inputResult_ = null;
		
		/// <summary>
		/// Quest list request, replaced with a new one after a failure.
		/// </summary>
		private SimSeqHttpRequestQuestList questList_ = null;
		/// <summary>
		/// World currently shown; set in cmdCreate and by the left and right handlers.
		/// </summary>
		private int worldId_;
		/// <summary>
		/// Quest to focus on; a negative value means none.
		/// </summary>
		private int questId_;
		
		/// <summary>
		/// Pending world change set by the left and right handlers and run from cmdInput.
		/// </summary>
		private SysSequenceBase subSequence_ = null;
		
		/// <summary>
		/// Rewards still to show, one dialog per pass through cmdInput case 0.
		/// </summary>
		List<SimJsonRewardData> getReward_ = new List<SimJsonRewardData>();
		
		SimJsonWorldData worldData_ = null;
		SimQuestMapStartType startType_ = SimQuestMapStartType.Normal;
		
		/// <summary>
		/// Elapsed road effect time, kept between 0 and COUNTER.
		/// </summary>
		float counter_ = 0;
		
		/// <summary>
		/// Set when the gacha icon opened the next window; cleared in cmdShow on Back or Close.
		/// </summary>
		bool callGacha_ = false;
		
		
		/// <summary>
		/// Swaps the shared map to another world. It hides the map in the change direction,
		/// releases it and creates it for the new world. Then it sets up the world selector,
		/// restores the saved transform and shows the map. Done is called right after the show is
		/// queued.
		/// </summary>
		class ChangeMap : SysSequenceBase
		{
			int worldId_;
			SimWindowChangeType type_;
			SimQuestMapView view_;
			
			public ChangeMap(SimQuestMapView view, int worldId, bool forward) : base()
			{
				worldId_ = worldId;
				// The same direction is passed to both hide and show, so both transitions run the
				// same way.
				type_ = forward ? SimWindowChangeType.Next : SimWindowChangeType.Back;
				view_ = view;
			}
			
			protected override void cmdEntry()
			{
				switch (phase)
				{
					case 0:
						WaitCommand(SimUIManager.questMap, SimUIManager.questMap.cmdHide, type_);
						WaitCommand(SimUIManager.questMap, SimUIManager.questMap.cmdRelease);
						WaitCommand(SimUIManager.questMap, SimUIManager.questMap.cmdCreate, worldId_);
						phase++;
						break;
					
					case 1:
						view_.questMapNameSelect.Setup(worldId_);
						// A world with no saved transform keeps the position the new map was
						// created with.
						var mapTransform = SysSingletonBase<SimQuestMapMemorize>.instance.GetTransform(worldId_);
						if (mapTransform != null)
							applyMapTransform_(mapTransform.position, mapTransform.scale);
						
						
						WaitCommand(SimUIManager.questMap, SimUIManager.questMap.cmdShow, type_);
						Done();
						break;
				}
			}
		}
		
	}
}
