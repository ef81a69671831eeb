/// <summary>
/// Holds string constants whose values are the lowercase forms of their names: two gear burst
/// entries, eight numbered effect entries with three extra variants of the first, and four title
/// effect entries. Code can use the constant instead of typing each value by hand.
/// </summary>
public static class BattleEffectAtlas
{
    public const string GEAR_BURST_EFFECT_01 = "gear_burst_effect_01";
    public const string GEAR_BURST_EFFECT_02 = "gear_burst_effect_02";
    public const string SPR_EFF_01 = "spr_eff_01";
    public const string SPR_EFF_01_2 = "spr_eff_01_2";
    public const string SPR_EFF_01_3 = "spr_eff_01_3";
    public const string SPR_EFF_01_4 = "spr_eff_01_4";
    public const string SPR_EFF_02 = "spr_eff_02";
    public const string SPR_EFF_03 = "spr_eff_03";
    public const string SPR_EFF_04 = "spr_eff_04";
    public const string SPR_EFF_05 = "spr_eff_05";
    public const string SPR_EFF_06 = "spr_eff_06";
    public const string SPR_EFF_07 = "spr_eff_07";
    public const string SPR_EFF_08 = "spr_eff_08";
    public const string SPR_TITLE_EFF_01 = "spr_title_eff_01";
    public const string SPR_TITLE_EFF_02 = "spr_title_eff_02";
    public const string SPR_TITLE_EFF_03 = "spr_title_eff_03";
    public const string SPR_TITLE_EFF_04 = "spr_title_eff_04";
}
