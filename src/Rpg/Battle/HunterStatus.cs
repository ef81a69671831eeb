/*
 * Holds one hunter's battle state: views onto its profile, life, capability and action-policy
 * flags, counters and totals, and one gear burst gauge per GearType. The constructor sets Profile,
 * builds OrbEffectFilter from it, sets OrbLv and RarityLv, gives every gear type a capacity and a
 * gauge of 0, and finally calls Rebirth to fill life. Burst entries are read by casting GearType
 * to int, so GearType values must run from 0 up to one less than the number of its names. Derived
 * properties such as MaxLife, Type and IsPlayer read the profile on every access rather than
 * copying from it.
 */
namespace Rpg.Battle
{
    using System;
    using Rpg.Battle.Data;
    using DRAROTEC;
    using UnityEngine;

    /// ハンターのステータスクラス.
    public class HunterStatus
    {
        /// <summary>
        /// Combined as bit flags in NowCapability; main flags use bits 0 to 3 and sub flags bits 6
        /// to 9, and bits 4 and 5 are not assigned.
        /// </summary>
        [Flags]
        public enum Capability
        {
            None    = 0,

            // === メインキャパビリティ. ===
            Attack  = 1 << 0,   //!< 攻撃キャパ.
            AttackInput = 1 << 1, //!< 連打攻撃キャパ.
            Defence = 1 << 2, //!< 防御キャパ.
            DefenceInput = 1 << 3, //!< 連打防御キャパ

            // === サブキャパビリティ. ===
            NonTarget = 1 << 6,             //!< ターゲット外部.
            TargetArmor     = 1 << 7,       //!< 外部からの影響を受けない.
            TargetNoDamage  = 1 << 8,       //!< ダメージを受けない.
            ContinuousInput = 1 << 9,       //!< 連打継続中.
        }

        /// <summary>
        /// Combined as bit flags in NowActionPolicy; IsGuard tests GuardAction.
        /// </summary>
        [Flags]
        public enum ActionPolicy
        {
            None = 0,
            NoCancelAction = 1 << 0,    //!< 攻撃アクションキャンセル判定を禁止.
            CombineGearBurstReady = 1 << 1, //!< 合体ギアバースト待機.
            GuardAction = 1 << 2,       //!< ガード中.
        }

        /// ギアバースト情報.
        private struct BurstInfo
        {
            /// <summary>
            /// Current gauge value; Mathf.Clamp in AddBurstGauge keeps it within 0..capacity, but
            /// SetBurstGauge does not.
            /// </summary>
            public int gauge;
            public int capacity;
            /// <summary>
            /// Cached 1/capacity, so GetBurstRate multiplies instead of dividing; it is 0 when
            /// capacity is 0.
            /// </summary>
            public float capacityRecp;
        }

        /// <summary>
        /// One entry per GearType, sized by the enum's name count.
        /// </summary>
        private BurstInfo[] burstInfos = new BurstInfo[Enum.GetNames(typeof(GearType)).Length];

        public HunterStatus(HunterProfile profile)
        {

            // Profile is set first because OrbEffectFilter, the gear data lookup and Rebirth all
            // read it.
            Profile = profile;
            // Starts as Nil until a value is assigned.
            BiAttackIndex = Tuple<int, int>.Nil;
            OrbEffect = new OrbEffectFilter(this.Profile);

            // Must follow the creation of OrbEffect, which it reads.
            OrbLv = OrbEffect.BiAttackFilter(0);

            // Uses the weapon's rarity when the profile has weapon data, otherwise the battle
            // context's rarityEffect.
            RarityLv = (profile.weaponBaseData != null) ? profile.weaponBaseData.rarity : BattleContext.Instance.rarityEffect;

            foreach (GearType type in Enum.GetValues(typeof(GearType)))
            {
                var gearData = profile.GetGearBurstBaseData(type);
                // Without gear data, capacity is 1 when the HunterMax debug or tutorial flag is
                // set and 0 otherwise; a capacity of 0 means IsMaxBurstGauge never reports full
                // for that gear.
                var value = (gearData != null) ? gearData.capacity : ((RpgDebugFlag.GetFlag(RpgDebugFlagType.HunterMax) || TutorialFlag.GetFlag(TutorialFlagType.HunterMax)) ? 1 : 0);
                SetBurstCapacity(type, value);
                SetBurstGauge(type, 0);
            }

            // Runs last so Life starts at the profile's maximum HP.
            Rebirth();

        }

