/*
 * Runs the simulation scene's setup and exit as a phased state machine: cmdEntry is entered again
 * and again, and phase picks the step. Each step either queues a wait (WaitSequence, WaitCommand,
 * WaitRequest) and moves phase on, or jumps straight to another case with goto in the same call.
 * Setup releases battle assets, fades, clears game state and loads assets, then routes on callFrom
 * to home setup at 400, either directly or through background and result at 300. Home setup builds
 * the UI, runs the face, name and gear tutorial windows in order, and opens the first window. From
 * 500 it fades, releases resources, unhooks the memory-warning handlers and loads the battle
 * scene.
 */
using DRAROTEC;
using System;

using UnityEngine;

namespace Simulation
{
    /**
     * シミュレーション シーケンスルートクラス
	 */
    public class SimSeqRoot : SysSequenceBase
    {
		/// <summary>
		/// Compared in cbDidReceiveMemoryWarning_ against memoryWarningTime_, which Update builds
		/// up from Time.unscaledDeltaTime.
		/// </summary>
		private const float MemoryWarningSpan = 1.0f;	//!< 低メモリの警告を出す最低時間
		private SimJsonHome  jsonHome_;			//!< 戦略システム HOME 情報のＪＳＯＮ
		/// <summary>
		/// Set when one of the face, name or gear tutorial windows is shown in 403-405, passed to
		/// SimHomeWindow in 406, then reset there.
		/// </summary>
		private bool 		shouldUpdateHome_ = false;
		/// <summary>
		/// True while the two memory-warning handlers are subscribed; both OnDestroy and phase 502
		/// call releaseHook_, and this flag makes the second call do nothing.
		/// </summary>
		private bool hooked_ = false;
		/// <summary>
		/// Starts at 0, so a warning before MemoryWarningSpan has built up runs only the pool
		/// release, not the garbage collection.
		/// </summary>
		private float memoryWarningTime_ = 0f;		//!< 最後に低メモリの警告を出した時間
		private SimSeqHttpRequestEndTutorial tutorialEnd_; //チュートリアルが切り替わるときのリクエスト
		/// <summary>
		/// Created in 402 when nextTutorialId is 106 and polled in 350 until its request is done.
		/// </summary>
		private SimSeqHttpRequestTutorialBattleResult tutorialRequest_;
		private SysCommandRequest mTutorialSkipRequest;


		/**
		 * コンストラクタ
		 */
        public SimSeqRoot()
        {
			// メッセージウィンドウが開いている時にクエストボタンを押してもコンティニューしないようにする
			SimUIButton.IgnorePressIfNoEvent = true;
			// Stays Nothing while this scene runs; phase 502 sets it to Depth before loading the
			// battle scene.
			SysUIPanelManager.clearFlags = CameraClearFlags.Nothing;
			UICamera.eventHandler.allowMultiTouch = false;

			// OS からの Low Memory Warning 時にプール済みの ResourceRequest をすべて release する
			SysNativePlugin.didReceiveMemoryWarning += SimObjectPool.ReleaseAll;
			// Both handlers run on each warning: the pool release always, the collection only when
			// the throttle allows.
			SysNativePlugin.didReceiveMemoryWarning += cbDidReceiveMemoryWarning_;
			hooked_ = true;
        }


		/// <summary>
		/// Unhooks here too, so leaving the scene without reaching 502 still removes the handlers.
		/// </summary>
		protected override void OnDestroy ()
		{
			releaseHook_();
		}


