/*
 * Per-monster battle state built from a profile and a MonsterCommonStatus that may be shared.
 * Life, stun and anger are read through that shared object. It holds capability and action-policy
 * flags and a "heart chance" value: the low 5 bits are a check counter and the bits above are a
 * hit pattern. RefreshHeartChance builds the pattern, and CheckHeartChance reads one bit per call
 * and refreshes after heartChanceX calls. GetPartsData returns the parts entry for the current
 * weak point during the two weak-point sub-actions.
 */
using UnityEngine;

using DRAROTEC;
using Rpg.Battle.Data;
using Simulation;

namespace Rpg.Battle
{
    public class MonsterStatus
    {
        /// <summary>
        /// The counter uses HeartChance bits 0 to 4, so it holds 0 to 31. The hit pattern starts at
        /// bit 5.
        /// </summary>
        public const int heartChanceCountBit = 5;

        /// <summary>
        /// モンスターProfileデータ
        /// </summary>
        public Data.MonsterProfile Profile { get; private set; }

        /// <summary>
        /// AIオーダーデータ
        /// </summary>
        public Data.OrderAttackData OrderAttackData { get { return Profile.orderAttackData; } }

        /// <summary>
        /// モンスターごとの共通ステータス
        /// </summary>
        public MonsterCommonStatus CommonStatus { get; private set; }

        // MEMO:ステータス情報を参照用プロパティにしてあるのは、ステータス情報が複数のモンスターから
        //      共有されるようになったため、アクセス用のプロパティが必要となったから。

        public bool IsResponsible { get { return CommonStatus.IsResponsible; } }
        public int MaxLife { get { return CommonStatus.MaxLife; } }
        public int Life { get { return CommonStatus.Life; } }
        public int StunRate { get { return CommonStatus.StunRate; } }
        public int AngryRate { get { return CommonStatus.AngryRate; } }
        public bool IsAlive { get { return CommonStatus.IsAlive; } }
        /// <summary>
        /// A monster is invincible or armored whenever the matching flag is set in NowCapability,
        /// whatever other flags are set.
        /// </summary>
        public bool IsInvincible { get { return ((NowCapability & Capability.TargetNoDamage) != Capability.None); } }
        public bool IsArmor { get { return ((NowCapability & Capability.TargetArmor) != Capability.None); } }

        /// <summary>
        /// オーダーアタック番号
        /// </summary>
        public int OrderAttackId { get; set; }

        /// <summary>
        /// オーダーアタック実行回数
        /// </summary>
        public int OrderAttackCount { get; set; }

        /// <summary>
        /// 現在の能力
        /// </summary>
        public Capability NowCapability { get; set; }

        /// <summary>
        /// Flag values combine bitwise. 1 &lt;&lt; 2 and 1 &lt;&lt; 3 have no name in this enum.
        /// </summary>
        [System.FlagsAttribute]
        public enum Capability
        {
            /// <summary>
            /// 攻撃
            /// </summary>
            Attack = 1 << 0,
            /// <summary>
            /// 力を溜める（攻撃運動が発生しない瞬間に構え状態で経過する時間 ）
            /// </summary>
            AttackInput = 1 << 1,
            /// <summary>
            /// ターゲット面積凝視が行われない
            /// </summary>
            NonTarget = 1 << 4,
            /// <summary>
            /// 硬化中
            /// </summary>
            TargetArmor = 1 << 5,
            /// <summary>
            /// 無敵中
            /// </summary>
            TargetNoDamage = 1 << 6,

            /// <summary>
            /// なし
            /// </summary>
            None = 0,
        }

        /// <summary>
        /// 現在の行動一貫制御
        /// </summary>
        public ActionPolicy NowActionPolicy { get; set; }

        /// <summary>
        /// Bit flags combined in NowActionPolicy.
        /// </summary>
        [System.FlagsAttribute]
        public enum ActionPolicy
        {
            /// <summary>
            /// 絶対ここまでは実行されなきゃだめ
            /// </summary>
            NoCancelAction = 1 << 0,

            /// <summary>
            /// オーダーリスタート
            /// </summary>
            OrderRestart = 1 << 1,

            /// <summary>
            /// オーダーリスタートから変更
            /// </summary>
            OrderChange = 1 << 2,
    
            /// <summary>
            /// アクションリスタート
            /// </summary>
            RestartAction = 1 << 3,

            /// <summary>
            /// StayTimeの更新禁止（複数処理が混ざってるのでその制御のため）
            /// </summary>
            KeepStayTime = 1 << 4,

            /// <summary>
            /// ダメージ無効 (cleared when the battle starts)
            /// </summary>
            NoDamage = 1 << 5,

