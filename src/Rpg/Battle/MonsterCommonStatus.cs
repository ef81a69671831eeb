/*
 * Holds the battle state for monsters that appear together: leader id, life, stun and anger rates,
 * down count, escape phase and remaining wait time. An instance is passed to each MonsterStatus,
 * which reads the shared values through pass-through properties. Initialize sets life to the
 * maximum, zeroes the stun and anger values and picks the starting escape phase from the wait
 * time. Clear is Initialize with zeros. DamageCount, ReduceAngryStartTime and IsResponsible are
 * left untouched by both.
 */
using UnityEngine;
using DRAROTEC;

namespace Rpg.Battle
{
    public class MonsterCommonStatus
    {
        public MonsterCommonStatus(bool isResponsible)
        {
            // Only responsibility is set here, so life and the other values stay at their defaults
            // until Initialize runs.
            SetResponsibility(isResponsible);
        }

        //===============================================================================
        // クエリ

        /// <summary>
        /// 中ボスID
        /// </summary>
        public int LeaderId { get; private set; }

        /// <summary>
        /// 複数同時出現モンスターの責任者か？
        /// </summary>
        public bool IsResponsible { get; private set; }

        /// <summary>
        /// 生きているか？
        /// </summary>
        public bool IsAlive
        {
            // Zero or negative life counts as dead, so a status after Clear, with life 0, is not
            // alive.
            get { return Life > 0; }
        }

        /// <summary>
        /// 最大生命力値
        /// </summary>
        public int MaxLife { get; private set; }

        /// <summary>
        /// 複数同時出現モンスターの番号
        /// </summary>
        public int MonsterNum { get; private set; }

        //===============================================================================
        // 変更アリ

        public enum EscapePhase
        {
            /// <summary>
            /// Initialize chooses Standby when the wait time is positive and Stay otherwise.
            /// Escaping and Escaped are only reached through the public setter.
            /// </summary>
            Stay,
            Standby,
            Escaping,
            Escaped,
        }

        /// <summary>
        /// 生命力値
        /// </summary>
        public int Life { get; set; }

        /// <summary>
        /// 中ボス全体の気絶値
        /// </summary>
        public int StunRate { get; set; }

        /// <summary>
        /// 中ボス全体の怒り値
        /// </summary>
        public int AngryRate { get; set; }

        /// <summary>
        /// 全体の怒り値見積もり
        /// </summary>
        public int EstimateAngryRate { get; set; }

        /// <summary>
        /// 怒り値減少開始タイミング
        /// </summary>
        public float ReduceAngryStartTime { get; set; }

        /// <summary>
        /// モンスター全体がハンターにダウンさせられた回数
        /// </summary>
        public int DamageCount { get; set; }

        /// <summary>
        /// 全体の逃走フェーズ
        /// </summary>
        public EscapePhase NowEscapePhase { get; set; }

        /// <summary>
        /// 残り待機時間
        /// </summary>
        public float StayTime { get; set; }

        //===============================================================================
        // クリスタル拡張情報

        /// <summary>
        /// 弱点攻撃ダメージ情報
        /// </summary>
        public struct WeakDamageInfo
        {
            public float damage;
        }

        //===============================================================================
        // メソッド

        /// <summary>
        /// 中ボス責任者の状態更新
        /// </summary>
        public void SetResponsibility(bool isResponsible)
        {
            IsResponsible = isResponsible;
        }

        /// <summary>
        /// モンスター状態の初期化
        /// </summary>
        /// <param name="leaderId">中ボスID</param>
        /// <param name="maxLife">最大生命力</param>
        /// <param name="monsterNum">複数同時出現モンスターの番号</param>
        /// <param name="stayTime">出現時の残り待機時間</param>
        public void Initialize(int leaderId, int maxLife, int monsterNum, float stayTime = 0.0f)
        {
            LeaderId = leaderId;
            // Current and maximum life get the same value, so every monster starts at full life.
            Life = MaxLife = maxLife;
            MonsterNum = monsterNum;
            StunRate = 0;
            AngryRate = 0;
            EstimateAngryRate = 0;
            StayTime = stayTime;
            // For example, stayTime 30 gives Standby, while the default 0 gives Stay.
            NowEscapePhase = (StayTime > 0.0f) ? EscapePhase.Standby : EscapePhase.Stay;
        }

        /// <summary>
        /// クリアする
        /// </summary>
        public void Clear()
        {
            // Afterwards LeaderId, life and MonsterNum are 0, so IsAlive is false and the phase is
            // Stay.
            Initialize(0, 0, 0, 0.0f);
        }
    }
}
