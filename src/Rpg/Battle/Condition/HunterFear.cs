/*
 * Fear condition that relies only on the base effect and effect time.
 */
using UnityEngine;

using DRAROTEC;

namespace Rpg.Battle.Condition {
	public class HunterFear : HunterBase {
		public HunterFear() : base(Hunter.ConditionFactor.Fear, true, "CONDITION_FEAR") {}
	}
}
