/*
 * Drives one hunter buff or debuff factor. When the effect starts with a nonzero value, it puts a
 * status-up or status-down label on the hunter's view. Each tick it counts the remaining time
 * down, and when the effect ends it zeroes the stored value. All per-effect state lives in the
 * FactorInfo passed as param, so one instance serves its factor's slot in a BuffStatusSet.
 */
using DRAROTEC;
using UnityEngine;

namespace Rpg.Battle.BuffStatus
{
	// ================================================================
	/**
	 * ハンターバフステータス変化.
	 */
	public class HunterBuffStatus : AlterBehaviour<Hunter.BuffStatusFactor>
	{
		// ================================================================
		/**
		 * コンストラクタ.
		 */
		public HunterBuffStatus(Hunter.BuffStatusFactor factor, string statusName = null, string statusUp = null, string statusDown = null) : base(factor, false)
		{
			// Falls back to the enum member's name when no display name is given; null and empty
			// are treated alike.
			this.statusName = string.IsNullOrEmpty(statusName) ? factor.ToString() : statusName;
			// A custom suffix replaces the system-text default only when it is non-empty.
			if (!string.IsNullOrEmpty(statusUp)) strStatusUp = statusUp;
			if (!string.IsNullOrEmpty(statusDown)) strStatusDown = statusDown;
		}

		// ================================================================
		///@name Protected Method
		///@{


		protected override void OnInactivate(BattleMaster battleMaster, Battler battler, object param)
		{
			// param is read as this factor's FactorInfo; BuffStatusSet.Update hands each
			// FactorInfo to its own behaviour.
			var p = param as BuffStatusSet<Hunter.BuffStatusFactor>.FactorInfo;
			
			p.effectValue = 0;
		}

		protected override void OnActivate(BattleMaster battleMaster, Battler battler, object param)
		{
			var p = param as BuffStatusSet<Hunter.BuffStatusFactor>.FactorInfo;
			
			// A zero value shows no label, so an effect set with value 0 stays silent.
			if (0 != p.effectValue)
			{
				var hunter = battler.Cast<Hunter>();
				// status true means a buff and false a debuff; the label is the display name
				// followed by the matching suffix.
				if (p.status)
				{
					hunter.View.StatusUp = statusName + strStatusUp;
				}
				else
				{
					hunter.View.StatusDown = statusName + strStatusDown;
				}
			}
		}

		protected override bool OnActive(BattleMaster battleMaster, Battler battler, object param)
		{
			var p = param as BuffStatusSet<Hunter.BuffStatusFactor>.FactorInfo;
			
			// 効果時間更新.
			p.effectTime -= Time.deltaTime;
			
			// Stays active only while time is strictly positive; for example, effectTime 0 becomes
			// negative on the first tick and returns false.
			return 0f < p.effectTime;
		}
	

		///@} Protected Method


		private string statusName;
		
		/// <summary>
		/// Field initializers run before the constructor body, so suffixes passed to the
		/// constructor override these defaults.
		/// </summary>
		protected string strStatusUp = SysTextData.GetText("battle_msg_status_up");
		protected string strStatusDown = SysTextData.GetText("battle_msg_status_down");
	}
}
