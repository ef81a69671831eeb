/*
 * Drives a monster's grab-and-throw attack on a single hunter, the first entry of targets. The
 * start handler hands off to OnCapture with its own name. The success entry pins that hunter to
 * effect node 06 and returns a callback that releases it if it is still captured. The success tick
 * runs a one-time area hit during the _e motion, then plays _f and damages the captured hunter,
 * switching to OnThrowHunterAbort if the damage threshold is reached first.
 */
using System;

using UnityEngine;

using Rpg.Battle.Data;
using Simulation;

namespace Rpg.Battle.State
{
	/// <summary>
	/// モンスター状態：投げ飛ばし
	/// </summary>
	public class ThrowHunterState
	{
		//--------------------------------------------------
		// メンバ変数

		protected int phase;

		/// <summary>
		/// Damage count at which the throw aborts; set at success entry as a percentage of max
		/// life.
		/// </summary>
		private int abortDamage;
		private int damageRate;

		//--------------------------------------------------
		// メソッド
		//--------------------------------------------------

		public void OnThrowHunter(BattleMaster battleMaster, Monster monster, SimJsonMonsterActionParamData actionParam)
		{
			monster.SetState(battleMaster, "OnCapture", "OnThrowHunter", actionParam);
		}

		public Action OnThrowHunterSuccessEnter(BattleMaster battleMaster, Monster monster, Hunter[] targets, SimJsonMonsterActionParamData actionParam)
		{
			MonsterStatus monsterStatus = monster.Status;
			Hunter capturedTarget = targets[0];

			monsterStatus.CommonStatus.DamageCount = 0;
			this.phase = 0;
			// Truncating integer percentage: MaxLife 2000 with extraParam1 30 gives 600.
			this.abortDamage = monster.Status.MaxLife * actionParam.extraParam1 / 100;
			this.damageRate = actionParam.extraParam2;

			monster.ChangeMotion(battleMaster, actionParam.name + "_e", actionParam.effectName, actionParam.speed, WrapMode.PingPong);

			capturedTarget.SetState(battleMaster, "OnCaptured", monster, BattlerView.EffectNodeId.EffectNode06);
			return 	() =>
			{
				if (capturedTarget.Status.IsCaptured)
				{
					capturedTarget.SetState(battleMaster, "OnCapturedEscape");
				}
			};
		}

		public void OnThrowHunterSuccess(BattleMaster battleMaster, Monster monster, Hunter[] targets, SimJsonMonsterActionParamData actionParam)
		{
			MonsterStatus monsterStatus = monster.Status;
			MonsterView monsterView = monster.View;
			Hunter capturedTarget = targets[0];

			if (monsterView.CurrentState != null)
			{
				switch (this.phase)
				{
				case 0:
				case 1:
					// Phases 0 and 1 share this check, so the abort can trigger both before and
					// after the area hit.
					if (monsterStatus.CommonStatus.DamageCount >= this.abortDamage)
					{
						// Only the captured hunter is passed on, matching the single-hunter
						// signature of the abort handlers.
						monster.SetState(battleMaster, "OnThrowHunterAbort", capturedTarget, actionParam);
					}
					else if (monsterView.IsAnimating)
					{
						if (this.phase == 0)
						{
							// Current playback time converted to frames: 0.5 s into a 30 fps clip
							// is frame 15, which fires against a hit frame of 12.
							int frame = (int) (monsterView.CurrentState.time * monsterView.CurrentState.clip.frameRate);
							SimJsonMonsterAttackHitInfo actionHit = actionParam.GetHitInfo(1);
							// Without hit info for index 1, no area hit happens and the phase
							// stays 0 until the motion ends.
							if (actionHit != null)
							{
								if (frame < actionHit.frame)
								{
									// Returning here only skips the rest of this tick; the frame
									// check repeats on the next one.
									return;
								}

								// One roulette value is shared by every hunter judged on this
								// frame.
								int attackRoulette = battleMaster.Judgment.PlayRouletteWithSeed();

								// 周辺攻撃判定
								foreach (Hunter target in battleMaster.HunterList)
								{
									if (target.Status.IsAlive)
									{
										battleMaster.JudgeMonsterAttack(monster, target, actionHit, attackRoulette, 0, false);
									}
								}

								// 周辺影響力判定
								battleMaster.JudgeMonsterAffect(monster, actionHit);

								// Moving to phase 1 keeps the area hit from repeating on later
								// frames of the same motion.
								this.phase = 1;
							}
						}
					}
					else
					{
						monster.ChangeMotion(battleMaster, actionParam.name + "_f", actionParam.effectName, actionParam.speed, WrapMode.PingPong);

						// 被捕キャラクターにダメージ
						capturedTarget.SetState(battleMaster, "OnCapturedDamage", monster, this.damageRate);

						this.phase = 2;
					}
					break;

				case 2:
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

		public void OnThrowHunterAbortEnter(BattleMaster battleMaster, Monster monster, Hunter hunter, SimJsonMonsterActionParamData actionParam)
		{
			this.phase = 0;

			monster.ChangeMotion(battleMaster, actionParam.name + "_g", actionParam.effectName, actionParam.speed, WrapMode.PingPong);

			// 被捕キャラクターを解放
			hunter.SetState(battleMaster, "OnCapturedEscape");
		}

		public void OnThrowHunterAbort(BattleMaster battleMaster, Monster monster, Hunter hunter, SimJsonMonsterActionParamData actionParam)
		{
			MonsterView monsterView = monster.View;

			if (monsterView.CurrentState != null)
			{
				switch (this.phase)
				{
				case 0:
					if (! monsterView.IsAnimating)
					{
						monster.ChangeMotionCrossFade(battleMaster, actionParam.name + "_h", actionParam.effectName, actionParam.speed, 0.2f, WrapMode.PingPong);
						this.phase = 1;
					}
					break;

				case 1:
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

		public void OnThrowHunterFailureEnter(BattleMaster battleMaster, Monster monster, SimJsonMonsterActionParamData actionParam)
		{
			monster.ChangeMotion(battleMaster, actionParam.name + "_d", actionParam.effectName, actionParam.speed, WrapMode.PingPong);
		}

		public void OnThrowHunterFailure(BattleMaster battleMaster, Monster monster, SimJsonMonsterActionParamData actionParam)
		{
			MonsterView monsterView = monster.View;

			if (! monsterView.IsAnimating)
			{
				monster.SetState(battleMaster, "OnIdle");
			}
		}
	}

}
