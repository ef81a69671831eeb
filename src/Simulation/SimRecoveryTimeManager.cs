// リソースの指定時間で回復するクラス

using UnityEngine;
using DRAROTEC;
using Simulation;

namespace Simulation
{
    // リソースの回復
    public class SimRecoveryTimeManager : SysSingletonBase<SimRecoveryTimeManager>
    {

        /// <summary>
        /// Seconds left until the next stamina point. It counts down by deltaTime_ and gets one
        /// staminaStepTime added for each point recovered.
        /// </summary>
        private float staminaNextTime_;
        private float licenseNextTime_;
        /// <summary>
        /// Seconds left on the invasion badge; it only counts for something while it is above zero,
        /// see updateInvasion_.
        /// </summary>
        private float invasionTime_;
        private float freeTime_;
        private float _earlyLimitTime;

        /// <summary>
        /// Time reading from the last Update, used to measure the gap between successive Updates.
        /// </summary>
        private float prevRealTime_;
        private float deltaTime_;

        // リセット
        public static void Reset()
        {
            // Without home data, all three counters keep their previous values.
            if (SimParamManager.jsonHome != null)
            {
                // Saved values are whole seconds, and the update writes back the truncated value.
                // With 0.999 added, a stored 10 becomes 10.999; it is written back as 10 after 0.5
                // s and as 9 only after a full second has passed.
                instance.staminaNextTime_ = SimParamManager.jsonHome.userParam.staminaNextTime + 0.999f;
                instance.licenseNextTime_ = SimParamManager.jsonHome.userParam.licenseNextTime + 0.999f;
                instance._earlyLimitTime = SimParamManager.jsonHome.earlyLimit + 0.999f;
            }
        }

        public static void ResetBadge()
        {
            if (SimParamManager.jsonBadgeData != null)
            {
                // The invasion timer counts down only while invasion is active; otherwise it is
                // zero, so no expiry fires.
                if (SimParamManager.jsonBadgeData.isInvasion)
                    instance.invasionTime_ = SimParamManager.jsonBadgeData.invasionTime + 0.999f;
                else
                    instance.invasionTime_ = 0;
                // While already free the timer is zero, so updateFree_ cannot fire the free
                // transition again.
                if (SimParamManager.jsonBadgeData.isFree)
                    instance.freeTime_ = 0;
                else
                    instance.freeTime_ = SimParamManager.jsonBadgeData.freeTime + 0.999f;
            }
        }

        // 処理開始
        void Start()
        {
            // Sets the starting point so the first Update measures from Start and not from zero.
            prevRealTime_ = SysTime.realtimeSinceStartup;
            deltaTime_ = 0;
        }

        // 更新
        void Update()
        {
            float t = SysTime.realtimeSinceStartup;
            // Every update below shares this one delta, and prevRealTime_ moves forward only after
            // all of them have run.
            deltaTime_ = t - prevRealTime_;

            updateStamina_();
            updateLicense_();
            updateInvasion_();
            updateFree_();
            _updateEarlyLimit();
            prevRealTime_ = t;
        }

        //スタミナの更新
        private void updateStamina_()
        {
            // Jsonデータから前回保存時からの差分を取ってくる
            if (SimParamManager.jsonHome == null)
            {
                // ゲームなんて始まってねーよ！
                return;
            }
            // スタミナをUpdateする
            if (SimParamManager.jsonHome.userParam.stamina < SimParamManager.jsonHome.userParam.staminaMax)
            {
                // 減らす
                staminaNextTime_ -= deltaTime_;

                // The loop gives back several points when one delta spans several steps. For
                // example, with 1 s left, a 700 s gap and a 300 s step: -699 goes to -399, then
                // -99, then 201, which adds three points, unless the maximum is reached first.
                while (staminaNextTime_ < 0.0)
                {
                    SimParamManager.jsonHome.userParam.stamina++;
                    staminaNextTime_ += SimParamManager.jsonHome.userParam.staminaStepTime;

                    // 上限に達したらここで抜ける
                    if (SimParamManager.jsonHome.userParam.stamina >= SimParamManager.jsonHome.userParam.staminaMax)
                        break;
                }
            }

            // When set, the UI countdown below shows -1 instead of a time.
            bool bMax = false;
            // 上限に達していたら次の回復時間は回復間隔に設定
            if (SimParamManager.jsonHome.userParam.stamina >= SimParamManager.jsonHome.userParam.staminaMax)
            {
                // At the maximum the countdown is parked at a full step, so after stamina is spent
                // recovery starts a whole interval later.
                staminaNextTime_ = SimParamManager.jsonHome.userParam.staminaStepTime;
                bMax = true;
            }
            // Dataの保存
            SimParamManager.jsonHome.userParam.staminaNextTime = (int)staminaNextTime_;
            // Progress is saved to home data even when the UI is not ready; only the display
            // update is skipped.
            if (!SimUIManager.isReady) return;

            // ゲーム画面用のDataを送る
            SimUIManager.resources.stamina = SimParamManager.jsonHome.userParam.stamina;
            SimUIManager.resources.staminaMax = SimParamManager.jsonHome.userParam.staminaMax;

            // -1は満タン時の表示を切り替え用
            SimUIManager.resources.staminaBar = Mathf.Clamp01((float)SimParamManager.jsonHome.userParam.stamina / (float)SimParamManager.jsonHome.userParam.staminaMax);
            // Rounds the remaining time up, so 4.2 s shows as 5.
            SimUIManager.resources.staminaTime = bMax ? -1 : (int)(staminaNextTime_ + 0.999f);

        }