		/// <summary>
		/// Removes exactly the two handlers added in the constructor.
		/// </summary>
		private void releaseHook_()
		{
			if (hooked_)
			{
				SysNativePlugin.didReceiveMemoryWarning -= SimObjectPool.ReleaseAll;
				SysNativePlugin.didReceiveMemoryWarning -= cbDidReceiveMemoryWarning_;
				hooked_ = false;
			}
		}

		
		/**
		 * コマンドのエントリ
		 */
        protected override void cmdEntry()
        {
            // Each case either sets up waits and breaks, so the next entry runs the new phase, or
            // jumps on in the same call with goto.
            switch (phase)
            {
            case 0:
				phase = 0;

				// battle で読み込んだアセット解放
				SimAssetBudleUtil.ReleaseUnuseAssetForBattle (true);

				// For each name in RemoveTutorialBuiltinFiles, a set requestCreate flag is
				// cleared; with asset bundles disabled the loop is skipped.
				if (!SysBuildSetting.isAssetBundleDisable)
				{
					for (int i = 0; i < SimSeqInitAssetBundle.RemoveTutorialBuiltinFiles.Length; ++i)
					{
						if (SysSingletonBase<SysContentsDownloader>.instance.GetDownloadInfo (SimSeqInitAssetBundle.RemoveTutorialBuiltinFiles [i]).requestCreate)
						{
							SysSingletonBase<SysContentsDownloader>.instance.GetDownloadInfo (SimSeqInitAssetBundle.RemoveTutorialBuiltinFiles [i]).requestCreate = false;
						}
					}
				}

                // Goes on into 10 in the same call.
                goto case 10;
            case 10:
            {
                phase = 10;
                SimCallFrom callFrom = SimParamManager.callOtherScene.callFrom;

                // Bootstrap leaves for the Title scene and returns with phase still 10.
                if (callFrom == SimCallFrom.Bootstrap)
                {
					Application.LoadLevel ("Title");
					return;
                }
                else
                {
                    WaitSequence(new SysSeqFadeBlackImmediate());
                    phase++;
                    break;
                }
            }
            case 11:
			{
				// リソースリクエストのガベージコレクト
				SysResourceRequestPool.GarbageCollect ();

				// デバッグメニュー呼び出しフック
				SimDebugMenu.Initialize ();

				// 戦略システムのステータスをクリアする
				SimParamManager.ClearGameParameters ();
				SysSingletonBase<SimQuestMapMemorize>.instance.Clear ();

				WaitSequence (new SysSeqFadeBlackImmediate ());

				// Tips by default; only the first-run data-download tutorial switches to License.
				SimLoadingType loadingType = SimLoadingType.Tips;
				// 初回起動
				if (SimParamManager.jsonLoginData != null && SimParamManager.jsonLoginData.nextTutorialId == TutorialDef.START_DATA_DOWNLOAD)
				{
					GAUtil.LogTutorial (GAUtil.TutorialType.DATA_DOWNLOAD);
					loadingType = SimLoadingType.License;

				}

				WaitSequence (new SimSeqLoadingProgress (SimAssetBudleUtil.SimAssetFiles, SimAssetBudleUtil.SimSingleFiles,loadingType));

				// On first run the end-tutorial request is built with the current nextTutorialId,
				// and 15 polls it in this same call.
				if (loadingType == SimLoadingType.License)
				{
					tutorialEnd_ = new SimSeqHttpRequestEndTutorial ()
					{
						tutorialId = SimParamManager.jsonLoginData.nextTutorialId
					};
					goto case 15;
				}
				else
				{
					phase++;
					break;
				}
			}
            case 12:
				
                // battle で読み込んだアセット解放
                SimAssetBudleUtil.ReleaseUnuseAssetForSim();
                
                WaitSequence(new SimSeqLoadResidentFile());
                phase++;
                break;
            case 13:
				WaitSequence(new SimSeqUpdateBadgeData());
				phase++;
				break;

            case 14:
                // Title, Bootstrap, SNSMulti and any unlisted caller go to 100, which jumps
                // straight to 400; the listed screens go through 300 to show the background and
                // result first.
                switch (SimParamManager.callOtherScene.callFrom)
                {
                case SimCallFrom.Title:
				case SimCallFrom.Bootstrap:
				default:
                    // チュートリアル
					phase = 100;
                    break;
				case SimCallFrom.SNSMulti:
					phase = 100;
					break;
                case SimCallFrom.Battle:
                case SimCallFrom.QuestMap:
                case SimCallFrom.Home:
                case SimCallFrom.EventQuest:
                case SimCallFrom.GachaQuest:
				case SimCallFrom.MonsterGuide:
				case SimCallFrom.Competition:
                    // バトル、クエストマップ、GACHA、イベント、HOME から
                    phase = 300;
                    break;
                }
                break;

			case 15:
			{
				phase = 15;
				// Polled on each entry; phase stays 15 until the request is done, then the id from
				// the response is stored and setup resumes at 12.
				if (tutorialEnd_ != null)
				{
					if (tutorialEnd_.request.isDone)
					{
						//チュートリアル用更新時間
						SimParamManager.jsonLoginData.nextTutorialId = tutorialEnd_.jsonResult.nextTutorialId;
						phase = 12;
					}
				}
     		    break;
			}
            // チュートリアル
            case 100:
            {
                phase = 100;
				goto case 400; //チュートリアル用HOME
			}

			// バトル
            case 300:
            {
                phase = 300;
				WaitSequence(new SysSeqFadeBlackImmediate () );
				SimUIManager.bg.isDisplay = true;
				// The background is created before the result sequence in 301, which gets the
				// multi, competition and ranking flags of the last battle.
				WaitCommand(SimUIManager.bg,SimUIManager.bg.cmdCreate,SimBGType.Bg);
				phase+=1;
                break;
            }
            // リザルト
            case 301:
            {
                WaitSequence(new SimSeqResult (
					SimParamManager.battleParameter.isMulti, 
					SimParamManager.battleParameter.isCompe , 
					SimParamManager.battleParameter.isRanking
					)
				);

                phase++;
                break;
            }
            case 302:
                // After the result, home setup runs like the tutorial path.
                goto case 400;

            case 350:
            	phase = 350;
                // Polls the request made in 402; once done, the new nextTutorialId is stored and
                // 406 runs at once, skipping the tutorial windows of 403-405.
                if(tutorialRequest_.request.isDone)
                {
					SimParamManager.jsonLoginData.nextTutorialId = tutorialRequest_.jsonResult.nextTutorialId;
					phase = 406;
					goto case 406;
				}
				break;
			case 400:
            {
                // 400-500 HOME 関連
                phase = 400;

				WaitSequence(new SimSeqUpdateHome());
				WaitSequence(new SysSeqFadeBlackImmediate () );
				
                phase++;
                break;
            }
            case 401:
            {
                // For ids from 1 to START_SELECT_GEAR the deck data update is skipped and 402 runs
                // in this call; otherwise the update is queued and the next entry reaches 402.
                if (
					SimParamManager.jsonLoginData.nextTutorialId > 0 &&
					SimParamManager.jsonLoginData.nextTutorialId <= TutorialDef.START_SELECT_GEAR
				)
                {
                    goto case 402;
                }
                else
                {
                    WaitSequence(new SimSeqUpdateDeckData());
                }

                phase++;
                break;
            }

            case 402:
            {
                phase = 402;

				// 各ディスプレイコンポーネントの表示
				SimUIManager.resources.isDisplay = true;
				// Created in order: resources, ticker, menu buttons, background, each waited on.
				WaitCommand(SimUIManager.resources,SimUIManager.resources.cmdCreate);

                SimUIManager.ticker.isDisplay = true;
				WaitCommand(SimUIManager.ticker,SimUIManager.ticker.cmdCreate);
				
				SimUIManager.menuButtons.isDisplay = true;
				WaitCommand(SimUIManager.menuButtons,SimUIManager.menuButtons.cmdCreate);
				
				SimUIManager.bg.isDisplay = true;
				WaitCommand(SimUIManager.bg,SimUIManager.bg.cmdCreate,SimBGType.Bg);

                // チュートリアルだった場合は各クエストごとのレスポンス取得
				if(SimParamManager.jsonLoginData != null && SimParamManager.jsonLoginData.nextTutorialId == 106)
				{
					tutorialRequest_ = new SimSeqHttpRequestTutorialBattleResult ();
					phase = 350;
				}
				else
				{
					// 新しいクエストに来た時の演出再生
					int questId = SimParamManager.battleParameter.battleData.questId;
					// Quest ids 2 to 6 inclusive wait on a battle-result request; for example 4
					// does, 7 does not.
					if ( 2 <= questId && questId <= 6)
					{
						WaitSequence(new SimSeqHttpRequestTutorialBattleResult ());
					}

					phase += 1;
					break;
				}
				break;
            }
            case 403:
            {
                // 403, 404 and 405 form a chain: each checks one tutorial id, and on a match shows
                // its window, flags the home update and moves one phase on; otherwise it jumps to
                // the next case in the same call.
                phase = 403;

                // 顔選択
                if (SimParamManager.jsonLoginData.nextTutorialId == TutorialDef.START_SELECT_FACE)
                {
                    WaitRequest (SimWindowManager.SetFirstWindow(new SimFaceSelectWindow(), SimMenuButtonSelect.NotChange));
                    shouldUpdateHome_ = true;
                    GAUtil.LogTutorial (GAUtil.TutorialType.SELECT_FACE);
                    phase++;
                    break;
                }
                goto case 404;
            }
            case 404:
            {
                phase = 404;

                // 名前登録
                if (SimParamManager.jsonLoginData.nextTutorialId == TutorialDef.START_REGIST_NAME)
                {
                    WaitRequest (SimWindowManager.SetFirstWindow(new SimHunterNameWindow(), SimMenuButtonSelect.NotChange));
                    shouldUpdateHome_ = true;
                    GAUtil.LogTutorial (GAUtil.TutorialType.REGIST_NAME);
                    phase++;
                    break;
                }
                goto case 405;
            }
            case 405:
            {
                phase = 405;

                // デッキ選択
                if (SimParamManager.jsonLoginData.nextTutorialId == TutorialDef.START_SELECT_GEAR)
                {
                    WaitRequest (SimWindowManager.SetFirstWindow(new SimTutorialDeckSelectWindow(), SimMenuButtonSelect.NotChange));
                    shouldUpdateHome_ = true;
                    GAUtil.LogTutorial (GAUtil.TutorialType.SELECT_GEAR);
                    phase++;
                    break;
                }
                goto case 406;
            }
            case 406:
            {
                phase = 406;

                // The first window is chosen by callFrom first, then by nextTutorialId, with the
                // home window as the fallback.
                SimCallOtherScene call = SimParamManager.callOtherScene;
                
                if (call.callFrom == SimCallFrom.QuestMap)
                {
					//新マップ取得ならワールドかマップ演出に行く
					if (call.isNewQuest && SimParamManager.soloBattleResult.isWin)
					{
						SimJsonQuestBaseData json = SimBaseDataUtil.GetQuestBaseData (call.questId);
						// Icon type 3 opens the map with WorldClear, any other with QuestClear;
						// both only after a won new quest.
						if (json.iconType == 3)
						{
							WaitRequest (SimWindowManager.SetFirstWindow (new SimQuestMapWindow (SimQuestMapStartType.WorldClear, call.questId), SimMenuButtonSelect.Quest));
						}
						else
						{
							WaitRequest (SimWindowManager.SetFirstWindow (new SimQuestMapWindow (SimQuestMapStartType.QuestClear, call.questId), SimMenuButtonSelect.Quest));
						}
					}
					else
					{
						WaitRequest (SimWindowManager.SetFirstWindow (new SimQuestMapWindow (SimQuestMapStartType.Normal, call.questId), SimMenuButtonSelect.Quest));
					}
                }
				else if (call.callFrom == SimCallFrom.Competition)
				{
					if(SimParamManager.soloBattleResult.isWin)
					{
						WaitRequest (SimWindowManager.SetFirstWindow (new SimCompeResultListWindow (), SimMenuButtonSelect.Compe));
					}
					else
					{
						WaitRequest (SimWindowManager.SetFirstWindow (new SimCompeTopWindow (), SimMenuButtonSelect.Compe));
					}
				}
				else if (call.callFrom == SimCallFrom.SNSMulti)
				{
					SysAudioPlayer.PlayBGM ("bgm_sim_quest");

					//SNSﾏﾙﾁから来た場合、ホストなら掲示板を作りにいかせる
					if (SimSNSHandler.isHost)
					{
						WaitRequest (new SimSeqURLMultiHost ().request);
					}
					else
					{
						WaitRequest (SimWindowManager.SetFirstWindow(new SimURLMultiRoomSearchWindow(),SimMenuButtonSelect.Quest));
					}
				}
                else if (SimParamManager.jsonLoginData.nextTutorialId == TutorialDef.START_QUEST_BOSS)
                {
                    // The quest map opens with quest id -1 for this tutorial step.
                    WaitRequest (SimWindowManager.SetFirstWindow(new SimQuestMapWindow(SimQuestMapStartType.Normal,-1),SimMenuButtonSelect.Quest));
                }
                else if (SimParamManager.jsonLoginData.nextTutorialId == TutorialDef.START_MISSION_CLEAR)
				{
					GAUtil.LogTutorial (GAUtil.TutorialType.MISSION_CLEAR);
					WaitRequest (SimWindowManager.SetFirstWindow(new SimDailyMissionWindow(MissionType.Normal),SimMenuButtonSelect.Home));
				}
				else if (SimParamManager.jsonLoginData.nextTutorialId == TutorialDef.START_GACHA)
				{
                    WaitRequest (SimWindowManager.SetFirstWindow(new SimGachaTopWindow(1),SimMenuButtonSelect.Gacha));
				}
                else if (SimParamManager.jsonLoginData.nextTutorialId == TutorialDef.START_SELECT_GEAR)
                {
                    WaitRequest (SimWindowManager.SetFirstWindow(new SimTutorialDeckSelectWindow(),SimMenuButtonSelect.NotChange));
                }
				else
				{
					WaitRequest (SimWindowManager.SetFirstWindow(new SimHomeWindow(shouldUpdateHome_), SimMenuButtonSelect.Home));

				}

				// Both are reset once the window is chosen, so a later setup starts without them.
				shouldUpdateHome_ = false;

				SimParamManager.ClearGameCallFrom();

				phase ++;
				break;
            }
            case 407:
            {
                goto case 500;
            }

            case 500:
            {
                // 500 からは画面遷移処理
                phase = 500;
                // Leaving the scene starts here: fade, then release in 501, then scene load in
                // 502.
                WaitSequence(new SysSeqFadeBlack (0.2f));

                phase++;
                break;
            }
			case 501:
			{
				// HOME に残っているリソースを解放する
				SimResourceManager.UnloadResidentFile ();
				// Pooled objects, UI and the Sim audio file are released before the battle scene
				// loads.
				SimObjectPool.ReleaseAll ();
				SimUIManager.ReleaseAll ();
				SimAssetBudleUtil.ReleaseUnuseAssetForBattle (true);
				SysAudioClipManager.ReleaseAcbFile("Sim");

				phase++;
				break;
			}
			case 502:
			{
				// リソースリクエストのガベージコレクト
				SysResourceRequestPool.GarbageCollect ();

				// Unhooked before the scene change; hooked_ then stops OnDestroy from doing it
				// again.
				releaseHook_ ();

                SysUIPanelManager.clearFlags = CameraClearFlags.Depth;
				// The loading screen with tips is shown after the scene load call, then the
				// sequence ends with Done.
				Application.LoadLevel("BattleScene");
				SimLoading.Show (true);
				SimLoading.ShowTips (SimLoadingTipsType.Tips);

				Done(null);
				break;
			}
            }
        }


		public override void Update()
		{
			// Unscaled time, so a changed Time.timeScale does not change the throttle.
			memoryWarningTime_ += Time.unscaledDeltaTime;
		}
		

		private void cbDidReceiveMemoryWarning_()
		{
			// A warning that comes sooner than MemoryWarningSpan after the last collection is
			// ignored; for example, warnings 0.4 apart with a span of 1.0 collect only once.
			if (memoryWarningTime_ >= MemoryWarningSpan)
			{
				memoryWarningTime_ = 0f;
				System.GC.Collect();
				UnityEngine.Resources.UnloadUnusedAssets();

				SysDebug.Log("[DidReceiveMemoryWarning] Garbage Collected");
			}
		}
	}
}