        /// ハンタープロフィール.
        public HunterProfile Profile { get; private set; }

        /// オーブエフェクトフィルタ.
        public OrbEffectFilter OrbEffect { get; private set; }

        /// アクティビティの種類.
        public ActivityType Type { get { return Profile.type; } }

        /// 操作対象かどうか.
        public bool IsResponsible { get { return Profile.isResponsible; } }

        /// 合体攻撃情報.
        public BiAttackData BiAttackData { get { return Profile.biAttackData; } }

        /// ジブン自身の判定.
        public bool IsMyOwn { get { return IsPlayer && IsResponsible; } }

        /// プレイヤー操作判定.
        public bool IsPlayer { get { return Type == ActivityType.Player; } }

        /// AI操作判定.
        public bool IsAI { get { return Type == ActivityType.AI; } }

        /// 生存判定.
        public bool IsAlive
        {
            // Either NoDead flag makes the hunter count as alive whatever Life holds; otherwise
            // life must be above 0.
            get { return RpgDebugFlag.GetFlag(RpgDebugFlagType.HunterNoDead) || TutorialFlag.GetFlag(TutorialFlagType.HunterNoDead) ? true : Life > 0; }
        }

        /// 無敵状態かの判定.
        public bool IsInvincible
        {
            // True while the TargetNoDamage bit is set in NowCapability.
            get { return ((this.NowCapability & Capability.TargetNoDamage) != 0); }
        }

        /// アーマー状態かの判定.
        public bool IsArmor
        {
            get { return ((NowCapability & Capability.TargetArmor) != 0); }
        }

        /// ガード中かの判定.
        public bool IsGuard 
        {
            get { return ((NowActionPolicy & ActionPolicy.GuardAction) != 0); }
        }


        /// 最大HP.
        public int MaxLife
        {
            // Read from the profile on each access, so it follows any change to hunterData.
            get { return Profile.hunterData.hp; }
        }

        /// HP.
        public int Life { get; set; }

        /// ガード発動時間.
        public float GuardTime { get; set; }

        /// き実然能力.
        public Capability NowCapability { get; set; }

        /// 実行ポリシー.
        public ActionPolicy NowActionPolicy { get; set; }

        /// 連打したコンボの数.
        public int ComboCount { get; set; }

        /// 最初の攻撃から、コンボリセットまでの総連打数
        public int FirstComboCount { get; set; }

        /// 入力したコンボ数の数.
        public int InputComboCount { get; set; }

        /// 攻撃等級.
        public int AttackGrade { get; set; }

        /// 総攻撃ダメージ.
        public int TotalDamage { get; set; }

        /// 総回復量.
        public int TotalRecover { get; set; }

        /// 総ガード減算値.
        public int TotalGuard { get; set; }

        /// 総ガード回数.
        public int TotalGuardNum { get; set; }

        /// 総気絶.
        public int TotalStun { get; set; }

        /// 総コンボ数.
        public int TotalCombo { get; set; }

        /// <summary>
        /// Set in the constructor from the orb filter; it can be overwritten later.
        /// </summary>
        public int OrbLv { get; set; }

        /// オーブのレアリティ
        public int RarityLv { get; set; }

        public Tuple<int, int> BiAttackIndex { get; set; }

        /// ジャストガード判定.
        public bool IsJustGuard { get; set; }

        /// とらえてたいあたり判定.
        public bool IsCaptured { get; set; }

        /// とくぎのたね使用ボタン押下
        public bool IsSpPress { get; set; }

