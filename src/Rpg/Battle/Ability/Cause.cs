namespace Rpg.Battle.Ability
{
	/// <summary>
	/// 能力の発動要因: the condition code of AbilityConditionDef behind each cause.
	/// </summary>
	public enum Cause
	{
		WeaponSkill	= AbilityConditionDef.ABILITY_COND_SP_ATTACK_DAGGER,	// ダガーの特殊攻撃
	}
}
