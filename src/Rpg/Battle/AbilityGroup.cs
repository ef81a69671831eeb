/*
 * Holds a named array of abilities and answers queries over them for one affect id and trigger
 * condition. Each ability has two slots. A slot applies when its affect and condition ids equal
 * the request and its classis and familia filters are zero or equal the monster's values. Affect
 * sums the values of every applicable slot, while HasAbility and GetAbilityData stop at the first
 * one. HasAvailableAbility instead tests each slot's own condition against the current hunter,
 * weapon, monster and battle context.
 */
using Rpg.Battle.Ability;
using Simulation;

namespace Rpg.Battle
{
	public class AbilityGroup
	{
		public AbilityGroup(string name, AbilityBehaviour[] abilities)
		{
			Name = name;
			Abilities = abilities;
		}

		public string Name { get; private set; }

		public AbilityBehaviour[] Abilities { get; private set; }

		public void Reset()
		{
			foreach (AbilityBehaviour ability in Abilities)
			{
				ability.Reset();
			}
		}
		
		/// <summary>
		/// Sums over all abilities, so two matching abilities add their values. A passedTime of
		/// zero or less disables the time limit. Otherwise an ability is skipped once passedTime
		/// reaches its affectTime: with affectTime 30 it counts at 29.9 but not at 30.
		/// </summary>
		public int Affect(BattleMaster battleMaster, Hunter hunter, Monster monster, int affectId, int condId, float passedTime, int val)
		{
			// With no monster base_Monster stays null, and every classis and familia filter then
			// passes.
			SimJsonMonsterBaseData base_Monster = monster != null ? monster.Status.Profile.baseData : null;

			int battleVal = 0;
			foreach (AbilityBehaviour ability in Abilities)
			{
				if (passedTime <= 0f || passedTime < ability.BaseData.affectTime)
				{
					// Records whether slot 1 fired so slot 2 of the same ability computes
					// differently. An ability whose two slots both match contributes twice.
					bool is_match = false;
					if (affectId == ability.BaseData.affectId1 && condId == ability.BaseData.condId1)
					{
						if (ability.BaseData.classis1 == 0 || base_Monster == null || ability.BaseData.classis1 == base_Monster.classis)
						{
							if (ability.BaseData.familia1 == 0 || base_Monster == null || ability.BaseData.familia1 == base_Monster.familia)
							{
								battleVal += ability.Affect1(battleMaster, hunter, monster, val);
								is_match = true;
							}
						}
					}
					if (affectId == ability.BaseData.affectId2 && condId == ability.BaseData.condId2)
					{
						if (ability.BaseData.classis2 == 0 || base_Monster == null || ability.BaseData.classis2 == base_Monster.classis)
						{
							if (ability.BaseData.familia2 == 0 || base_Monster == null || ability.BaseData.familia2 == base_Monster.familia)
							{
								battleVal += ability.Affect2(battleMaster, hunter, monster, val, is_match);
							}
						}
					}
				}
			}
			
			return battleVal;
		}
		
		/// <summary>
		/// Same slot test as Affect without the time limit, returning true on the first matching
		/// slot.
		/// </summary>
		public bool HasAbility(Monster monster, int affectId, int condId)
		{
			SimJsonMonsterBaseData base_Monster = monster != null ? monster.Status.Profile.baseData : null;
			foreach (AbilityBehaviour ability in Abilities)
			{
				if (affectId == ability.BaseData.affectId1 && condId == ability.BaseData.condId1)
				{
					if (ability.BaseData.classis1 == 0 || base_Monster == null || ability.BaseData.classis1 == base_Monster.classis)
					{
						if (ability.BaseData.familia1 == 0 || base_Monster == null || ability.BaseData.familia1 == base_Monster.familia)
						{
							return true;
						}
					}
				}
				if (affectId == ability.BaseData.affectId2 && condId == ability.BaseData.condId2)
				{
					if (ability.BaseData.classis2 == 0 || base_Monster == null || ability.BaseData.classis2 == base_Monster.classis)
					{
						if (ability.BaseData.familia2 == 0 || base_Monster == null || ability.BaseData.familia2 == base_Monster.familia)
						{
							return true;
						}
					}
				}
			}
			return false;
		}
		
