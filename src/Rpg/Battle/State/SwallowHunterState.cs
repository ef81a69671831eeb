/*
 * Drives a monster's swallow attack as a set of state handlers that share the phase, threshold and
 * capture-count fields. The start handler hands off to the OnCapture state with its own name. The
 * success entry puts up to three hunters into OnCaptured and returns a release callback. The
 * success tick then either aborts once enough damage is taken or plays the next motion and damages
 * the captured hunters. The abort and failure handlers play their own motion suffixes and return
 * to OnIdle when the animation ends.
 */
using System;

using UnityEngine;

using Rpg.Battle.Data;
using Simulation;

namespace Rpg.Battle.State
{
	/// <summary>
	/// モンスター状態：丸呑み
	/// </summary>
	public class SwallowHunterState
	{
		//--------------------------------------------------
		// 定数
		//--------------------------------------------------
		private static readonly BattlerView.EffectNodeId[] captureNodes = new BattlerView.EffectNodeId[]
		{
			BattlerView.EffectNodeId.EffectNode06,
			BattlerView.EffectNodeId.EffectNode07,
			BattlerView.EffectNodeId.EffectNode08,
		};

		//--------------------------------------------------
		// メンバ変数

		protected int phase;

		/// <summary>
		/// Damage threshold, compared against the monster's DamageCount (reset at success entry),
		/// that forces the abort path.
		/// </summary>
		private int abortDamage;
		/// <summary>
		/// Damage rate handed to each captured hunter through OnCapturedDamage.
		/// </summary>
		private int damageRate;
		/// <summary>
		/// Number of leading entries of targets that were captured. The success tick and the abort
		/// entry only touch those, so the abort entry relies on the value set by the last success
		/// entry.
		/// </summary>
		private int captureNum;

		//--------------------------------------------------
		// メソッド
		//--------------------------------------------------

		public void OnSwallowHunter(BattleMaster battleMaster, Monster monster, SimJsonMonsterActionParamData actionParam)
		{
			monster.SetState(battleMaster, "OnCapture", "OnSwallowHunter", actionParam);
		}

		public Action OnSwallowHunterSuccessEnter(BattleMaster battleMaster, Monster monster, Hunter[] targets, SimJsonMonsterActionParamData actionParam)
		{
			MonsterStatus monsterStatus = monster.Status;
			monsterStatus.CommonStatus.DamageCount = 0;
			this.phase = 0;
			// Truncating integer percentage of max life: MaxLife 1234 with extraParam1 15 gives
			// 185. With extraParam1 0 the threshold is 0, and the first success tick with a view
			// aborts.
			this.abortDamage = monster.Status.MaxLife * actionParam.extraParam1 / 100;
			this.damageRate = actionParam.extraParam2;

			monster.ChangeMotion(battleMaster, actionParam.name + "_e", actionParam.effectName, actionParam.speed, WrapMode.PingPong);

			this.captureNum = 0;
			// At most three hunters are captured, one per capture node in order; any further
			// targets are left alone.
			for (int i = 0; i < targets.Length; i++)
			{
				if (this.captureNum >= captureNodes.Length)
				{
					break;
				}

				Hunter target = targets[i];
				target.SetState(battleMaster, "OnCaptured", monster, captureNodes[this.captureNum]);

				this.captureNum++;
			}

			// The returned callback releases only hunters still flagged as captured, so ones
			// already freed by the abort path are skipped.
			return 	() =>
			{
				for (int i = 0; i < this.captureNum; i++)
				{
					Hunter target = targets[i];

					if (target.Status.IsCaptured)
					{
						target.SetState(battleMaster, "OnCapturedEscape");
					}
				}
			};
		}

		public void OnSwallowHunterSuccess(BattleMaster battleMaster, Monster monster, Hunter[] targets, SimJsonMonsterActionParamData actionParam)
		{
			MonsterStatus monsterStatus = monster.Status;
			MonsterView monsterView = monster.View;

			if (monsterView.CurrentState != null)
			{
				switch (this.phase)
				{
				case 0:
					// Checked before the animation test, so damage that crosses the threshold
					// aborts even in the middle of the motion.
					if (monsterStatus.CommonStatus.DamageCount >= this.abortDamage)
					{
						monster.SetState(battleMaster, "OnSwallowHunterAbort", targets, actionParam);
					}
					else if (! monsterView.IsAnimating)
					{
						// Once the _e motion finishes, _f plays and each captured hunter is
						// damaged exactly once, because the phase then moves on.
						monster.ChangeMotion(battleMaster, actionParam.name + "_f", actionParam.effectName, actionParam.speed, WrapMode.PingPong);

						// 被捕キャラクターにダメージ
						for (int i = 0; i < this.captureNum; i++)
						{
							Hunter target = targets[i];
							target.SetState(battleMaster, "OnCapturedDamage", monster, this.damageRate);
						}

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

		public void OnSwallowHunterAbortEnter(BattleMaster battleMaster, Monster monster, Hunter[] targets, SimJsonMonsterActionParamData actionParam)
		{
			this.phase = 0;

			// Captured hunters are released here regardless of their captured flag.
			monster.ChangeMotion(battleMaster, actionParam.name + "_g", actionParam.effectName, actionParam.speed, WrapMode.PingPong);

			// 被捕キャラクターを解放
			for (int i = 0; i < this.captureNum; i++)
			{
				Hunter target = targets[i];
				target.SetState(battleMaster, "OnCapturedEscape");
			}
		}

		public void OnSwallowHunterAbort(BattleMaster battleMaster, Monster monster, Hunter[] targets, SimJsonMonsterActionParamData actionParam)
		{
			MonsterView monsterView = monster.View;

			if (monsterView.CurrentState != null)
			{
				switch (this.phase)
				{
				case 0:
					if (! monsterView.IsAnimating)
					{
						// After the _g motion ends, _h blends in over 0.2 seconds before the final
						// wait.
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

		public void OnSwallowHunterFailureEnter(BattleMaster battleMaster, Monster monster, SimJsonMonsterActionParamData actionParam)
		{
			monster.ChangeMotion(battleMaster, actionParam.name + "_d", actionParam.effectName, actionParam.speed, WrapMode.PingPong);
		}

		public void OnSwallowHunterFailure(BattleMaster battleMaster, Monster monster, SimJsonMonsterActionParamData actionParam)
		{
			MonsterView monsterView = monster.View;

			if (! monsterView.IsAnimating)
			{
				monster.SetState(battleMaster, "OnIdle");
			}
		}
	}

}
