/*
 * Runs the tutorial battle flow as a phase machine, where each cmdEntry call acts on the current
 * phase and the next phase reads a child sequence's outcome from lastRequest. On a first entry it
 * fades to black, loads the first-battle assets, logs the tutorial step, fetches the battle
 * parameters for quest 1, stores them and then loads BattleScene. When entered again with callFrom
 * already set to TutorialBattle, it skips the loading and instead reports the tutorial's end to
 * the server and then starts SimSeqRoot.
 */
using DRAROTEC;
using UnityEngine;
using Simulation;

namespace Simulation
{
    /// <summary>
    /// チュートリアルバトルシーケンス
    /// </summary>
	public class SimSeqFirstBattle : SysSequenceBase
	{

		public SimSeqFirstBattle() : base()
		{
			SimUIButton.IgnorePressIfNoEvent = true;
		}

		protected override void OnDestroy()
		{
		}

		protected override void cmdEntry()
		{
			switch(phase)
			{
			case 0:
				phase = 0;
				SimDebugMenu.Initialize();
				WaitSequence(new SysSeqFadeBlackImmediate());
				phase++;
				break;
				
			case 1:
				// The callFrom marker is written in phase 101 just before BattleScene loads, so
				// seeing it here means the battle has already been played.
				if(SimParamManager.callOtherScene.callFrom != SimCallFrom.TutorialBattle)
				{
					WaitSequence(new SimSeqLoadingProgress(SimAssetBudleUtil.FirstBattleAssetFiles,SimAssetBudleUtil.FirstBattleSingleFiles, SimLoadingType.Tips));
					phase++;
				}
				else
					goto case 200;
				break;

			case 2:
				GAUtil.LogTutorial( GAUtil.TutorialType.HUNTER_TEST );
				// Phase 100 sets the phase number itself, so jumping in from phase 2 leaves the
				// phase counter consistent.
				goto case 100;

			case 100:
				phase = 100;
				WaitSequence(new SimSeqHttpRequestTutorialBattleParameter{
					questId = 1
				});
				phase++;
				break;

			case 101:
				SimParamManager.battleParameter = new SimBattleParameter{
					battleData = ((SimJsonTutorialBattleParameter)lastRequest.result).battleParameter,
					questName = SysTextData.GetText("option_battle_tutorial"),
					strDifficulty = SysTextData.GetText("option_battle_tutorial_difficulty"),
				};

				// Stored so that the next entry into this sequence takes the end-of-tutorial
				// branch in phase 1.
				SimParamManager.callOtherScene = new SimCallOtherScene
				{
					callFrom = SimCallFrom.TutorialBattle,
					questId = 1
				};

				Application.LoadLevel("BattleScene");
                SimLoading.Show(true);
				Done(null);
				break;

			case 200:
				// チュートリアル終了を通知
				phase = 200;
				WaitSequence( new SimSeqHttpRequestEndTutorial
				{
					tutorialId = SimParamManager.jsonLoginData.nextTutorialId,
				} );
				phase++;
				break;

			case 201:
				// A failed request sends the same request again, so this phase repeats until the
				// server succeeds.
				if(SimHttpUtil.IsFail(lastRequest))
					goto case 200;

				// The returned id replaces the one sent in phase 200, so later tutorial steps use
				// the server's next id.
				SimParamManager.jsonLoginData.nextTutorialId = ((SimJsonEndTutorial)lastRequest.result).nextTutorialId;

				// スーパールートシーケンスを実行
				WaitSequence(new SimSeqRoot());
				Done(null);
				break;
			}
		}
	}
}
