/*
 * Drives a hunter's bow continuous attack through three stages, each an Enter method that starts a
 * motion plus a per-frame method. The begin stage plays the "_A" motion and computes the special
 * rates, repeat count and time limit from the bi attack option, then switches to state
 * "OnContinuous" when that motion stops. The loop stage plays "_B_lp", lands at most one hit per
 * loop through ProcessContinuous, and at loop end reissues the action while repeats and time
 * remain, or sets the end action. The end stage plays "_C", drops ContinuousInput and allows
 * cancelling into gear burst or attack after cancelFrame; a missing parameter or motion sends the
 * hunter to "OnIdle".
 */
using System;
using UnityEngine;
using Rpg.Battle.Data;

	/**
	 * 弓用の支援の挙動を行うステートです。
	 * */
namespace Rpg.Battle.State
{
	public class BowContinuousState{
	
		int hitCount;		//支援下段の挙動
		/// <summary>
		/// Repeats still allowed; each reissued loop uses one.
		/// </summary>
		int remainCount;
		/// <summary>
		/// Percentages applied to special attack values in ProcessContinuous; spCriticalRate is
		/// passed on unchanged.
		/// </summary>
		int spDamageRate;
		int spCriticalRate;
		int spStunRate;
		int spAngryRate;
		/// <summary>
		/// Time limit compared against passedTime in OnContinuous.
		/// </summary>
		float attackTime;
		float passedTime;

		//コンストラクタ
		public BowContinuousState(){
			
		}


		//初期値
		public void OnContinuousBeginEnter(BattleMaster battleMaster, Hunter hunter, Tuple<int, int> biAttackIndex)
		{
			HunterView view    = hunter.View;
			HunterStatus status = hunter.Status;


			//不死モードが有効
			status.NowCapability = HunterStatus.Capability.AttackInput
				| HunterStatus.Capability.DefenceInput
				| HunterStatus.Capability.ContinuousInput;

			//パラメータ取得
			var nowCombo = status.BiAttackData.GetCombo(biAttackIndex);
			// A missing combo or parameter sends the hunter idle before anything is recorded.
			var nowParam = nowCombo == null ? null : status.BiAttackData.GetParam(nowCombo.actionType);
			if(nowParam == null)
			{
				//処理を破棄。
				hunter.SetState(battleMaster, "OnIdle");
				return;
			}

			//技記録
			status.BiAttackIndex = biAttackIndex;
			passedTime = 0;
			var option = status.BiAttackData.GetOption(status.FirstComboCount);

			//値の算出
			spDamageRate = option.spDamageRate;
			spCriticalRate = hunter.Critical + option.extraParam2;
			spStunRate = option.spStunRate;
			spAngryRate = option.spAngryRate;

			//持続時間とヒット回数を求める。
			attackTime = option.optionParam;
			// e.g. extraParam1 3 gives remainCount 2, so OnContinuous can reissue the loop at most
			// twice.
			remainCount = option.extraParam1 - 1;

			//モーション開始
			hunter.ChangeMotion(battleMaster, nowParam.name + "_A", nowParam.speed, WrapMode.ClampForever);
			if(view.CurrentState == null)
			{
				//処理を破棄。
				hunter.SetState(battleMaster, "OnIdle");
				return;
			}

			hunter.Effector.EffBeginContinuousAttack(battleMaster, hunter);
		}


		public void OnContinuousBegin(BattleMaster battleMaster, Hunter hunter, Tuple<int, int> biAttackIndex)
		{
			HunterView view = hunter.View;

			passedTime += Time.deltaTime;

			//攻撃モーション終了時支援状態へ遷移
			if(view.IsAnimating == false)
			{
				hunter.SetState(battleMaster, "OnContinuous");
			}
		}
		

		public void OnContinuousEnter(BattleMaster battleMaster, Hunter hunter)
		{
			HunterView view = hunter.View;
			HunterStatus status = hunter.Status;
			hitCount = 0;
			// passedTime restarts here, so attackTime is counted from the latest loop entry, not
			// from the begin stage.
			passedTime = 0;

			//パラメータ取得
			var nowCombo = status.BiAttackData.GetCombo(status.BiAttackIndex);
			var nowParam = nowCombo == null ? null : status.BiAttackData.GetParam(nowCombo.actionType);
			if (nowParam == null)
			{
				//処理を破棄。
				hunter.SetState(battleMaster, "OnIdle");
				return;
			}

			//モーション開始
			hunter.ChangeMotion(battleMaster, nowParam.name + "_B_lp", nowParam.speed, WrapMode.ClampForever);
			if (view.CurrentState == null)
			{
				//処理を破棄。
				hunter.SetState(battleMaster, "OnIdle");
				return;
			}

			hunter.Effector.EffContinuousAttack(battleMaster, hunter);
		}
		
		
		public void OnContinuous(BattleMaster battleMaster, Hunter hunter)
		{
			HunterView  view   = hunter.View;
			HunterStatus status = hunter.Status;

			//描画フレーム数取得
			//モーションに入っていない場合はダメージ判定を行わない。
			int frame = (int)(view.CurrentState.time * view.CurrentState.clip.frameRate);

			//パラメータ取得
			var nowCombo = status.BiAttackData.GetCombo(status.BiAttackIndex);
			var nowParam = nowCombo == null ? null : status.BiAttackData.GetParam(nowCombo.actionType);

			passedTime += Time.deltaTime;

			//attack clamp and damage
			if (!ProcessContinuous(battleMaster, hunter, frame, nowCombo, nowParam, 1))
			{
				// While repeats and time remain but no continuous input is queued, nothing is
				// issued and later frames check again, so input is awaited until attackTime
				// passes.
				if (0 < remainCount && passedTime < attackTime)
				{
					//連続入力中なら
					if (hunter.NextAction == Hunter.Action.Continuous)
					{
						remainCount--;
						hunter.IssueAction(battleMaster, true);
					}
				}
				//入力無ければ技締め
				else
				{
					hunter.SetContinuousEndAction();
					hunter.IssueAction(battleMaster, true);
				}
			}

		}

