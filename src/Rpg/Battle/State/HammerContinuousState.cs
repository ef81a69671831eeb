/*
 * Runs a hammer hold attack as three chained states polled each frame: a begin motion, a loop
 * state requested again after each play until attackCount reaches maxAttackCount, and an end
 * motion with a cancel window. ProcessContinuous does the hit check for all three and reports
 * whether the motion is still playing. Each Enter method sets hitCount to the hit index its motion
 * uses, and the caller passes a limit one above it, so each play lands at most one hit. The Enter
 * methods must run before their update methods, since they start the motions and fill the fields.
 */
using System;
using UnityEngine;
using Rpg.Battle.Command;
using Rpg.Battle.Data;

namespace Rpg.Battle.State
{
    /// <summary>
    /// ハンマー連続攻撃ステート.
    /// </summary>
    public class HammerContinuousState
	{
		/// <summary>
		/// ヒット回数.
		/// </summary>
		private int hitCount;

		/// <summary>
		/// 攻撃回数.
		/// </summary>
		private int attackCount;

		/// <summary>
		/// 最大攻撃回数.
		/// </summary>
		private int maxAttackCount;

        /// <summary>
        /// スペシャルダメージ補正値.
        /// </summary>
        private int spDamageRate;

        /// <summary>
        /// スペシャルスタン補正値.
        /// </summary>
        private int spStunRate;

        /// <summary>
        /// スペシャル怒り補正値.
        /// </summary>
        private int spAngryRate;

        /// <summary>
        /// スペシャル攻撃か.
        /// </summary>
        private bool isSpAttack;

		/// <summary>
		/// タイムスケール.
		/// </summary>
		private float timeScale = 1f;

		/// <summary>
		/// 連続ビアタック開始ステートの開始.
		/// </summary>
		/// <param name="battleMaster">バトルマスター.</param>
		/// <param name="hunter">ハンター.</param>
		/// <param name="biAttackIndex">ビアタックのインデックス.</param>
		public void OnContinuousBeginEnter(BattleMaster battleMaster, Hunter hunter, Tuple<int, int> biAttackIndex)
		{
			HunterView view = hunter.View;
			HunterStatus status = hunter.Status;

			// ContinuousInput stays allowed from here until the end state removes it.
			status.NowCapability = HunterStatus.Capability.AttackInput | HunterStatus.Capability.DefenceInput | HunterStatus.Capability.ContinuousInput;

			BiAttackData.ComboInfo nowCombo = status.BiAttackData.GetCombo(biAttackIndex);
			BiAttackData.ParamInfo nowParam = nowCombo != null ? status.BiAttackData.GetParam(nowCombo.actionType) : null;
			
			if (nowParam == null)
			{
				hunter.SetState(battleMaster, "OnIdle");
				return;
			}
			
            // Stored for the loop and end states, which get no index argument.
            status.BiAttackIndex = biAttackIndex;
			isSpAttack = (nowParam.buttonNo == 2);
			// hitCount 0 points ProcessContinuous at the begin motion's hit info.
			hitCount = 0;
			timeScale = 1f;
			attackCount = 0;

			BiAttackData.OptionInfo optionInfo = status.BiAttackData.GetOption(status.FirstComboCount);
			// extraParam1 is used as given for the number of loop plays before the end action.
			maxAttackCount = optionInfo.extraParam1;

            spDamageRate = optionInfo.spDamageRate;
            spStunRate = optionInfo.spStunRate;
            spAngryRate = optionInfo.spAngryRate;

			// SpeedUp scales the begin, loop and end motions of this attack by optionParam.
			if (nowParam.specialType == BiAttackData.SpecialType.SpeedUp)
			{
				timeScale *= optionInfo.optionParam;
			}
			
			hunter.ChangeMotion(battleMaster, nowParam.name + "_A", nowParam.speed * timeScale, WrapMode.ClampForever);

			// A null current state means the motion could not be started, so the hunter goes idle
			// without effects.
			if (view.CurrentState == null)
			{
				hunter.SetState(battleMaster, "OnIdle");
				return;
			}

			hunter.Effector.EffBeginAttack(battleMaster, hunter, nowParam.actionType, isSpAttack);
		}

