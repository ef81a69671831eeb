/*
 * Confusion condition: it switches the hunter to ConfusionAction on start and back to
 * ControlAction on end, but only if the hunter is still alive then.
 */
using UnityEngine;

using DRAROTEC;

namespace Rpg.Battle.Condition {
	public class HunterConfusion : HunterBase {
		public HunterConfusion() : base(Hunter.ConditionFactor.Confusion, true, "CONDITION_CONFUSION") {}
		
		protected override void OnInactivateSelf(BattleMaster battleMaster, Hunter hunter, ConditionSet<Hunter.ConditionFactor>.FactorInfo info) {
			if( hunter.Status.IsAlive ) {
				hunter.SetActivity(battleMaster, "ControlAction");
			}
		}

		protected override void OnActivateSelf(BattleMaster battleMaster, Hunter hunter, ConditionSet<Hunter.ConditionFactor>.FactorInfo info) {
			hunter.SetActivity(battleMaster, "ConfusionAction");
		}
	}
}
