/// <summary>
/// Holds ten string constants whose values are the lowercase forms of their names, two numbered
/// entries for each of five rarity levels.
/// </summary>
public static class BattleGearburstAtlas
{
    public const string SPR_RARITY01_01 = "spr_rarity01_01";
    public const string SPR_RARITY01_02 = "spr_rarity01_02";
    public const string SPR_RARITY02_01 = "spr_rarity02_01";
    public const string SPR_RARITY02_02 = "spr_rarity02_02";
    public const string SPR_RARITY03_01 = "spr_rarity03_01";
    public const string SPR_RARITY03_02 = "spr_rarity03_02";
    public const string SPR_RARITY04_01 = "spr_rarity04_01";
    public const string SPR_RARITY04_02 = "spr_rarity04_02";
    public const string SPR_RARITY05_01 = "spr_rarity05_01";
    public const string SPR_RARITY05_02 = "spr_rarity05_02";
}
