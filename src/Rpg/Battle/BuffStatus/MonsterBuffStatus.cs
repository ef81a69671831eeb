/*
 * Monster counterpart of the hunter buff behaviour. When the effect starts with a nonzero value,
 * it labels the monster's view as status up or down and adds the OrderChange bit to the monster's
 * action policy. Each tick it runs the effect timer down through the FactorInfo param, and on end
 * it zeroes the stored value. Subclasses such as the speed variant call these bases and add their
 * own effects.
 */
using DRAROTEC;
using UnityEngine;

namespace Rpg.Battle.BuffStatus
{
	// ================================================================
	/**
	 * モンスターバフステータス変化.
	 */
	public class MonsterBuffStatus : AlterBehaviour<Monster.BuffStatusFactor>
	{
		// ================================================================
		/**
		 * コンストラクタ.
		 */
		public MonsterBuffStatus(Monster.BuffStatusFactor factor, string statusName = null) : base(factor, false)
		{
			// Factors without a display name show their enum name.
			this.statusName = string.IsNullOrEmpty(statusName) ? factor.ToString() : statusName;
		}

		// ================================================================
		///@name Protected Method
		///@{


		protected override void OnInactivate(BattleMaster battleMaster, Battler battler, object param)
		{
			var p = param as BuffStatusSet<Monster.BuffStatusFactor>.FactorInfo;
			
			p.effectValue = 0;
		}

		protected override void OnActivate(BattleMaster battleMaster, Battler battler, object param)
		{
			var p = param as BuffStatusSet<Monster.BuffStatusFactor>.FactorInfo;
			
			// Value 0 skips both the label and the policy flag.
			if (0 != p.effectValue)
			{
				var monster = battler.Cast<Monster>();
				if (p.status)
				{
					monster.View.StatusUp = statusName + strStatusUp;
				}
				else
				{
					monster.View.StatusDown = statusName + strStatusDown;
				}
				// OR-ing keeps any policy bits already set and only adds OrderChange.
				monster.Status.NowActionPolicy |= MonsterStatus.ActionPolicy.OrderChange;
			}
		}

		protected override bool OnActive(BattleMaster battleMaster, Battler battler, object param)
		{
			var p = param as BuffStatusSet<Monster.BuffStatusFactor>.FactorInfo;
			
			// 効果時間更新.
			p.effectTime -= Time.deltaTime;
			
			// Returns false once the timer reaches zero or below; BuffStatusSet.Update writes that
			// result into Check.
			return 0f < p.effectTime;
		}
		

		///@} Protected Method


		private string statusName;
		
		/// <summary>
		/// This constructor takes no suffix overrides, so these texts change only through the
		/// protected fields.
		/// </summary>
		protected string strStatusUp = SysTextData.GetText("battle_msg_status_up");
		protected string strStatusDown = SysTextData.GetText("battle_msg_status_down");
	}
}
