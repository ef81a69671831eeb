/*
 * Fills the burst gauge of the ability's gear type once the hunter's life drops to effectValue
 * percent of max life or less. It fires once per Reset.
 */
using Rpg.Battle;

namespace Rpg.Battle.Ability
{
	/// <summary>
	/// ハンター能力効果関数(瀕死時最大バーストゲージ増加).
	/// </summary>
	public class HunterMaxGearBurstGaugeOnce : IAbilityAffect
	{
		private bool isUsed;

		// コンストラクタ
		public HunterMaxGearBurstGaugeOnce ()
		{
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
				// Multiplying before dividing keeps integer precision: max 250 at effectValue 30
				// gives 7500 / 100 = 75, so life 75 qualifies. If the gauge is already full the
				// flag stays unset, so the effect can still fire later.
				if (status.Life <= status.MaxLife * effectValue / 100 && !status.IsMaxBurstGauge (ability.GearType)) {
					// バーストゲージをマックスにする
					status.SetBurstGaugeMax (ability.GearType);
					// 効果処理は1回だけなので使用状態にする
					this.isUsed = true;
				}
			}
		}
	}
}
