/*
 * Builds the coroutine that opens a battle stage and stores it in the inherited task field; which
 * variant runs depends on the stage type and, for normal stages, on whether this is stage 1. Each
 * variant first snaps every hunter to startPos and waits on a screen transition (the first stage
 * also plays the quest title and a slide fade). It then hands off to
 * BuildCommonStageStartSequence, which moves the hunters round, prepares the battlers, brings in
 * the UI, ramps the HP gauge and finally starts the battle. Nested enumerators are driven by
 * MoveNext loops that yield once per frame, so they run inside this one task.
 */
using UnityEngine;

using System.Collections;
using Rpg.Battle.Transition;
using Rpg.Battle.CutScene;
using DRAROTEC;

using Simulation;

namespace Rpg.Battle.MicroThread
{
    public class StartStageSequence : MicroThread
    {
        /// <summary>
        /// Spot every hunter is snapped to with MoveStop before BuildCommonStageStartSequence moves
        /// them round from their current view position.
        /// </summary>
        private readonly Vector3 startPos = new Vector3(0, 0, -4);

        public StartStageSequence(BattleMaster battleMaster, BattleJudgment.StageType stageType)
        {
            switch (stageType)
            {
            case BattleJudgment.StageType.StageBattle:

                // Stage 1 gets the quest title and slide fade intro; any later stage skips
                // straight to waiting on the running SlideFade.
                if (battleMaster.Judgment.NowStage == 1)
                {
                    task  = BuildFirstStageSequence (battleMaster);
                }else{
                    task  = BuildCommonStageSequence (battleMaster);
                }

                break;

            case BattleJudgment.StageType.BossBattle:
                task = BuildBossStageSequence (battleMaster);
                break;
            }
        }

        /// <summary>
        /// 最初のステージ開始シーケンス。
        /// </summary>
        IEnumerator BuildFirstStageSequence (BattleMaster battleMaster)
        {
			// Normal BGM plays only when battle parameters are present; otherwise the stage starts
			// without changing music.
			if(SimParamManager.battleParameter != null){
		        SysAudioPlayer.PlayBGM (SimParamManager.battleParameter.battleData.bgmNormal);
			}

            RpgUIManager.HideOut (false);

			// 全ハンターを始点に移動させる
			foreach (var hunter in battleMaster.HunterList) {
				hunter.MoveStop(startPos);

				var view= hunter.View;
				view.ShowIndicator(true);
			}

			// 演出開始
			var title = QuestTitle.Create();
			title.Title = battleMaster.QuestName;
			title.Difficulty = battleMaster.Difficulty;
			title.HoldPause = true;
			// When the title transition reaches Hold, the hold on any SimpleFade is released so
			// that fade can finish, while the title itself stays held until
			// BuildCommonStageStartSequence clears its HoldPause.
			title.onBeforeTransition = (transition) => {
				if (transition.CurrentState == SceneTransition.State.Hold) {

					var act = SceneTransition.Get<SimpleFade>();
					if (act != null) {
						act.HoldPause = false;
					}
				}
			};

			// Captured by the callback below, so the loop sees the change on a later frame.
			bool pause = true;
			var act2 = SlideFade.Create();
			// The sequence waits for the slide fade to finish its In phase before running the
			// shared second half.
			act2.onAfterTransition = (transition) => {
				if (transition.CurrentState == SceneTransition.State.In) {
					pause = false;
				}
			};
			while (pause) yield return null;

            // Passing delayed as true gives every hunter after the first a 1.0 delay in MoveRound.
            var sub = BuildCommonStageStartSequence (battleMaster, true);
            while (sub.MoveNext()) yield return null;
        }

        /// <summary>
        /// 通常のステージ開始シーケンス。
        /// </summary>
        IEnumerator BuildCommonStageSequence (BattleMaster battleMaster)
        {
			// 移動を完了させる
			foreach (var hunter in battleMaster.HunterList) {
				hunter.MoveStop(startPos);
			}

			// スクリーン遷移を待つ
			while (SceneTransition.Get<SlideFade> () != null) yield return null;

            var sub = BuildCommonStageStartSequence (battleMaster);
            while (sub.MoveNext()) yield return null;
        }

