/*
 * Petrify condition. On start the hunter enters OnPetrify with IdleAction. On end a living hunter
 * regains ControlAction, preceded by OnDamaged unless captured, while a dead hunter is left as is.
 */
using UnityEngine;

using DRAROTEC;

namespace Rpg.Battle.Condition {
	public class HunterPetrify : HunterBase {
		public HunterPetrify() : base(Hunter.ConditionFactor.Petrify, true, "CONDITION_PETRIFY") {}
		
		protected override void OnInactivateSelf(BattleMaster battleMaster, Hunter hunter, ConditionSet<Hunter.ConditionFactor>.FactorInfo info) {
			if( hunter.Status.IsAlive ) {
				if( !hunter.Status.IsCaptured ) {
					hunter.SetState(battleMaster, "OnDamaged");
				}
				hunter.SetActivity(battleMaster, "ControlAction");
			}
		}
		
		protected override void OnActivateSelf(BattleMaster battleMaster, Hunter hunter, ConditionSet<Hunter.ConditionFactor>.FactorInfo info) {
			hunter.SetState(battleMaster, "OnPetrify");
			hunter.SetActivity(battleMaster, "IdleAction");
		}
	}
}
