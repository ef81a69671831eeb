namespace Rpg.Battle.Ability
{
	/// <summary>
	/// 能力効果種別. The effect codes of AbilityAffectDef that have a behaviour object: the nine
	/// ailments that HunterAffectCondition applies (BattleMaster fires them on every hit), the HP
	/// floor of HunterDyingRecovery and the one-time gauge of HunterMaxGearBurstGaugeOnce.
	/// </summary>
	public enum AbilityAffectType
	{
		RECOVERY_HP		= AbilityAffectDef.ABILITY_AFFECT_POISON,
		RECOVERY_STM	= AbilityAffectDef.ABILITY_AFFECT_BLIND,
		RECOVERY_GB		= AbilityAffectDef.ABILITY_AFFECT_WEAK,
		INCREASE_ATK	= AbilityAffectDef.ABILITY_AFFECT_STUN,
		INCREASE_DEF	= AbilityAffectDef.ABILITY_AFFECT_SLEEP,
		INCREASE_HIT	= AbilityAffectDef.ABILITY_AFFECT_FLAMES,
		ASPD			= AbilityAffectDef.ABILITY_AFFECT_FREEZE,
		HASTE			= AbilityAffectDef.ABILITY_AFFECT_BIND,
		INCREASE_CRIR	= AbilityAffectDef.ABILITY_AFFECT_SHOCK,
		DAMGE_HP_LIMIT	= AbilityAffectDef.ABILITY_AFFECT_DYING_RECOVERY,
		GBG_UP_ONCE		= AbilityAffectDef.ABILITY_AFFECT_MAX_GEAR_BURST_GAUGE,
	}
}