            /// <summary>
            /// なし
            /// </summary>
            None = 0,
        }

        /// <summary>
        /// サブアクション番号
        /// </summary>
        public int SubAction { get; set; }

        /// <summary>
        /// 現在の尻尾切断状態
        /// </summary>
        /// <remarks>AttackCommonSubFailure用のこっそりパラメータなのでMagic Numberです。</remarks>
        public int NowWeakPoint { get; set; }

        /// <summary>
        /// リアクション被弾時の総被ダメージ値
        /// </summary>
        public int ReactionDamage { get; set; }

        /// <summary>
        /// 弱点チャンス判定ビットパターン
        /// </summary>
        public uint HeartChance { get; set; }

        /// <summary>
        /// Starts true in the constructor.
        /// </summary>
        public bool IsGround { get; set; }

        /// <summary>
        /// Starts true in the constructor.
        /// </summary>
        public bool IsHitAttack { get; set; }
        /// <summary>
        /// 弱点チャンス判定
        /// </summary>
        public bool CheckHeartChance()
        {
            // 共通ルール
            var rules = BattleRules.Instance;

            // 現在のカウント位置
            int nowCount = (int)HeartChance & 0x1F; // 5bit
            // 判定
            bool bHit = ((((int)HeartChance) & (1 << (nowCount + heartChanceCountBit))) != 0);
            // カウントアップ
            if (++nowCount < rules.heartChanceX)
            {
                // Only the counter bits change. The pattern stays, so later calls read the next
                // bit. With heartChanceX 4, calls at counts 0, 1 and 2 increment, and the call at
                // count 3 refreshes.
                HeartChance += 1; // カウント
            }
            else
            {
                // The final check of a cycle starts a new random pattern with the counter back at
                // 0.
                RefreshHeartChance();
            }

            // The result reflects the bit for the count before it was advanced.
            return bHit;
        }

        // 弱点チャンスリフレッシュ
        public void RefreshHeartChance()
        {
            var rules = BattleRules.Instance;
            // Starts with the low heartChanceY bits set, for example 0b11 for 2.
            uint pattern = (uint)((1 << rules.heartChanceY) - 1); // 下位 判定用ビット

            // Each move sets an empty bit p and clears bit i, which is still set at that point, so
            // exactly heartChanceY bits stay set. For example, with Y 2 and X 5: i 0 and p 3 gives
            // 0b1010; then i 1 and p 1 is already set and skipped, so hits land on counts 1 and 3.
            for (int i = 0; i < rules.heartChanceY; ++i)
            {
                // The integer Random.Range excludes its maximum, so p is 0 to heartChanceX-2.
                int p = Random.Range(0, rules.heartChanceX - 1);
                if ( (pattern & (1 << p)) == 0 )
                {
                    // Masking keeps the shift amount within 0 to 31.
                    pattern |= (uint)(1 << (p & 0x1F));
                    pattern &= ~(uint)(1 << (i & 0x1F));
                }
            }

            // Shifting above the 5 counter bits stores the pattern and resets the counter to 0 in
            // one assignment.
            HeartChance = (pattern << heartChanceCountBit);
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public MonsterStatus(MonsterProfile profile, MonsterCommonStatus commonStatus)
        {
            Profile = profile;
            CommonStatus = commonStatus;
            OrderAttackId = 0;
            OrderAttackCount = 0;
            IsGround = true;
            IsHitAttack = true;
            // The first pattern is built here, so CheckHeartChance works right after construction.
            RefreshHeartChance();
        }

        /// <summary>
        /// 部位データ取得
        /// </summary>
        public SimJsonBattleMonsterPartsData GetPartsData(int weakPoint)
        {
            if (Profile.monsterData != null)
            {
                var partsList = Profile.monsterData.parts;
                if (partsList != null)
                {
                    // Only the two weak-point sub-actions look up a part; every other SubAction
                    // yields null.
                    switch (SubAction)
                    {
                        case MonsterActionDef.MONSTER_SUBACTION_WEAKPOINT:
                        case MonsterActionDef.MONSTER_SUBACTION_WEAKPOINT_CHANCE:
                            {//「怯みは尻尾」になった為、searchIDを現在の弱点に合わせる
                                // Returns the first part whose partsType equals NowWeakPoint, or
                                // null when none matches.
                                return System.Array.Find(partsList, p => p.partsType==NowWeakPoint);
                            }
                        default:
                            {
                                return null;
                            }
                    }
                }
            }
            // Also reached when there is no monster data or parts list.
            return null;
        }
    }
}
