/*
 * Runs a dagger hold attack as three chained states that the hunter polls each frame: a begin
 * motion that lands one hit, a loop motion whose plays share a set number of hits, and an end
 * motion that lands a last hit and opens a cancel window. Each Enter method looks up the combo
 * from the bi-attack index and starts its motion, falling back to OnIdle when the data or motion
 * is missing. The matching update method then reads the clip time to decide when to hit and when
 * to move on. The fields carry values between these calls, so each Enter method must run before
 * its update method. hitCount keeps rising across all three states and selects the heart value for
 * each hit.
 */
using System;
using UnityEngine;
using Rpg.Battle.Command;
using Rpg.Battle.Data;

namespace Rpg.Battle.State
{
	/// <summary>
	/// ダガー連続攻撃ステート.
	/// </summary>
	public class DaggerContinuousState
	{
        /// <summary>
        /// ハート発動パターン.
        /// </summary>
        private int[] heartPattern;

        /// <summary>
        /// フェーズ.
        /// </summary>
        private int phase;

		/// <summary>
		/// ヒット回数.
		/// </summary>
		private int hitCount;

		/// <summary>
		/// 最大攻撃回数.
		/// </summary>
		private int maxAttackCount;

		/// <summary>
		/// 攻撃回数.
		/// </summary>
		private int attackCount;

		/// <summary>
		/// ループカウント.
		/// </summary>
		private int loopCount;

		/// <summary>
		/// 最大ループ回数.
		/// </summary>
		private int maxLoopCount;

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

			// Only attack and defence input are allowed during the begin motion. The end state
			// adds Defence itself once its cancel frame is reached.
			status.NowCapability = HunterStatus.Capability.AttackInput | HunterStatus.Capability.DefenceInput;

			BiAttackData.ComboInfo nowCombo = status.BiAttackData.GetCombo(biAttackIndex);
			BiAttackData.ParamInfo nowParam = nowCombo != null ? status.BiAttackData.GetParam(nowCombo.actionType) : null;

			// Missing combo or parameter data ends the attack at once, before any counters are
			// touched.
			if (nowParam == null)
			{
				hunter.SetState(battleMaster, "OnIdle");
				return;
			}

			// Restarts the shared counters so that the heart pattern begins at its first entry.
			hitCount = 0;
			phase = 0;

			// Stores the index so the loop and end states, which get no index argument, find the
			// same combo.
			status.BiAttackIndex = biAttackIndex;
			isSpAttack = (nowParam.buttonNo == 2);
			timeScale = 1f;

			BiAttackData.OptionInfo optionInfo = status.BiAttackData.GetOption(status.FirstComboCount);
			// The base count extraParam1 goes through the TenacityUp weapon-skill ability. A
			// result of 0 falls back to the base count below.
			maxAttackCount = hunter.Ability.Affect(battleMaster, hunter, battleMaster.LeaderMonster, (int)Ability.Parameter.TenacityUp, (int)Ability.Cause.WeaponSkill, optionInfo.extraParam1);

			if (maxAttackCount == 0)
			{
				maxAttackCount = optionInfo.extraParam1;
			}

			// extraParam2 sets how many loop plays the hits are spread across.
			maxLoopCount = optionInfo.extraParam2;

            spDamageRate = optionInfo.spDamageRate;
            spStunRate = optionInfo.spStunRate;
            spAngryRate = optionInfo.spAngryRate;

            // ハートパターンの取得.
            BattleRules rules = BattleRules.Instance;
            // The heart rule is looked up by the first combo count and is used for every hit, not
            // only special ones.
            BattleRules.HeartRule heartRule = rules.GetDaggerSpHeartRule(status.FirstComboCount);
            heartPattern = (heartRule != null) ? heartRule.pattern : null;

			// SpeedUp multiplies the loop speed; for example, optionParam 1.5 with speed 1 plays
			// the loop at 1.5. The begin and end motions keep their plain speed.
			if (nowParam.specialType == BiAttackData.SpecialType.SpeedUp)
			{
				timeScale *= optionInfo.optionParam;
			}

			hunter.ChangeMotion(battleMaster, nowParam.name + "_A", nowParam.speed, WrapMode.ClampForever);

			// A null current state means the motion could not be started, so the hunter goes idle
			// without starting effects.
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
			HunterStatus status = hunter.Status;
			
			BiAttackData.ComboInfo nowCombo = status.BiAttackData.GetCombo(biAttackIndex);
			BiAttackData.ParamInfo nowParam = nowCombo != null ? status.BiAttackData.GetParam(nowCombo.actionType) : null;
			
			// Converts the clip time to a whole frame; for example, 0.25 s at 30 fps gives 7.5,
			// which is truncated to frame 7.
			int frame = (int)(view.CurrentState.time * view.CurrentState.clip.frameRate);
			
