/*
 * Poison condition that deals damage once per full second of active time; only the base effect
 * time keeps it running.
 */
using UnityEngine;

using DRAROTEC;

namespace Rpg.Battle.Condition {
	public class HunterPoison : HunterBase {
		private float intervalTime = 0.0f;
		
		public HunterPoison() : base(Hunter.ConditionFactor.Poison, true, "CONDITION_POISON") {}
		
		protected override void OnUpdateCheckSelf(BattleMaster battleMaster, Hunter hunter, ConditionSet<Hunter.ConditionFactor>.FactorInfo info) {
			if( Check ) {
				intervalTime = 0.0f;
			}
		}
		
		protected override bool OnActiveSelf(BattleMaster battleMaster, Hunter hunter, ConditionSet<Hunter.ConditionFactor>.FactorInfo info) {
			intervalTime += Time.deltaTime;
			if( intervalTime >= 1.0f ) {
				// Damage is effectValue ten-thousandths of max life, truncated: max life 5000 at
				// 300 gives 150, and max life 999 at 5 gives 0.
				int	damage = hunter.Status.MaxLife * info.effectValue / 10000;
				battleMaster.JudgeHunterDamage(null, hunter, DamageType.Poison, damage);
				intervalTime -= 1.0f;
			}
			
			return false;
		}
	}
}
