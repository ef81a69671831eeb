/*
 * Plays the enemy defeat effects: a white fade on every monster and, on the final stage, the
 * leader's finish flash with slowed time, stepping both coroutines together each frame until
 * neither is running.
 */
using System.Collections;
using Rpg.Battle.Data;
using Rpg.Battle.Widget;
using UnityEngine;
using DRAROTEC;

namespace Rpg.Battle.MicroThread {

	public class DeathThroesSequence : MicroThread {

		public DeathThroesSequence (
			BattleMaster battleMaster
		) {
			task = Build(battleMaster);
		}

		private IEnumerator Build(BattleMaster battleMaster) {
			if (battleMaster.MonsterList.Length > 0) {
				IEnumerator finishEffect = null;
				if (battleMaster.Judgment.NowStage == battleMaster.Judgment.MaxStage) {
					finishEffect = DoFinishEffect( battleMaster );
				}
				IEnumerator deathThroesEffect = DoDeathThroesEffect( battleMaster );

				bool isLoop = true;
				// Both get MoveNext each frame, so each advances once per yield, and the sequence
				// ends the frame after both finish.
				while (isLoop) {
					var throesRunning = deathThroesEffect.MoveNext();
					var finishRunning = finishEffect != null ? finishEffect.MoveNext() : false;
					isLoop = throesRunning || finishRunning;
					yield return null;
				}
			}
		}


		private IEnumerator DoFinishEffect( BattleMaster battleMaster ) {
			var monster = battleMaster.LeaderMonster;
			if (monster != null) {
				System.Action<BattleEffectNode[]> modifyAction = null;
				bool waitEffect = false;
				// In a tutorial, the wait at the end lasts until the effect bundle is purged.
				if (TutorialUtil.IsTutorial()) {
					modifyAction = (nodes) => {
						waitEffect = true;
						nodes.Bundle().onPurge += () => { waitEffect = false; };
					};
				}

				monster.CreateEffect( battleMaster, MonsterBaseData.Instance.GetEffectPack( "MON_FINAL_FLASH" ), modifyAction, null );

				Time.timeScale = BattleRules.Instance.finishTimeScale;
				float waitTime = 0f;
				// Time.deltaTime is scaled, so finishDuration counts slowed game time rather than
				// real time.
				while (waitTime < BattleRules.Instance.finishDuration ) {
					waitTime += Time.deltaTime;
					yield return null;
				}
				Time.timeScale = 1f;

				while (waitEffect) { yield return null; }
			}
		}

		private IEnumerator DoDeathThroesEffect( BattleMaster battleMaster ) {

			SysAudioPlayer.PlaySE("se_enemy_whiteout");

			var secCount = 3f;

			float waitTime = 0.0f;
			while (waitTime < secCount) {
				foreach (var monster in battleMaster.MonsterList) {
					// The rate goes from 0 to 1 over three seconds, so at 1.5 seconds the added
					// colour is grey 0.5.
					float rate = Mathf.Clamp( waitTime / secCount, 0f, 1f );
					monster.View.SetAddColor( new Color( rate, rate, rate ) );
				}
				waitTime += Time.deltaTime;
				yield return null;
			}

			foreach (var monster in battleMaster.MonsterList) {
				while (monster.View.IsAnimating) {
					yield return null;
				}
			}
		}
	}

}
