/*
 * Blind condition that relies only on the base effect and effect time.
 */
using UnityEngine;

using DRAROTEC;

namespace Rpg.Battle.Condition {
	public class HunterBlind : HunterBase {
		public HunterBlind() : base(Hunter.ConditionFactor.Blind, true, "CONDITION_BLIND") {}
	}
}
