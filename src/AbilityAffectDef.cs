/// <summary>
/// Defines int constants for ability effect kinds, numbered 0 to 46 with each number used once. As
/// const fields, their values are compiled into every reader, so renumbering one means rebuilding
/// all code that uses it.
/// </summary>
public class AbilityAffectDef
{
	/// <summary>
	/// Zero is the default of an unset int, so an uninitialised effect field reads as NONE.
	/// </summary>
	public const int ABILITY_AFFECT_NONE = 0;
	public const int ABILITY_AFFECT_EXTRA = 1;
	public const int ABILITY_AFFECT_ENHANCE = 2;
	public const int ABILITY_AFFECT_SHORT = 3;
	public const int ABILITY_AFFECT_AVOID = 4;
	public const int ABILITY_AFFECT_POWER_UP = 5;
	/// <summary>
	/// The general tolerance entry (6) and element entry (11) are separate from the per-element
	/// entries further down.
	/// </summary>
	public const int ABILITY_AFFECT_TOLERANCE_UP = 6;
	public const int ABILITY_AFFECT_DYING_RECOVERY = 7;
	public const int ABILITY_AFFECT_POISON = 8;
	public const int ABILITY_AFFECT_BLIND = 9;
	public const int ABILITY_AFFECT_HP_UP = 10;
	public const int ABILITY_AFFECT_ELEMENT_UP = 11;
	public const int ABILITY_AFFECT_DOWN_AURA = 12;
	public const int ABILITY_AFFECT_MAX_GEAR_BURST_GAUGE = 13;
	public const int ABILITY_AFFECT_DEFENCE_UP = 14;
	public const int ABILITY_AFFECT_DMGREDU_UP = 15;
	public const int ABILITY_AFFECT_DROP_GOLD_UP = 16;
	public const int ABILITY_AFFECT_DROP_GEAR_RATE_UP = 17;
	public const int ABILITY_AFFECT_DROP_SOUL_RATE_UP = 18;
	/// <summary>
	/// The five element tolerance values 23 to 27 and the element boost values 28 to 32 follow the
	/// same fire, water, wood, light, dark order. An element's boost is therefore its tolerance
	/// plus 5: fire 23 gives 28.
	/// </summary>
	public const int ABILITY_AFFECT_CRITICAL_UP = 19;
	public const int ABILITY_AFFECT_MORE_HEART_NUM = 20;
	public const int ABILITY_AFFECT_MORE_HIT_NUM = 21;
	public const int ABILITY_AFFECT_WEAK = 22;
	public const int ABILITY_AFFECT_FIRE_TOLERANCE_UP = 23;
	public const int ABILITY_AFFECT_WATER_TOLERANCE_UP = 24;
	public const int ABILITY_AFFECT_WOOD_TOLERANCE_UP = 25;
	public const int ABILITY_AFFECT_LIGHT_TOLERANCE_UP = 26;
	public const int ABILITY_AFFECT_DARK_TOLERANCE_UP = 27;
	public const int ABILITY_AFFECT_FIRE_ELEMENT_UP = 28;
	public const int ABILITY_AFFECT_WATER_ELEMENT_UP = 29;
	public const int ABILITY_AFFECT_WOOD_ELEMENT_UP = 30;
	public const int ABILITY_AFFECT_LIGHT_ELEMENT_UP = 31;
	public const int ABILITY_AFFECT_DARK_ELEMENT_UP = 32;
	public const int ABILITY_AFFECT_DULL_BIND_AURA = 33;
	public const int ABILITY_AFFECT_NOT_BIND_AURA = 34;
	public const int ABILITY_AFFECT_DAMAGE_REDUCE = 35;
	public const int ABILITY_AFFECT_CONDITION_SHIELD = 36;
	public const int ABILITY_AFFECT_AUTO_GUARD = 37;
	public const int ABILITY_AFFECT_FEAR = 38;
	public const int ABILITY_AFFECT_STUN = 39;
	public const int ABILITY_AFFECT_SLEEP = 40;
	public const int ABILITY_AFFECT_FLAMES = 41;
	public const int ABILITY_AFFECT_FREEZE = 42;
	public const int ABILITY_AFFECT_BIND = 43;
	public const int ABILITY_AFFECT_PETRIFY = 44;
	public const int ABILITY_AFFECT_QUAKE = 45;
	public const int ABILITY_AFFECT_SHOCK = 46;
}