        /// ダメージ回数カウント.
        public int DamageCount { get; set; }

        public int ConditionShieldCount { get; set; }

        /// 復活
        public void Rebirth()
        {
            // Resets only Life; flags, counters and burst gauges stay as they are.
            Life = MaxLife;
        }

        /// <summary>
        /// ギアバースト使用可能状態の割合を返却します.
        /// 0～1
        /// </summary>
        /// <param name="gearType">Gear type.</param>
        public float GetBurstRate(GearType gearType)
        {
            var index = (int) gearType;
            // Example: capacity 4 and gauge 3 give 3 × 0.25 = 0.75. Capacity 0 gives 0. A gauge
            // written past capacity through SetBurstGauge gives a rate above 1.
            return burstInfos[index].gauge * burstInfos[index].capacityRecp;
        }

        public int GetBurstCapacity(GearType gearType)
        {
            var index = (int) gearType;
            return burstInfos[index].capacity;
        }

        /// <summary>
        /// ギアバースト使用可能最大値を設定します.
        /// </summary>
        /// <param name="gearType">Gear type.</param>
        /// <param name="value">Value.</param>
        public void SetBurstCapacity(GearType gearType, int value)
        {
            var index = (int) gearType;
            // A zero or negative capacity is stored as 0 with a reciprocal of 0. The current gauge
            // is not lowered to fit a smaller capacity.
            if(value > 0)
            {
                burstInfos[index].capacity = value;
                burstInfos[index].capacityRecp = 1.0f / value;
            }
            else 
            {
                burstInfos[index].capacity = 0;
                burstInfos[index].capacityRecp = 0f;
            }
        }

        /// <summary>
        /// ギアバースト使用可能ゲージ値を返します.
        /// </summary>
        /// <returns>The burst gauge.</returns>
        /// <param name="gearType">Gear type.</param>
        public int GetBurstGauge(GearType gearType)
        {
            var index = (int) gearType;
            return burstInfos[index].gauge;
        }

        /// <summary>
        /// ギアバースト使用可能ゲージ値を設定します.
        /// </summary>
        /// <returns>The burst gauge.</returns>
        /// <param name="gearType">Gear type.</param>
        /// <param name="value">Value.</param>
        public void SetBurstGauge(GearType gearType, int value)
        {
            var index = (int) gearType;
            // Stores the value as given, with no clamp to 0..capacity.
            burstInfos[index].gauge = value;
        }

        /// <summary>
        /// ギアバースト使用可能ゲージ値を最大にします.
        /// </summary>
        /// <returns>The burst gauge.</returns>
        /// <param name="gearType">Gear type.</param>
        public void SetBurstGaugeMax(GearType gearType)
        {
            var index = (int) gearType;
            // With capacity 0 this sets the gauge to 0.
            burstInfos[index].gauge = burstInfos[index].capacity;
        }

        /// <summary>
        /// ギアバースト使用可能ゲージ値を変更します.
        /// </summary>
        /// <returns>The burst gauge.</returns>
        /// <param name="gearType">Gear type.</param>
        /// <param name="value">Value.</param>
        public void AddBurstGauge(GearType gearType, int value)
        {
            var index = (int) gearType;
            // Example with gauge 3 and capacity 4: adding 5 gives 4 and adding -10 gives 0. With
            // capacity 0 the gauge stays 0.
            burstInfos[index].gauge = Mathf.Clamp(burstInfos[index].gauge + value, 0, burstInfos[index].capacity);
        }

        /// <summary>
        /// ギアバースト使用可能ゲージ値が最大か判定します.
        /// </summary>
        public bool IsMaxBurstGauge(GearType gearType)
        {
            var index = (int) gearType;
            // A capacity of 0 is never full; otherwise the gauge counts as full once it reaches or
            // passes capacity.
            return (burstInfos[index].capacity > 0) && !(burstInfos[index].gauge < burstInfos[index].capacity);
        }
    }
}