        //ライセンスの更新
        private void updateLicense_()
        {
            // Jsonデータから前回保存時からの差分を取ってくる
            if (SimParamManager.jsonHome == null)
            {
                // ゲームなんて始まってねーよ！
                return;
            }
            // ライセンスをUpdateする
            licenseNextTime_ -= deltaTime_;

            // Unlike stamina, this loop does not stop at the maximum; with license 9 of 10 and two
            // steps elapsed it reaches 11, and the check below clamps it back to 10.
            while (licenseNextTime_ < 0.0)
            {
                SimParamManager.jsonHome.userParam.license++;
                licenseNextTime_ += SimParamManager.jsonHome.userParam.licenseStepTime;
            }

            // 回復が上限を超えていたら戻す
            if (SimParamManager.jsonHome.userParam.license >= SimParamManager.jsonHome.userParam.licenseMax)
            {
                SimParamManager.jsonHome.userParam.license = SimParamManager.jsonHome.userParam.licenseMax;
                // Resetting the countdown at the maximum happens again on every frame while
                // license stays full.
                licenseNextTime_ = SimParamManager.jsonHome.userParam.licenseStepTime;
            }

            // Dataの保存
            SimParamManager.jsonHome.userParam.licenseNextTime = (int)licenseNextTime_;
            if (!SimUIManager.isReady) return;

            // ゲーム画面用のDataを送る
            SimUIManager.resources.license = SimParamManager.jsonHome.userParam.license;
            SimUIManager.resources.licenseMax = SimParamManager.jsonHome.userParam.licenseMax;
        }

        // 侵略バッジの更新
        private void updateInvasion_()
        {
            if (SimParamManager.jsonBadgeData == null)
                return;

            // Keeping the earlier value means the expiry fires only on the frame the timer crosses
            // from above zero to zero or below, not on later frames.
            var beforeTime = invasionTime_;
            invasionTime_ -= deltaTime_;
            // The saved value stops at zero while the internal timer keeps going negative.
            SimParamManager.jsonBadgeData.invasionTime = (int)(invasionTime_ >= 0 ? invasionTime_ : 0);
            if (0 < beforeTime && invasionTime_ <= 0)
            {
                SimParamManager.jsonBadgeData.isInvasion = false;
                SimParamManager.OnBadgeData();
            }
        }

        // 無料バッジの更新
        private void updateFree_()
        {
            if (SimParamManager.jsonBadgeData == null)
                return;
            
            var beforeTime = freeTime_;
            freeTime_ -= deltaTime_;
            SimParamManager.jsonBadgeData.freeTime = (int)(freeTime_ >= 0 ? freeTime_ : 0);
            if (0 < beforeTime && freeTime_ <= 0)
            {
                // Expiry turns the free badge on, which is the reverse of invasion, where expiry
                // turns the flag off.
                SimParamManager.jsonBadgeData.isFree = true;
                SimParamManager.OnBadgeData();
            }
        }

        // 先行解禁の終了時間更新 
        private void _updateEarlyLimit()
        {
            // Jsonデータから前回保存時からの差分を取ってくる
            if (SimParamManager.jsonHome == null)
            {
                // ゲームなんて始まってねーよ！
                return;
            }

            // A limit of zero means no early unlock. The countdown also stops after the saved
            // limit has been truncated to zero, which happens once fewer than 1 s remains.
            if (SimParamManager.jsonHome.earlyLimit == 0)
            {
                return;
            }
            _earlyLimitTime -= deltaTime_;
            SimParamManager.jsonHome.earlyLimit = (int)(_earlyLimitTime >= 0 ? _earlyLimitTime : 0);
  
        }
    }

}
