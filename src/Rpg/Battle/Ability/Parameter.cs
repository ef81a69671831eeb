namespace Rpg.Battle.Ability
{
	/// <summary>
	/// 能力で上がるパラメータ: the effect code of AbilityAffectDef behind each parameter.
	/// </summary>
	public enum Parameter
	{
		TenacityUp	= AbilityAffectDef.ABILITY_AFFECT_MORE_HIT_NUM,	// 連続攻撃の回数
	}
}
