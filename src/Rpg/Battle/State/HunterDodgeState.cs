/*
 * Runs a dodge as a timed state. Entry grants damage immunity, resets the combo and starts the
 * dodge motion. Each update adds frame time, drops the immunity once the time passes the
 * just-guard accept time and returns the hunter to idle when the motion ends.
 */
namespace Rpg.Battle.State
{
    using UnityEngine;
    using Rpg.Battle.Data;

    /// <summary>
    /// ハンター回避のステート
    /// </summary>
    public class HunterDodgeState
    {
        /// <summary> Dodge time </summary>
        float dodgeTime;
        /// <summary> Constructor. </summary>
        public HunterDodgeState()
        {
        }

        /// <summary>On guard enter.</summary>
        public void OnGuardEnter(BattleMaster battleMaster, Hunter hunter)
        {
            var status = hunter.Status;

            // 状態設定
            status.NowCapability = HunterStatus.Capability.TargetNoDamage;
            // Reset on each entry so the immunity window is measured from this dodge.
            dodgeTime = 0;

            // 連続攻撃のカウンターリセット
            hunter.ClearComboCount();

            // 回避モーションチェンジ
            hunter.ChangeMotion(battleMaster, "dodge", 1.0f, WrapMode.ClampForever);

            // 回避系エフェクト
            hunter.Effector.EffBeginDodge(battleMaster, hunter);
        }

        /// <summary>On guard.</summary>
        public void OnGuard(BattleMaster battleMaster, Hunter hunter)
        {
            var status = hunter.Status;
            var view = hunter.View;

            // 回避時間加算
            dodgeTime += Time.deltaTime;
            var battleRule = BattleRules.Instance;
            // The comparison is strict, so immunity still holds at exactly the accept time.
            if (dodgeTime > battleRule.justGuardAcceptTime)
            {
                status.NowCapability = HunterStatus.Capability.None;
            }

            // 回避中は抜ける
            if (view.IsAnimating)
            {
                return;
            }

            hunter.SetState(battleMaster, "OnIdle");
        }
    }
}
