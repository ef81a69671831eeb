/*
 * Heals a hunter once when life falls below a fifth of max life. The heal is 30% of max life,
 * passed through the orb effect's ability filter and capped at max life. The same call plays a
 * preloaded effect pack, and Reset re-arms the heal.
 */
using System;
using System.Linq;
using Rpg.Battle;

namespace Rpg.Battle.Ability
{
	/// <summary>
	/// ハンター能力効果関数(瀕死時回復).
	/// </summary>
	public class HunterDyingRecovery : IAbilityAffect
	{
		private Data.EffectPack effect;
		private bool isUsed;

		// コンストラクタ
		public HunterDyingRecovery ()
		{
			// The effect pack is fetched once here and reused on every trigger.
			this.effect = Data.HunterBaseData.Instance.GetEffectPack ("HN_ABI_DYING_RECOVERY");
			this.Reset ();
		}

		// リセット処理
		public void Reset ()
		{
			this.isUsed = false;
		}

		// 能力効果処理
		public void Affect (BattleMaster battleMaster, Hunter hunter, Monster monster, int effectValue, AbilityBehaviour ability)
		{
			if (!this.isUsed && hunter != null) {
				HunterStatus status = hunter.Status;
                // Both casts avoid integer division, which would give 0 for any life below max.
                // Example: life 15 of max 100 gives 0.15, which triggers.
                if ((float)status.Life / (float)status.MaxLife < 0.2f)
                {
                    int recoveryValue = (int)status.OrbEffect.AbilityFilter(status.MaxLife * 0.3f);
					// 体力回復
					status.Life = Math.Min (status.Life + recoveryValue, status.MaxLife);
					// エフェクト再生
					hunter.CreateEffect (battleMaster, effect, null, null);
					// 効果処理は1回だけなので使用状態にする
					this.isUsed = true;
				}
			}
		}
	}
}
