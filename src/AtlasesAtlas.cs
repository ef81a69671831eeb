/// <summary>
/// Holds string constants whose values are the lowercase forms of their names, except _SWITCH,
/// whose value drops the leading underscore and so does not match its name exactly.
/// </summary>
public static class AtlasesAtlas
{
    public const string BIRD_1 = "bird_1";
    public const string BIRD_2 = "bird_2";
    public const string CUBE0 = "cube0";
    public const string CUBE1 = "cube1";
    public const string CUBE2 = "cube2";
    public const string CUBE3 = "cube3";
    public const string GACHA_BASE_BACK = "gacha_base_back";
    public const string GACHA_WINDOW = "gacha_window";
    public const string GEAR_BG = "gear_bg";
    public const string GEAR_RAINBOW = "gear_rainbow";
    public const string GEAR_SILVER = "gear_silver";
    public const string HOLE = "hole";
    public const string LABEL = "label";
    public const string _SWITCH = "switch";
}
