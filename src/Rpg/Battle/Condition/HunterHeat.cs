/*
 * Heat condition that puts the hunter into the OnHeat state once every optionValue seconds. It
 * lasts while the leader monster is alive with AuraHeat, or while effect time remains.
 */
using System;

using UnityEngine;

using DRAROTEC;

namespace Rpg.Battle.Condition {
	public class HunterHeat : HunterBase {
		private float intervalTime = 0.0f;
		
		public HunterHeat() : base(Hunter.ConditionFactor.Heat, true, "CONDITION_HEAT") {}
		
		protected override void OnUpdateCheckSelf(BattleMaster battleMaster, Hunter hunter, ConditionSet<Hunter.ConditionFactor>.FactorInfo info) {
			if( Check ) {
				 intervalTime = info.optionValue;
			}
		}
		
		protected override void OnActivateSelf(BattleMaster battleMaster, Hunter hunter, ConditionSet<Hunter.ConditionFactor>.FactorInfo info) {
			// Starting at 0 makes the first active frame try OnHeat at once; with an optionValue
			// of 2, later tries come 2 seconds apart, counted only outside OnHeat.
			intervalTime = 0.0f;
		}
		
		protected override bool OnActiveSelf(BattleMaster battleMaster, Hunter hunter, ConditionSet<Hunter.ConditionFactor>.FactorInfo info) {
			Monster mon = battleMaster.LeaderMonster;
			
			if( !hunter.NowState.Equals("OnHeat") ) {
				 intervalTime -= Time.deltaTime;
				if( intervalTime < 0.0f ) {
					HunterStatus	status = hunter.Status;
					if( !status.IsInvincible && !status.IsArmor ) {		// アーマー中とか無敵中は効かない
						intervalTime = info.optionValue;
						
						hunter.SetState(battleMaster, "OnHeat");
					}
				}
			}
			
			return ( mon != null && mon.Status.IsAlive && mon.Condition.Check(Monster.ConditionFactor.AuraHeat) );
		}
	}
}