		/// <summary>
		/// 連続ビアタック開始ステートの処理.
		/// </summary>
		/// <param name="battleMaster">バトルマスター.</param>
		/// <param name="hunter">ハンター.</param>
		/// <param name="biAttackIndex">ビアタックのインデックス.</param>
		public void OnContinuousBegin(BattleMaster battleMaster, Hunter hunter, Tuple<int, int> biAttackIndex)
		{
			HunterView view = hunter.View;

            int frame = (int)(view.CurrentState.time * view.CurrentState.clip.frameRate);

            HunterStatus status = hunter.Status;

			BiAttackData.ComboInfo nowCombo = status.BiAttackData.GetCombo(biAttackIndex);
			BiAttackData.ParamInfo nowParam = nowCombo != null ? status.BiAttackData.GetParam(nowCombo.actionType) : null;

			// Limit 1 allows only hit 0. Once the motion stops, a queued continuous action is
			// issued, and otherwise the loop state is requested.
			if (!ProcessContinuous(battleMaster, hunter, frame, nowCombo, nowParam, 1))
			{
				if (hunter.NextAction == Hunter.Action.Continuous)
				{
					hunter.IssueAction(battleMaster, true);
				}
				else
				{
					hunter.SetState(battleMaster, "OnContinuous");
				}
			}
		}

		/// <summary>
		/// 連続ビアタックステートの開始.
		/// </summary>
		/// <param name="battleMaster">バトルマスター.</param>
		/// <param name="hunter">ハンター.</param>
		public void OnContinuousEnter(BattleMaster battleMaster, Hunter hunter)
		{
			HunterView view = hunter.View;
			HunterStatus status = hunter.Status;

			// Each loop play checks hit info 1 and lands at most one hit, because limit 2 is then
			// reached.
			hitCount = 1;

			BiAttackData.ComboInfo nowCombo = status.BiAttackData.GetCombo(status.BiAttackIndex);
			BiAttackData.ParamInfo nowParam = nowCombo != null ? status.BiAttackData.GetParam(nowCombo.actionType) : null;
			
			if (nowParam == null)
			{
				hunter.SetState(battleMaster, "OnIdle");
				return;
			}

			hunter.ChangeMotion(battleMaster, nowParam.name + "_B_lp", nowParam.speed * timeScale, WrapMode.ClampForever);

			if (view.CurrentState == null)
			{
				hunter.SetState(battleMaster, "OnIdle");
				return;
			}

			hunter.Effector.EffBeginContinuous(battleMaster, hunter);
		}

		/// <summary>
		/// 連続ビアタックステートの処理.
		/// </summary>
		/// <param name="battleMaster">バトルマスター.</param>
		/// <param name="hunter">ハンター.</param>
		public void OnContinuous(BattleMaster battleMaster, Hunter hunter)
		{
			HunterView view = hunter.View;
            int frame = (int)(view.CurrentState.time * view.CurrentState.clip.frameRate);

            HunterStatus status = hunter.Status;

			BiAttackData.ComboInfo nowCombo = status.BiAttackData.GetCombo(status.BiAttackIndex);
			BiAttackData.ParamInfo nowParam = nowCombo != null ? status.BiAttackData.GetParam(nowCombo.actionType) : null;

			if (!ProcessContinuous(battleMaster, hunter, frame, nowCombo, nowParam, 2))
			{
				// Counts a finished loop play. For example, with maxAttackCount 3 the first two
				// plays lead back to the loop and the third leads to the end action.
				attackCount++;

				if (hunter.NextAction == Hunter.Action.Continuous && attackCount < maxAttackCount)
				{
					hunter.IssueAction(battleMaster, true);
				}
				else if (attackCount < maxAttackCount)
				{
					hunter.SetState(battleMaster, "OnContinuous");
				}
				else
				{
					// Once every play is done, the end action is set and issued.
					hunter.SetContinuousEndAction();
					hunter.IssueAction(battleMaster, true);
				}
			}
		}

		/// <summary>
		/// 連続ビアタック終了ステートの開始.
		/// </summary>
		/// <param name="battleMaster">バトルマスター.</param>
		/// <param name="hunter">ハンター.</param>
		/// <returns>クリア時のデリゲート.</returns>
		public Action OnContinuousEndEnter(BattleMaster battleMaster, Hunter hunter)
		{
			HunterView view = hunter.View;
			HunterStatus status = hunter.Status;

			// Drops the bi-attack on clear only when no follow-up attack has raised ComboCount.
			Action onClear = () =>
			{
				if (status.ComboCount == 0)
				{
					hunter.ClearBiAttack();
				}
			};

			BiAttackData.ComboInfo nowCombo = status.BiAttackData.GetCombo(status.BiAttackIndex);
			BiAttackData.ParamInfo nowParam = nowCombo != null ? status.BiAttackData.GetParam(nowCombo.actionType) : null;

			if (nowParam == null)
			{
				hunter.SetState(battleMaster, "OnIdle");
				return onClear;
			}

			hunter.ChangeMotion(battleMaster, nowParam.name + "_C", nowParam.speed * timeScale, WrapMode.ClampForever);

			if (view.CurrentState == null)
			{
				hunter.SetState(battleMaster, "OnIdle");
				return onClear;
			}

            // Reached only after the end motion has started. It withdraws further hold input and
            // moves hitCount to the end hit.
            status.NowCapability &= ~HunterStatus.Capability.ContinuousInput;
            hitCount = 2;
			hunter.Effector.EffEndAttack(battleMaster, hunter, nowParam.actionType, (nowParam.buttonNo == 2));

			// For the tutorial, at least one finished loop play counts as a full hold and none
			// counts as a short one.
			if (attackCount >= 1)
			{
				TutorialEventHandler.Trigger(TutorialEventTrigger.MaxHoldingAttack);
			}
			else
			{
				TutorialEventHandler.Trigger(TutorialEventTrigger.LessHoldingAttack);
			}

			return onClear;
		}

