/*
 * Flames condition: on start it sets the hunter's OnFlames state and shows attribute icon 1, and
 * on end it shows icon 0.
 */
using UnityEngine;

using DRAROTEC;

namespace Rpg.Battle.Condition {
	public class HunterFlames : HunterBase {
		public HunterFlames() : base(Hunter.ConditionFactor.Flames, true, "CONDITION_FLAMES") {}
		
		protected override void OnInactivateSelf(BattleMaster battleMaster, Hunter hunter, ConditionSet<Hunter.ConditionFactor>.FactorInfo info) {
			hunter.View.ShowAttrIcon(0);
		}
		
		protected override void OnActivateSelf(BattleMaster battleMaster, Hunter hunter, ConditionSet<Hunter.ConditionFactor>.FactorInfo info) {
			hunter.SetState(battleMaster, "OnFlames");
			hunter.View.ShowAttrIcon(1);
		}
	}
}