		/// <summary>
		/// Returns the whole record of the first ability with a matching slot, or null. Abilities
		/// are checked in array order, slot 1 before slot 2.
		/// </summary>
		public SimJsonAbilityBaseData GetAbilityData(Monster monster, int affectId, int condId)
		{
			SimJsonMonsterBaseData base_Monster = monster != null ? monster.Status.Profile.baseData : null;
			foreach (AbilityBehaviour ability in Abilities)
			{
				if (affectId == ability.BaseData.affectId1 && condId == ability.BaseData.condId1)
				{
					if (ability.BaseData.classis1 == 0 || base_Monster == null || ability.BaseData.classis1 == base_Monster.classis)
					{
						if (ability.BaseData.familia1 == 0 || base_Monster == null || ability.BaseData.familia1 == base_Monster.familia)
						{
							return ability.BaseData;
						}
					}
				}
				if (affectId == ability.BaseData.affectId2 && condId == ability.BaseData.condId2)
				{
					if (ability.BaseData.classis2 == 0 || base_Monster == null || ability.BaseData.classis2 == base_Monster.classis)
					{
						if (ability.BaseData.familia2 == 0 || base_Monster == null || ability.BaseData.familia2 == base_Monster.familia)
						{
							return ability.BaseData;
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Unlike the methods above, the affect and condition ids come from each slot itself. It is
		/// true as soon as a slot that passes the monster filters has a condition that holds now.
		/// </summary>
		public bool HasAvailableAbility(Hunter hunter, Monster monster, BattleWeapon weapon)
		{
			SimJsonMonsterBaseData base_Monster = monster != null ? monster.Status.Profile.baseData : null;
			foreach (AbilityBehaviour ability in Abilities)
			{
				if (ability.BaseData.classis1 == 0 || base_Monster == null || ability.BaseData.classis1 == base_Monster.classis)
				{
					if (ability.BaseData.familia1 == 0 || base_Monster == null || ability.BaseData.familia1 == base_Monster.familia)
					{
						if (CheckAvailableAbility(hunter, monster, weapon, ability.BaseData.affectId1, ability.BaseData.condId1)) return true;
					}
				}
				if (ability.BaseData.classis2 == 0 || base_Monster == null || ability.BaseData.classis2 == base_Monster.classis)
				{
					if (ability.BaseData.familia2 == 0 || base_Monster == null || ability.BaseData.familia2 == base_Monster.familia)
					{
						if (CheckAvailableAbility(hunter, monster, weapon, ability.BaseData.affectId2, ability.BaseData.condId2)) return true;
					}
				}
			}
			
			return false;
		}

		/// <summary>
		/// Event conditions always count as available. The other cases compare a hunter flag, the
		/// battle context's Property, the weapon or the monster's fgType with one value each.
		/// Unlisted conditions return false.
		/// </summary>
		private bool CheckAvailableAbility(Hunter hunter, Monster monster, BattleWeapon weapon, int affectId, int condId)
		{
			switch ((AbilityAffectCondType)condId)
			{
			case AbilityAffectCondType.IS_ON_HIT:		// ヒットしたとき
			case AbilityAffectCondType.IS_ON_PREV_DEAD:	// 次のモンスターが出現したとき
			case AbilityAffectCondType.IS_ON_TARGET_DEAD:// 目標モンスターを倒したとき
			case AbilityAffectCondType.IS_ON_BATTLE_START:// バトルがはじまったとき
			case AbilityAffectCondType.IS_ON_GEARBURST_RISE:// ギア超力発動時
			case AbilityAffectCondType.IS_ON_GEARBURST_ATTACH:// ギア超力進化付加時
			case AbilityAffectCondType.IS_ON_GEARBURST_EXTRIDAN:// ギア超力エクスト・リダン付加時
			case AbilityAffectCondType.IS_ON_GEARBURST_END:
				return true;
			case AbilityAffectCondType.IS_ON_MYOWN://自分の狩人
				return hunter.Status.IsMyOwn;
			case AbilityAffectCondType.IS_ON_PRO_0_10_MIN://オフェンスクエストに存在する時
				return BattleContext.Instance.Property == GameDef.ATTRIBUTE_FIRE;
			case AbilityAffectCondType.IS_ON_PRO_0_20_MIN://ディフェンスクエストに存在する時
				return BattleContext.Instance.Property == GameDef.ATTRIBUTE_WATER;
			case AbilityAffectCondType.IS_ON_PRO_0_30_MIN://リリーシュクエスト20分以下に存在する時
				return BattleContext.Instance.Property == GameDef.ATTRIBUTE_WOOD;
			case AbilityAffectCondType.IS_ON_PRO_11_30_MIN://リリーシュクエスト20到達以上に存在する時
				return BattleContext.Instance.Property == GameDef.ATTRIBUTE_LIGHT;
			case AbilityAffectCondType.IS_ON_PRO_20_40_MIN://ノンストップクエストに存在する時
				return BattleContext.Instance.Property == GameDef.ATTRIBUTE_DARK;
			case AbilityAffectCondType.IS_ON_PRO_20_50_MIN://難易度weekに存在する時
				return BattleContext.Instance.Property == GameDef.ATTRIBUTE_UNATTRIBUTED;
			case AbilityAffectCondType.IS_ON_WEAPON_STAFF://武器がランスの時
				return weapon == BattleWeapon.Lance;
			case AbilityAffectCondType.IS_ON_WEAPON_AX_BASTER://武器がダガーの時
				return weapon == BattleWeapon.Dagger;
			// These two cases read the monster directly, so they need a non-null monster.
			case AbilityAffectCondType.IS_ON_DEVIL://モンスタータイプが悪タイプの時
				return monster.Status.Profile.baseData.fgType == GameDef.MONSTER_FG_TYPE_FLOATING;
			case AbilityAffectCondType.IS_ON_FURY://モンスタータイプが怒っている時
				return monster.Status.Profile.baseData.fgType == GameDef.MONSTER_FG_TYPE_GROUND;
			default:
				break;
			}
			return false;
		}
	}
}
