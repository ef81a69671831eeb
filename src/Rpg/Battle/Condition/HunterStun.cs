/*
 * Stun condition for a hunter: it sets the OnStun state, and for the locally owned hunter it shows
 * the tap indicator on activation and hides it on inactivation. OnActive is replaced outright. It
 * counts effectTime down each frame, lets each tap cut a fixed amount off it, and for the local
 * hunter enqueues a HunterClearCondition once time runs out.
 */
using UnityEngine;
using Rpg.Battle.Widget;
using Rpg.Battle.Command;


namespace Rpg.Battle.Condition
{
/// <summary>
/// ハンター：スタン.
/// </summary>
public class HunterStun : HunterBase
{
	/// <summary>
	/// Seconds removed per tap, set at check time as effectValue percent of effectTime: effectValue
	/// 10 and effectTime 5 give 0.5.
	/// </summary>
	private float	deltaTime;


	/// <summary>
	/// Initializes a new instance of the
	/// <see cref="Rpg.Battle.Condition.HunterStun"/> class.
	/// </summary>
	public HunterStun()
		: base(Hunter.ConditionFactor.Stun, true, "CONDITION_STUN")
	{
	}


	protected override void OnUpdateCheckSelf(
		BattleMaster battleMaster,
		Hunter       hunter,
		ConditionSet<Hunter.ConditionFactor>.FactorInfo info)
	{
		if (Check) {
			deltaTime = 0.01f * info.effectValue * info.effectTime;
		}
	}


	protected override void OnInactivateSelf(
		BattleMaster battleMaster,
		Hunter       hunter,
		ConditionSet<Hunter.ConditionFactor>.FactorInfo info)
	{
		// タップ中断達成ならインジケーターを非表示に
		if(hunter.Status.IsMyOwn) {
			RpgUIManager.tapIndicator.IsShow = false;
		}
	}


	protected override void OnActivateSelf(
		BattleMaster battleMaster,
		Hunter       hunter,
		ConditionSet<Hunter.ConditionFactor>.FactorInfo info)
	{
		// スタン達成ならインジケーターを表示
		if(hunter.Status.IsMyOwn) {
			RpgUIManager.tapIndicator.IsShow = true;
		}

		hunter.SetState(battleMaster, "OnStun");
	}


	protected override bool OnActive(
		BattleMaster battleMaster,
		Battler      battler,
		object       param)
	{
		TapIndicator tapIndicator = RpgUIManager.tapIndicator;
		ConditionSet<Hunter.ConditionFactor>.FactorInfo info = (ConditionSet<Hunter.ConditionFactor>.FactorInfo)param;
		Hunter hunter = battler.Cast<Hunter>();
		
		info.effectTime -= UnityEngine.Time.deltaTime;
		if (!hunter.Status.IsPlayer)
			//プレイヤー以外はここまで
			return (info.effectTime > 0);

		// この先はプレイヤー特殊仕様

		if (hunter.Status.IsMyOwn) {
		// 自分自身が味方が行う特殊処理

			if(tapIndicator.IsTapped) {
				tapIndicator.IsTapped = false;
				info.effectTime -= deltaTime;
			}

			if(info.effectTime <= 0) {
				// 時間になったらコンディションクリアコマンド
				HunterClearCondition command;
				command          = battleMaster.Enqueue<HunterClearCondition>();
				command.AffecterId = -1;
				command.TargetId = hunter.Id;
				command.Factor   = Hunter.ConditionFactor.Stun;
			}
		}

		// Player hunters get true here even after effectTime is spent; only the owned-hunter path
		// above issues the clear command.
		return true;
	}
}
}