		/// <summary>
		/// 連続ビアタック終了ステートの処理.
		/// </summary>
		/// <param name="battleMaster">バトルマスター.</param>
		/// <param name="hunter">ハンター.</param>
		public void OnContinuousEnd(BattleMaster battleMaster, Hunter hunter)
		{
			HunterView view = hunter.View;
			int frame = (int)(view.CurrentState.time * view.CurrentState.clip.frameRate);

            HunterStatus status = hunter.Status;

			BiAttackData.ComboInfo nowCombo = status.BiAttackData.GetCombo(status.BiAttackIndex);
			BiAttackData.ParamInfo nowParam = nowCombo != null ? status.BiAttackData.GetParam(nowCombo.actionType) : null;

			// While the end motion plays, the end hit is checked and the cancel window opens from
			// cancelFrame. Once the motion stops, the hunter goes idle.
			if (ProcessContinuous(battleMaster, hunter, frame, nowCombo, nowParam, 3))
			{
				if (frame >= nowParam.cancelFrame)
				{
					status.NowCapability |= HunterStatus.Capability.Defence;

					if (hunter.NextAction == Hunter.Action.GearBurst)
					{
						// Assigning replaces the whole capability set, which drops the Defence
						// flag just added.
						status.NowCapability = HunterStatus.Capability.Attack;
						hunter.IssueAction(battleMaster, false);
					}
					else if (hunter.NextAction == Hunter.Action.Attack)
					{
						// Counting the follow-up stops the clear delegate from dropping the
						// bi-attack.
						status.ComboCount++;
						status.NowCapability = HunterStatus.Capability.Attack;
						hunter.IssueAction(battleMaster, false);
					}
				}
			}
			else
			{
				hunter.SetState(battleMaster, "OnIdle");
			}
		}

        /// <summary>
        /// 連続攻撃処理.
        /// </summary>
        /// <param name="battleMaster">バトルマスター.</param>
        /// <param name="hunter">ハンター.</param>
        /// <param name="frame">フレーム.</param>
        /// <param name="nowCombo">コンボ情報.</param>
        /// <param name="nowParam">現在のパラメータ情報.</param>
        /// <param name="limitCount">判定回数制限.</param>
        private bool ProcessContinuous(BattleMaster battleMaster, Hunter hunter, int frame, BiAttackData.ComboInfo nowCombo, BiAttackData.ParamInfo nowParam, int limitCount)
        {
            HunterView view = hunter.View;

            // hitCount selects the hit info, so the caller's Enter method sets which hit this
            // motion uses.
            BiAttackData.HitInfo hitInfo = nowParam.GetHitInfo(hitCount);

			// A negative hit frame never fires. A frame past the hit frame still lands the hit,
			// but only once.
			if (hitInfo != null && 
				hitCount < limitCount &&
				hitInfo.frame >= 0 && 
				frame >= hitInfo.frame)
			{
                int damageRate = nowCombo.damageRate;
                // Stun uses the hunter's percent with integer division; for example, 30 at 150
                // gives 45. Special attacks then apply their own percents, and the heart rate here
                // is always 1.
                int stun = nowCombo.addStun * hunter.AddStunRate / 100;
                int angry = nowCombo.addAngry;
                int gear = nowCombo.addGb;

                if (isSpAttack)
                {
                    damageRate = damageRate * spDamageRate / 100;
                    stun = stun * spStunRate / 100;
                    angry = angry * spAngryRate / 100;
                }

                // 攻撃判定を行う.
                battleMaster.JudgeHunterAttack(hunter, hitInfo, damageRate, stun, angry, gear, 0, 1, hunter.Critical, isSpAttack, false);
				// Moving hitCount to the limit stops further hits in this motion.
				hitCount++;

				// Hit effects play only for a nonzero rate.
				if (hitInfo.rate != 0)
				{
					hunter.Effector.EffHitAttack(battleMaster, hunter, nowParam.actionType, isSpAttack);
				}
			}

            // True while the motion plays. Callers move on only when it is false.
            return view.IsAnimating;
        }
    }
}
