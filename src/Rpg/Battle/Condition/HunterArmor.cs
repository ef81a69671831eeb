/*
 * Armor condition for a hunter: besides the base effect handling, it turns the hunter's outline
 * red while active and back to black once it ends.
 */
using UnityEngine;

using DRAROTEC;

namespace Rpg.Battle.Condition {
	public class HunterArmor : HunterBase {
		public HunterArmor() : base(Hunter.ConditionFactor.Armor, true, "CONDITION_ARMOR") {}
		
		protected override void OnInactivateSelf(BattleMaster battleMaster, Hunter hunter, ConditionSet<Hunter.ConditionFactor>.FactorInfo info) {
			hunter.View.SetOutlineColor(Color.black);
		}
		
		protected override void OnActivateSelf(BattleMaster battleMaster, Hunter hunter, ConditionSet<Hunter.ConditionFactor>.FactorInfo info) {
			hunter.View.SetOutlineColor(Color.red);
		}
	}
}
