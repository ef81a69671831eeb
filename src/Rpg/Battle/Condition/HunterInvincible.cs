/*
 * Invincible condition: the hunter's outline is yellow while it is active and black again once it
 * ends.
 */
using UnityEngine;

using DRAROTEC;

namespace Rpg.Battle.Condition {
	public class HunterInvincible : HunterBase {
		public HunterInvincible() : base(Hunter.ConditionFactor.Invincible, true, "CONDITION_INVINCIBLE") {}
		
		protected override void OnInactivateSelf(BattleMaster battleMaster, Hunter hunter, ConditionSet<Hunter.ConditionFactor>.FactorInfo info) {
			hunter.View.SetOutlineColor(Color.black);
		}
		
		protected override void OnActivateSelf(BattleMaster battleMaster, Hunter hunter, ConditionSet<Hunter.ConditionFactor>.FactorInfo info) {
			hunter.View.SetOutlineColor(Color.yellow);
		}
	}
}
