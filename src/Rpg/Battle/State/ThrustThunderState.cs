/*
 * Drives a monster's thunder thrust on the first hunter in targets. The success entry holds that
 * hunter with a bounce capture lasting one _e playthrough and returns a release callback. The
 * success tick then plays _f, judges one hit against that hunter at the configured frame, plays _g
 * with capture damage, and returns to OnIdle. Unlike the swallow and throw states, there is no
 * damage-based abort.
 */
using System;

using UnityEngine;

using Rpg.Battle.Data;
using Simulation;

namespace Rpg.Battle.State
{
	/// <summary>
	/// モンスター状態：サンダーが痺れる
	/// </summary>
	public class ThrustThunderState
	{
		//--------------------------------------------------
		// メンバ変数

		protected int phase;

		private int damageRate;

		//--------------------------------------------------
		// メソッド
		//--------------------------------------------------

		public void OnThrustThunder(BattleMaster battleMaster, Monster monster, SimJsonMonsterActionParamData actionParam)
		{
			monster.SetState(battleMaster, "OnCapture", "OnThrustThunder", actionParam);
		}

		public Action OnThrustThunderSuccessEnter(BattleMaster battleMaster, Monster monster, Hunter[] targets, SimJsonMonsterActionParamData actionParam)
		{
			MonsterStatus monsterStatus = monster.Status;
			Hunter capturedTarget = targets[0];

			monsterStatus.CommonStatus.DamageCount = 0;
			this.phase = 0;
			// Only extraParam2 is read here; the rate is applied through OnCapturedDamage in phase
			// 2.
			this.damageRate = actionParam.extraParam2;

			monster.ChangeMotion(battleMaster, actionParam.name + "_e", actionParam.effectName, actionParam.speed, WrapMode.PingPong);

			// キャプチャーを開始して 1 アニメーションが終わるまで待つ
			float totalElapsedTime = 1.0f;
			if (monster.View.CurrentState != null)
			{
				// Clip length divided by playback speed gives real seconds: a 2.0 s clip at speed
				// 0.5 lasts 4.0 s. Without a current state, the bounce uses 1.0 s.
				totalElapsedTime = monster.View.CurrentState.length / monster.View.CurrentState.speed;
			}

			capturedTarget.SetState(battleMaster, "OnCapturedBounce", monster, BattlerView.EffectNodeId.EffectNode07, totalElapsedTime);
			return 	() =>
			{
				if (capturedTarget.Status.IsCaptured)
				{
					capturedTarget.SetState(battleMaster, "OnCapturedEscape");
				}
			};
		}

		public void OnThrustThunderSuccess(BattleMaster battleMaster, Monster monster, Hunter[] targets, SimJsonMonsterActionParamData actionParam)
		{
			MonsterView monsterView = monster.View;
			Hunter capturedTarget = targets[0];

			if (monsterView.CurrentState != null)
			{
				switch (this.phase)
				{
				case 0:
					if (! monsterView.IsAnimating)
					{
						monster.ChangeMotion(battleMaster, actionParam.name + "_f", actionParam.effectName, actionParam.speed, WrapMode.PingPong);
						this.phase = 1;
					}
					break;

				case 1:
					if (monsterView.IsAnimating)
					{
						int frame = (int) (monsterView.CurrentState.time * monsterView.CurrentState.clip.frameRate);
						SimJsonMonsterAttackHitInfo actionHit = actionParam.GetHitInfo(1);
						if (actionHit != null)
						{
							if (frame < actionHit.frame)
							{
								// Breaking out before the hit frame skips the phase change below,
								// so the frame check runs again on the next tick.
								break;
							}

							// One roulette roll, and only the captured hunter is judged, unlike
							// the throw's area hit.
							int attackRoulette = battleMaster.Judgment.PlayRouletteWithSeed();

							// 攻撃判定
							battleMaster.JudgeMonsterAttack(monster, capturedTarget, actionHit, attackRoulette, 0, false);

							// 影響力判定
							battleMaster.JudgeMonsterAffect(monster, actionHit);
						}
					}
					// Reached after the hit, or at once if the motion has stopped or there is no
					// hit info; in those cases no hit is judged.
					this.phase = 2;
					break;

				case 2:
					if (! monsterView.IsAnimating)
					{
						// Plays once _f finishes; the captured hunter then takes damage at the
						// stored rate.
						monster.ChangeMotion(battleMaster, actionParam.name + "_g", actionParam.effectName, actionParam.speed, WrapMode.PingPong);

						// 被捕キャラクターにダメージ
						capturedTarget.SetState(battleMaster, "OnCapturedDamage", monster, this.damageRate);

						this.phase = 3;
					}
					break;

				case 3:
					if (! monsterView.IsAnimating)
					{
						monster.SetState(battleMaster, "OnIdle");
					}
					break;
				}
			}
			else
			{
				// ビューなしは即リターン
				monster.SetState(battleMaster, "OnIdle");
			}
		}

		public void OnThrustThunderFailureEnter(BattleMaster battleMaster, Monster monster, SimJsonMonsterActionParamData actionParam)
		{
			monster.ChangeMotion(battleMaster, actionParam.name + "_d", actionParam.effectName, actionParam.speed, WrapMode.PingPong);
		}

		public void OnThrustThunderFailure(BattleMaster battleMaster, Monster monster, SimJsonMonsterActionParamData actionParam)
		{
			MonsterView monsterView = monster.View;

			if (! monsterView.IsAnimating)
			{
				monster.SetState(battleMaster, "OnIdle");
			}
		}
	}

}