			switch (phase)
			{
				case 0:
					{
						BiAttackData.HitInfo hitInfo = nowParam.GetHitInfo(0);

						// Fires once, when the clip reaches the hit frame. The phase then moves
						// on, so later frames skip this block.
						if (hitInfo != null && frame >= hitInfo.frame)
						{
							// A negative hit frame passes the frame check at once, so the phase
							// advances without a hit.
							if (hitInfo.frame >= 0)
							{
								JudgeAttack(battleMaster, hunter, nowCombo, nowParam, hitInfo);
								hitCount++;
							}

							phase++;
						}
						break;
					}
			}

			// The loop state starts only after the begin motion has finished playing.
			if (view.IsAnimating)
			{
				return;
			}

			hunter.SetState(battleMaster, "OnContinuous");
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

			// The loop counters restart here, but hitCount carries on from the begin hit.
			attackCount = 0;
			loopCount = 0;

			BiAttackData.ComboInfo nowCombo = status.BiAttackData.GetCombo(status.BiAttackIndex);
			BiAttackData.ParamInfo nowParam = nowCombo != null ? status.BiAttackData.GetParam(nowCombo.actionType) : null;
			
			if (nowParam == null)
			{
				hunter.SetState(battleMaster, "OnIdle");
				return;
			}

			// The loop clip is started once per play. OnContinuous restarts it after each play
			// ends.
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
			HunterStatus status = hunter.Status;

			BiAttackData.ComboInfo nowCombo = status.BiAttackData.GetCombo(status.BiAttackIndex);
			BiAttackData.ParamInfo nowParam = nowCombo != null ? status.BiAttackData.GetParam(nowCombo.actionType) : null;

			// Every loop hit uses hit info 1.
			BiAttackData.HitInfo hitInfo = nowParam.GetHitInfo(1);

			// A maxAttackCount of zero or less skips this block, so the division below is never
			// reached with it.
			if (hitInfo != null && attackCount < maxAttackCount)
			{
				float clipTime = view.CurrentState.clip.length;

				float gap = hitInfo.frame / view.CurrentState.clip.frameRate;

				// Time since the first loop play began: the time within this play plus one clip
				// length for each finished play.
				float currentTime = view.CurrentState.time + clipTime * loopCount;
				// Due time of the next hit: the total loop time split evenly among the hits,
				// offset by the hit frame. With a 1 s clip, maxLoopCount 2, maxAttackCount 4 and a
				// hit at frame 6 at 30 fps, the hits fall at 0.2, 0.7, 1.2 and 1.7 s.
				float fixedTime = clipTime * maxLoopCount / maxAttackCount * attackCount + gap;
				
				// At most one hit lands per frame. A hit that falls behind catches up on the
				// following frames.
				if (currentTime >= fixedTime)
				{
					JudgeAttack(battleMaster, hunter, nowCombo, nowParam, hitInfo);
					attackCount++;
					hitCount++;
				}
			}

			if (view.IsAnimating)
			{
				return;
			}

			// Reached when a play of the loop clip ends, which counts it as finished.
			loopCount++;
			
