/*
 * Drives a confused hunter by picking a random action about once a second. ConfusionActionEnter
 * must run first; it arms the one-shot special action and makes the first call act at once.
 * ConfusionAction is then called every frame. It accumulates time, releases any guard, and chooses
 * attack, special or guard through successive percentage rolls.
 */
using UnityEngine;
using System;

namespace Rpg.Battle.Activity
{
	public class ConfusionActivity
	{
		private enum ActionType
		{
			ACTION_ATTACK = 1,
			ACTION_SPECIAL,
			ACTION_GUARD,
			ACTION_GEARBURST
		}

		/// <summary>
		/// Chances in percent, tried in order, and each roll happens only after the earlier ones
		/// fail. With 25 each, special comes 18.75% and guard about 14%. Attack, which is also the
		/// fallback, comes about 67%.
		/// </summary>
		private int[] perType		= new int[] {25,25,25,25};
		private RpgOperationInfo operation;

		/// <summary>
		/// Lets SelectSPAction start only one special action per confusion episode. It is cleared
		/// after the first one and set again on enter.
		/// </summary>
		private bool test;
		
		private int continuityCnt;
		private float timer;
		
		public ConfusionActivity ()
		{
		}
		
		public void ConfusionActionEnter(BattleMaster battleMaster, Hunter hunter)
		{
			test = true;
			// Starting above the one-second threshold makes the first call act immediately.
			timer = 3f;
			continuityCnt = 0;
		}

		public void ConfusionAction(BattleMaster battleMaster, Hunter hunter)
		{
			timer += Time.deltaTime;
			if (timer <= 1f) return;

			// The guard is released without resetting the timer, so the next call picks a new
			// action.
			if (hunter.Status.IsGuard)
			{
				hunter.SetGuardAction(false);
				return;
			}

			timer = 0f;
			HunterStatus status = hunter.Status;
			Tuple<int,int> resultTemp = new Tuple<int, int>(0,1);

			ActionType action = ActionType.ACTION_ATTACK;
			int gearNum = -1;
			// Index of the first gear type (0 to 3) whose burst gauge is full, or -1.
			for(int i = 0 ; i < 4 ; i++)
			{
				if(status.IsMaxBurstGauge((GearType) i)) 
				{
					gearNum = i;
					break;
				}
			}

				if (CalcPercentage(perType[0])) {
					action = ActionType.ACTION_ATTACK;
				}
				else if (CalcPercentage(perType[1])) {
					action = ActionType.ACTION_SPECIAL;
				}
				else if (CalcPercentage (perType [2])) {
					action = ActionType.ACTION_GUARD;
				}

			switch( action )
			{
				case ActionType.ACTION_ATTACK:
					// Counts consecutive attacks and wraps to 1 past RarityLv, so RarityLv 3 gives
					// 1, 2, 3, 1. Other actions reset the count to 0.
					if(++continuityCnt > hunter.Status.RarityLv )
					{
						continuityCnt = 1;
					}
					resultTemp = new Tuple<int, int>(0,continuityCnt);
					hunter.SetAttackAction ( resultTemp );
					break;
				case ActionType.ACTION_SPECIAL:
					continuityCnt = 0;
					SelectSPAction(hunter);
					break;
				case ActionType.ACTION_GUARD:
					continuityCnt = 0;
					hunter.SetGuardAction( true );
					break;
				case ActionType.ACTION_GEARBURST:
					continuityCnt = 0;
					hunter.SetGearBurstAction( (GearType)gearNum, GearBurstInvokeType.Normal );
					break;
			}
		}

		void SelectSPAction(Hunter hunter)
		{
			HunterStatus status = hunter.Status;

			BattleWeapon weapon = status.Profile.option.weaponType;
			Tuple<int, int> resultTemp = new Tuple<int, int>(1,0);
			
			switch( weapon )
			{
				case BattleWeapon.Sword:
					if(test)
					{
						hunter.SetHoldingAction ( resultTemp );
						test = false;
					}
					break;
				case BattleWeapon.Dagger:
					if(test)
					{
						hunter.SetAttackAction ( resultTemp );
						test = false;
					}
					break;
				case BattleWeapon.Hammer:
					if(test)
					{
						hunter.SetContinuousBeginAction ( resultTemp );
						test = false;
					}
					break;
				case BattleWeapon.Bow:
					if(test)
					{
						hunter.SetContinuousBeginAction ( resultTemp );
						test = false;
					}
					break;
				case BattleWeapon.Lance:
					if(test)
					{
						hunter.SetCounterAction ( resultTemp );
						test = false;
					}
					break;
			}
		}

		private bool CalcPercentage(int per) {
			bool result = false;
			// The int Range excludes 100, giving 0 to 99, so per 25 succeeds for exactly 25 of 100
			// values.
			if (UnityEngine.Random.Range(0, 100) < per) {
				result = true;
			} 
			return result;
		}
	}
}