		/// <summary>
		/// The returned action clears the bi attack only if ComboCount is 0 when it runs; it is
		/// returned even when the hunter is sent idle.
		/// </summary>
		public Action OnContinuousEndEnter(BattleMaster battleMaster, Hunter hunter)
		{
			HunterView view = hunter.View;
			HunterStatus status = hunter.Status;

			Action endAction = () =>
			{
				if(status.ComboCount == 0)
				{
					hunter.ClearBiAttack();
				}
			};

			//パラメータ取得
            var nowCombo = status.BiAttackData.GetCombo(status.BiAttackIndex);
			var nowParam = nowCombo == null ? null : status.BiAttackData.GetParam(nowCombo.actionType);
			if (nowParam == null)
			{
				//処理を破棄。
				hunter.SetState(battleMaster, "OnIdle");
				return endAction;
			}

			//モーション開始
			hunter.ChangeMotion(battleMaster, nowParam.name + "_C", nowParam.speed, WrapMode.ClampForever);
			if (view.CurrentState == null)
			{
				//処理を破棄。
				hunter.SetState(battleMaster, "OnIdle");
				return endAction;
			}

			//不死モードが解除
			status.NowCapability &= ~HunterStatus.Capability.ContinuousInput;

			hunter.Effector.EffEndContinuousAttack(battleMaster, hunter);
			return endAction;
		}

		public void OnContinuousEnd(BattleMaster battleMaster, Hunter hunter)
		{
			HunterView  view   = hunter.View;
			HunterStatus status = hunter.Status;

			//描画フレーム数取得
			if (view.CurrentState != null)
			{
				int frame = (int)(view.CurrentState.time * view.CurrentState.clip.frameRate);

				//パラメータ取得
				var nowCombo = status.BiAttackData.GetCombo(status.BiAttackIndex);
				var nowParam = nowCombo == null ? null : status.BiAttackData.GetParam(nowCombo.actionType);
				// Before cancelFrame the method just returns while animating; once the motion
				// stops or data is missing, the hunter goes idle.
				if (nowParam != null && view.IsAnimating)
				{
					//技締め中はカンセル化可能
					if (nowParam.cancelFrame <= frame)
					{
						// Gear burst input is checked before attack input, and both replace the
						// capability with Attack alone; only the attack path advances ComboCount.
						status.NowCapability |= HunterStatus.Capability.Defence;

						//ギヤバイ入力があるならギヤバイへ
						if(hunter.NextAction == Hunter.Action.GearBurst)
						{
							status.NowCapability = HunterStatus.Capability.Attack;
							hunter.IssueAction(battleMaster, false);
							return;
						}

						//攻撃入力があるならモーションとコンボ数を進めて再処理
						if(hunter.NextAction == Hunter.Action.Attack)
						{
							status.ComboCount++;
							status.NowCapability = HunterStatus.Capability.Attack;
							hunter.IssueAction(battleMaster, false);
							return;
						}
					}
					return;
				}
			}
			hunter.SetState(battleMaster, "OnIdle");
		}


		/// <summary>
		/// Lands the next hit once its hitInfo frame is reached and fewer than limitCount hits were
		/// made, then returns whether the motion is still animating; OnContinuous treats false as
		/// the end of the loop.
		/// </summary>
		private bool ProcessContinuous(BattleMaster battleMaster, Hunter hunter, int frame, Data.BiAttackData.ComboInfo nowCombo, 
                                       Data.BiAttackData.ParamInfo nowParam, int limitCount)
		{
			HunterView  view   = hunter.View;
			var hitInfo = nowParam.GetHitInfo(hitCount);

			//ヒット判定のフレームへ到達している。
			if (hitInfo != null
				&& hitCount < limitCount
				&& 0 <= hitInfo.frame && hitInfo.frame <= frame)
			{
				//大元の値取得
				int damageRate    = nowCombo.damageRate;
				// Stun is scaled by the hunter's AddStunRate percent, e.g. addStun 40 with
				// AddStunRate 150 gives 60, truncated by integer division.
				int addStunRate   = nowCombo.addStun  * hunter.AddStunRate / 100;
				int addAngryRate  = nowCombo.addAngry;
				int gbRate        = nowCombo.addGb;
				bool isSpAttack = (nowParam.buttonNo == 2);

                if (isSpAttack)
				{
					// Only button 2 actions use the special percentages, e.g. damageRate 120 with
					// spDamageRate 150 gives 180.
					damageRate   = damageRate    * spDamageRate / 100;
					addStunRate  = addStunRate   * spStunRate  / 100;
					addAngryRate = addAngryRate  * spAngryRate / 100;
				}
				
				//ダメージ判定
				battleMaster.JudgeHunterAttack(hunter, hitInfo, damageRate,
				addStunRate, addAngryRate, gbRate, 0, 0x01,
				spCriticalRate, isSpAttack, false);

				hitCount++;

				// The hit effect plays only for a non-zero rate; the damage judgment above runs
				// regardless.
				if(hitInfo.rate != 0)
				{
					hunter.Effector.EffHitAttack(battleMaster, hunter, nowParam.actionType, isSpAttack);
				}
			}
			
			return view.IsAnimating;
		}
    }
}