			if (loopCount >= maxLoopCount)
			{
				// Any hits still owed are dealt at once, so the loop total reaches maxAttackCount
				// whenever hit info exists.
				if (hitInfo != null)
				{
					while (attackCount < maxAttackCount)
					{
						JudgeAttack(battleMaster, hunter, nowCombo, nowParam, hitInfo);
						attackCount++;
						hitCount++;
					}
				}

				hunter.SetState(battleMaster, "OnContinuousEnd");
			}
			else
			{
				// Starts the next play of the loop clip at the same scaled speed.
				hunter.ChangeMotion(battleMaster, nowParam.name + "_B_lp", nowParam.speed * timeScale, WrapMode.ClampForever);

				if (view.CurrentState != null)
				{
					hunter.Effector.EffBeginContinuous(battleMaster, hunter);
				}
				else
				{
					// If the loop motion cannot restart, the owed hits are dealt and the end state
					// follows, just as when the loops run out.
					if (hitInfo != null)
					{
						while (attackCount < maxAttackCount)
						{
							JudgeAttack(battleMaster, hunter, nowCombo, nowParam, hitInfo);
							attackCount++;
							hitCount++;
						}
					}
					
					hunter.SetState(battleMaster, "OnContinuousEnd");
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

			// This delegate is returned to the caller. It drops the bi-attack only when no
			// follow-up attack has raised ComboCount.
			Action onClear = () =>
			{
				if (status.ComboCount == 0)
				{
					hunter.ClearBiAttack();
				}
			};

			// Lets the end motion's single hit fire through the phase check.
			phase = 0;

			BiAttackData.ComboInfo nowCombo = status.BiAttackData.GetCombo(status.BiAttackIndex);
			BiAttackData.ParamInfo nowParam = nowCombo != null ? status.BiAttackData.GetParam(nowCombo.actionType) : null;

			if (nowParam == null)
			{
				hunter.SetState(battleMaster, "OnIdle");
				// Every path returns the same delegate, so it is handed back even on the idle
				// fallbacks.
				return onClear;
			}

			hunter.ChangeMotion(battleMaster, nowParam.name + "_C", nowParam.speed, WrapMode.ClampForever);

			if (view.CurrentState == null)
			{
				hunter.SetState(battleMaster, "OnIdle");
				return onClear;
			}

			// The special flag is worked out again from buttonNo, which gives the same value as
			// isSpAttack.
			hunter.Effector.EffEndAttack(battleMaster, hunter, nowParam.actionType, (nowParam.buttonNo == 2));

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
			HunterStatus status = hunter.Status;

			BiAttackData.ComboInfo nowCombo = status.BiAttackData.GetCombo(status.BiAttackIndex);
			BiAttackData.ParamInfo nowParam = nowCombo != null ? status.BiAttackData.GetParam(nowCombo.actionType) : null;
			
			int frame = (int)(view.CurrentState.time * view.CurrentState.clip.frameRate);
			
			switch (phase)
			{
				case 0:
					{
						// The end motion uses hit info 2, with the same once-only phase logic as
						// the begin motion.
						BiAttackData.HitInfo hitInfo = nowParam.GetHitInfo(2);

						if (hitInfo != null && frame >= hitInfo.frame)
						{
							if (hitInfo.frame >= 0)
							{
								JudgeAttack(battleMaster, hunter, nowCombo, nowParam, hitInfo);
								hitCount++;
							}

							phase++;
						}
						break;
					}
			}

			// From the cancel frame on, defence is allowed, and a queued gear burst or attack cuts
			// the end motion short.
			if (frame >= nowParam.cancelFrame)
			{
				status.NowCapability |= HunterStatus.Capability.Defence;

				if (hunter.NextAction == Hunter.Action.GearBurst)
				{
					// Assigning replaces the whole capability set, which drops the Defence flag
					// just added.
					status.NowCapability = HunterStatus.Capability.Attack;
					hunter.IssueAction(battleMaster, false);
				}
				else if (hunter.NextAction == Hunter.Action.Attack)
				{
					// Counting the follow-up stops the clear delegate from dropping the bi-attack.
					status.ComboCount++;
					status.NowCapability = HunterStatus.Capability.Attack;
					hunter.IssueAction(battleMaster, false);
				}
			}

			if (view.IsAnimating)
			{
				return;
			}

			// With no follow-up issued, the hunter goes idle once the end motion stops.
			hunter.SetState(battleMaster, "OnIdle");
		}

        /// <summary>
        /// 攻撃判定を行う.
        /// </summary>
        /// <param name="battleMaster">戦闘マスター.</param>
        /// <param name="hunter">ハンター.</param>
        /// <param name="nowCombo">コンボ情報.</param>
        /// <param name="nowParam">パラメータ情報.</param>
        /// <param name="hitInfo">ヒット情報.</param>
        private void JudgeAttack(BattleMaster battleMaster, Hunter hunter, BiAttackData.ComboInfo nowCombo, BiAttackData.ParamInfo nowParam, BiAttackData.HitInfo hitInfo)
        {
            // The rates come from the combo. The heart rate is heartPattern at hitCount, clamped
            // to the last entry: a pattern of 1, 1, 2 gives 2 to the third hit and every later
            // one, and an empty or missing pattern gives 1.
            int damageRate = nowCombo.damageRate;
            // Stun is scaled by the hunter's percent with integer division; for example, addStun
            // 30 with AddStunRate 150 gives 45.
            int stun = nowCombo.addStun * hunter.AddStunRate / 100;
            int angry = nowCombo.addAngry;
            int gear = nowCombo.addGb;

            // Special attacks apply a further percent to damage, stun and anger. With spStunRate
            // 120, the stun of 45 above becomes 54.
            if (isSpAttack)
            {
                damageRate = damageRate * spDamageRate / 100;
                stun = stun * spStunRate / 100;
                angry = angry * spAngryRate / 100;
            }

            // ハートの取得.
            int heartRate = (heartPattern != null && heartPattern.Length > 0) ? heartPattern[Mathf.Clamp(hitCount, 0, heartPattern.Length - 1)] : 1;

            // 攻撃判定を行う.
            battleMaster.JudgeHunterAttack(hunter, hitInfo, damageRate, stun, angry, gear, 0, heartRate, hunter.Critical, isSpAttack, false);

            // Hit effects play only for hit info with a nonzero rate. The attack is judged either
            // way.
            if (hitInfo.rate != 0)
            {
                hunter.Effector.EffHitAttack(battleMaster, hunter, nowParam.actionType, isSpAttack);
            }
        }
    }
}
