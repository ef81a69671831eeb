/*
 * Runs a capture attack as a chain of states: success captures the first target and plays "_e",
 * then "_f" while the hunter takes damage; abort plays "_g" then "_h" and releases the hunter;
 * failure plays "_d". The phase, abort threshold and damage rate set in the Enter methods are
 * shared with their update methods, and each branch ends in OnIdle.
 */
using Simulation;
using UnityEngine;

namespace Rpg.Battle.State
{
	/// <summary>
	/// 捕縛攻撃状態.
	/// </summary>
	public class SimpleCaptureState
	{
		/// <summary>
		/// Step within the current capture state; every Enter method that uses it resets it to 0.
		/// </summary>
		protected int phase;
		/// <summary>
		/// Damage taken during the capture that forces an abort; set on success entry.
		/// </summary>
		private int abortDamage;
		/// <summary>
		/// Damage rate handed to the captured hunter when the "_f" motion starts.
		/// </summary>
		private int damageRate;

		/// <summary>
		/// 結果を決めてモーションへ移行.
		/// </summary>
		public void OnSimpleCapture(BattleMaster battleMaster, Monster monster, SimJsonMonsterActionParamData actionParam)
		{
			monster.SetState(battleMaster, "OnCapture", "OnSimpleCapture", actionParam);
		}

		/// <summary>
		/// [状態] 捕縛成功開始.
		/// </summary>
		public System.Action OnSimpleCaptureSuccessEnter(BattleMaster battleMaster, Monster monster, Hunter[] targets, SimJsonMonsterActionParamData actionParam)
		{
			MonsterStatus monsterStatus = monster.Status;

			// Expects at least one target; only the first one is captured.
			Hunter curHunter = targets[0];

			monsterStatus.CommonStatus.DamageCount = 0;

			phase = 0;
			// Integer threshold from a percentage of max life: MaxLife 5000 with extraParam1 15
			// gives 5000 × 15 / 100 = 750; an extraParam1 of 0 aborts on the first update, since
			// DamageCount was just reset to 0.
			abortDamage = monster.Status.MaxLife * actionParam.extraParam1 / 100;
			damageRate = actionParam.extraParam2;

			monster.ChangeMotion(battleMaster, actionParam.name + "_e", actionParam.effectName, actionParam.speed, WrapMode.ClampForever);

			// 捕縛.
			curHunter.SetState(
				battleMaster,
				"OnCaptured",
				monster,// 捕まるモンスター.
				BattlerView.EffectNodeId.EffectNode06 // 捕縛時に表示するエフェクトを配置するノード.
			);

			// Returned callback releases the hunter only if they are still captured, so a hunter
			// already freed is not released twice.
			return () =>
			{
				if (curHunter.Status.IsCaptured == true)
				{
					curHunter.SetState(battleMaster, "OnCapturedEscape");
				}
			};
		}

		/// <summary>
		/// [状態] 捕縛成功.
		/// </summary>
		public void OnSimpleCaptureSuccess(BattleMaster battleMaster, Monster monster, Hunter[] targets, SimJsonMonsterActionParamData actionParam)
		{
			MonsterStatus monsterStatus = monster.Status;
			MonsterView monsterView = monster.View;
			Hunter curHunter = targets[0];

			if (monsterView.CurrentState != null)
			{
				switch (phase)
				{
					case 0:
						// Phase 0 checks the abort threshold on every update, before and during
						// the "_e" motion.
						if (monsterStatus.CommonStatus.DamageCount >= abortDamage)
						{
							monster.SetState(battleMaster, "OnSimpleCaptureAbort", curHunter, actionParam);
						}
						else
						{
							if (monsterView.IsAnimating == false)
							{
								// When "_e" ends, "_f" starts and the hunter switches to taking
								// damage; phase 1 then only waits for "_f" to finish.
								monster.ChangeMotion(battleMaster, actionParam.name + "_f", actionParam.effectName, actionParam.speed, WrapMode.ClampForever);

								// ブレス吐きつつ回り続ける.
								curHunter.SetState(battleMaster, "OnCapturedDamage", monster, damageRate);

								phase = 1;
							}
						}
						return;

					default:
						if (monsterView.IsAnimating == true)
						{
							return;	// 終わってない時は終了.
						}
						break;
				}
			}

			// Also reached at once when the view has no current animation state.
			monster.SetState(battleMaster, "OnIdle");
		}

		/// <summary>
		/// [状態] 捕縛中断開始.
		/// </summary>
		public void OnSimpleCaptureAbortEnter(BattleMaster battleMaster, Monster monster, Hunter hunter, SimJsonMonsterActionParamData actionParam)
		{
			// Abort starts with "_g"; phase 0 waits for it to end, then cross-fades to "_h" and
			// phase 1 waits for that before idle.
			phase = 0;

			monster.ChangeMotion(battleMaster, actionParam.name + "_g", actionParam.effectName, actionParam.speed, WrapMode.ClampForever);

			// ブレスを終了する.
			hunter.SetState(battleMaster, "OnCapturedEscape");
		}

		/// <summary>
		/// [状態] 捕縛中断.
		/// </summary>
		public void OnSimpleCaptureAbort(BattleMaster battleMaster, Monster monster, Hunter hunter, SimJsonMonsterActionParamData actionParam)
		{
			MonsterView monsterView = monster.View;

			if (monsterView.CurrentState != null)
			{
				switch (phase)
				{
					case 0:
						if (monsterView.IsAnimating == false)
						{
							monster.ChangeMotionCrossFade(battleMaster, actionParam.name + "_h", actionParam.effectName, actionParam.speed, 0.2f, WrapMode.ClampForever);
							phase = 1;
						}
						return;

					default:
						if (monsterView.IsAnimating == true)
						{
							return;
						}
						break;
				}
			}

			monster.SetState(battleMaster, "OnIdle");
		}

		/// <summary>
		/// [状態] 捕縛失敗開始.
		/// </summary>
		public void OnSimpleCaptureFailureEnter(BattleMaster battleMaster, Monster monster, SimJsonMonsterActionParamData actionParam)
		{
			monster.ChangeMotion(battleMaster, actionParam.name + "_d", actionParam.effectName, actionParam.speed, WrapMode.ClampForever);
		}

		/// <summary>
		/// [状態] 捕縛失敗.
		/// </summary>
		public void OnSimpleCaptureFailure(BattleMaster battleMaster, Monster monster, SimJsonMonsterActionParamData actionParam)
		{
			MonsterView monsterView = monster.View;

			// Waits for the "_d" miss motion to finish, then returns to idle.
			if (monsterView.IsAnimating == true)
			{
				return;	// 終わってない時は終了.
			}

			monster.SetState(battleMaster, "OnIdle");
		}
	}
}
