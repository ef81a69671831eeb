/*
 * Quake condition: starting it puts the hunter into OnResist, and ending it changes nothing beyond
 * the base clean-up.
 */
using UnityEngine;

using DRAROTEC;

namespace Rpg.Battle.Condition {
	public class HunterQuake : HunterBase {
		public HunterQuake() : base(Hunter.ConditionFactor.Quake, true, "CONDITION_QUAKE") {}
		
		protected override void OnActivateSelf(BattleMaster battleMaster, Hunter hunter, ConditionSet<Hunter.ConditionFactor>.FactorInfo info) {
			hunter.SetState(battleMaster, "OnResist");
		}
	}
}
