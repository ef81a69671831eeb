/*
 * Seal condition that acts only on the local player's hunter: it disables the gear burst button on
 * start and re-enables it on end, while other hunters get only the base effect.
 */
using UnityEngine;

using DRAROTEC;

namespace Rpg.Battle.Condition {
	public class HunterSeal : HunterBase {
		public HunterSeal() : base(Hunter.ConditionFactor.Seal, true, "CONDITION_SEAL") {}
		
		protected override void OnInactivateSelf(BattleMaster battleMaster, Hunter hunter, ConditionSet<Hunter.ConditionFactor>.FactorInfo info) {
			if( hunter.Status.IsMyOwn ) {
				RpgUIManager.ctrlButton.UseGearBurstButton();
			}
		}
		
		protected override void OnActivateSelf(BattleMaster battleMaster, Hunter hunter, ConditionSet<Hunter.ConditionFactor>.FactorInfo info) {
			if( hunter.Status.IsMyOwn ) {
				RpgUIManager.ctrlButton.NotUseGearBurstButton();
			}
		}
	}
}