        /// <summary>
        /// ボスステージ開始シーケンス。
        /// </summary>
        private IEnumerator BuildBossStageSequence (BattleMaster battleMaster)
        {
			SysAudioPlayer.StopBGM();
            SysAudioPlayer.PlaySE("se_boss_appearance01");

            // 移動を完了させる
            foreach (var hunter in battleMaster.HunterList)
            {
                hunter.MoveStop(startPos);
            }

            // ボス登場演出のViewをインスタンス化
            var cutSceneView = CutinWarningView.Create();


			// ボスのデータ読み込み
			var leader = battleMaster.LeaderMonster;
			// With no leader monster the cut-in plays with whatever name and stats it holds by
			// default.
			if(leader != null) {

				var status = leader.Status;
				var json = status.Profile.monsterData;
				var base_json = status.Profile.baseData;

				cutSceneView.Name = base_json.name;
				cutSceneView.Class = base_json.classisText;
				cutSceneView.Family = base_json.familiaText;
				cutSceneView.Length = json.lengthText;
				cutSceneView.Weight = json.weightText;
			}
			// スクリーン遷移を待つ
			while (SceneTransition.Get<SlideFade> () != null) yield return null;


			bool isSkip = false;

			cutSceneView.Play();
			if (battleMaster.Negotiator.IsMultiPlay)
			{
			}

			// Polls each frame until the cut-in stops playing.
			while(!isSkip && cutSceneView.IsPlaying) {
				yield return null;
			}

		    // Boss BGM replaces the appearance sound only after the cut-in ends, and the view is
		    // destroyed before the shared half starts.
		    if (SimParamManager.battleParameter != null)
		    {
			    SysAudioPlayer.PlayBGM(SimParamManager.battleParameter.battleData.bgmBoss);
		    }
            SysAudioPlayer.StopSE("se_boss_appearance01");
			// ボス登場演出の破棄
			UnityEngine.GameObject.Destroy(cutSceneView.gameObject);

			var sub = BuildCommonStageStartSequence(battleMaster);
            while (sub.MoveNext()) yield return null;
        }

        /// <summary>
        /// 通常のステージ開始シーケンスの後半？
        /// </summary>
        IEnumerator BuildCommonStageStartSequence (BattleMaster battleMaster, bool delayed = false)
        {

            // モンスター登場
			float startTime = Time.time;
			float waitTime = 0;
			// waitTime ends as the largest MoveRound result and is compared against seconds of
			// Time.time; for example results of 1.5 and 2.0 mean a wait of 2.0 seconds from
			// startTime.
			for (int i = 0; i < battleMaster.HunterRankList.Length; ++i) {
				var hunter = battleMaster.HunterRankList[i];
				var rootTransform = hunter.View.transform;

				waitTime = Mathf.Max(
					waitTime,
					hunter.MoveRound(
						battleMaster,
						rootTransform.position,
						rootTransform.parent.position,
						(i != 0 && delayed) ? 1.0f : 0.0f
					)
				);
			}

			while(Time.time - startTime < waitTime) {
                yield return null;
            }

            // バトル準備
            foreach (var battler in battleMaster.BattlerList)
            {
                battler.PrepareBattle(battleMaster);
            }

			// The top HP gauge and later the minimap appear only when the stage has monsters.
			if(battleMaster.MonsterList.Length > 0) {

				// HPゲージを登場
				RpgUIManager.ShowTopIn(true);
			}

			// デフォルトの値に設定し直す
			RpgUIManager.stageInfo.StartLife = 0f;
			RpgUIManager.stageInfo.Stun = 0f;

			RpgUIManager.resourceBar.IsEnableMenu = true;

			// 0.5秒待つ
			startTime = Time.time;
			while(Time.time - startTime < 0.5f) {
                yield return null;
            }

            // HPゲージの登場設定
			startTime = Time.time;
			while(true) {
				// life is the ramp fraction over 0.5 seconds; 0.25 seconds in gives 0.5, and the
				// loop exits once it passes 1.
				float life = (Time.time - startTime) / 0.5f;
				if(life > 1.0f) {
					break;
				}
				RpgUIManager.stageInfo.StartLife = life;
                yield return null;
            }

			// The last frame of the ramp can leave a value below 1, so the gauge is set full
			// explicitly.
			RpgUIManager.stageInfo.StartLife = 1.0f;

			if(battleMaster.MonsterList.Length > 0) {

				// ミニマップを登場
				RpgUIManager.ShowBottomIn(true);
			}

			// Releases the hold set on the quest title in the first-stage sequence so that
			// transition can move on.
			var quest = SceneTransition.Get<QuestTitle> ();
			if (quest != null) {
				quest.HoldPause = false;
			}

			// ミニマップ登場の終了を待つ
			startTime = Time.time;
			while(Time.time - startTime < 1f) {
                yield return null;
            }

			// バトル開始
			foreach (var battler in battleMaster.BattlerList)
			{
				// Battlers start only after preparation, the UI entrance and the one-second
				// minimap wait.
				battler.StartBattle(battleMaster);
			}
        }
    }
}
