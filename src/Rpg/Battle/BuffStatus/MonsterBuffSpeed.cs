/*
 * Extends the monster buff behaviour so that, while the effect is active, the monster view's base
 * speed is scaled by the effect's percentage. The speed is put back to 1 when the effect ends.
 */
using DRAROTEC;
using UnityEngine;

namespace Rpg.Battle.BuffStatus
{
	// ================================================================
	/**
	 * モンスターバフステータス/スピード変化.
	 */
	public class MonsterBuffSpeed : MonsterBuffStatus
	{
		// ================================================================
		/**
		 * コンストラクタ.
		 */
		public MonsterBuffSpeed(Monster.BuffStatusFactor factor, string statusName = null) : base(factor, statusName)
		{
		}

		// ================================================================
		///@name Protected Method
		///@{


		protected override void OnInactivate(BattleMaster battleMaster, Battler battler, object param)
		{
			// The base call zeroes effectValue; the speed reset below does not read it.
			base.OnInactivate(battleMaster, battler, param);
			
			var monster = battler.Cast<Monster>();
			monster.View.BaseSpeed = 1f;
		}

		protected override void OnActivate(BattleMaster battleMaster, Battler battler, object param)
		{
			// The base call shows the label and adds the order-change flag before the speed is
			// applied.
			base.OnActivate(battleMaster, battler, param);
			
			var p = param as BuffStatusSet<Monster.BuffStatusFactor>.FactorInfo;
			var monster = battler.Cast<Monster>();

			// effectValue is a percent offset added to 100 in int before scaling: +20 gives 0.01 ×
			// 120 = 1.2, and −50 gives 0.5.
			monster.View.BaseSpeed = (0.01f * (100 + p.effectValue));
		}

		///@} Protected Method
	}
}
