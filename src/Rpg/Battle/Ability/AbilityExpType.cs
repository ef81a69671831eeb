namespace Rpg.Battle.Ability
{
	/// <summary>
	/// 能力効果値の計算式. The formula codes of AbilityExpDef that AbilityBehaviour reads.
	/// </summary>
	public enum AbilityExpType
	{
		NONE						= AbilityExpDef.ABILITY_EXP0,
		PERCENT_TO_VAL				= AbilityExpDef.ABILITY_EXP1,
		PERCENT_TO_MAP				= AbilityExpDef.ABILITY_EXP2,
		PERCENT_TO_HP				= AbilityExpDef.ABILITY_EXP3,
		SET_INDEXED_PARAM			= AbilityExpDef.ABILITY_EXP4,
		ADD_VAL_TO_PARAM			= AbilityExpDef.ABILITY_EXP_PLUS,		// val + param
		MULTIPLE_VAL_TO_PARAM		= AbilityExpDef.ABILITY_EXP_MULTI,		// val * param
		MULTIPLE_VAL10_TO_PARAM		= AbilityExpDef.ABILITY_EXP_RATE,		// val * param / 100
		MULTIPLE_VAL_TO_PARAM_NEW	= AbilityExpDef.ABILITY_EXP_MULTI_PLUS,	// slot 2 adds param to val
		MULTIPLE_VAL10_TO_PARAM_NEW	= AbilityExpDef.ABILITY_EXP_RATE_PLUS,	// slot 2 adds param to val
	}
}
