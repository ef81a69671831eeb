/*
 * Applies a speed buff to a hunter by scaling its view's base animation speed while the buff is
 * active, and resets that speed to 1.0 when the buff is inactivated.
 */
using UnityEngine;

namespace Rpg.Battle.BuffStatus
{
	public class HunterBuffSpeed : HunterBuffStatus
	{
		public HunterBuffSpeed(Hunter.BuffStatusFactor factor, string statusName = null)
		: base(factor, statusName, null, null)
		{ }

		protected override void OnInactivate(BattleMaster battleMaster, Battler battler, object param)
		{
			base.OnInactivate(battleMaster, battler, param);
			var hunter = battler.Cast<Hunter>();
			hunter.View.BaseSpeed = 1.0f;
		}

		protected override void OnActivate(BattleMaster battleMaster, Battler battler, object param)
		{
			base.OnActivate(battleMaster, battler, param);
			var factorInfo = (BuffStatusSet<Hunter.BuffStatusFactor>.FactorInfo)param;
			var hunter = battler.Cast<Hunter>();
			// effectValue is a percent change: 20 gives 1.2 and -30 gives 0.7.
			hunter.View.BaseSpeed = 0.01f * (100 + factorInfo.effectValue);
		}
	}
}
