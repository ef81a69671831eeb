/*
 * Combines several ability groups into one set that is queried as a whole. Reset and Affect visit
 * every group, and Affect adds up their values. HasAbility and GetAbilityData stop at the first
 * group that matches. GetAvailableAbilities lazily yields each group that has at least one slot
 * usable for the given hunter, monster and weapon.
 */
using System.Collections;
using System.Collections.Generic;

namespace Rpg.Battle
{
	public class AbilitySet
	{
		AbilityGroup[] abilityGroups;
		
		public AbilitySet(AbilityGroup[] abilityGroups)
		{
			this.abilityGroups = abilityGroups;
		}

		public void Reset()
		{
			foreach (AbilityGroup group in abilityGroups)
			{
				group.Reset();
			}
		}
		
		public bool HasAbility(Monster monster, int affectId, int condId)
		{
			foreach (AbilityGroup group in abilityGroups)
			{
				if(group.HasAbility(monster, affectId, condId))
					return true;
			}
			return false;
		}

		public Simulation.SimJsonAbilityBaseData GetAbilityData(Monster monster, int affectId, int condId)
		{
			// Stays null when no group matches or the array is empty.
			Simulation.SimJsonAbilityBaseData data = null;
			foreach (AbilityGroup group in abilityGroups)
			{
				data = group.GetAbilityData(monster, affectId, condId);
				if (data != null) break;
			}
			return data;
		}

		/// <summary>
		/// The shorter overloads fill in passedTime -1, which turns off the time limit in
		/// AbilityGroup.Affect, and val 0.
		/// </summary>
		public int Affect(BattleMaster battleMaster, Hunter hunter, Monster monster, int affectId, int condId)
		{
			return Affect(battleMaster, hunter, monster, affectId, condId, -1f, 0);
		}

		public int Affect(BattleMaster battleMaster, Hunter hunter, Monster monster, int affectId, int condId, float passedTime)
		{
			return Affect(battleMaster, hunter, monster, affectId, condId, passedTime, 0);
		}

		public int Affect(BattleMaster battleMaster, Hunter hunter, Monster monster, int affectId, int condId, int val)
		{
			return Affect(battleMaster, hunter, monster, affectId, condId, -1f, val);
		}

		public int Affect(BattleMaster battleMaster, Hunter hunter, Monster monster, int affectId, int condId, float passedTime, int val)
		{
			int battleVal = 0;
			foreach (AbilityGroup group in abilityGroups)
			{
				battleVal += group.Affect(battleMaster, hunter, monster, affectId, condId, passedTime, val);
			}
			return battleVal;
		}

		/// <summary>
		/// Iterator: groups are tested only as the caller advances it, so results reflect the state
		/// at that moment.
		/// </summary>
		public IEnumerator<AbilityGroup> GetAvailableAbilities(Hunter hunter, Monster monster, BattleWeapon weapon)
		{
			foreach (AbilityGroup abilityGroup in abilityGroups)
			{
				if (abilityGroup.HasAvailableAbility(hunter, monster, weapon))
				{
					yield return abilityGroup;
				}
			}
		}
	}
}
