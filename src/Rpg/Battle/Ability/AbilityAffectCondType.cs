namespace Rpg.Battle.Ability
{
	/// <summary>
	/// 能力発動条件. Conditions with a counterpart in AbilityConditionDef take its code: the quest
	/// property checks are the quest attribute (GameDef.ATTRIBUTE_FIRE..UNATTRIBUTED, the order of
	/// QUEST_FIRE..QUEST_DARK, QUEST_UNATTRIBUTED) and fgType 2/1 is ENEMY_TYPE_FLY/GROUND, as
	/// Hunter.FilterPowerAbility pairs them. The others are numbered after its last code.
	/// </summary>
	public enum AbilityAffectCondType
	{
		IS_ON_HIT					= AbilityConditionDef.ABILITY_COND_GIVE_DAMAGE,	// ヒットしたとき
		IS_ON_BATTLE_START			= AbilityConditionDef.ABILITY_COND_ROUND_START,	// バトルがはじまったとき
		IS_ON_TARGET_DEAD			= AbilityConditionDef.ABILITY_COND_ENEMY_KILL,	// 目標モンスターを倒したとき
		IS_ON_PREV_DEAD				= AbilityConditionDef.ABILITY_COND_QUEST_UNATTRIBUTED + 1,	// 次のモンスターが出現したとき
		IS_ON_GEARBURST_RISE,		// ギア超力発動時
		IS_ON_GEARBURST_ATTACH,		// ギア超力進化付加時
		IS_ON_GEARBURST_EXTRIDAN,	// ギア超力エクスト・リダン付加時
		IS_ON_GEARBURST_END,
		IS_ON_MYOWN,				// 自分の狩人
		IS_ON_PRO_0_10_MIN			= AbilityConditionDef.ABILITY_COND_QUEST_FIRE,			// quest property 1
		IS_ON_PRO_0_20_MIN			= AbilityConditionDef.ABILITY_COND_QUEST_WATER,			// quest property 2
		IS_ON_PRO_0_30_MIN			= AbilityConditionDef.ABILITY_COND_QUEST_WOOD,			// quest property 3
		IS_ON_PRO_11_30_MIN			= AbilityConditionDef.ABILITY_COND_QUEST_LIGHT,			// quest property 4
		IS_ON_PRO_20_40_MIN			= AbilityConditionDef.ABILITY_COND_QUEST_DARK,			// quest property 5
		IS_ON_PRO_20_50_MIN			= AbilityConditionDef.ABILITY_COND_QUEST_UNATTRIBUTED,	// quest property 6
		IS_ON_WEAPON_STAFF			= IS_ON_MYOWN + 1,	// 武器がランスの時
		IS_ON_WEAPON_AX_BASTER,		// 武器がダガーの時
		IS_ON_DEVIL					= AbilityConditionDef.ABILITY_COND_ENEMY_TYPE_FLY,		// モンスタータイプが悪タイプの時
		IS_ON_FURY					= AbilityConditionDef.ABILITY_COND_ENEMY_TYPE_GROUND,	// モンスタータイプが怒っている時
	}
}
