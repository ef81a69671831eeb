/*
 * Runs a lance counter stance as a timer. Entry grants attack capability and damage immunity,
 * stores the attack index and reads two times from the attack option for the first combo. Each
 * update adds frame time, allows guard cancel after the cancel time and issues the counter attack
 * once the attack time is reached.
 */
namespace Rpg.Battle.State
{
    using Rpg.Battle.Data;
    using UnityEngine;

    /// <summary>
    /// ランスカウンターのステート
    /// </summary>
    public class LanceCounterState
    {
        /// <summary> Pass time </summary>
        float passTime;

        /// <summary> Attack time </summary>
        float attackTime;

        /// <summary> Cancel time </summary>
        float cancelTime;
        /// <summary> Constructor. </summary>
        public LanceCounterState()
        {
        }

        /// <summary>On counter enter.</summary>
        public void OnCounterEnter(BattleMaster battleMaster, Hunter hunter, Tuple<int, int> biAttackIndex)
        {
            var status = hunter.Status;

            // 状態設定
            status.NowCapability = HunterStatus.Capability.Attack | HunterStatus.Capability.TargetNoDamage;
            status.BiAttackIndex = biAttackIndex;

            passTime = 0;
            var option = status.BiAttackData.GetOption(status.FirstComboCount);
            // optionParam sets when the attack fires and optionParam2 when guard cancel opens;
            // with 0.5 and 0.2, guard is allowed from 0.2 s and the attack is issued at 0.5 s.
            attackTime = option.optionParam;
            cancelTime = option.optionParam2;

            // カウンターモーションチェンジ
            hunter.ChangeMotionCrossFade(battleMaster, "attack_08", 0.15f, 0.3f, WrapMode.ClampForever);

            // カウンター準備エフェクト
            hunter.Effector.EffPrepareCounter(battleMaster, hunter);
        }

        /// <summary>On counter.</summary>
        public void OnCounter(BattleMaster battleMaster, Hunter hunter, Tuple<int, int> biAttackIndex)
        {
            var status = hunter.Status;

            // カウンター無限受付コマンド
            if (RpgDebugFlag.GetFlag(RpgDebugFlagType.InfinityCounter) || TutorialFlag.GetFlag(TutorialFlagType.InfinityCounter))
            {
                // Returning before the timer advances freezes passTime, so while either flag is
                // set the stance never opens cancel or attacks.
                return;
            }

            // カウンター実行
            passTime += Time.deltaTime;
            if (passTime >= cancelTime)
            {
                // ガードキャンセル可能
                status.NowCapability |= HunterStatus.Capability.Defence;
            }
            if (passTime >= attackTime)
            {
                // 次の攻撃へ
                hunter.SetAttackAction(biAttackIndex);
                // Checked on every update, so the attack is set and issued on each update at or
                // after attackTime for as long as this state remains.
                hunter.IssueAction(battleMaster, true);
            }
        }
    }
}
