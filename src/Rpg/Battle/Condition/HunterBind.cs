/*
 * Bind condition. On start it puts the hunter in OnFreeze with IdleAction and shows attribute icon
 * 3. On end it gives a living hunter ControlAction back, with OnDamaged first unless captured, and
 * shows icon 0.
 */
using UnityEngine;

using DRAROTEC;

namespace Rpg.Battle.Condition {
	public class HunterBind : HunterBase {
		public HunterBind() : base(Hunter.ConditionFactor.Bind, true, "CONDITION_BIND") {}
		
		protected override void OnInactivateSelf(BattleMaster battleMaster, Hunter hunter, ConditionSet<Hunter.ConditionFactor>.FactorInfo info) {
			if( hunter.Status.IsAlive ) {
				if( !hunter.Status.IsCaptured ) {
					hunter.SetState(battleMaster, "OnDamaged");
				}
				hunter.SetActivity(battleMaster, "ControlAction");
			}
			hunter.View.ShowAttrIcon(0);
		}
		
		protected override void OnActivateSelf(BattleMaster battleMaster, Hunter hunter, ConditionSet<Hunter.ConditionFactor>.FactorInfo info) {
			hunter.SetState(battleMaster, "OnFreeze");
			hunter.SetActivity(battleMaster, "IdleAction");
			hunter.View.ShowAttrIcon(3);
		}
	}
}
