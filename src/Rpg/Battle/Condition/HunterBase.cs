/*
 * Base for hunter status conditions. It casts the generic battler and parameter to Hunter and
 * FactorInfo, then forwards each hook to a virtual Self method that subclasses override. It also
 * owns the condition's visual effect, loaded by effect id and spawned on activation under a cancel
 * key equal to the factor name. That effect is faded out or purged on both activation and
 * inactivation. OnActive counts effectTime down by frame time and returns true while either the
 * subclass or the remaining time says so.
 */
using System.Linq;

using UnityEngine;

using DRAROTEC;

namespace Rpg.Battle.Condition {
	public class HunterBase : AlterBehaviour<Hunter.ConditionFactor> {
		private Rpg.Battle.Data.EffectPack	pack	= null;
		/// <summary>
		/// Most recent effect bundle; earlier bundles created for the same activation stay
		/// reachable through ChainNode.
		/// </summary>
		private BattleEffectBaseNode		node	= null;
		
		public HunterBase(Hunter.ConditionFactor factor, bool isOnlyDirty = false, string effectId = null) : base(factor, isOnlyDirty) {
			if( !string.IsNullOrEmpty(effectId) ) {
				// Without an effect id no pack is loaded, so no effect is ever spawned for this
				// condition.
				pack = Rpg.Battle.Data.HunterBaseData.Instance.GetEffectPack(effectId);
			}
		}
		
		protected override void OnUpdateCheck(BattleMaster battleMaster, Battler battler, object param) {
			OnUpdateCheckSelf(battleMaster, battler.Cast<Hunter>(), (ConditionSet<Hunter.ConditionFactor>.FactorInfo)param);
		}
		
		protected override void OnInactivate(BattleMaster battleMaster, Battler battler, object param) {
			ConditionSet<Hunter.ConditionFactor>.FactorInfo info = (ConditionSet<Hunter.ConditionFactor>.FactorInfo)param;
			// Cleared before the subclass hook, so OnInactivateSelf always sees both values as 0.
			info.effectValue = 0;
			info.optionValue = 0;
			OnInactivateSelf(battleMaster, battler.Cast<Hunter>(), info);
			if( node != null ) {
				if( node is BattleEffectNode ) {
					((BattleEffectNode)node).FadeOut();
				}else{
					node.Purge();
				}
				node = null;
			}
			battleMaster.Effector.CancelDelayAction(Factor.ToString());
		}
		
		protected override bool OnInactive(BattleMaster battleMaster, Battler battler, object param) {
			return OnInactiveSelf(battleMaster, battler.Cast<Hunter>(), (ConditionSet<Hunter.ConditionFactor>.FactorInfo)param);
		}
		
		protected override void OnActivate(BattleMaster battleMaster, Battler battler, object param) {
			OnActivateSelf(battleMaster, battler.Cast<Hunter>(), (ConditionSet<Hunter.ConditionFactor>.FactorInfo)param);
			// Removing the old effect and its pending delayed actions first keeps a re-activation
			// from stacking a second effect on the first.
			if( node != null ) {
				if( node is BattleEffectNode ) {
					((BattleEffectNode)node).FadeOut();
				}else{
					node.Purge();
				}
				node = null;
			}
			battleMaster.Effector.CancelDelayAction(Factor.ToString());
			if( pack != null ){
				battler.Cast<Hunter>().CreateEffectWithCancelKey(battleMaster, pack, Factor.ToString(), (BattleEffectNode[] nodes)=>{
					BattleEffectBaseNode newNode = nodes.Bundle();
					newNode.ChainNode = node;
					node = newNode;
				});
			}
		}
		
		protected override bool OnActive(BattleMaster battleMaster, Battler battler, object param) {
			ConditionSet<Hunter.ConditionFactor>.FactorInfo info = (ConditionSet<Hunter.ConditionFactor>.FactorInfo)param;
			// Time counts down only while positive: with 0.05 left and a 0.1 frame it becomes
			// -0.05, and the result then depends only on OnActiveSelf.
			if( info.effectTime > 0.0f ) {
				info.effectTime -= Time.deltaTime;
			}
			return OnActiveSelf(battleMaster, battler.Cast<Hunter>(), info) || info.effectTime > 0.0f;
		}
		
		
		protected virtual void OnUpdateCheckSelf(BattleMaster battleMaster, Hunter hunter, ConditionSet<Hunter.ConditionFactor>.FactorInfo info) {
		}
		
		protected virtual void OnInactivateSelf(BattleMaster battleMaster, Hunter hunter, ConditionSet<Hunter.ConditionFactor>.FactorInfo info) {
		}
		
		protected virtual bool OnInactiveSelf(BattleMaster battleMaster, Hunter hunter, ConditionSet<Hunter.ConditionFactor>.FactorInfo info) {
			return false;
		}
		
		protected virtual void OnActivateSelf(BattleMaster battleMaster, Hunter hunter, ConditionSet<Hunter.ConditionFactor>.FactorInfo info) {
		}
		
		protected virtual bool OnActiveSelf(BattleMaster battleMaster, Hunter hunter, ConditionSet<Hunter.ConditionFactor>.FactorInfo info) {
			return false;
		}
	}
}
