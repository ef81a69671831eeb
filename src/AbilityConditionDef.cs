/// <summary>
/// Defines int constants for conditions that trigger an ability, numbered 0 to 56 and then 90 and
/// 91, with no number used twice.
/// </summary>
public class AbilityConditionDef
{
	/// <summary>
	/// Zero is the default of an unset int, so an unset condition reads as INVALID.
	/// </summary>
	public const int ABILITY_COND_INVALID = 0;
	public const int ABILITY_COND_GIVE_DAMAGE = 1;
	public const int ABILITY_COND_RECEIVE_DAMAGE = 2;
	public const int ABILITY_COND_GIVE_STUNRATE = 3;
	public const int ABILITY_COND_EQUIP_GEAR = 4;
	public const int ABILITY_COND_POISON = 5;
	public const int ABILITY_COND_BLIND = 6;
	public const int ABILITY_COND_WEAK = 7;
	public const int ABILITY_COND_FEAR = 8;
	public const int ABILITY_COND_STUN = 9;
	public const int ABILITY_COND_FLAMES = 10;
	public const int ABILITY_COND_FREEZE = 11;
	public const int ABILITY_COND_BIND = 12;
	public const int ABILITY_COND_PETRIFY = 13;
	public const int ABILITY_COND_HEAT = 14;
	public const int ABILITY_COND_COLD = 15;
	public const int ABILITY_COND_CONFUSION = 16;
	public const int ABILITY_COND_SHOCK = 17;
	/// <summary>
	/// For conditions 5 to 17, the SPELL_ form is the plain value plus 13, in the same order:
	/// POISON 5 gives SPELL_POISON 18 and SHOCK 17 gives SPELL_SHOCK 30. Sleep, quake and seal sit
	/// outside this run and do not follow the offset; SLEEP 31 pairs with SPELL_SLEEP 33.
	/// </summary>
	public const int ABILITY_COND_SPELL_POISON = 18;
	public const int ABILITY_COND_SPELL_BLIND = 19;
	public const int ABILITY_COND_SPELL_WEAK = 20;
	public const int ABILITY_COND_SPELL_FEAR = 21;
	public const int ABILITY_COND_SPELL_STUN = 22;
	public const int ABILITY_COND_SPELL_FLAMES = 23;
	public const int ABILITY_COND_SPELL_FREEZE = 24;
	public const int ABILITY_COND_SPELL_BIND = 25;
	public const int ABILITY_COND_SPELL_PETRIFY = 26;
	public const int ABILITY_COND_SPELL_HEAT = 27;
	public const int ABILITY_COND_SPELL_COLD = 28;
	public const int ABILITY_COND_SPELL_CONFUSION = 29;
	public const int ABILITY_COND_SPELL_SHOCK = 30;
	public const int ABILITY_COND_SLEEP = 31;
	public const int ABILITY_COND_SPELL_QUAKE = 32;
	public const int ABILITY_COND_SPELL_SLEEP = 33;
	public const int ABILITY_COND_AURA_BARRIER = 34;
	public const int ABILITY_COND_AURA_DAMAGE = 35;
	public const int ABILITY_COND_AURA_HEAT = 36;
	public const int ABILITY_COND_AURA_COLD = 37;
	public const int ABILITY_COND_DEAD_LINE = 38;
	public const int ABILITY_COND_HP_MAX = 39;
	public const int ABILITY_COND_ROUND_START = 40;
	public const int ABILITY_COND_ROUND_START_TERM = 41;
	public const int ABILITY_COND_GUARD_SUCCESS = 42;
	public const int ABILITY_COND_ENEMY_TYPE_FLY = 43;
	public const int ABILITY_COND_ENEMY_TYPE_GROUND = 44;
	public const int ABILITY_COND_ENEMY_KILL = 45;
	/// <summary>
	/// The five quest element values keep the fire, water, wood, light, dark order used in
	/// AbilityAffectDef. The unattributed case is 91, apart from them.
	/// </summary>
	public const int ABILITY_COND_QUEST_FIRE = 46;
	public const int ABILITY_COND_QUEST_WATER = 47;
	public const int ABILITY_COND_QUEST_WOOD = 48;
	public const int ABILITY_COND_QUEST_LIGHT = 49;
	public const int ABILITY_COND_QUEST_DARK = 50;
	public const int ABILITY_COND_COUNTER_HIT = 51;
	public const int ABILITY_COND_SP_ATTACK_DAGGER = 52;
	public const int ABILITY_COND_SEAL = 53;
	public const int ABILITY_COND_SPELL_SEAL = 54;
	public const int ABILITY_COND_RECEIVE_DAMAGE_ON_HP_MAX = 55;
	public const int ABILITY_COND_AFFECT_CONDITION = 56;
	/// <summary>
	/// Numbering jumps here; 57 to 89 are not assigned in this class.
	/// </summary>
	public const int ABILITY_COND_TAKE_ATTACK = 90;
	public const int ABILITY_COND_QUEST_UNATTRIBUTED = 91;
}
